<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.MaintainNodeTypePage" %>
<html>
<head><title>Node types</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Node types</h1>
    </form>
</body>
</html>
