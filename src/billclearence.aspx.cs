/*
 * Lists hostel bills that are not yet cleared and clears a chosen set, both through AJAX methods
 * called from the page's client script. GetUnClearedBills renders each bill as a table row with a
 * checkbox whose value is its receipt ID. The client gathers the ticked IDs and sends them as one
 * string to ClearBills, which returns the data layer's reply unchanged.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ajax;
using NsCAPDAL;
using System.Text;

public partial class Hostel_billclearence : System.Web.UI.Page
{
    NsCAPDAL.CAPStoresDAL objStores;
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Hostel_billclearence));
        // The body onload hook is added only on the first request; it points the master page's
        // body at BillClearanceOnLoad.
        if (!IsPostBack)
        {

            System.Web.UI.HtmlControls.HtmlGenericControl bodyHTMLTag = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MasterBody");
            bodyHTMLTag.Attributes.Add("onload", "BillClearanceOnLoad()");
        }
    }
    [AjaxMethod()]
    public string GetUnClearedBills(bool AllowNew)
    {
        StringBuilder str = new StringBuilder();
        objStores = new NsCAPDAL.CAPStoresDAL();
        DataTable dt = objStores.GetUnClearedHostelBills();

        int cnt = dt.Rows.Count;
        if (cnt > 0)
        {
            str.Append("<table id='tblDetails' width='95%' cellspacing='1' cellpadding='1'><tr class='gvHeaderStyle'><td style='width:10%'>Date</td>");
            str.Append("<td style='width:35%'>Supplier</td><td style='width:15%'>Bill Number</td><td align='right' style='width:10%'>Bill Amount</td><td style='width:5%'></td></tr>");
            for (int i = 0; i < cnt; i++)
            {
                DataRow dr = dt.Rows[i];
                str.Append("<tr><td>" + HttpUtility.HtmlEncode(dr["ReceiptDate"].ToString()) + "</td><td>" + HttpUtility.HtmlEncode(dr["SupplierName"].ToString()) + "</td>");
                str.Append("<td>" + HttpUtility.HtmlEncode(dr["BillNumber"].ToString()) + "</td>");
                // The amount is parsed and then formatted with "#.00", so 1234.5 shows as 1234.50,
                // and 0.5 shows as .50 because # drops a leading zero.
                str.Append("<td align='right'>" + double.Parse(dr["BillAmount"].ToString()).ToString("#.00") + "</td><td>");
                // Checkbox IDs run chk0, chk1 and so on by row index. Apostrophes in the receipt
                // ID become &#39; so the single-quoted value attribute stays closed. When AllowNew
                // is false, every box is disabled.
                str.Append("<input type='checkbox' id='chk" + i.ToString() + "' value='" + HttpUtility.HtmlAttributeEncode(dr["ReceiptId"].ToString()).Replace("'", "&#39;") + "'" + ((!AllowNew) ? "disabled='disabled'" : "") + " /></td></tr>");
            }
            // Without AllowNew the Clear button is hidden, and only Cancel is shown.
            str.Append("<tr><td colspan='2' align='right'><input type='button' id='btnClear' value='Clear' class='buttonStyle' onclick='OnClearClick()' style='display:" + (AllowNew ? "block" : "none") + "'></td><td colspan='3' align='left'><input type='button' value='Cancel' class='buttonStyle' onclick='OnCancelClick()'/></td></tr></table>");
        }
        else
        {

            str.Append("<span class='subMainHead'>No Un-Cleared bills</span>");
        }
        return str.ToString();
    }

    [AjaxMethod()]
    public string ClearBills(string ReceiptIds)
    {
        objStores = new NsCAPDAL.CAPStoresDAL();
        return objStores.ClearHostelBills(ReceiptIds);
    }
}
