<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.SystemHomePage" %>
<html>
<head><title>Home</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Home</h1>
        <p>Signed in as <%= Server.HtmlEncode(sessionState.FullName) %> (<%= sessionState.UserName %>, <%= sessionState.UserTypeCode %>)</p>
        <p>Modules:<% foreach (BRATALOR.SystemWebComponent.Model.AppModuleMdl module in sessionState.UserModuleList) { %>
            <a href="<%= module.StartPageUrl %>"><%= module.ModuleCode %></a><% } %></p>
        <p><a href="ConfigMainPage.aspx">Configuration</a> | <a href="HelpPage.aspx">Help</a> | <a href="LogoutPage.aspx" target="_top">Sign out</a></p>
    </form>
</body>
</html>
