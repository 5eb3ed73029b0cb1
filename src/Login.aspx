<%@ Page Language="C#" MasterPageFile="~/main.master" CodeFile="Login.aspx.cs" Inherits="Login" %>
<asp:Content ContentPlaceHolderID="body" runat="server">
User name: <asp:TextBox ID="txtuser" runat="server"/><br/>
Password: <asp:TextBox ID="txtpass" runat="server" TextMode="Password"/><br/>
<asp:Button ID="btnlogin" runat="server" Text="Login" OnClick="btnlogin_Click"/>
<asp:Label ID="lblerr" runat="server" ForeColor="Red"/><br/>
<a href="forget_password.aspx">Forgot password?</a>
</asp:Content>
