/*
 * Shows the logged-in user's page. Every load, postbacks included, needs Session["code"] (the
 * email set by login or Register) or is sent to login.aspx. It then fills the email label and
 * picture from the register table and binds every JOB row to the grid. Display drives a reader on
 * the shared connection itself, while Displayjob leaves opening and closing to
 * SqlDataAdapter.Fill.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;

namespace project_job
{
    public partial class afterlogin : System.Web.UI.Page
    {
        SqlConnection conn = new SqlConnection(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["const"].ToString());
        private string Query;
        private string coder;
        private SqlCommand cmd;
        private SqlDataAdapter adapter;
        private DataTable dt;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["code"] != null)
            {
                // coder carries the session email to Display, so it must be set before Display is
                // called.
                coder = Session["code"].ToString();
                Display();
                Displayjob();
            }
            else
            {
                Response.Redirect("login.aspx");
            }
           
        }

       /// <summary>
       /// Page_Load runs before this click handler, so the data is loaded once more before logout;
       /// after Abandon, the next request has no Session["code"] and any guarded page redirects to
       /// login.
       /// </summary>
       protected void lnkbtn1_Click(object sender, EventArgs e)
        {
            Session.Clear();
            Session.Abandon();
            Response.Redirect("login.aspx");
        }

        private void Display()
        {
            
            Query = "select *from register where Email=@Email";
            cmd = new SqlCommand(Query,conn);
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@Email", coder);
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            // If several rows share the email, the last row read wins; with no row the label and
            // image keep their markup values.
            while (dr.Read())
            {
                lable1.Text = dr["Email"].ToString();
                // Pic holds the GUID-prefixed file name that Register saved into the images
                // folder.
                Image1.ImageUrl = "/images/" + dr["Pic"].ToString();
            }
                if (conn.State == ConnectionState.Open)
                conn.Close();

        }
       
    

        private void Displayjob()
        {
           
            Query = "select *from JOB";
            cmd = new SqlCommand(Query,conn);
            cmd.CommandType = CommandType.Text;
            adapter = new SqlDataAdapter(cmd);
            dt = new DataTable();
            // Fill opens the closed connection itself and closes it again afterwards, so no
            // explicit Open or Close is needed here.
            adapter.Fill(dt);
            gridivew1.DataSource = dt;
            gridivew1.DataBind();
            
            
        }
    }
}
