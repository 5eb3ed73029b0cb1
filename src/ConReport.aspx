<%@ Page Language="C#" MasterPageFile="~/main.master" CodeFile="ConReport.aspx.cs" Inherits="ConReport" %>
<asp:Content ContentPlaceHolderID="body" runat="server">
<h2>Connection report</h2>
<asp:DetailsView ID="dvreport" runat="server"/>
<a href="userprofile.aspx">Back</a>
</asp:Content>
