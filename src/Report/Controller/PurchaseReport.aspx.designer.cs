namespace IXRARIO.WEB.Form.Report.Controller
{
    public partial class PurchaseReport
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Image Image01;
        protected global::System.Web.UI.WebControls.DropDownList ddlReportType;
        protected global::System.Web.UI.WebControls.TextBox txtChalanNo;
        protected global::System.Web.UI.WebControls.DropDownList ddlSupplierlist;
        protected global::System.Web.UI.WebControls.TextBox txtStartDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::System.Web.UI.WebControls.Button btnPreview;
        protected global::System.Web.UI.WebControls.Button btnRefresh;
    }
}
