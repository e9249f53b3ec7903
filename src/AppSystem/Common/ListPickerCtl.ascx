<%@ Control Language="C#" Inherits="BRATALOR.SystemWebApp.AppSystem.Common.System_Common_ListPickerCtl" %>
<asp:TextBox ID="tbContent" runat="server" />
<asp:DropDownList ID="drPicker" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drPicker_TextChanged" />
<asp:LinkButton ID="lbClear" runat="server" Text="Clear" CausesValidation="false" OnClick="lbClear_Click" />
