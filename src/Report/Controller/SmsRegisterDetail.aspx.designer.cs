namespace IXRARIO.WEB.Form.Report.Controller
{
    public partial class SmsRegisterDetail
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::AjaxControlToolkit.TabContainer TabContainer;
        protected global::AjaxControlToolkit.TabPanel TabPanelSmsRegister;
        protected global::System.Web.UI.WebControls.TextBox txtStartDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnSearch;
        protected global::System.Web.UI.WebControls.GridView gvList;
        protected global::System.Web.UI.WebControls.Label lblCount;
        protected global::AjaxControlToolkit.TabPanel TabPanelInstallment;
        protected global::System.Web.UI.WebControls.GridView gvlistInstallment;
        protected global::System.Web.UI.WebControls.Label lblInstalCount;
    }
}
