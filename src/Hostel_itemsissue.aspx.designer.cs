public partial class Hostel_itemsissue {
    protected global::System.Web.UI.WebControls.DropDownList ddlCategory;
}
