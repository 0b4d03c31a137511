<%@ Page Language="C#" Inherits="Connectivity.Services.v16.WinAuth.Application.Login" %>
