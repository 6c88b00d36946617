public partial class Hostel_hostelouting {
    protected global::ASP.coursebranchsemester_ascx CourseBranchSemester1;
}
