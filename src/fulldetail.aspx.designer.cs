namespace project_job
{
    public partial class fulldetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lable1;
        protected global::System.Web.UI.WebControls.Label lable2;
        protected global::System.Web.UI.WebControls.Label lable3;
        protected global::System.Web.UI.WebControls.Label lable4;
        protected global::System.Web.UI.WebControls.DropDownList droplist1;
        protected global::System.Web.UI.WebControls.TextBox txtname;
        protected global::System.Web.UI.WebControls.TextBox txtmbl;
        protected global::System.Web.UI.WebControls.TextBox Email;
        protected global::System.Web.UI.WebControls.FileUpload fileupload1;
        protected global::System.Web.UI.WebControls.Button btn2;
    }
}
