<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="project_job.login" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Login</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Login</h1>
        Email: <asp:TextBox ID="txtemail" runat="server" /><br />
        Password: <asp:TextBox ID="txtpass" runat="server" TextMode="Password" /><br />
        <asp:Button ID="btn1" runat="server" Text="Log in" OnClick="btn1_Click" />
        <asp:LinkButton ID="linkbtn" runat="server" Text="New here? Register" OnClick="linkbtn_Click" />
    </form>
</body>
</html>
