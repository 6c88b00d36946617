public partial class Hostel_feedefaulterslist {
    protected global::System.Web.UI.WebControls.DropDownList ddlHostel;
    protected global::System.Web.UI.WebControls.DropDownList ddlSemester;
    protected global::ASP.wuccoursebranch_ascx WUCCourseBranch1;
}
