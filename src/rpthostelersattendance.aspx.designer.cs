public partial class Hostel_rpthostelersattendance {
    protected global::System.Web.UI.WebControls.DropDownList ddlhostle;
}
