namespace IXRARIO.WEB.Form.Report.Controller
{
    public partial class CentralStockReport
    {
        protected global::System.Web.UI.UpdatePanel updatepanel1;
        protected global::System.Web.UI.WebControls.Image Image01;
        protected global::System.Web.UI.WebControls.DropDownList ddlGroupList;
        protected global::System.Web.UI.WebControls.DropDownList ddlProductList;
        protected global::System.Web.UI.WebControls.DropDownList ddlReportType;
        protected global::System.Web.UI.WebControls.Button btnPreview;
        protected global::System.Web.UI.WebControls.Button btnRefresh;
    }
}
