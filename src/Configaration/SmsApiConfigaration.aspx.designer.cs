namespace IXRARIO.WEB.Form.Configaration
{
    public partial class SmsApiConfigaration
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Image Image01;
        protected global::System.Web.UI.WebControls.TextBox txtApiUrl;
        protected global::System.Web.UI.WebControls.TextBox txtApiKey;
        protected global::System.Web.UI.WebControls.TextBox txtSenderId;
        protected global::System.Web.UI.WebControls.DropDownList ddlType;
        protected global::System.Web.UI.WebControls.DropDownList ddlActiveStatus;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnRefresh;
        protected global::System.Web.UI.WebControls.GridView gvList;
        protected global::System.Web.UI.WebControls.Label lblCount;
        protected global::System.Web.UI.WebControls.HiddenField hfId;
    }
}
