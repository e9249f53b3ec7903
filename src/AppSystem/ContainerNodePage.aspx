<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.ContainerNodePage" %>
<html>
<head><title>Container</title></head>
<body>
    <form id="form1" runat="server">
        <h1><asp:Label ID="lbHeader" runat="server" Text="Container node" /></h1>
        <p><asp:Label ID="Label2" runat="server" Text="Description:" /> <asp:Label ID="lbDescription" runat="server" Text="This node holds other nodes." /></p>
    </form>
</body>
</html>
