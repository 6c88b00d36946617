public partial class registration {
    protected global::System.Web.UI.WebControls.DropDownList ddlHostel;
    protected global::System.Web.UI.WebControls.HiddenField hdnCaution;
}
