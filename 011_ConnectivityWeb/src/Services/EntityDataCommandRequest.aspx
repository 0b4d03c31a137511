<%@ Page Language="C#" AutoEventWireup="false" Inherits="Connectivity.Web.Services.EntityDataCommandRequest" %>
