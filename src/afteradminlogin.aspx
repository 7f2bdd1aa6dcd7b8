<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="image/afteradminlogin.aspx.cs" Inherits="project_job.image.afteradminlogin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Admin</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Admin</h1>
        <a href="appliedusers.aspx">Applications</a>
        <asp:LinkButton ID="linkbtn" runat="server" Text="Log out" OnClick="linkbtn_Click" />
        <h2>Companies</h2>
        Company: <asp:TextBox ID="txtcmp" runat="server" />
        <asp:Button ID="btn1" runat="server" Text="Add company" OnClick="btn1_Click" /><br />
        <asp:DropDownList ID="ddlcmpy" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlcmpy_SelectedIndexChanged" />
        Category: <asp:TextBox ID="txtctr" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="Add category" OnClick="Button1_Click" />
        <h2>Jobs</h2>
        <asp:DropDownList ID="ddlctr" runat="server" />
        Name: <asp:TextBox ID="txtnm" runat="server" />
        Qualification: <asp:TextBox ID="txtqua" runat="server" />
        Salary: <asp:TextBox ID="txtsala" runat="server" />
        Detail: <asp:TextBox ID="txtdetai" runat="server" />
        <asp:Button ID="btup" runat="server" Text="Add job" OnClick="btup_Click" />
        <asp:GridView ID="gridview1" runat="server" AutoGenerateColumns="false" OnRowEditing="gridview1_RowEditing1" OnRowUpdating="gridview1_RowUpdating1" OnRowDeleting="gridview1_RowDeleting">
            <Columns>
                <asp:TemplateField HeaderText="Job">
                    <ItemTemplate>
                        <asp:Literal ID="literal" runat="server" Text='<%# Eval("jid") %>' />:
                        <%# Eval("JName") %>, <%# Eval("Qualification") %>, <%# Eval("Salary") %>, <%# Eval("Detail") %>
                    </ItemTemplate>
                    <EditItemTemplate>
                        <asp:Literal ID="literal2" runat="server" Text='<%# Eval("jid") %>' />
                        <asp:TextBox ID="txtname" runat="server" Text='<%# Eval("JName") %>' />
                        <asp:TextBox ID="txtqua" runat="server" Text='<%# Eval("Qualification") %>' />
                        <asp:TextBox ID="txtsalr" runat="server" Text='<%# Eval("Salary") %>' />
                        <asp:TextBox ID="txtdet" runat="server" Text='<%# Eval("Detail") %>' />
                    </EditItemTemplate>
                </asp:TemplateField>
                <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" ShowCancelButton="false" />
            </Columns>
        </asp:GridView>
        <h2>Registered users</h2>
        <asp:Button ID="check" runat="server" Text="Show" OnClick="check_Click" />
        <asp:GridView ID="gridview2" runat="server" />
    </form>
</body>
</html>
