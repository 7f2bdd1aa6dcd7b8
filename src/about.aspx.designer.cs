namespace project_job
{
    public partial class about
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
