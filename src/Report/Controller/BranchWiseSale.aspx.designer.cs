namespace IXRARIO.WEB.Form.Report.Controller
{
    public partial class BranchWiseSale
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::AjaxControlToolkit.TabContainer TabContainer;
        protected global::AjaxControlToolkit.TabPanel TabPanelSaleInvoice;
        protected global::System.Web.UI.WebControls.Image Image01;
        protected global::System.Web.UI.WebControls.DropDownList ddlSaleInvoiceBranchList;
        protected global::System.Web.UI.WebControls.DropDownList ddlSaleInvoiceReportType;
        protected global::System.Web.UI.WebControls.TextBox txtSaleInvoiceNo;
        protected global::System.Web.UI.WebControls.TextBox txtSaleInvoiceStartDate;
        protected global::System.Web.UI.WebControls.TextBox txtSaleInvoiceEndDate;
        protected global::System.Web.UI.WebControls.Button btnSaleInvoicePreview;
        protected global::System.Web.UI.WebControls.Button btnSaleInvoiceRefresh;
        protected global::AjaxControlToolkit.TabPanel TabPanelSaleFilter;
        protected global::System.Web.UI.WebControls.Image Image2;
        protected global::System.Web.UI.WebControls.DropDownList ddlSaleFilterBranchList;
        protected global::System.Web.UI.WebControls.DropDownList ddlSaleFilterGroupList;
        protected global::System.Web.UI.WebControls.DropDownList ddlSaleFilterProductList;
        protected global::System.Web.UI.WebControls.TextBox txtSaleFilterSDate;
        protected global::System.Web.UI.WebControls.TextBox txtSaleFilterEDate;
        protected global::System.Web.UI.WebControls.Button btnSaleFilterPreview;
        protected global::System.Web.UI.WebControls.Button btnSaleFilterRefresh;
        protected global::AjaxControlToolkit.TabPanel TabPanelInstallment;
        protected global::System.Web.UI.WebControls.Image Image3;
        protected global::System.Web.UI.WebControls.DropDownList ddlInstallBranchList;
        protected global::System.Web.UI.WebControls.DropDownList ddlInstallReportType;
        protected global::System.Web.UI.WebControls.TextBox txtInstallVoucherNo;
        protected global::System.Web.UI.WebControls.DropDownList ddlInstallStatus;
        protected global::System.Web.UI.WebControls.Button btnInstallPreview;
        protected global::System.Web.UI.WebControls.Button btnInstallRefresh;
        protected global::AjaxControlToolkit.TabPanel TabPanelStock;
        protected global::System.Web.UI.WebControls.Image Image4;
        protected global::System.Web.UI.WebControls.DropDownList ddlStockBranchList;
        protected global::System.Web.UI.WebControls.DropDownList ddlStockGroupList;
        protected global::System.Web.UI.WebControls.DropDownList ddlStockProductList;
        protected global::System.Web.UI.WebControls.DropDownList ddlStockReportType;
        protected global::System.Web.UI.WebControls.Button btnStockPreview;
        protected global::System.Web.UI.WebControls.Button btnStockRefresh;
        protected global::AjaxControlToolkit.TabPanel TabPanelTransfer;
        protected global::System.Web.UI.WebControls.Image Image5;
        protected global::System.Web.UI.WebControls.DropDownList ddlTransferReportType;
        protected global::System.Web.UI.WebControls.DropDownList ddlTransferFromBranchList;
        protected global::System.Web.UI.WebControls.DropDownList ddlTransferToBranch;
        protected global::System.Web.UI.WebControls.TextBox txtTransferStartDate;
        protected global::System.Web.UI.WebControls.TextBox txtTransferEndDate;
        protected global::System.Web.UI.WebControls.TextBox txtTransferVoucherNo;
        protected global::System.Web.UI.WebControls.Button btnTransferPreview;
        protected global::System.Web.UI.WebControls.Button btnTransferRefresh;
        protected global::AjaxControlToolkit.TabPanel TabPanelReturn;
        protected global::System.Web.UI.WebControls.Image Image6;
        protected global::System.Web.UI.WebControls.DropDownList ddlReturnReportType;
        protected global::System.Web.UI.WebControls.TextBox txtReturnChalanNo;
        protected global::System.Web.UI.WebControls.DropDownList ddlReturnBranchList;
        protected global::System.Web.UI.WebControls.TextBox txtReturnStartDate;
        protected global::System.Web.UI.WebControls.TextBox txtReturnEndDate;
        protected global::System.Web.UI.WebControls.Button btnReturnPreview;
        protected global::System.Web.UI.WebControls.Button btnReturnRefresh;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnSearch;
        protected global::System.Web.UI.WebControls.GridView gvList;
        protected global::System.Web.UI.WebControls.Label lblCount;
    }
}
