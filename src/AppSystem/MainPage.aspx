<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.MainPage" %>
<html>
<head><title>System</title></head>
<frameset rows="*,40">
    <frame name="main" src="SystemHomePage.aspx" />
    <frame name="footer" src="FooterPage.aspx" />
</frameset>
</html>
