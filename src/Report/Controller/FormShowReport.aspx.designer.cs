namespace IXRARIO.WEB.Form.Report.Controller
{
    public partial class FormShowReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
