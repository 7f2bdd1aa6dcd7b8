namespace project_job
{
    public partial class MainPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
