namespace project_job.image
{
    public partial class afteradminlogin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LinkButton linkbtn;
        protected global::System.Web.UI.WebControls.TextBox txtcmp;
        protected global::System.Web.UI.WebControls.Button btn1;
        protected global::System.Web.UI.WebControls.DropDownList ddlcmpy;
        protected global::System.Web.UI.WebControls.TextBox txtctr;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.DropDownList ddlctr;
        protected global::System.Web.UI.WebControls.TextBox txtnm;
        protected global::System.Web.UI.WebControls.TextBox txtqua;
        protected global::System.Web.UI.WebControls.TextBox txtsala;
        protected global::System.Web.UI.WebControls.TextBox txtdetai;
        protected global::System.Web.UI.WebControls.Button btup;
        protected global::System.Web.UI.WebControls.GridView gridview1;
        protected global::System.Web.UI.WebControls.Button check;
        protected global::System.Web.UI.WebControls.GridView gridview2;
    }
}
