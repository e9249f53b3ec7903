<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.System_MaintainSystemSettingPage" %>
<html>
<head><title>System settings</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h1><asp:Label ID="lblModuleTitle" runat="server" Text="System settings" /></h1>
        <asp:Label ID="lblMessage" runat="server" ForeColor="Green" Visible="false" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
            <p><asp:Label ID="lblSettingCode" runat="server" Text="Code:" /> <asp:TextBox ID="txtSearchSettingCode" runat="server" />
                <asp:Label ID="Label1" runat="server" Text="Module:" /> <asp:DropDownList ID="ddlSearchSwitchCode" runat="server" />
                <asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="false" OnClick="btnSearch_Click" />
                <asp:Button ID="btnAddNew" runat="server" Text="Add New" CausesValidation="false" OnClick="btnAddNew_Click" /></p>
            <asp:GridView ID="gvSystemSettings" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gvSystemSettings_SelectedIndexChanged">
                <Columns>
                    <asp:BoundField DataField="SystemSettingID" HeaderText="Id" />
                    <asp:BoundField DataField="SystemSettingCode" HeaderText="Code" />
                    <asp:BoundField DataField="SystemSettingValue" HeaderText="Value" />
                    <asp:BoundField DataField="SwitchCode" HeaderText="Module" />
                    <asp:CommandField ShowSelectButton="true" />
                </Columns>
            </asp:GridView>
            <asp:CustomValidator ID="cvPage" runat="server" />
            <asp:Panel ID="pnDetail" runat="server" Visible="false">
                <h2><asp:Label ID="lblTitle" runat="server" Text="Setting" /></h2>
                <p><asp:Label ID="lblSystemSettingCode" runat="server" Text="Code:" /> <asp:TextBox ID="txtSystemSettingCode" runat="server" />
                    <asp:CustomValidator ID="cvSystemSettingCode" runat="server" ErrorMessage="Enter the code." /></p>
                <p><asp:Label ID="lblSystemSettingValue" runat="server" Text="Value:" /> <asp:TextBox ID="txtSystemSettingValue" runat="server" />
                    <asp:CustomValidator ID="cvSystemSettingValue" runat="server" ErrorMessage="Enter the value." /></p>
                <p><asp:Label ID="lblLargeSystemSettingValue" runat="server" Text="Large value:" />
                    <asp:TextBox ID="txtLargeSystemSettingValue" runat="server" TextMode="MultiLine" /></p>
                <p><asp:Label ID="lblSwitchCode" runat="server" Text="Module:" /> <asp:DropDownList ID="ddlSwitchCode" runat="server" />
                    <asp:CustomValidator ID="cvSwitchCode" runat="server" ErrorMessage="Choose the module." /></p>
                <p><asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
                    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
                    <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancel_Click" /></p>
            </asp:Panel>
        </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>
