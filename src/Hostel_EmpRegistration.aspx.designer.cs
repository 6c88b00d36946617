public partial class Hostel_EmpRegistration {
    protected global::System.Web.UI.WebControls.HiddenField hdnType;
}
