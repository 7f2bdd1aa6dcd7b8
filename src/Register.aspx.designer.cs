namespace project_job
{
    public partial class Register
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtname;
        protected global::System.Web.UI.WebControls.TextBox txtemail;
        protected global::System.Web.UI.WebControls.TextBox txtmobile;
        protected global::System.Web.UI.WebControls.FileUpload fileuploadpic;
        protected global::System.Web.UI.WebControls.FileUpload fileuploadresume;
        protected global::System.Web.UI.WebControls.TextBox txtpass;
        protected global::System.Web.UI.WebControls.Button btn1;
        protected global::System.Web.UI.WebControls.LinkButton linkbtn;
    }
}
