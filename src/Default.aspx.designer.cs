namespace BRATALOR.SystemWebApp
{
    public partial class _Default
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
