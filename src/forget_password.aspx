<%@ Page Language="C#" MasterPageFile="~/main.master" CodeFile="forget_password.aspx.cs" Inherits="Forget_password" %>
<asp:Content ContentPlaceHolderID="body" runat="server">
E-mail: <asp:TextBox ID="TextBox1" runat="server"/>
<asp:Button ID="Button1" runat="server" Text="Send my password" OnClick="Button1_Click"/><br/>
<asp:Label ID="lblerror" runat="server"/><asp:Label ID="lblerror1" runat="server" ForeColor="Red"/><br/>
<a href="Login.aspx">Login</a>
</asp:Content>
