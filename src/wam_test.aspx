<%@ Page Language="C#" Inherits="WaMTest" %>
<form id="form1" runat="server">
    <asp:Label ID="Label1" runat="server" Text="Serial number" EnableViewState="false" />
    <asp:TextBox ID="TextBox2" runat="server" />
    <asp:Button ID="Button2" runat="server" Text="Write marks" OnClick="Button2_Click" />
</form>
