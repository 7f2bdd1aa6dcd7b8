<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="jobsearch.aspx.cs" Inherits="project_job.jobsearch" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Search jobs</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Search jobs</h1>
        Company: <asp:DropDownList ID="dropdownlit1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dropdownlit1_SelectedIndexChanged" />
        Category: <asp:DropDownList ID="droplist2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="droplist2_SelectedIndexChanged" />
        <asp:GridView ID="gridview1" runat="server">
            <Columns>
                <asp:HyperLinkField Text="Details" DataNavigateUrlFields="jid" DataNavigateUrlFormatString="fulldetail.aspx?send={0}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
