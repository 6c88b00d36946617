public partial class Hostel_monthlyitemrates {
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.DropDownList ddlCategory;
}
