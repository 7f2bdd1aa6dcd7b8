/*
 * Shows one job and takes an application for it. The job id comes in the query string key "send",
 * and without it the visitor is sent to login.aspx. Each load reads the job row into labels, and
 * the first load also fills the category list. The apply button builds a call to the stored
 * procedure _aply, saves the photo in the apply folder under a GUID-prefixed name and runs the
 * call. Any exception becomes one generic alert.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using System.Windows.Forms;

namespace project_job
{
    public partial class fulldetail : System.Web.UI.Page
    {
        SqlConnection conn = new SqlConnection(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["const"].ToString());
        private string Query;
        private string coder;
        private SqlCommand cmd;
        private SqlDataAdapter adapter;
        private DataTable dt;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["send"] != null)
            {
                // Categories are bound only once, so the choice made before clicking apply
                // survives the postback.
                if (!IsPostBack)
                    droplist();
            
            
                coder = Request.QueryString["send"];
                // The encoded id shows until Read replaces it with the job name; if no job
                // matches, the encoded id stays.
                lable1.Text = Server.HtmlEncode(Request.QueryString["send"]);
                Read();
            }
            else
            {
                Response.Redirect("login.aspx");
            }
        }
        private void droplist() {

            Query = "select *from categorey";
            cmd = new SqlCommand(Query,conn);
            cmd.CommandType = CommandType.Text;
            adapter = new SqlDataAdapter(cmd);
            dt = new DataTable();
            adapter.Fill(dt);
            droplist1.DataSource = dt;
            droplist1.DataTextField = "CTRName";
            droplist1.DataValueField = "id";
            droplist1.DataBind();
            // If the placeholder is left selected, @aid is sent as "0".
            droplist1.Items.Insert(0, new ListItem("Select","0"));
        }

        protected void btn2_Click(object sender, EventArgs e)
        {
            try
            {
                Query = "_aply";
                cmd = new SqlCommand(Query, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Name", txtname.Text.Trim());
                cmd.Parameters.AddWithValue("@Email", Email.Text.Trim());
                // Mobile is sent untrimmed, unlike name and email.
                cmd.Parameters.AddWithValue("@Mobile", txtmbl.Text);
                cmd.Parameters.AddWithValue("@aid", droplist1.SelectedValue);

                String fname, type, id;
                fname = fileupload1.FileName;
                type = System.IO.Path.GetExtension(fileupload1.FileName);
                // Only exact, case-sensitive ".jpg", ".img" or ".png" pass; otherwise an alert is
                // written but the handler carries on and runs the procedure without a @Pic
                // parameter.
                if (type != ".jpg" && type != ".img" && type != ".png")
                {
                    Response.Write("<script>alert('wrong formet')</script>");
                }
                else
                {

                    id = System.Guid.NewGuid().ToString();
                    fname = id + fileupload1.FileName;
                    // Files go to the apply folder, which appliedusers uses to show the picture.
                    fileupload1.SaveAs(Request.PhysicalApplicationPath + "/apply/" + fname);
                    cmd.Parameters.AddWithValue("@Pic", fname);

                }


                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                cmd.ExecuteNonQuery();
                Response.Write("<script>alert('applies successfully')</script>");
            }

            catch (Exception)
            {
                Response.Write("<script>alert('Please enter full detail')</script>");
               
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }
            
        }


        private void Read()
        {
            
            // coder holds the query-string id, set in Page_Load just before this runs.
            Query = "select * from job where jid=@jid";
            cmd = new SqlCommand(Query,conn);
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("jid", coder);
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            // The last matching row wins; only lable1 and lable2 get the colour styling.
            while (dr.Read())
            {
                lable1.Text = "Jobe Name : " + dr["JName"].ToString();
                lable1.BackColor = System.Drawing.Color.AliceBlue;
                lable1.ForeColor = System.Drawing.Color.Red;
                lable1.BorderColor = System.Drawing.Color.Green;

                lable2.Text = "this is Qualification : " + dr["Qualification"].ToString();
                lable3.Text = "salary : " + dr["Salary"].ToString();
                lable4.Text = "this is full detail : " + dr["Detail"].ToString();
                lable2.BackColor = System.Drawing.Color.AliceBlue;
                lable2.ForeColor = System.Drawing.Color.Red;
                lable2.BorderColor = System.Drawing.Color.Green;
                
                    
            }
            if (conn.State == ConnectionState.Open )
                conn.Close();
        }
    }
}
