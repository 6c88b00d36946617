/*
 * Builds the hostel stock register in two Ajax steps. FillCategoriesCheckedList returns a table of
 * category checkboxes, all checked, whose values are category ids, plus a Show Report button that
 * calls onHostelStockClick. The chosen ids then reach ShowHostelStockRegister as one string. That
 * method groups the returned item rows by category and prints each item's opening balance and its
 * received and issued quantities. It also prints the available quantity worked out from those
 * three. Both methods tell a null table, shown as an error message, apart from an empty one, shown
 * as a "no" message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using System.Text;
using NsCAPDAL;

public partial class Hostel_rpthostelstock : System.Web.UI.Page
{
    private CAPStoresDAL objdal;
    public Hostel_rpthostelstock()
    {
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Hostel_rpthostelstock));
        ((HtmlGenericControl)Master.FindControl("MasterBody")).Attributes.Add("onload", "_onBodyLoad()");
    }
    [AjaxMethod()]
    public string FillCategoriesCheckedList()
    {
        objdal = new CAPStoresDAL();
        StringBuilder sb = new StringBuilder();

        DataTable dtCategories = objdal.GetHostelItemCategories();
        
        if (dtCategories != null)
        {
            if (dtCategories.Rows.Count > 0)
            {
                sb.Append("<table id='tblcategories' class='popupTable'>");

                sb.Append("<tr class='gvHeaderStyle'>");
                // The header and row checkboxes pass the table id and column index 0 to the page's
                // script handlers. Every box starts checked.
                sb.Append("<td align='left' nowrap='nowrap' colspan='2'><input type='checkbox' checked='checked' onclick=\"OnClickHeaderCheckBox('tblcategories',0,this)\"/>&nbsp;Category</td>");
                sb.Append("</tr>");
                

                foreach (DataRow dr in dtCategories.Rows)
                {
                    sb.Append("<tr>");
                    // The checkbox value is the category id, HTML-encoded because it sits inside
                    // an attribute.
                    sb.Append("<td align='left'><input type='checkbox' value='" + HttpUtility.HtmlEncode(dr["categoryid"].ToString()) + "' checked='checked' onclick=\"OnClickRowCheckBox('tblcategories',0)\"/></td>");
                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["categoryname"].ToString()) + "</td>");
                    sb.Append("</tr>");
                }
                sb.Append("</table>");
                sb.Append("<br/><input type='button' value='Show Report' class='buttonStyle' onclick='onHostelStockClick()'/>");
            }
            else
            {
                sb.Append("<span class='style24'>No categories</span>");
            }
        }
        else
        {
            sb.Append("<span class='style24'>Error while getting categories list</span>");
        }
        return sb.ToString();
    }

    [AjaxMethod()]
    public string ShowHostelStockRegister(string categoryids)
    {
        StringBuilder sb = new StringBuilder();

        objdal = new CAPStoresDAL();

        DataTable dt = objdal.GetHostelStockRegister(categoryids);
        
        double temp;
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                sb.Append("<div id='tblReport' style='background-color:White;width:1000px;overflow-x:scroll'>");
                sb.Append("<table width='95%' cellpadding='2' cellspacing='0' class='reportTable'>");
                sb.Append("<tr><td align='center'>" + General.ReportHead("HOSTEL STOCK REGISTER") + "</td></tr>");
                sb.Append("<tr><td valign='top'>");
                sb.Append("<table width='100%' cellpadding='2' cellspacing='0'>");
                sb.Append("<tr class='reportHeading2WithBackground'>");
                sb.Append("<td class='headcellBorder'>Sl.No</td>");
                sb.Append("<td class='headcellBorder' align='left'>Item Description</td>");
                sb.Append("<td class='headcellBorder' align='center'>Units</td>");
                sb.Append("<td class='headcellBorder' align='center'>OP.Balance</td>");
                sb.Append("<td class='headcellBorder' align='center'>Rcvd.Qty</td>");
                sb.Append("<td class='headcellBorder' align='center'>Issued.Qty</td>");
                sb.Append("<td class='headcellBorder' align='center'>Avail.Qty</td>");
                sb.Append("</tr>");

                // The distinct categoryid and categoryname pairs give one bold heading row per
                // category, in first-appearance order.
                DataTable dtCategories = dt.DefaultView.ToTable(true, new string[] { "categoryid", "categoryname" });
                // il is not reset per category, so serial numbers run through the whole register.
                int il = 1;
                foreach (DataRow drCategories in dtCategories.Rows)
                {
                    // categoryid goes into the filter unquoted, so it is compared as a numeric
                    // literal.
                    DataRow[] rows = dt.Select("categoryid=" + drCategories["categoryid"].ToString());
                    sb.Append("<tr><td align='left' class='cellBorder' colspan='7'><b>" + HttpUtility.HtmlEncode(drCategories["categoryname"].ToString()) + "</b></td></tr>");
                    foreach (DataRow dr in rows)
                    {
                        temp = Convert.ToDouble(dr["opbalance"]) + Convert.ToDouble(dr["rcvdqty"]) - Convert.ToDouble(dr["issuedqty"]);
                        temp = Math.Round(temp, 2);

                        sb.Append("<tr>");
                        sb.Append("<td class='cellBorder'>" + il + "</td>");
                        sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["itemname"].ToString()) + "</td>");
                        sb.Append("<td class='cellBorder' align='center'>" + HttpUtility.HtmlEncode(dr["itemunits"].ToString()) + "</td>");
                        // The source quantities are printed as stored, without the rounding
                        // applied to the available quantity.
                        sb.Append("<td class='cellBorder' align='center'>" + dr["opbalance"].ToString() + "</td>");
                        sb.Append("<td class='cellBorder' align='center'>" + dr["rcvdqty"].ToString() + "</td>");
                        sb.Append("<td class='cellBorder' align='center'>" + dr["issuedqty"].ToString() + "</td>");
                        sb.Append("<td class='cellBorder' align='center'>" + temp + "</td>");
                        sb.Append("</tr>");

                        il = il + 1;
                    }
                }
                
                sb.Append("</table>");
                sb.Append("</td></tr>");
                sb.Append("</table>");
                sb.Append("</div>");
                // The second argument to the utility buttons is script that empties divstock and
                // calls ResizeIFrame.
                sb.Append("<br/>" + General.AppendUtilityButtons(true, "$j('#divstock').html('');ResizeIFrame();"));
            }
            else
            {
                sb.Append("<span class='style24'>No items found</span>");
            }
        }
        else
        {
            sb.Append("<span class='style24'>Error while getting data</span>");
        }
        return sb.ToString();
    }
}
