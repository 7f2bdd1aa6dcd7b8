namespace project_job
{
    public partial class contactus
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
