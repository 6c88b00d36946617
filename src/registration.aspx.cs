/*
 * Backs the hostel registration form. On first load it fills the hostel list, hooks the list's
 * change event to _fillRooms, stores the caution deposit in a hidden field and makes the body run
 * setCautionDep. The browser then calls FillHostelRooms for the room list and registerStd to save.
 * registerStd passes the form values and the session user to InsertHostelRegistration and returns
 * that method's string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using Ajax;
using NsCAPDAL;

public partial class registration : System.Web.UI.Page
{
    CAPStoresDAL stordal = new CAPStoresDAL();

    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(registration));
        Ajax.Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
        // Adding the items again on a postback would duplicate the options that view state
        // restores.
        if (!IsPostBack)
        {
            DataTable dtHostels = stordal.GetHostelsList();

            ddlHostel.Items.Add(new ListItem("-Select-", "0"));
            foreach (DataRow dr in dtHostels.Rows)
            {
                // Each option shows the name followed by the type in brackets, and carries the
                // HostelId as its value.
                ListItem li = new ListItem(dr["HostelName"].ToString() + "( " + dr["HostelType"].ToString()
                    + " )", dr["HostelId"].ToString());
                ddlHostel.Items.Add(li);
            }
            ddlHostel.Attributes.Add("onchange", "_fillRooms(this)");


            int cautiondeposit;
            int regfee;
            stordal.GetHostelCharges(out cautiondeposit, out regfee);
            // Only the caution deposit is handed to the page, through the hidden field.
            hdnCaution.Value = cautiondeposit.ToString();
            HtmlGenericControl bodyTag = (HtmlGenericControl)this.Master.FindControl("MasterBody");
            bodyTag.Attributes.Add("onload", "setCautionDep()");
        }
    }

    /// <summary>
    /// Read access to session is needed for UserId. With no UserId in session, Convert.ToInt32 of
    /// null gives 0.
    /// </summary>
    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string registerStd(string rollno, int cautionDep, int amountPayed, string vegOrNonVeg, string roomNo, bool isCheckOrSave, string joinDate, int hostelId)
    {
        // The join date passes through General.DateConversion before storage, and char.Parse
        // throws unless vegOrNonVeg is exactly one character.
        joinDate = General.DateConversion(joinDate);
        int usrid = Convert.ToInt32(Session["UserId"]);
        return stordal.InsertHostelRegistration(rollno, cautionDep, amountPayed, char.Parse(vegOrNonVeg), roomNo, isCheckOrSave, joinDate, usrid, hostelId);
    }
    [AjaxMethod()]
    public string FillHostelRooms(int hostelId)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<select id='ddlRoom'><option value='0'>-Select-</option>");
        // A hostel id of 0 or less, such as the -Select- choice, returns a list that holds only
        // -Select-.
        if (hostelId > 0)
        {
            DataTable dtRooms = stordal.GetHostelRooms(hostelId);
            foreach (DataRow dr in dtRooms.Rows)
            {
                sb.Append("<option value='" + HttpUtility.HtmlEncode(dr["RoomNo"].ToString()) + "'>" + HttpUtility.HtmlEncode(dr["RoomNo"].ToString()) + "</option>");
            }

        }
        sb.Append("</select>");
        return sb.ToString();
    }
}
