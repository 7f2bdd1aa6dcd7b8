<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="adminlogin.aspx.cs" Inherits="project_job.adminlogin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Admin login</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Admin login</h1>
        Email: <asp:TextBox ID="txtemail" runat="server" /><br />
        Password: <asp:TextBox ID="txtpass" runat="server" TextMode="Password" /><br />
        <asp:Button ID="btn1" runat="server" Text="Log in" OnClick="btn1_Click" />
    </form>
</body>
</html>
