<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.LogoutPage" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
