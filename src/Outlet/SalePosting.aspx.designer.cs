namespace IXRARIO.WEB.Form.Outlet
{
    public partial class SalePosting
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblSaleBranch;
        protected global::System.Web.UI.WebControls.HiddenField hfCustomerId;
        protected global::System.Web.UI.WebControls.TextBox txtMobile;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnFindCustomer;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnSearch;
        protected global::System.Web.UI.WebControls.TextBox txtProductName;
        protected global::System.Web.UI.WebControls.HiddenField hfProductId;
        protected global::System.Web.UI.WebControls.HiddenField hfProductCpu;
        protected global::System.Web.UI.WebControls.TextBox txtGroupName;
        protected global::System.Web.UI.WebControls.TextBox txtModelNo;
        protected global::System.Web.UI.WebControls.TextBox txtBarCode;
        protected global::System.Web.UI.WebControls.TextBox txtStockQty;
        protected global::System.Web.UI.WebControls.TextBox txtRetailPrice;
        protected global::System.Web.UI.WebControls.TextBox txtSaleQty;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnRefresh;
        protected global::System.Web.UI.WebControls.GridView gvList;
        protected global::System.Web.UI.WebControls.TextBox txtDate;
        protected global::System.Web.UI.WebControls.TextBox txtTotalAmt;
        protected global::System.Web.UI.WebControls.HiddenField hfTotalCost;
        protected global::System.Web.UI.WebControls.TextBox txtDiscountAmt;
        protected global::System.Web.UI.WebControls.TextBox txtNetAmt;
        protected global::System.Web.UI.WebControls.TextBox txtPaidAmt;
        protected global::System.Web.UI.WebControls.TextBox txtCreditAmt;
        protected global::System.Web.UI.WebControls.DropDownList ddlPaymentType;
        protected global::System.Web.UI.WebControls.TextBox txtNarration;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnClear;
        protected global::System.Web.UI.WebControls.HiddenField hfId;
    }
}
