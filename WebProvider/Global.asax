<%@ Application Inherits="WebProvider.WebApiApplication" Language="C#" %>
