<%@ Page Language="C#" Inherits="RamTest" %>
<form id="form1" runat="server">
    <asp:TextBox ID="TextBox1" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="Read mark" OnClick="Button1_Click" />
    <asp:Button ID="ButtonBenchmark" runat="server" Text="Benchmark" OnClick="ButtonBenchmark_Click" />
</form>
