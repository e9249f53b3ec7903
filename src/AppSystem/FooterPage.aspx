<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.FooterPage" %>
<html>
<body>
    <form id="form1" runat="server">Administration site</form>
</body>
</html>
