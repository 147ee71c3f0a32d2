namespace IXRARIO.WEB
{
    public partial class Home
    {
        protected global::System.Web.UI.WebControls.Repeater rptMenu;
    }
}
