/*
 * Shows and sets the hostel caution deposit and hostel charge. On page load the client calls
 * getHostelCharges; the getCharges Ajax method returns markup showing the stored values, and
 * saveCharges writes new values through CAPStoresDAL.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using NsCAPDAL;

public class hostelcharges : System.Web.UI.Page
{
    private NsCAPDAL.CAPStoresDAL storDal = new CAPStoresDAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(hostelcharges));
        HtmlGenericControl _body = (HtmlGenericControl)Master.FindControl("MasterBody");
        _body.Attributes.Add("onload", "getHostelCharges()");
    }
    [Ajax.AjaxMethod()]
    public string getCharges(bool AllowNew, bool AllowEdit)
    {
        int _deposit,_charge;
        storDal.GetHostelCharges(out _deposit, out _charge);
        // The set-charges link is the default and stays when both values are 0 or less, for
        // example deposit 0 and charge 0. AllowNew only hides it.
        string _html = "<span style='display:" + ((AllowNew) ? "block" : "none") + "'>Click <a href='#' id='lnkNewOEdit' onclick='OnNewOrEditClk(this)'>Here</a> to Set Hostel Charges</span>";
        if (_deposit > 0 || _charge > 0)
        {
            // When either value is above 0, a table replaces the link. Its Edit button passes the
            // current deposit and charge to OnNewOrEditClk.
            _html = "<table width='75%' class='innerTable' border='0' cellpadding='2' cellspacing='0' >"
                       + "<tr><td style='width:50%' align='right'>Caution Deposit</td><td style='width:1%'>:</td><td align='left'>" + _deposit + "</td></tr>" +
                         "<tr><td align='right'>Hostel Charges</td><td>:</td><td align='left'>" + _charge + "</td></tr>" +
                         "<tr><td colspan='3'></td></tr>" +
                         "<tr><td colspan='3'><input type='button' id='btnEdit' value='Edit' class='buttonStyle' onclick='OnNewOrEditClk(this," + _deposit + "," + _charge + ")' style='display:" + ((AllowEdit) ? "block" : "none") + "'/> </td></tr>" +
                       "</table>";
        }
        return _html;
    }
    [Ajax.AjaxMethod()]
    public string saveCharges(int cautionDeposit, int roomCharge)
    {
        return storDal.UpdateHostelCharges(cautionDeposit, roomCharge);
    }
}
