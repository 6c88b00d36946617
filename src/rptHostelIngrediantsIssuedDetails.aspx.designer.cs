public partial class rpthostelingrediantsissueddetails {
    protected global::System.Web.UI.WebControls.DropDownList ddlcategory;
}
