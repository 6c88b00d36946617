/*
 * Builds an HTML report of ingredient issues for one item over a date range, grouped by issue
 * date. Page_Load fills the category dropdown; the Ajax method fetches issue rows from the data
 * layer and walks them in order, printing a subtotal row whenever the issue date changes, then a
 * last subtotal and a grand total. Quantities and amounts are summed as doubles and shown with two
 * decimals.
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
using NsCAPDAL;
using Ajax;
using System.Text;

public partial class rpthostelingrediantsissueddetails : System.Web.UI.Page
{
    /// <summary>
    /// Nothing checks IsPostBack, so the categories are rebound and the placeholder re-inserted on
    /// every request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
        Utility.RegisterTypeForAjax(typeof(rpthostelingrediantsissueddetails));
         CAPStoresDAL stoDAL   = new   CAPStoresDAL();
        // Bind Categories
        ddlcategory.DataTextField = "categoryname";
        ddlcategory.DataValueField = "categoryid";
        ddlcategory.DataSource = stoDAL.GetHostelItemCategories();
        ddlcategory.DataBind();        
        ddlcategory.Items.Insert(0, new System.Web.UI.WebControls.ListItem("-Select-", "0"));        
    }

    [Ajax.AjaxMethod]
    public string gethostelingrediantissueddetails(short Ingrediantid,string Fromdate, string Todate)
    {
        CAPStoresDAL stoDAL = new CAPStoresDAL();
        int iSlno = 0;
        int iPrevRowIndex = -1;
        double dTotal  = 0;
        double dGrandTotal  = 0;
        double dQtyTotal  = 0;
        double dQtyGrandTotal  = 0;
        StringBuilder strhtml = new StringBuilder();
        // Dates are converted only when both are given; otherwise both go to the data layer as
        // received.
        if (Fromdate != string.Empty && Todate!=string.Empty)
        {
            Fromdate = General.DateConversion(Fromdate);
            Todate = General.DateConversion(Todate);
        }
        DataSet dsissue = stoDAL.GetIngrediantIssues(Ingrediantid,Fromdate, Todate);
        // A result with no tables gets just the message, without the report wrapper or utility
        // buttons.
        if (dsissue.Tables.Count > 0)
        {            
            DataTable dtissues = dsissue.Tables[0];
            
                // The wrapper and table open before the row check, so an empty first table still
                // returns them, with the message and utility buttons.
                strhtml.Append("<div id='tblReport' style='background-color:White'>");
                strhtml.Append("<table cellpadding='2' width='80%' cellspacing='0' class='reportTable' align='center'>");             
                if (dtissues.Rows.Count > 0)
                {
                    strhtml.Append("<tr  class='reportHeading2WithBackground'>");
                    strhtml.Append("<td class='cellBorder'>SlNo</td>");
                    strhtml.Append("<td class='cellBorder' align='left'>Item Name</td>");
                    strhtml.Append("<td class='cellBorder' align='left'>Date</td>");
                    strhtml.Append("<td class='cellBorder' align='right'>Issued.Qty</td>");
                    strhtml.Append("<td class='cellBorder' align='right'>Unit Rate</td>");
                    strhtml.Append("<td class='cellBorder' align='right'>Total</td>");
                    strhtml.Append("</tr>");
                    // Subtotals break on changes of issuedate between neighbouring rows, so rows
                    // of one date must arrive together; if they are split, that date gets more
                    // than one subtotal row.
                    for (int i = 0; i < dtissues.Rows.Count; i++)
                    {
                        // Serial numbers run across all days and do not restart per date.
                        iSlno = iSlno + 1;
                        DataRow row = dtissues.Rows[i];
                        DataRow row1 ;
                        // Skipped for the first row, which has no group to close yet.
                        if (iPrevRowIndex != -1)
                        {
                            row1 = dtissues.Rows[iPrevRowIndex];
                            // Dates are compared as their string forms.
                            if (row["issuedate"].ToString() != row1["issuedate"].ToString())
                            {
                                strhtml.Append("<tr class='reportHeading2WithBackground'>");
                                strhtml.Append("<td></td>");
                                strhtml.Append("<td></td>");
                                strhtml.Append("<td class='cellBorder'>Total</td>");
                                strhtml.Append("<td align='right'>" + string.Format("{0:0.00}", dQtyTotal) + "</td>");
                                strhtml.Append("<td></td>");
                                strhtml.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0.00}", dTotal) + "</td>");
                                strhtml.Append("</tr>");
                                // Folds the finished day into the grand totals and restarts the
                                // day's sums.
                                dGrandTotal = dGrandTotal + dTotal;
                                dQtyGrandTotal = dQtyGrandTotal + dQtyTotal;
                                dTotal = 0;
                                dQtyTotal = 0;
                            }
                        }
                        double dtot = 0;
                        double dQty = 0;
                        // If either rate or quantity is null both stay 0, so the row shows
                        // quantity 0.00 and total 0.00; quantity 5 with a null rate adds nothing
                        // to any sum.
                        if (row["unitrate"] != DBNull.Value && row["issueqty"] != DBNull.Value)
                        {
                            dQty  = Convert.ToDouble(row["issueqty"]);
                            // For example quantity 2.5 at rate 40 gives 100.00.
                            dtot = Convert.ToDouble(row["unitrate"]) * dQty ;
                        }
                        dTotal = dTotal + dtot;
                        dQtyTotal = dQtyTotal + dQty;
                        strhtml.Append("<tr>");
                        strhtml.Append("<td class='cellBorder'>" + iSlno + "</td>");
                        strhtml.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(row["itemname"].ToString()) + "</td>");
                        strhtml.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(row["issuedate"].ToString()) + "</td>");
                        strhtml.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0.00}", dQty) + "</td>");                        
                        // The rate is shown whenever present, even when the quantity was null and
                        // the row's total is 0.
                        strhtml.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0.00}", row["unitrate"] != DBNull.Value ? Convert.ToDouble(row["unitrate"]) : 0) + "</td>");
                        strhtml.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0.00}", dtot) + "</td>");
                        strhtml.Append("</tr>");
                        // Remembered so the next row can tell whether the date changed.
                        iPrevRowIndex = i;
                    }
                    // The loop only closes a day when the next row differs, so the last day's
                    // subtotal is written here.
                    strhtml.Append("<tr class='reportHeading2WithBackground'>");
                    strhtml.Append("<td></td>");
                    strhtml.Append("<td></td>");
                    strhtml.Append("<td align='right'>Total</td>");
                    strhtml.Append("<td class='cellBorder'>" + string.Format("{0:0.00}", dQtyTotal) + "</td>");
                    strhtml.Append("<td></td>");
                    strhtml.Append("<td class='cellBorder'>" + string.Format("{0:0.00}", dTotal) + "</td>");
                    strhtml.Append("</tr>");
                    dGrandTotal = dGrandTotal + dTotal;
                    dQtyGrandTotal = dQtyGrandTotal + dQtyTotal;
                    // Grand totals equal the sum of all day subtotals printed above.
                    strhtml.Append("<tr class='reportHeading2WithBackground'>");
                    strhtml.Append("<td></td>");
                    strhtml.Append("<td></td>");
                    strhtml.Append("<td>GrandTotal</td>");
                    strhtml.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0.00}", dQtyGrandTotal) + "</td>");
                    strhtml.Append("<td class='cellBorder'></td>");
                    strhtml.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0.00}", dGrandTotal) + "</td>");
                    strhtml.Append("</tr>");
                }
                else
                {
                    strhtml.Append("<span class='style24'>No data found</span>");
                }
                strhtml.Append("</table>");
                strhtml.Append("</div>" + General.AppendUtilityButtons(true, ""));
           
        }
        else
        {
            strhtml.Append("<span class='style24'>No data found</span>");
        }
        return strhtml.ToString();
    }
}
