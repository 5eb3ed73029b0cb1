<%@ Page Language="C#" MasterPageFile="~/main.master" CodeFile="CompReport.aspx.cs" Inherits="CmpReport" %>
<asp:Content ContentPlaceHolderID="body" runat="server">
<h2>Complaint report</h2>
<asp:DetailsView ID="dvreport" runat="server"/>
<a href="userprofile.aspx">Back</a>
</asp:Content>
