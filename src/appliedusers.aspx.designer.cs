namespace project_job
{
    public partial class appliedusers
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList drplst1;
        protected global::System.Web.UI.WebControls.GridView gridview2;
        protected global::System.Web.UI.WebControls.TextBox txtcheck;
        protected global::System.Web.UI.WebControls.Button btn2;
        protected global::System.Web.UI.WebControls.TextBox txtdate1;
        protected global::System.Web.UI.WebControls.TextBox txtdate2;
        protected global::System.Web.UI.WebControls.Button btnch;
        protected global::System.Web.UI.WebControls.GridView gridview3;
        protected global::System.Web.UI.WebControls.Label label4;
        protected global::System.Web.UI.WebControls.Label label1;
        protected global::System.Web.UI.WebControls.Label label2;
        protected global::System.Web.UI.WebControls.Label label3;
        protected global::System.Web.UI.WebControls.Image image1;
        protected global::System.Web.UI.WebControls.GridView gridview1;
    }
}
