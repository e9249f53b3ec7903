<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.LoginPage" %>
<html>
<head id="Head1" runat="server"><title>Sign in</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ValidationSummary ID="ValidationSummary" runat="server" />
        <asp:CustomValidator ID="cvPage" runat="server" Display="None" />
        <p>User name: <asp:TextBox ID="tbUserName" runat="server" />
            <asp:RequiredFieldValidator ID="rvUserName" runat="server" ControlToValidate="tbUserName" ErrorMessage="Enter the user name." Text="*" /></p>
        <p>Password: <asp:TextBox ID="tbPassword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="rvPassword" runat="server" ControlToValidate="tbPassword" ErrorMessage="Enter the password." Text="*" /></p>
        <p><asp:Button ID="btnLogin" runat="server" Text="Sign in" OnClick="btnLogin_Click" /></p>
        <asp:Panel ID="pnSwitchConn" runat="server" Visible="false">
            Database: <asp:DropDownList ID="drConnList" runat="server" />
            <asp:Button ID="btnSwitch" runat="server" Text="Switch" CausesValidation="false" OnClick="btnSwitch_Click" />
        </asp:Panel>
        <p><asp:Label ID="lbCopyright" runat="server" /></p>
    </form>
</body>
</html>
