namespace IXRARIO.WEB.Form.Enquiry
{
    public partial class EnquiryAlert
    {
        protected global::System.Web.UI.WebControls.TextBox txtMobile;
        protected global::System.Web.UI.WebControls.TextBox txtCustomerName;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.HiddenField hfCustomerId;
        protected global::System.Web.UI.WebControls.TextBox txtEnruiryDate;
        protected global::System.Web.UI.WebControls.DropDownList ddlExcutive;
        protected global::System.Web.UI.WebControls.TextBox txtAlertDate;
        protected global::System.Web.UI.WebControls.TextBox txtProduct;
        protected global::System.Web.UI.WebControls.TextBox txtConversation;
        protected global::System.Web.UI.WebControls.CheckBox chkIsActive;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnRefresh;
        protected global::System.Web.UI.WebControls.TextBox txtStartDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnSearch;
        protected global::System.Web.UI.WebControls.GridView gvList;
        protected global::System.Web.UI.WebControls.Label lblCount;
        protected global::System.Web.UI.WebControls.HiddenField hfId;
    }
}
