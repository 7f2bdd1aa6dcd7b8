<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="project_job.Register" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Register</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Register</h1>
        Name: <asp:TextBox ID="txtname" runat="server" /><br />
        Email: <asp:TextBox ID="txtemail" runat="server" /><br />
        Mobile: <asp:TextBox ID="txtmobile" runat="server" /><br />
        Picture (.png, .jpg): <asp:FileUpload ID="fileuploadpic" runat="server" /><br />
        Resume (.pdf): <asp:FileUpload ID="fileuploadresume" runat="server" /><br />
        Password: <asp:TextBox ID="txtpass" runat="server" TextMode="Password" /><br />
        <asp:Button ID="btn1" runat="server" Text="Register" OnClick="btn1_Click" />
        <asp:LinkButton ID="linkbtn" runat="server" Text="Already registered? Log in" OnClick="linkbtn_Click" />
    </form>
</body>
</html>
