<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MainPage.aspx.cs" Inherits="project_job.MainPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Job portal</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Job portal</h1>
        <a href="login.aspx">Login</a> |
        <a href="Register.aspx">Register</a> |
        <a href="jobsearch.aspx">Search jobs</a> |
        <a href="adminlogin.aspx">Admin</a> |
        <a href="about.aspx">About</a> |
        <a href="contactus.aspx">Contact us</a>
    </form>
</body>
</html>
