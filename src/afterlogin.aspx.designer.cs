namespace project_job
{
    public partial class afterlogin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtn1;
        protected global::System.Web.UI.WebControls.Label lable1;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.GridView gridivew1;
    }
}
