/*
 * Lets a logged-in user view and edit their register row, found by the email in Session["code"].
 * Every load, postbacks included, copies that email into coder and refills the display boxes, so
 * each handler works with the current email. One button copies the row into editable boxes,
 * another writes them back and moves the session to the new email, and a third replaces the
 * picture.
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
    public partial class profile : System.Web.UI.Page
    {
        SqlConnection conn = new SqlConnection(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["const"].ToString());
        private string Query;
        private string coder;
        private SqlCommand cmd;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["code"] != null)
            {
                // Page_Load runs before any click handler, so coder is always set when a handler
                // uses it.
                coder = Session["code"].ToString();
                display();
            }
            else {

                Response.Redirect("login.aspx");
            }
        }

        private void display()
        {

            Query = "select *from register where Email=@Email";
            cmd = new SqlCommand(Query,conn);
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@Email", coder);
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                txtn.Text = dr["Name"].ToString();
                txteml.Text = dr["Email"].ToString();
                txtmb.Text = dr["Mobile"].ToString();
                txtpass.Text = dr["Password"].ToString();
                Image1.ImageUrl = "/images/" + dr["Pic"].ToString();
            }
            if (conn.State == ConnectionState.Open)
                conn.Close();
        }

         /// <summary>
         /// Copies the row into TextBox1–4, which Button1_Click later writes back.
         /// </summary>
         protected void btn2_Click(object sender, EventArgs e)
         {
             Query = "select * from register where Email=@Email ";
              cmd = new SqlCommand(Query,conn);
              cmd.CommandType = CommandType.Text;
              cmd.Parameters.AddWithValue("@Email", coder);
              if (conn.State == ConnectionState.Closed)
                  conn.Open();
              SqlDataReader dr = cmd.ExecuteReader();
              while (dr.Read())
              {
                  Image1.ImageUrl = "/images/" + dr["Pic"].ToString();
                  TextBox1.Text = dr["Name"].ToString();
                  TextBox2.Text = dr["Email"].ToString();
                  TextBox3.Text = dr["Mobile"].ToString();
                  TextBox4.Text = dr["Password"].ToString();

              }

              if (conn.State != ConnectionState.Closed)
                  conn.Close();

         }

         protected void Button1_Click(object sender, EventArgs e)
         {
             // The WHERE uses the old email in @Coder, so a changed email renames the row: with
             // coder "a@x" and TextBox2 "b@x", the row for "a@x" becomes "b@x".
             Query = "update register set Name=@Name,Email=@Email,Mobile=@Mobile,Password=@Password where Email=@Coder";
             cmd = new SqlCommand(Query,conn);
             cmd.CommandType = CommandType.Text;
             cmd.Parameters.AddWithValue("@Name", TextBox1.Text.Trim());
             cmd.Parameters.AddWithValue("@Email", TextBox2.Text.Trim());
             cmd.Parameters.AddWithValue("@Mobile", TextBox3.Text.Trim());
             cmd.Parameters.AddWithValue("@Password", TextBox4.Text.Trim());
             cmd.Parameters.AddWithValue("@Coder", coder);
             if (conn.State == ConnectionState.Closed)
                 conn.Open();
             cmd.ExecuteNonQuery();
             // The session follows the new email; without this, the next load would look up the
             // old email and find no row.
             Session["code"] = TextBox2.Text.Trim();
             // The refresh header makes the browser reload after one second, and that reload runs
             // display with the updated session email.
             Response.AddHeader("refresh","1");
             if (conn.State != ConnectionState.Closed)
                 conn.Close();
         }

         protected void tb3_Click(object sender, EventArgs e)
         {
             Query = "update register set Pic=@Pic where Email=@Email";
             cmd = new SqlCommand(Query,conn);
             cmd.CommandType = CommandType.Text;
             cmd.Parameters.AddWithValue("@Email", coder);
             String fname, type, id;

             fname = fileupload1.FileName;
             type = System.IO.Path.GetExtension(fileupload1.FileName);
             // The extension test is exact and case-sensitive; a rejected file returns before the
             // connection opens or the row changes.
             if (type != ".png" && type != ".jpg" && type != ".img")
             {
                 Response.Write("<script>alert('upload in correct formet')</script>");
                 return;

             }

             else
             {
                 id = System.Guid.NewGuid().ToString();
                 fname = id + fileupload1.FileName;
                 fileupload1.SaveAs(Request.PhysicalApplicationPath + "/images/" + fname);
                 cmd.Parameters.AddWithValue("@Pic", fname);
             }
            if (conn.State == ConnectionState.Closed)
                 conn.Open();
            cmd.ExecuteNonQuery();
            // The same command is reused after the update: the new text uses only @Email, and the
            // @Pic parameter stays attached but unused.
            cmd.CommandText = "select * from register where Email=@Email";
            SqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {

                // Both images are pointed at the newly saved file.
                Image1.ImageUrl = "/images/" + dr["Pic"].ToString();
                Image2.ImageUrl = "/images/" + dr["Pic"].ToString();

            }
            if (conn.State != ConnectionState.Closed)
                 conn.Close();
         }

}
}
