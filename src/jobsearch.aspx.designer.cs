namespace project_job
{
    public partial class jobsearch
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList dropdownlit1;
        protected global::System.Web.UI.WebControls.DropDownList droplist2;
        protected global::System.Web.UI.WebControls.GridView gridview1;
    }
}
