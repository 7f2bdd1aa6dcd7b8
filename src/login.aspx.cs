/*
 * Logs a user in through the stored procedure _log, which is read as one integer. Only a value of
 * 1 stores the email in Session["code"] and redirects to afterlogin.aspx; any other value leaves
 * the page as it was, with no message. The link button goes to Register.aspx.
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
    public partial class login : System.Web.UI.Page
    {
        SqlConnection conn = new SqlConnection(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["const"].ToString());
        private string Query;
        private SqlCommand cmd;
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btn1_Click(object sender, EventArgs e)
        {
            Query = "_log";
            cmd = new SqlCommand(Query, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Email", txtemail.Text.Trim());
            cmd.Parameters.AddWithValue("@Password", txtpass.Text.Trim());
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            try
            {
                // Unboxing needs an int; a NULL or empty result makes ExecuteScalar return null
                // and the cast throws.
                int a = (int)cmd.ExecuteScalar();
                if (a == 1)
                {
                    Session["code"] = txtemail.Text;
                    // The redirect aborts the request with ThreadAbortException, and the finally
                    // block still closes the connection.
                    Response.Redirect("afterlogin.aspx");
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }
        }

        protected void linkbtn_Click(object sender, EventArgs e)
        {
            Response.Redirect("Register.aspx");
        }

    }
}
