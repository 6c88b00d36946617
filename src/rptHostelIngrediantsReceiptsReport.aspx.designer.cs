public partial class rpthostelingrediantsreceiptsreport {
    protected global::System.Web.UI.WebControls.DropDownList ddlsupplier;
}
