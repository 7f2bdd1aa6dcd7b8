/*
 * Checks admin credentials through the stored procedure admlog, which is read as a single integer.
 * A value of 1 stores the email in Session["code"] and opens afteradminlogin.aspx, and any other
 * value shows an alert. The connection is opened just before the call and closed in finally.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;

namespace project_job
{
    public partial class adminlogin : System.Web.UI.Page
    {
        SqlConnection conn = new SqlConnection(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["const"].ToString());
        private string Query;
        private SqlCommand cmd;
        
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        protected void btn1_Click(object sender, EventArgs e)
        {
            Query = "admlog";
            cmd = new SqlCommand(Query, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Email", txtemail.Text.Trim());
            cmd.Parameters.AddWithValue("@Password", txtpass.Text.Trim());

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            try
            {
                // The cast unboxes to int, so the procedure's first column must be an int; if no
                // row or a NULL comes back, ExecuteScalar returns null and the cast throws.
                int y = (int)cmd.ExecuteScalar();
                if (y == 1)
                {
                    Session["code"] = txtemail.Text;
                    // The redirect throws ThreadAbortException to end the request; the finally
                    // block below still closes the connection.
                    Response.Redirect("afteradminlogin.aspx");
                }
                else
                {
                    Response.Write("<script>alert('wrong password')</script>");
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }
        }
       
    }
}
