namespace IXRARIO.WEB.Form.Setup
{
    public partial class ProductSetup
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Image Imageprd;
        protected global::System.Web.UI.WebControls.DropDownList ddlSupplierList;
        protected global::System.Web.UI.WebControls.DropDownList ddlBrandList;
        protected global::System.Web.UI.WebControls.DropDownList ddlGroupList;
        protected global::System.Web.UI.WebControls.TextBox txtProductName;
        protected global::System.Web.UI.WebControls.TextBox txtBarCode;
        protected global::System.Web.UI.WebControls.TextBox txtModelNo;
        protected global::System.Web.UI.WebControls.FileUpload FileUploadPhoto;
        protected global::System.Web.UI.WebControls.Label labelPhoto;
        protected global::System.Web.UI.WebControls.HiddenField hfFileName;
        protected global::System.Web.UI.WebControls.Button btnUpload;
        protected global::System.Web.UI.WebControls.TextBox txtCpu;
        protected global::System.Web.UI.WebControls.TextBox txtRpu;
        protected global::System.Web.UI.WebControls.TextBox txtDiscount;
        protected global::System.Web.UI.WebControls.CheckBox chkIsActive;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnRefresh;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnSearch;
        protected global::System.Web.UI.WebControls.GridView gvList;
        protected global::System.Web.UI.WebControls.Label lblCount;
        protected global::System.Web.UI.WebControls.HiddenField hfId;
    }
}
