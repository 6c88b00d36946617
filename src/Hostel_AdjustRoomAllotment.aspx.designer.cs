public partial class Hostel_AdjustRoomAllotment {
    protected global::System.Web.UI.WebControls.DropDownList ddlHostelLeft;
    protected global::System.Web.UI.WebControls.DropDownList ddlHostelRight;
}
