<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="fulldetail.aspx.cs" Inherits="project_job.fulldetail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Job</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Job</h1>
        <asp:Label ID="lable1" runat="server" /><br />
        <asp:Label ID="lable2" runat="server" /><br />
        <asp:Label ID="lable3" runat="server" /><br />
        <asp:Label ID="lable4" runat="server" />
        <h2>Apply</h2>
        Name: <asp:TextBox ID="txtname" runat="server" /><br />
        Email: <asp:TextBox ID="Email" runat="server" /><br />
        Mobile: <asp:TextBox ID="txtmbl" runat="server" /><br />
        Category: <asp:DropDownList ID="droplist1" runat="server" /><br />
        Picture (.png, .jpg): <asp:FileUpload ID="fileupload1" runat="server" /><br />
        <asp:Button ID="btn2" runat="server" Text="Apply" OnClick="btn2_Click" />
    </form>
</body>
</html>
