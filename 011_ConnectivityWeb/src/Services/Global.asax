<%@ Application Language="C#" Inherits="Connectivity.Web.Services.Global" %>
