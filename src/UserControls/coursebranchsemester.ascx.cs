namespace ASP
{
    /// <summary>The course, branch and semester picker (~/UserControls/coursebranchsemester.ascx).</summary>
    public partial class coursebranchsemester_ascx : System.Web.UI.UserControl
    {
    }
}
