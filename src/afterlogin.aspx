<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="afterlogin.aspx.cs" Inherits="project_job.afterlogin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Dashboard</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Welcome</h1>
        <asp:Image ID="Image1" runat="server" Height="80" />
        <asp:Label ID="lable1" runat="server" />
        <a href="profile.aspx">Profile</a>
        <asp:LinkButton ID="lnkbtn1" runat="server" Text="Log out" OnClick="lnkbtn1_Click" />
        <h2>Jobs</h2>
        <asp:GridView ID="gridivew1" runat="server">
            <Columns>
                <asp:HyperLinkField Text="Details" DataNavigateUrlFields="jid" DataNavigateUrlFormatString="fulldetail.aspx?send={0}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
