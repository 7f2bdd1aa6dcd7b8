/*
 * Runs the admin page shown after login: any request without Session["code"] is sent back to
 * adminlogin.aspx, and every request reloads the job table into a shared DataTable and adapter.
 * Forms on the page add companies, categories tied to the selected company, and jobs tied to both
 * lists, each through a stored procedure. Job rows are edited and deleted in gridview1 by changing
 * the shared DataTable and pushing it back with the adapter. A second grid lists the register
 * table on demand, and a link ends the session.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Web.Configuration;

namespace project_job.image
{
    public partial class afteradminlogin : System.Web.UI.Page
    {
        string Query;
        /// <summary>
        /// One connection built from the "const" connection string is shared by every handler; the
        /// handlers open it only if it is closed and close it in finally.
        /// </summary>
        SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["const"].ToString());
        SqlDataAdapter adapter;
         /// <summary>
         /// Holds whichever table was loaded last, so the grid handlers depend on Page_Load having
         /// just refilled it with the job table.
         /// </summary>
         DataTable dt;
        SqlCommandBuilder cb;
        SqlCommand cmd;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["code"] != null)
            {
                Query = "select *from job";
                cmd = new SqlCommand(Query, conn);
                cmd.CommandType = CommandType.Text;
                adapter = new SqlDataAdapter(cmd);
                dt = new DataTable();
                // This runs on postbacks too, so the row handlers, which fire after Page_Load,
                // find the job rows in dt and an adapter with update and delete commands from the
                // builder.
                adapter.Fill(dt);
                cb = new SqlCommandBuilder(adapter);
                // The grid and the company list are bound only on the first load; on postback
                // their view state keeps them, and rebinding would reset the selection.
                if (!IsPostBack)
                {
                    bind();
                    droplist();

                }
            }
            else
            {
                Response.Redirect("adminlogin.aspx");
            }
        }
        protected void btn1_Click(object sender, EventArgs e)
        {
            try
            {
                Query ="_cmname";
                cmd = new SqlCommand(Query,conn);
                cmd.CommandType = CommandType.StoredProcedure;
               
                // The company name typed in txtcmp is the only argument sent to the "_cmname"
                // procedure.
                cmd.Parameters.AddWithValue("@CName", txtcmp.Text);
                if(conn.State ==ConnectionState.Closed)
                {
                    conn.Open();
                }
                cmd.ExecuteNonQuery();
                Response.Write("<script>alert('inserted')</script>");
            }
            catch (Exception ex)
            {
                // On failure the exception text goes into the response instead of the alert.
                Response.Write(ex);
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }
        private void droplist()
        {
            Query = "select * from company";
            cmd = new SqlCommand(Query, conn);
            cmd.CommandType = CommandType.Text;
            adapter = new SqlDataAdapter(cmd);
            dt = new DataTable();
            adapter.Fill(dt);
            ddlcmpy.DataSource = dt;
            ddlcmpy.DataTextField = "CName";
            ddlcmpy.DataValueField = "id";
            // Binds the whole page, which includes ddlcmpy.
            this.DataBind();
            // The placeholder is inserted after binding so the bind does not replace it; its value
            // "0" means no company chosen.
            ddlcmpy.Items.Insert(0, new ListItem("Select....", "0"));
        }

        protected void btup_Click(object sender, EventArgs e)
        {
            Query = "_job";

            cmd = new SqlCommand(Query,conn);
            cmd.CommandType = CommandType.StoredProcedure;
            // The job is linked to the selected company id and the selected category id from the
            // two drop-down lists.
            cmd.Parameters.AddWithValue("@cmid", ddlcmpy.SelectedValue);
            cmd.Parameters.AddWithValue("@cid", ddlctr.SelectedValue);
            cmd.Parameters.AddWithValue("@JName", txtnm.Text);
            cmd.Parameters.AddWithValue("@Qualification", txtqua.Text);
            cmd.Parameters.AddWithValue("@Salary", txtsala.Text);
            cmd.Parameters.AddWithValue("@Detail", txtdetai.Text);
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            Response.Write("<script>alert('inserted')</script>");
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }

        }

        private void bind()
        {
            gridview1.DataSource = dt;
            gridview1.DataBind();
        }

        protected void gridview1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            DataRow[] dr;
            // The jid comes from the row's "literal" control and is parsed as an integer. The filter
            // is expected to match exactly one row of the job table loaded in Page_Load.
            dr = dt.Select("jid=" + Convert.ToInt32((gridview1.Rows[e.RowIndex].FindControl("literal") as Literal).Text).ToString());
            // Marks the row as deleted; the Update call sends the matching DELETE that the command
            // builder produced from the job query.
            dr[0].Delete();
            adapter.Update(dt);
            bind();
            // Makes the browser reload the page after one second, so the grid shows the table
            // again.
            Response.AddHeader("refresh", "1");
        }

        protected void gridview1_RowEditing1(object sender, GridViewEditEventArgs e)
        {
            gridview1.EditIndex = e.NewEditIndex;
            bind();
        }

        protected void gridview1_RowUpdating1(object sender, GridViewUpdateEventArgs e)
        {
            DataRow[] dr;
            // In edit mode the jid is read from the "literal2" control; for a text of "12" the
            // filter becomes "jid=12".
            dr = dt.Select("jid=" + Convert.ToInt32((gridview1.Rows[e.RowIndex].FindControl("literal2") as Literal).Text).ToString());

            dr[0]["JName"] = (gridview1.Rows[e.RowIndex].FindControl("txtname") as TextBox).Text;
            dr[0]["Qualification"] = (gridview1.Rows[e.RowIndex].FindControl("txtqua") as TextBox).Text;
            dr[0]["Salary"] = (gridview1.Rows[e.RowIndex].FindControl("txtsalr") as TextBox).Text;
            dr[0]["Detail"] = (gridview1.Rows[e.RowIndex].FindControl("txtdet") as TextBox).Text;

            // Sends only the changed row to the database as an UPDATE through the builder's
            // generated command.
            adapter.Update(dt);
            bind();
            Response.AddHeader("refresh", "1");
        }

        protected void check_Click(object sender, EventArgs e)
        {
            // Loads the register table into gridview2; this reuses the shared dt and adapter,
            // which Page_Load refills with the job table on the next request.
            Query = "select *from register";

            cmd = new SqlCommand(Query, conn);
            cmd.CommandType = CommandType.Text;
            adapter = new SqlDataAdapter(cmd);
            dt = new DataTable();
            adapter.Fill(dt);
            gridview2.DataSource = dt;
            gridview2.DataBind();



        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Query = "_ctrg";
            cmd = new SqlCommand(Query, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            // The company chosen in ddlcmpy becomes @ctid, the same key that
            // ddlcmpy_SelectedIndexChanged filters on when listing categories.
            cmd.Parameters.AddWithValue("@ctid", ddlcmpy.SelectedValue);
            cmd.Parameters.AddWithValue("@CTRName", txtctr.Text);
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            Response.Write("<script>alert('inserted')</script>");
            Response.AddHeader("refresh", "1");
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        protected void ddlcmpy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Lists only the categories whose ctid equals the selected company id, passed as a
            // parameter.
            Query = "select * from categorey where ctid=@ctid";
            cmd = new SqlCommand(Query, conn);
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@ctid", ddlcmpy.SelectedValue);
            adapter = new SqlDataAdapter(cmd);
            dt = new DataTable();
            adapter.Fill(dt);
            ddlctr.DataSource = dt;
            ddlctr.DataTextField = "CTRName";
            ddlctr.DataValueField = "id";
            ddlctr.DataBind();
            // Inserted after DataBind so the placeholder, value "0", stays at the top of the list.
            ddlctr.Items.Insert(0, new ListItem("Selct ..", "0"));
        }

        protected void linkbtn_Click(object sender, EventArgs e)
        {
            // Abandoning the session drops Session["code"], so the next request to this page
            // redirects to the login page.
            Session.Abandon();
            Session.Clear();
            Response.Redirect("Default.aspx");
            Response.Redirect("<script>alert('log out success')</script>");
           

        }
    }
}
