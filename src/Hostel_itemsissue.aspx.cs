/*
 * Serves the hostel item-issue page. Page_Load fills the category dropdown and hooks it to client
 * code that loads general items. The AJAX methods return HTML fragments or status strings.
 * FillItems builds the issue grid with computed available quantities. issueHosItems turns parallel
 * arrays into a DataTable and records the issue. SearchIssues lists issues in a date range, and
 * ShowIssueDetails returns the item rows of one issue. The two methods that write data,
 * issueHosItems and DeleteIssue, return "SE" without touching the data layer when the session has
 * no LevelId.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using Ajax;
using System.Text;
using System.Web;
using System.Web.SessionState;

public partial class Hostel_itemsissue : System.Web.UI.Page,IRequiresSessionState
{
    NsCAPDAL.CAPStoresDAL stordal = new NsCAPDAL.CAPStoresDAL();
    /// <summary>
    /// Same escaping as other pages: HTML-encodes the value and turns single quotes into &amp;#39;
    /// for single-quoted attributes.
    /// </summary>
    private static string Encode(object value)
    {
        return HttpUtility.HtmlEncode(Convert.ToString(value)).Replace("'", "&#39;");
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Hostel_itemsissue));
        ddlCategory.DataTextField = "CategoryName";
        ddlCategory.DataValueField = "CategoryId";
        ddlCategory.DataSource = stordal.GetHostelItemCategories();
        ddlCategory.DataBind();
        // The placeholder has the value "0", so a category id of 0 means nothing is chosen.
        ddlCategory.Items.Insert(0, new ListItem("-Select-", "0"));
        // Changing the category asks the client to load items of type G, the general-items branch
        // of FillItems.
        ddlCategory.Attributes.Add("onchange", "LoadItems('G')");
    }
    [AjaxMethod]
    public string FillItems(string ItemType, int CategoryId,bool AllowNew)
    {
        int count;
        DataTable items=new DataTable();
        System.Text.StringBuilder szBuff = new System.Text.StringBuilder();
        // V and N go to the special-menu lookup as a single char, and CategoryId is ignored for
        // them; only G uses the category.
        if (ItemType == "V" || ItemType == "N")
        {
            items = stordal.GetHostelSpecialMenuItem(char.Parse( ItemType));

        }
        else if (ItemType == "G")
        {
            items = stordal.GetHostelGeneralItemsToIssue(CategoryId);
        }
        // Any other ItemType leaves the new empty table in place, so count is 0 and an empty
        // string is returned.
        count = items.Rows.Count;
        if (count > 0)
        {
            szBuff.Append("<table width='80%' id='tblItems' class='popupTable' cellspacing='0' cellpadding='2'>");

            szBuff.Append("<tr class='gvHeaderStyle'>");
            szBuff.Append("<td>Sl.No</td>");
            szBuff.Append("<td style='width:40%' align='left'>Item Name</td>");
            szBuff.Append("<td style='width:10%' align='center'>Units</td>");
            szBuff.Append("<td align='right'>Avail.Qty</td>");
            szBuff.Append("<td align='right' style='width:10%'>Issue Qty</td>");
            szBuff.Append("<td align='right' style='width:10%'>Unit Rate</td></tr>");
            int i = 1;
            double availqty = 0.0;
            foreach (DataRow r in items.Rows)
            {
                // Available quantity is the opening balance plus received minus issued, rounded to
                // two places: 10 + 5.5 - 3.25 gives 12.25.
                availqty = Convert.ToDouble(r["opbalance"]) + Convert.ToDouble(r["rcvdqty"]) - Convert.ToDouble(r["issuedqty"]);
                availqty=Math.Round(availqty,2);
                // The row's name attribute carries the ItemId, linking each input row to its item
                // on the client.
                szBuff.Append("<tr name='" + Encode(r["ItemId"]) + "'>");
                szBuff.Append("<td>" + i + "</td>");
                szBuff.Append("<td align='left'>" + Encode(r["ItemName"]) + "</td>");
                szBuff.Append("<td align='center'>" + Encode(r["ItemUnits"]) + "</td>");
                szBuff.Append("<td align='right'>" + availqty.ToString() + "</td>");
                 
                szBuff.Append("<td align='right'><input type='text' id='txtQty' style='text-align:right;width:75px' /></td>");
                szBuff.Append("<td align='right'><input type='text' id='txtprice' disabled='disabled' value='" + Encode(r["ItemRate"]) + "' style='text-align:right;width:75px' /></td></tr>");
               
                i++;
            }
            // AllowNew only shows or hides the Issue button; the grid is built either way.
            szBuff.Append("<tr><td align='center' colspan='6'><input type='button' value='Issue' class='buttonStyle' onclick='IssueItems()' style='display:" + (AllowNew ? "block" : "none") + "'/></td></tr>");
            szBuff.Append("</table>");
        }
        return szBuff.ToString();

    }
    /// <summary>
    /// Read-only session access is requested so that Session["LevelId"] can be checked.
    /// </summary>
    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string issueHosItems( int issueid,string issueDate, string itemType, int[] arritemid, string[] arrqty, string[] arrurate)
    {
        if (Session["LevelId"] == null)
        {
            return "SE";
        }
        DataTable dtissueitems = new DataTable();
        dtissueitems.Columns.Add("IssueId", typeof(int));
        // ItemId is stored as short, so each id must fit that range when the row is filled.
        dtissueitems.Columns.Add("ItemId", typeof(short));
        dtissueitems.Columns.Add("IssueQty", typeof(double));
        dtissueitems.Columns.Add("UnitRate", typeof(decimal));
        
        // The quantity and rate arrays are read at the same index as the item ids, so each must be
        // at least as long as arritemid.
        for (int i = 0; i < arritemid.Length; i++)
        {
            DataRow r = dtissueitems.NewRow();
            r["IssueId"] = issueid;
            r["ItemId"] = arritemid[i];
            r["IssueQty"] = arrqty[i];
            r["UnitRate"] = arrurate[i];
          
            dtissueitems.Rows.Add(r);
        }
        // The date is converted before the call, and char.Parse requires itemType to be exactly
        // one character, otherwise it throws.
        return stordal.HostelItemsIssue(issueid,General.DateConversion(issueDate), char.Parse( itemType), dtissueitems);
    }

    [AjaxMethod]
    public string SearchIssues(string fromdate, string todate)
    {
        StringBuilder szBuff=new StringBuilder    () ;
        stordal = new NsCAPDAL.CAPStoresDAL();
        // Both dates are converted by General.DateConversion before the range query.
        fromdate = General.DateConversion(fromdate);
        todate=General.DateConversion(todate);
        DataTable dt = stordal.GetHostelIssues(fromdate, todate);
        // A null table gives an error message, an empty one a "No data found" message, and rows
        // give the issue table.
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                szBuff.Append("<table cellpadding='2' cellspacing='0' class='popupTable' id='tblissues'>");
                szBuff.Append("<tr class='gvHeaderStyle'>");
                szBuff.Append("<td>Sl.No</td>");
                szBuff.Append("<td>Date</td>");
             szBuff.Append("<td></td>");
                szBuff.Append("<td></td></tr>");
                int i = 1;
                foreach(DataRow dr in dt.Rows)
                {
                    szBuff.Append("<tr>");
                    szBuff.Append("<td>" + i + "</td>");
                    szBuff.Append("<td align='center'>" + Encode(dr["idate"]) + "</td>");
                    // The view icon passes the icon element and the issue id. The delete icon
                    // passes null for the element and 0 for the item id.
                    szBuff.Append("<td align='center'><div class='viewimage' onclick='onViewIssueDetailsClick(this," + dr["issueid"].ToString() + ")'></div></td>");
                    szBuff.Append("<td align='center'><div class='deleteimage' onclick='onClickRemoveItem(null," + dr["issueid"].ToString() + ",0)'></div></td>");
                    szBuff.Append("</tr>");
                    i++;
                }
                szBuff.Append("</table>");
            }
            else
            {
                szBuff.Append("<span class='style24'>No data found !</span>");
            }
        }
        else
        {
            szBuff.Append("<span class='style24'>Error while getting data !</span>");
        }
        return szBuff.ToString();
    }
    [AjaxMethod]
    public string ShowIssueDetails(int issueid)
    {
        // Only table rows are returned, with no enclosing table tag, and a null or empty result
        // gives an empty string. Each row holds the index, item name, units, unit price, an empty
        // cell, the issue quantity and a delete icon.
        StringBuilder szBuff = new StringBuilder();
        stordal = new NsCAPDAL.CAPStoresDAL();
        DataTable dt = stordal.GetHostelIssueDetails(issueid);
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                int i = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    szBuff.Append("<tr name='" + Encode(dr["itemid"]) + "'>");
                    szBuff.Append("<td>" + i + "</td>");
                    szBuff.Append("<td align='left'>" + Encode(dr["itemname"]) + "</td>");
                    szBuff.Append("<td align='left'>" + Encode(dr["itemunits"]) + "</td>");
                    szBuff.Append("<td align='right'>" + Encode(dr["unitprice"]) + "</td>");
                    szBuff.Append("<td align='right'></td>");
                    szBuff.Append("<td align='center'>" + Encode(dr["issueqty"]) + "</td>");
                    // Each item's delete icon passes its own element, the issue id and the real
                    // item id.
                    szBuff.Append("<td><div class='deleteimage' onclick='onClickRemoveItem(this," + issueid + "," + dr["itemid"].ToString() + ")'></div></td>");
                    szBuff.Append("</tr>");
                    i++;
                }
            }
        }
        return szBuff.ToString();
    }
    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string DeleteIssue(int issueid, int itemid)
    {
        // Same session check as issueHosItems: without LevelId the data layer is not called.
        if (Session["LevelId"] == null)
        {
            return "SE";
        }
        stordal = new NsCAPDAL.CAPStoresDAL();
        return stordal.DeleteHostelIssue(issueid,itemid);
    }
}
