<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="contactus.aspx.cs" Inherits="project_job.contactus" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Contact us</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Contact us</h1>
        <p>Write to the site's admin.</p>
        <a href="MainPage.aspx">Home</a>
    </form>
</body>
</html>
