/*
 * Builds a receipts report for one supplier, or for all suppliers, over a required date range.
 * Page_Load fills the supplier dropdown, and the static Ajax method fetches receipt rows once,
 * then steps one day at a time from the start date to the end date, filtering the rows for each
 * day and printing a date heading, the day's rows and a day total, and finally a grand total. The
 * returned string always begins with "@", including the prompt for missing dates.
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

public partial class rpthostelingrediantsreceiptsreport : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
        Utility.RegisterTypeForAjax(typeof(rpthostelingrediantsreceiptsreport));
         CAPStoresDAL stoDAL   = new   CAPStoresDAL();
        // Bind Supplier
        ddlsupplier.DataTextField = "suppliername";
        ddlsupplier.DataValueField = "supplierid";
        // Rebound on every request since nothing checks IsPostBack; the "-All-" item added after
        // binding carries 0.
        ddlsupplier.DataSource = stoDAL.GetHostelSuppliersList(0);
        ddlsupplier.DataBind();        
        ddlsupplier.Items.Insert(0, new System.Web.UI.WebControls.ListItem("-All-", "0")); 
    }

    [Ajax.AjaxMethod]
    public static string gethostelingrediantreceiptdetails(short Supplierid,string Fromdate, string Todate)
    {
        CAPStoresDAL stoDAL = new CAPStoresDAL();
        // Starts at 1 and runs across all days without restarting.
        int iSlno = 1;
        double dGrandTotal = 0;
        double dTotal  = 0;
        double dQtyTotal  = 0;
        double dQtyGrandTotal  = 0;
        StringBuilder strhtml = new StringBuilder();
        // Both dates are needed: the report walks every day from the one to the other.
        if (Fromdate != string.Empty && Todate!=string.Empty)
        {
            Fromdate = General.DateConversion(Fromdate);
            Todate = General.DateConversion(Todate);
        }
        else
        {
            // Returned before any data access, with the same "@" prefix as a normal result.
            return "@<span class='style24'>Enter the from and to dates</span>";
        }
        DataSet dsreceipts = stoDAL.GetIngrediantReceipts(Supplierid,Fromdate, Todate);
        if (dsreceipts.Tables.Count > 0)
        {
            DataTable dtreceipts = dsreceipts.Tables[0];
            // If the data layer returns no tables or an empty first table, only the message is
            // returned, with no wrapper or utility buttons.
            if (dtreceipts.Rows.Count > 0)
            {
                // Parsed from the converted strings under the server's current culture; a string
                // that does not parse throws here.
                DateTime FromDate = DateTime.Parse(Fromdate);
                DateTime ToDate = DateTime.Parse(Todate);
                strhtml.Append("<div id='tblReport' style='background-color:White'>");
                strhtml.Append("<table cellpadding='2' width='95%' cellspacing='0' class='reportTable' align='center'>");              
                strhtml.Append("<tr><td align='center'>" + General.ReportHead("HOSTEL RECEIPTS REPORT FOR DATE RANGE " + Fromdate + " to " + Todate) + "</td></tr>"); 

                strhtml.Append("<tr><td valign='top' align='center'>");
                strhtml.Append("<table width='100%' cellpadding='2' cellspacing='0'>");
                strhtml.Append("<tr  class='reportHeading2WithBackground'>");
                strhtml.Append("<td class='cellBorder'>SlNo</td>");
                strhtml.Append("<td class='cellBorder' align='left'>Bill.No</td>");
                strhtml.Append("<td class='cellBorder' align='left'>Date</td>");
                strhtml.Append("<td class='cellBorder' align='left'>Supplier Name</td>");
                strhtml.Append("<td class='cellBorder' align='left'>Item Name</td>");
                strhtml.Append("<td class='cellBorder' align='right'>Rcvd.Qty</td>");
                strhtml.Append("<td class='cellBorder' align='right'>Unit Rate</td>");
                strhtml.Append("<td class='cellBorder' align='right'>Total</td>");
                strhtml.Append("</tr>");
                strhtml.Append("<tr>");
                // Both ends are inclusive, so a one-day range runs once; if the start is after the
                // end the loop never runs and only zero grand totals are written.
                while (FromDate <= ToDate)
                {
                    // Rows are matched by receiptdate equal to the day formatted by
                    // IndianDateFormat, so rows whose receiptdate does not equal any day's
                    // formatted string in the range never appear.
                    DataRow[] drr = dtreceipts.Select("receiptdate='" + General.IndianDateFormat(FromDate) + "'");
                    // Days with no matching rows get no heading or total.
                    if (drr.Length > 0)
                    {
                        strhtml.Append("<tr><td colspan='8' class='cellBorder' align='left'><b>Date:&nbsp;" + General.IndianDateFormat(FromDate) + "</b></td></tr>");
                        // Day sums restart only for days that have rows.
                        dQtyTotal = 0; dTotal = 0;
                        foreach (DataRow row in drr)
                        {
                            // A null rate or quantity counts as 0; quantity 4 at a null rate shows
                            // a total of 0.00 and adds nothing.
                            double dUnitRate  = row["unitrate"] != DBNull.Value ? Convert.ToDouble(row["unitrate"]) : 0;
                            double dQty = row["recqty"] != DBNull.Value ? Convert.ToDouble(row["recqty"]) : 0;                          
                            strhtml.Append("<tr>");
                            strhtml.Append("<td class='cellBorder'>" + iSlno + "</td>");
                            strhtml.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(row["billnumber"].ToString()) + "</td>");
                            strhtml.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(row["receiptdate"].ToString()) + "</td>");
                            strhtml.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(row["suppliername"].ToString()) + "&nbsp;</td>");
                            strhtml.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(row["itemname"].ToString()) + "</td>");
                            // Quantity is printed as the raw double, not with two decimals, so 2.5
                            // shows as 2.5 and 3 as 3.
                            strhtml.Append("<td class='cellBorder' align='right'>" + dQty + "</td>");
                            strhtml.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0.00}", dUnitRate) + "</td>");
                            strhtml.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0.00}", dUnitRate * dQty) + "</td>");                           
                            strhtml.Append("</tr>");
                            dQtyTotal = dQtyTotal + dQty;
                            // For example 4 at rate 12.5 adds 50 to the day total.
                            dTotal = dTotal  + (dUnitRate * dQty);
                            iSlno = iSlno + 1;
                        }
                        strhtml.Append("<tr >");
                        strhtml.Append("<td class='cellBorder' colspan='5' align='right'><b>" + General.IndianDateFormat(FromDate) + " Total:</b></td>");
                        strhtml.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0.00}", dQtyTotal) + "</td>");                        
                        strhtml.Append("<td class='cellBorder'>&nbsp;</td>");
                        strhtml.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0.00}", dTotal) + "</td>");                        
                        strhtml.Append("</tr>");
                        // The grand totals are the sums of the printed day totals.
                        dQtyGrandTotal = dQtyGrandTotal + dQtyTotal;
                        dGrandTotal = dGrandTotal + dTotal;
                    }
                    // Advances after every day, matched or not, so the loop ends once the end date
                    // is passed.
                    FromDate = FromDate.AddDays(1);
                }
                strhtml.Append("<tr>");
                strhtml.Append("<td class='cellBorder' colspan='5' align='right'><b>Grand Total</b></td>");
                strhtml.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0.00}", dQtyGrandTotal) + "</td>");
                strhtml.Append("<td ></td>");
                strhtml.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0.00}", dGrandTotal) + "</td>");
                strhtml.Append("</tr>");
                strhtml.Append("</table>");
                strhtml.Append("</td></tr>");
               strhtml.Append("</table>");
                strhtml.Append("</div>");
                
                strhtml.Append("</br>" + General.AppendUtilityButtons(true, string.Empty));
            }
            else
            {
                strhtml.Append("<span class='style24'>No data found</span>");
            }
        }
        else
        {
            strhtml.Append("<span class='style24'>No data found</span>");
        }
        // The page script shows what follows the "@".
        return "@" + strhtml.ToString();
    }

}
