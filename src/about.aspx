<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="about.aspx.cs" Inherits="project_job.about" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>About</title></head>
<body>
    <form id="form1" runat="server">
        <h1>About</h1>
        <p>Job seekers find jobs by company and category and apply; companies' jobs are posted by the admin.</p>
        <a href="MainPage.aspx">Home</a>
    </form>
</body>
</html>
