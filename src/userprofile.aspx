<%@ Page Language="C#" MasterPageFile="~/main.master" CodeFile="userprofile.aspx.cs" Inherits="UserProfile" %>
<asp:Content ContentPlaceHolderID="body" runat="server">
<asp:LinkButton ID="lnk1" runat="server" Text="Profile" OnClick="lnk1_Click"/> |
<asp:LinkButton ID="lnk2" runat="server" Text="Edit profile" OnClick="lnk2_Click"/> |
<asp:LinkButton ID="lnk3" runat="server" Text="Change password" OnClick="lnk3_Click"/> |
<asp:LinkButton ID="lnk4" runat="server" Text="Connections" OnClick="lnk4_Click"/> |
<asp:LinkButton ID="lnk5" runat="server" Text="Complaints" OnClick="lnk5_Click"/> |
<asp:LinkButton ID="lnk6" runat="server" Text="Logout" OnClick="lnk6_Click"/><br/>
<asp:MultiView ID="mvuser" runat="server" ActiveViewIndex="0">
<asp:View runat="server">
<asp:Image ID="imgdefpro" runat="server" Width="120"/><br/>
First name: <asp:Label ID="lblfnm" runat="server"/><br/>
Last name: <asp:Label ID="lbllnm" runat="server"/><br/>
User name: <asp:Label ID="lblunm" runat="server"/><br/>
Age: <asp:Label ID="lblage" runat="server"/><br/>
Joined: <asp:Label ID="lbldoj" runat="server"/><br/>
E-mail: <asp:Label ID="lblemail" runat="server"/><br/>
Mobile: <asp:Label ID="lblmob" runat="server"/><br/>
Address: <asp:TextBox ID="txtloc" runat="server" TextMode="MultiLine" ReadOnly="true"/><br/>
Pin: <asp:Label ID="lblpin" runat="server"/><br/>
City: <asp:Label ID="lblcity" runat="server"/>
</asp:View>
<asp:View runat="server">
First name: <asp:TextBox ID="txtfnm" runat="server"/><br/>
Last name: <asp:TextBox ID="txtlnm" runat="server"/><br/>
User name: <asp:TextBox ID="txtunm" runat="server"/><br/>
Age: <asp:TextBox ID="txtage" runat="server"/><br/>
E-mail: <asp:TextBox ID="txtemail" runat="server"/><br/>
Mobile: <asp:TextBox ID="txtmob" runat="server"/><br/>
Address: <asp:TextBox ID="txtloc2" runat="server" TextMode="MultiLine"/><br/>
Pin: <asp:TextBox ID="txtpin" runat="server"/><br/>
City: <asp:DropDownList ID="ddluserct" runat="server"/><br/>
<asp:Image ID="imgpropic" runat="server" Width="120"/><br/>
Picture: <asp:FileUpload ID="fupropic" runat="server"/>
<asp:Button ID="btnimgtry" runat="server" Text="Try" OnClick="btnimgtry_Click"/>
<asp:Button ID="btnimgsave" runat="server" Text="Save picture" OnClick="btnimgsave_Click"/>
<asp:Button ID="btnimgcncl" runat="server" Text="Cancel picture" OnClick="btnimgcncl_Click"/>
<asp:Label ID="lblerr" runat="server" ForeColor="Red"/><br/>
<asp:Button ID="btnupdt" runat="server" Text="Update" OnClick="btnupdt_Click"/>
<asp:Button ID="btncncl" runat="server" Text="Cancel" OnClick="btncncl_Click"/>
</asp:View>
<asp:View runat="server">
Old password: <asp:TextBox ID="txtoldpass" runat="server" TextMode="Password"/>
<asp:Button ID="btnverify" runat="server" Text="Verify" OnClick="btnverify_Click"/>
<asp:Label ID="lbloldpass" runat="server" ForeColor="Red"/>
<asp:Panel ID="Panel1" runat="server">
New password: <asp:TextBox ID="txtnewpass" runat="server" TextMode="Password"/>
<asp:Button ID="btnsvpass" runat="server" Text="Save password" OnClick="btnsvpass_Click"/>
</asp:Panel>
</asp:View>
<asp:View runat="server">
<asp:FormView ID="FormView1" runat="server" AllowPaging="true" OnPageIndexChanging="FormView1_PageIndexChanging">
<ItemTemplate>
Order no: <asp:Label ID="lblono" runat="server" Text='<%# Eval("ono") %>'/><br/>
Connection: <%# Eval("con_type") %><br/>
Date: <%# Eval("con_date") %><br/>
Status: <%# Eval("con_status") %>
</ItemTemplate>
</asp:FormView>
<asp:Label ID="lblnodata" runat="server"/>
<asp:Button ID="btnpdfcon" runat="server" Text="Report" OnClick="btnpdfcon_Click"/>
</asp:View>
<asp:View runat="server">
<asp:FormView ID="FormView2" runat="server" AllowPaging="true" OnPageIndexChanging="FormView2_PageIndexChanging">
<ItemTemplate>
Order no: <asp:Label ID="lblono" runat="server" Text='<%# Eval("ono") %>'/><br/>
Complaint: <%# Eval("cmp_subject") %><br/>
Details: <%# Eval("cmp_detail") %><br/>
Date: <%# Eval("cmp_date") %><br/>
Status: <%# Eval("cmp_status") %>
</ItemTemplate>
</asp:FormView>
<asp:Label ID="lblnodata1" runat="server"/>
<asp:Button ID="btnpdfcmp" runat="server" Text="Report" OnClick="btnpdfcmp_Click"/>
</asp:View>
</asp:MultiView>
</asp:Content>
