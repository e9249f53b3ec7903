<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.System_MaintainAppModulePage" %>
<html>
<head><title>Application modules</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h1><asp:Label ID="lblModuleTitle" runat="server" /></h1>
        <asp:Label ID="lblMessage" runat="server" ForeColor="Green" Visible="false" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
            <p><asp:Label ID="lblSearchModuleName" runat="server" />
                <asp:TextBox ID="txtSearchModuleName" runat="server" />
                <asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="false" OnClick="btnSearch_Click" />
                <asp:Button ID="btnAddNew" runat="server" Text="Add New" CausesValidation="false" OnClick="btnAddNew_Click" /></p>
            <asp:GridView ID="gvModules" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gvModules_SelectedIndexChanged">
                <Columns>
                    <asp:BoundField DataField="ModuleId" HeaderText="Id" />
                    <asp:BoundField DataField="ModuleCode" HeaderText="Code" />
                    <asp:BoundField DataField="ModuleName" HeaderText="Name" />
                    <asp:BoundField DataField="ModuleDesc" HeaderText="Description" />
                    <asp:BoundField DataField="SortId" HeaderText="Sort" />
                    <asp:BoundField DataField="StartPageUrl" HeaderText="Start page" />
                    <asp:BoundField DataField="StatusCode" HeaderText="Status" />
                    <asp:CommandField ShowSelectButton="true" />
                </Columns>
            </asp:GridView>
            <asp:CustomValidator ID="cvPage" runat="server" />
            <asp:Panel ID="pnDetail" runat="server" Visible="false">
                <h2><asp:Label ID="lblTitle" runat="server" /></h2>
                <p><asp:Label ID="lblModuleCode" runat="server" /> <asp:TextBox ID="txtModuleCode" runat="server" />
                    <asp:CustomValidator ID="cvModuleCode" runat="server" ErrorMessage="Enter the module code." /></p>
                <p><asp:Label ID="lblModuleName" runat="server" /> <asp:TextBox ID="txtModuleName" runat="server" />
                    <asp:CustomValidator ID="cvModuleName" runat="server" ErrorMessage="Enter the module name." /></p>
                <p><asp:Label ID="lblModuleDesc" runat="server" /> <asp:TextBox ID="txtModuleDesc" runat="server" />
                    <asp:CustomValidator ID="cvModuleDesc" runat="server" ErrorMessage="Enter the description." /></p>
                <p><asp:Label ID="lblSortId" runat="server" /> <asp:TextBox ID="txtSortId" runat="server" />
                    <asp:CustomValidator ID="cvSortId" runat="server" ErrorMessage="Enter the sort id as a whole number." /></p>
                <p><asp:Label ID="lblLogoFileName" runat="server" /> <asp:TextBox ID="txtLogoFileName" runat="server" />
                    <asp:CustomValidator ID="cvLogoFileName" runat="server" ErrorMessage="Enter the logo file name." /></p>
                <p><asp:Label ID="lblStartPageUrl" runat="server" /> <asp:TextBox ID="txtStartPageUrl" runat="server" />
                    <asp:CustomValidator ID="cvStartPageUrl" runat="server" ErrorMessage="Enter the start page." /></p>
                <p><asp:Label ID="lblPrivilegeList" runat="server" /> <asp:TextBox ID="txtPrivilegeList" runat="server" />
                    <asp:CustomValidator ID="cvPrivilegeList" runat="server" ErrorMessage="Enter the privileges." /></p>
                <p><asp:Label ID="lblStatusCode" runat="server" />
                    <asp:DropDownList ID="ddlStatusCode" runat="server">
                        <asp:ListItem Value="" Text="" />
                        <asp:ListItem Value="NORMAL" Text="NORMAL" />
                        <asp:ListItem Value="DISABLED" Text="DISABLED" />
                    </asp:DropDownList>
                    <asp:CustomValidator ID="cvStatusCode" runat="server" ErrorMessage="Choose the status." /></p>
                <p><asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
                    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
                    <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancel_Click" /></p>
            </asp:Panel>
        </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>
