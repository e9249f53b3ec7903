<%@ Application Inherits="BRATALOR.SystemWebApp.Global" Language="C#" %>
