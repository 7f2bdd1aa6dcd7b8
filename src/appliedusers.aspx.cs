/*
 * Admin page for reviewing job applications stored in the apply table. Each load needs
 * Session["code"] or goes to adminlogin.aspx. The category list is filled only on the first load,
 * while the grid of all applications is rebound on every load. Three handlers query apply on their
 * own: by id into labels and an image, by category into a second grid, and by date range into a
 * third. Logout ends the session and goes to Default.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace project_job
{
    public partial class appliedusers : System.Web.UI.Page
    {
        SqlConnection conn = new SqlConnection(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["const"].ToString());
        private SqlCommand cmd;
        private SqlDataAdapter adapter;
        private DataTable dt;
        private string Query;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["code"] != null)
            {
                // Binding only on the first request keeps the posted category selection; rebinding
                // would replace the items and reset it.
                if (!IsPostBack)
                {
                    droplist();
                }

                Displayuser();
            }
            else
            {
                Response.Redirect("adminlogin.aspx");
            }
        }

        private void Displayuser()
        {
            // This runs on every load, including postbacks from the other controls, so gridview1
            // always lists all applications.
            Query = "select * from apply";
            cmd = new SqlCommand(Query, conn);
            cmd.CommandType = CommandType.Text;
            adapter = new SqlDataAdapter(cmd);
            dt = new DataTable();
            adapter.Fill(dt);
            gridview1.DataSource = dt;
            gridview1.DataBind();
        }

        protected void btn2_Click(object sender, EventArgs e)
        {

            Query = "select *from apply where id=@id";
            cmd = new SqlCommand(Query,conn);
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@id", txtcheck.Text);
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            SqlDataReader dr = cmd.ExecuteReader();
            // HasRows separates "no match" (alert) from a match; if several rows share the id, the
            // last one read fills the labels.
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    label4.Text = dr["id"].ToString();
                    // Name, email and mobile are HTML-encoded so that markup characters in stored
                    // values appear as text.
                    label1.Text = Server.HtmlEncode(dr["Name"].ToString());
                    label2.Text = Server.HtmlEncode(dr["Email"].ToString());
                    label3.Text = Server.HtmlEncode(dr["Mobile"].ToString());
                    // Pic names a file in the apply folder, where fulldetail saves applicants'
                    // photos.
                    image1.ImageUrl = "/apply/" + dr["Pic"];
                    
                }
            }
            else
            {
                Response.Write("<script>alert('No applicatn found')</script>");
            }

            // Closing the connection also ends the reader opened above.
            if (conn.State != ConnectionState.Closed)
                conn.Close();
        
        }

        protected void drplst1_SelectedIndexChanged(object sender, EventArgs e)
        {

            Query = "select *from apply where aid=@aid";
            cmd = new SqlCommand(Query,conn);
            cmd.CommandType = CommandType.Text;
            // For a DropDownList, Text returns the selected item's value, the category id; the
            // placeholder gives "0".
            cmd.Parameters.AddWithValue("@aid", drplst1.Text.Trim());
            adapter = new SqlDataAdapter(cmd);
            dt = new DataTable();
            adapter.Fill(dt);
            gridview2.DataSource = dt;
            gridview2.DataBind();
        
        }

        protected void btnch_Click(object sender, EventArgs e)
        {
            // BETWEEN includes both ends, so rows dated exactly on either entered date are
            // returned; both boxes are sent as strings for SQL Server to convert.
            Query = "select *from apply where Date between @date1 and @date2";
            cmd = new SqlCommand(Query,conn);
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@date1", txtdate1.Text);
            cmd.Parameters.AddWithValue("@date2", txtdate2.Text);
            adapter = new SqlDataAdapter(cmd);
            dt = new DataTable();
            adapter.Fill(dt);
            gridview3.DataSource = dt;
            gridview3.DataBind();
        }

        protected void Unnamed1_Click(object sender, EventArgs e)
        {
            // After Abandon, the next request starts without Session["code"], so returning here
            // redirects to the admin login.
            Session.Abandon();
            Session.Clear();
            Response.Redirect("Default.aspx");
        }

        private void droplist() {

            Query = "select *from categorey";
            cmd = new SqlCommand(Query,conn);
            cmd.CommandType = CommandType.Text;
            adapter = new SqlDataAdapter(cmd);
            dt = new DataTable();
            adapter.Fill(dt);
            drplst1.DataSource = dt;
            drplst1.DataTextField = "CTRName";
            drplst1.DataValueField = "id";
            drplst1.DataBind();
            // The placeholder is inserted after DataBind because binding replaces the whole item
            // list; its value is "0".
            drplst1.Items.Insert(0,new ListItem("Select","0"));
            
        }
    }
}
