<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.System_MaintainCategoryPage" %>
<html>
<head><title>Resource tree</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h1>Resource tree</h1>
        <asp:ValidationSummary ID="validationSummary" runat="server" />
        <asp:CustomValidator ID="cvPage" runat="server" Display="None" />
        <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
            <asp:TreeView ID="tvChannel" runat="server" OnSelectedNodeChanged="tvChannel_SelectedNodeChanged" />
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
            <p>Name: <asp:Label ID="lbChannelName" runat="server" /> Code: <asp:Label ID="lbChannelCode" runat="server" />
                <asp:Button ID="btnEdit" runat="server" Text="Edit" Visible="false" CausesValidation="false" OnClick="btnEdit_Click" />
                <asp:Button ID="btnAddNew" runat="server" Text="Add New" Visible="false" CausesValidation="false" OnClick="btnAddNew_Click" /></p>
            <asp:Panel ID="pnEditDetail" runat="server" Visible="false">
                <p>ID: <asp:Label ID="lbID" runat="server" /> Parent: <asp:Label ID="lbParent" runat="server" /></p>
                <p>Name: <asp:TextBox ID="tbName" runat="server" />
                    <asp:RequiredFieldValidator ID="rvName" runat="server" ControlToValidate="tbName" ErrorMessage="Enter the name." Text="*" /></p>
                <p>Code: <asp:TextBox ID="tbCode" runat="server" />
                    <asp:RequiredFieldValidator ID="rvCode" runat="server" ControlToValidate="tbCode" ErrorMessage="Enter the code." Text="*" /></p>
                <p>Description: <asp:TextBox ID="tbDescription" runat="server" /></p>
                <p>Order: <asp:TextBox ID="tbOrderNumber" runat="server" />
                    <asp:RequiredFieldValidator ID="rvOrderNumber" runat="server" ControlToValidate="tbOrderNumber" ErrorMessage="Enter the order number." Text="*" />
                    <asp:RegularExpressionValidator ID="rgvOrderNumber" runat="server" ControlToValidate="tbOrderNumber" ValidationExpression="\d+" ErrorMessage="The order number takes digits only." Text="*" /></p>
                <p>Type: <asp:DropDownList ID="drType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drType_SelectedIndexChanged" />
                    Status: <asp:DropDownList ID="drStatus" runat="server">
                        <asp:ListItem Value="NORMAL" Text="NORMAL" />
                        <asp:ListItem Value="DISABLED" Text="DISABLED" />
                    </asp:DropDownList></p>
                <p>Path: <asp:TextBox ID="tbExtPath" runat="server" /></p>
                <p><asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
                    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
                    <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancel_Click" /></p>
            </asp:Panel>
        </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>
