<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.ConfigPage" %>
<html>
<head><title>Configuration</title></head>
<body>
    <form id="form1" runat="server">
        <h1><asp:Label ID="lbHeader" runat="server" Text="Configuration" /></h1>
        <p><asp:Label ID="Label2" runat="server" Text="Description:" /> <asp:Label ID="lbDescription" runat="server" Text="Maintain the system." /></p>
        <p><asp:Label ID="Label1" runat="server" Text="Pages:" /></p>
        <ul>
            <li><asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="MaintainAppModulePage.aspx" Text="Application modules" /></li>
            <li><asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="MaintainCategoryPage.aspx" Text="Resource tree" /></li>
            <li><asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="MaintainSystemSettingPage.aspx" Text="System settings" /></li>
            <li><asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="MaintainUserPage.aspx" Text="Users" /></li>
            <li><asp:HyperLink ID="HyperLink5" runat="server" NavigateUrl="MaintainUserModulePrivilegePage.aspx" Text="User module privileges" /></li>
            <li><asp:HyperLink ID="HyperLink6" runat="server" NavigateUrl="MantainNodeType.aspx" Text="Node types" /></li>
        </ul>
        <p><a href="SystemHomePage.aspx">Home</a></p>
    </form>
</body>
</html>
