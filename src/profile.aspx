<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="profile.aspx.cs" Inherits="project_job.profile" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Profile</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Profile</h1>
        <asp:Image ID="Image1" runat="server" Height="80" /><br />
        Name: <asp:TextBox ID="txtn" runat="server" /><br />
        Email: <asp:TextBox ID="txteml" runat="server" /><br />
        Mobile: <asp:TextBox ID="txtmb" runat="server" /><br />
        Password: <asp:TextBox ID="txtpass" runat="server" TextMode="Password" /><br />
        <asp:Button ID="btn2" runat="server" Text="Edit" OnClick="btn2_Click" />
        <h2>Edit</h2>
        Name: <asp:TextBox ID="TextBox1" runat="server" /><br />
        Email: <asp:TextBox ID="TextBox2" runat="server" /><br />
        Mobile: <asp:TextBox ID="TextBox3" runat="server" /><br />
        Password: <asp:TextBox ID="TextBox4" runat="server" /><br />
        <asp:Button ID="Button1" runat="server" Text="Save" OnClick="Button1_Click" />
        <h2>Picture</h2>
        <asp:Image ID="Image2" runat="server" Height="80" />
        <asp:FileUpload ID="fileupload1" runat="server" />
        <asp:Button ID="tb3" runat="server" Text="Change picture" OnClick="tb3_Click" />
    </form>
</body>
</html>
