<%@ Page Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.System_MaintainUserPage" %>
<%@ Register TagPrefix="uc" TagName="ListPicker" Src="Common/ListPickerCtl.ascx" %>
<html>
<head><title>Users</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Users</h1>
        <p>Login or full name: <asp:TextBox ID="tbSearchLoginName" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="btnAddNew" runat="server" Text="Add New" OnClick="btnAddNew_Click" /></p>
        <asp:GridView ID="gvUser" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gvUser_SelectedIndexChanged" OnRowCommand="gvUser_RowCommand">
            <Columns>
                <asp:BoundField DataField="UserID" HeaderText="Id" />
                <asp:BoundField DataField="LoginName" HeaderText="Login" />
                <asp:BoundField DataField="FullName" HeaderText="Full name" />
                <asp:BoundField DataField="TypeCode" HeaderText="Type" />
                <asp:BoundField DataField="StatusCode" HeaderText="Status" />
                <asp:CommandField ShowSelectButton="true" />
            </Columns>
        </asp:GridView>
        <asp:DetailsView ID="dvUser" runat="server" AutoGenerateRows="false" Visible="false" OnItemUpdating="dvUser_ItemUpdating"
            OnItemInserting="dvUser_ItemInserting" OnModeChanging="dvUser_ModeChanging" OnItemUpdated="dvUser_ItemUpdated">
            <Fields>
                <asp:TemplateField HeaderText="Id">
                    <ItemTemplate><%# Eval("UserID") %></ItemTemplate>
                    <InsertItemTemplate>(new)</InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Login name">
                    <EditItemTemplate><asp:TextBox ID="tbLoginName" runat="server" Text='<%# Eval("LoginName") %>' /></EditItemTemplate>
                    <InsertItemTemplate><asp:TextBox ID="tbLoginNameInsert" runat="server" /></InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Password">
                    <EditItemTemplate><asp:TextBox ID="tbPassword" runat="server" TextMode="Password" /></EditItemTemplate>
                    <InsertItemTemplate><asp:TextBox ID="tbPasswordInsert" runat="server" TextMode="Password" /></InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Full name">
                    <EditItemTemplate><asp:TextBox ID="tbFullName" runat="server" Text='<%# Eval("FullName") %>' /></EditItemTemplate>
                    <InsertItemTemplate><asp:TextBox ID="tbFullNameInsert" runat="server" /></InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Email">
                    <EditItemTemplate><asp:TextBox ID="tbEmail" runat="server" Text='<%# Eval("Email") %>' /></EditItemTemplate>
                    <InsertItemTemplate><asp:TextBox ID="tbEmailInsert" runat="server" /></InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Description">
                    <EditItemTemplate><asp:TextBox ID="tbDescription" runat="server" Text='<%# Eval("Description") %>' /></EditItemTemplate>
                    <InsertItemTemplate><asp:TextBox ID="tbDescriptionInsert" runat="server" /></InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Type">
                    <EditItemTemplate><asp:DropDownList ID="drTypeCode" runat="server" SelectedValue='<%# Eval("TypeCode") %>'>
                        <asp:ListItem>XFADMIN</asp:ListItem><asp:ListItem>XFNORMALUSER</asp:ListItem><asp:ListItem>XFLIMITEDUSER</asp:ListItem>
                    </asp:DropDownList></EditItemTemplate>
                    <InsertItemTemplate><asp:DropDownList ID="drTypeCodeInsert" runat="server">
                        <asp:ListItem>XFADMIN</asp:ListItem><asp:ListItem>XFNORMALUSER</asp:ListItem><asp:ListItem>XFLIMITEDUSER</asp:ListItem>
                    </asp:DropDownList></InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Groups">
                    <EditItemTemplate><asp:TextBox ID="tbGroups" runat="server" Text='<%# Eval("Groups") %>' /></EditItemTemplate>
                    <InsertItemTemplate><asp:TextBox ID="tbGroupsInsert" runat="server" /></InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Status">
                    <EditItemTemplate><asp:DropDownList ID="drStatusCode" runat="server" SelectedValue='<%# Eval("StatusCode") %>'>
                        <asp:ListItem>NORMAL</asp:ListItem><asp:ListItem>DISABLED</asp:ListItem>
                    </asp:DropDownList></EditItemTemplate>
                    <InsertItemTemplate><asp:DropDownList ID="drStatusCodeInsert" runat="server">
                        <asp:ListItem>NORMAL</asp:ListItem><asp:ListItem>DISABLED</asp:ListItem>
                    </asp:DropDownList></InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Rights">
                    <EditItemTemplate><uc:ListPicker ID="lpRightEdit" runat="server" Text='<%# Eval("Attribute01") %>' /></EditItemTemplate>
                    <InsertItemTemplate><uc:ListPicker ID="lpRightInsert" runat="server" /></InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Channels">
                    <EditItemTemplate><uc:ListPicker ID="lpChnlEdit" runat="server" Text='<%# Eval("Attribute02") %>' /></EditItemTemplate>
                    <InsertItemTemplate><uc:ListPicker ID="lpChnlInsert" runat="server" /></InsertItemTemplate>
                </asp:TemplateField>
                <asp:CommandField ShowEditButton="true" ShowInsertButton="true" ShowCancelButton="true" />
            </Fields>
        </asp:DetailsView>
    </form>
</body>
</html>
