namespace IXRARIO.WEB.Form.Function
{
    public partial class BranchReturnReceive
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView gvList;
        protected global::System.Web.UI.WebControls.Label lblCount;
        protected global::System.Web.UI.WebControls.Image Image01;
        protected global::System.Web.UI.WebControls.HiddenField hfId;
    }
}
