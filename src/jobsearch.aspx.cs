/*
 * Cascading job search with no session check. The first load lists companies. Choosing a company
 * loads the categories whose ctid matches its id, and choosing a category binds the JOB rows whose
 * cid matches to the grid. Each query goes through SqlDataAdapter.Fill, which opens and closes the
 * shared connection itself.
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
    public partial class jobsearch : System.Web.UI.Page
    {
        SqlConnection conn = new SqlConnection(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["const"].ToString());
        
        private string Query;
        private SqlDataAdapter adapter;
        private DataTable dt;
        private SqlCommand cmd;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // The companies are bound once; rebinding on a postback would replace the items and
            // reset the selection before the change handler reads it.
            if (!IsPostBack)
            DisplayList();

        }

        private void DisplayList()
        {
            Query = "select *from company";
            cmd = new SqlCommand(Query,conn);
            cmd.CommandType = CommandType.Text;
            adapter = new SqlDataAdapter(cmd);
            dt = new DataTable();
            adapter.Fill(dt);
            dropdownlit1.DataSource = dt;
            dropdownlit1.DataTextField = "CName";
            dropdownlit1.DataValueField = "id";
            dropdownlit1.DataBind();
            dropdownlit1.Items.Insert(0,new ListItem("Select","0"));
        }

        protected void dropdownlit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Query = "select * from categorey where ctid=@id";
            cmd = new SqlCommand(Query, conn);
            cmd.CommandType = CommandType.Text;
            // SelectedValue is the company id; the "0" placeholder queries ctid 0.
            cmd.Parameters.AddWithValue("@id", dropdownlit1.SelectedValue);

            adapter = new SqlDataAdapter(cmd);
            dt = new DataTable();
            adapter.Fill(dt);
            droplist2.DataSource = dt;
            droplist2.DataTextField = "CTRName";
            droplist2.DataValueField = "id";
            droplist2.DataBind();
            // The placeholder goes in after DataBind because binding replaces the items; each
            // company change also resets the category choice.
            droplist2.Items.Insert(0, new ListItem("selct ..", "0"));
        }

        protected void droplist2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Query = "select *from JOB where cid=@cid";
            cmd = new SqlCommand(Query,conn);
            cmd.CommandType = CommandType.Text;
            // The job grid is rebound only here, so a change of company leaves the previous job
            // list showing until a category is picked.
            cmd.Parameters.AddWithValue("@cid", droplist2.SelectedValue);
            
            adapter = new SqlDataAdapter(cmd);
            dt = new DataTable();
            adapter.Fill(dt);
            gridview1.DataSource = dt;
            gridview1.DataBind();
        }
    }
}
