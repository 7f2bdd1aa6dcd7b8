<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="appliedusers.aspx.cs" Inherits="project_job.appliedusers" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Applications</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Applications</h1>
        <asp:LinkButton runat="server" Text="Log out" OnClick="Unnamed1_Click" />
        <asp:GridView ID="gridview1" runat="server" />
        <h2>By category</h2>
        <asp:DropDownList ID="drplst1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drplst1_SelectedIndexChanged" />
        <asp:GridView ID="gridview2" runat="server" />
        <h2>By id</h2>
        <asp:TextBox ID="txtcheck" runat="server" />
        <asp:Button ID="btn2" runat="server" Text="Find" OnClick="btn2_Click" /><br />
        <asp:Label ID="label4" runat="server" /> <asp:Label ID="label1" runat="server" />
        <asp:Label ID="label2" runat="server" /> <asp:Label ID="label3" runat="server" />
        <asp:Image ID="image1" runat="server" Height="80" />
        <h2>Between two dates</h2>
        <asp:TextBox ID="txtdate1" runat="server" /> <asp:TextBox ID="txtdate2" runat="server" />
        <asp:Button ID="btnch" runat="server" Text="Show" OnClick="btnch_Click" />
        <asp:GridView ID="gridview3" runat="server" />
    </form>
</body>
</html>
