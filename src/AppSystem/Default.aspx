<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.Default" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
