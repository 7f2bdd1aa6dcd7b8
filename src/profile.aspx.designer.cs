namespace project_job
{
    public partial class profile
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.TextBox txtn;
        protected global::System.Web.UI.WebControls.TextBox txtmb;
        protected global::System.Web.UI.WebControls.TextBox txteml;
        protected global::System.Web.UI.WebControls.TextBox txtpass;
        protected global::System.Web.UI.WebControls.Button btn2;
        protected global::System.Web.UI.WebControls.Image Image2;
        protected global::System.Web.UI.WebControls.FileUpload fileupload1;
        protected global::System.Web.UI.WebControls.Button tb3;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.TextBox TextBox2;
        protected global::System.Web.UI.WebControls.TextBox TextBox3;
        protected global::System.Web.UI.WebControls.TextBox TextBox4;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
