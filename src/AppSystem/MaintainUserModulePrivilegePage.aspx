<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.System_MaintainUserModulePrivilegePage" %>
<%@ Register TagPrefix="uc" TagName="ListPicker" Src="Common/ListPickerCtl.ascx" %>
<html>
<head id="Head1" runat="server"><title>User module privileges</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h1><asp:Label ID="lblModuleTitle" runat="server" Text="User module privileges" /></h1>
        <asp:Label ID="lblMessage" runat="server" ForeColor="Green" Visible="false" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
            <p><asp:Label ID="lblLoginName" runat="server" Text="User:" /> <asp:DropDownList ID="ddlSearchUserId" runat="server" />
                <asp:Label ID="lblSearchModuleName" runat="server" Text="Module:" /> <asp:DropDownList ID="ddlSearchModuleCode" runat="server" />
                <asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="false" OnClick="btnSearch_Click" />
                <asp:Button ID="btnAddNew" runat="server" Text="Add New" CausesValidation="false" OnClick="btnAddNew_Click" /></p>
            <asp:GridView ID="gvUserModulePrivilege" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gvUserModulePrivilege_SelectedIndexChanged">
                <Columns>
                    <asp:BoundField DataField="PrivilegeId" HeaderText="Id" />
                    <asp:BoundField DataField="UserId" HeaderText="User id" />
                    <asp:BoundField DataField="ModuleCode" HeaderText="Module" />
                    <asp:BoundField DataField="PrivilegeData" HeaderText="Privileges" />
                    <asp:CommandField ShowSelectButton="true" />
                </Columns>
            </asp:GridView>
            <asp:CustomValidator ID="cvPage" runat="server" />
            <asp:Panel ID="pnDetail" runat="server" Visible="false">
                <h2><asp:Label ID="lblTitle" runat="server" Text="Privilege" /></h2>
                <p><asp:Label ID="lblUserId" runat="server" Text="User:" /> <asp:DropDownList ID="ddlUserId" runat="server" />
                    <asp:CustomValidator ID="cvUserId" runat="server" ErrorMessage="Choose the user." /></p>
                <p><asp:Label ID="lblModuleCode" runat="server" Text="Module:" />
                    <asp:DropDownList ID="ddlModuleCode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlModuleCode_SelectedIndexChanged" />
                    <asp:CustomValidator ID="cvModuleCode" runat="server" ErrorMessage="Choose the module." /></p>
                <p><asp:Label ID="lblPrivilegeData" runat="server" Text="Privileges:" /> <uc:ListPicker ID="ucPrivilegeData" runat="server" />
                    <asp:CustomValidator ID="cvPrivilegeCode" runat="server" ErrorMessage="Pick the privileges." /></p>
                <p><asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
                    <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
                    <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancel_Click" /></p>
            </asp:Panel>
        </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>
