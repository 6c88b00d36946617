namespace ASP
{
    /// <summary>
    /// The course, branch, semester and section picker (~/UserControls/coursebranchsemester.ascx):
    /// the course and branch picker with ddlSemester and ddlSection after it.
    /// </summary>
    public partial class coursebranchsemester_ascx : wuccoursebranch_ascx
    {
        protected override bool WithSemester { get { return true; } }
    }
}
