<%@ Page Language="C#" AutoEventWireup="false" Inherits="Connectivity.Web.PackageContent.PackageContent" %>
