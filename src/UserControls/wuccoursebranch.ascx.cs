namespace ASP
{
    /// <summary>The course and branch picker (~/UserControls/wuccoursebranch.ascx).</summary>
    public partial class wuccoursebranch_ascx : System.Web.UI.UserControl
    {
    }
}
