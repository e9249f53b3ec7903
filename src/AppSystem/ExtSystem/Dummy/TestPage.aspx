<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.ExtSystem.Dummy.TestPage" %>
<html>
<head><title>Test</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Test page</h1>
    </form>
</body>
</html>
