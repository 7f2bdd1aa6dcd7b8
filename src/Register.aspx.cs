/*
 * Registers a new user from a form. The button handler puts the trimmed text fields into
 * parameters for the stored procedure _reg, checks a picture and a resume, and saves both under
 * the images folder with GUID-prefixed names. It then runs the procedure, stores the email in
 * Session["code"] (which afterlogin reads to find the user) and sends the browser there. The
 * page's single connection is opened only for the insert and is closed in a finally block.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;

namespace project_job
{
    public partial class Register : System.Web.UI.Page
    {
        /// <summary>
        /// The "const" connection string is looked up when the page object is created, so a missing
        /// entry throws before any handler runs.
        /// </summary>
        SqlConnection conn = new SqlConnection(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["const"].ToString());
        private string Query;
    private SqlCommand cmd;
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void btn1_Click(object sender, EventArgs e)
    {

        Query = "_reg";
        cmd = new SqlCommand(Query, conn);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@Name", txtname.Text.Trim());
        cmd.Parameters.AddWithValue("@Mobile", txtmobile.Text.Trim());
        cmd.Parameters.AddWithValue("@Email", txtemail.Text.Trim());
        // The password is passed exactly as typed, without the trimming applied to the other
        // fields.
        cmd.Parameters.AddWithValue("@Password", txtpass.Text);
        String fname, type,id;

        fname = fileuploadpic.FileName;
        type = System.IO.Path.GetExtension(fileuploadpic.FileName);
        // The comparison is exact and case-sensitive, so "me.JPG" gives ".JPG" and is rejected;
        // the alert is written and the handler returns before the command runs.
        if (type!= ".png" && type!= ".jpg")
        {
            Response.Write("<script>alert('upload corrict ')</script>");
            return;
        }
        else
        {
            // The GUID prefix keeps uploads with the same name apart: two users sending "me.jpg"
            // get files whose names differ in their 36-character prefix.
            id = System.Guid.NewGuid().ToString();
            fname = id + fileuploadpic.FileName;
            fileuploadpic.SaveAs(Request.PhysicalApplicationPath + "/images/" + fname);
            cmd.Parameters.AddWithValue("@Pic", fname);

        }

        fname = fileuploadresume.FileName;
        type = System.IO.Path.GetExtension(fileuploadresume.FileName);
        // Only ".pdf" passes here; rejection ends the handler before the database is touched.
        if (type != ".pdf")
        {
        Response.Write("<script>alert('upload corrict ')</script>");
        return;
        }
        else
        {
            id = System.Guid.NewGuid().ToString();
            fname = id + fileuploadresume.FileName;
            fileuploadresume.SaveAs(Request.PhysicalApplicationPath + "/images/" + fname);
            cmd.Parameters.AddWithValue("@Resume", fname);

        }

        
        // The connection is opened only after both uploads have passed their checks and been
        // saved.
        if (conn.State == ConnectionState.Closed)
            conn.Open();
        try
        {
            cmd.ExecuteNonQuery();
            Session["code"] = txtemail.Text;
            Session["img"] = fileuploadpic.ToString();
            // Response.Redirect ends the request by throwing ThreadAbortException, and the finally
            // block still runs to close the connection.
            Response.Redirect("afterlogin.aspx");
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
                conn.Close();
        }

    }

    protected void linkbtn_Click(object sender, EventArgs e)
    {
        Response.Redirect("login.aspx");
        Response.Write("<script>alert('Please log in then')</script>");
    }
}
}
