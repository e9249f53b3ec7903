<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.HelpPage" %>
<html>
<head><title>Help</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Help</h1>
        <p>Sign in, then open Configuration to maintain modules, the resource tree, settings, users and their module privileges.</p>
    </form>
</body>
</html>
