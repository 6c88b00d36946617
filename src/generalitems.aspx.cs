/*
 * Manages hostel general items. Page_Load fills the category and unit drop-downs and wires up
 * client script. The three Ajax methods let that script list a category's items as an HTML table,
 * save an item and delete one, each through the shared CAPStoresDAL instance.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using NsCAPDAL;
using System.Text;
using System.Data;
public class Hostel_generalitems : System.Web.UI.Page
{
    protected DropDownList ddlCategory;
    protected DropDownList ddlItemUnits;
    /// <summary>
    /// One data-access instance per page object, used by Page_Load and by every Ajax call.
    /// </summary>
    NsCAPDAL.CAPStoresDAL stordal = new CAPStoresDAL();
    /// <summary>
    /// The drop-downs are rebound on every request, each with a "Select" entry of value 0 placed
    /// first.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        ddlCategory.DataSource = stordal.GetHostelItemCategories();
        ddlCategory.DataTextField = "CategoryName";
        ddlCategory.DataValueField = "CategoryId";
        ddlCategory.DataBind();
        ddlCategory.Items.Insert(0,new ListItem("Select","0"));

        ddlItemUnits.DataSource = stordal.GetItemUnits();
        ddlItemUnits.DataTextField = "UnitName";
        ddlItemUnits.DataValueField = "UnitName";
        ddlItemUnits.DataBind();
        ddlItemUnits.Items.Insert(0, new ListItem("Select", "0"));
        

        // Changing the category calls the client function getItems. RegisterTypeForAjax exposes
        // the AjaxMethod members below to that script.
        ddlCategory.Attributes.Add("onchange", "getItems(this.value)");
        HtmlGenericControl _body = (HtmlGenericControl)Master.FindControl("MasterBody");
        _body.Attributes.Add("onload", "IntlzCntrls()");
        Ajax.Utility.RegisterTypeForAjax(typeof(Hostel_generalitems));
    }
    /// <summary>
    /// Returns table markup for the category's items, or a "No Data Found" message when there are
    /// none. AllowEdit and AllowDelete only hide the row buttons with display:none; the button
    /// markup is still sent.
    /// </summary>
    [Ajax.AjaxMethod()]
    public string getAllItems(int categoryId, bool AllowEdit, bool AllowDelete)
    {
        StringBuilder _html = new StringBuilder();
        DataTable dt=stordal.GetHostelGeneralItems(categoryId);
        if (dt.Rows.Count > 0)
        {
            _html.Append("<table cellspacing='0' cellpadding='2' class='popupTable' id='tblitems'  width='80%'>");
            _html.Append("<tr class='gvHeaderStyle'>");
            _html.Append("<td style='width:5%'>Sl.No</td>");
            _html.Append("<td style='width:45%' align='left'>Item Name</td>");
            _html.Append("<td style='width:5%'>Units</td>");
            _html.Append("<td style='width:10%' align='right'>Unit Rate</td>");
            _html.Append("<td align='right' style='width:5%'>Re-Order<br/>Level</td>");
            _html.Append("<td style='width:5%'></td>");
            _html.Append("<td style='width:5%'></td>");
            _html.Append("</tr>");
            int _count = 1;
            foreach (DataRow dr in dt.Rows)
            {
                _html.Append("<tr>");
                _html.Append("<td>" + _count + "</td>");
                // Text cells are HTML-encoded, while ItemId and ReOrderLevel are written into the
                // markup as they are.
                _html.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["ItemName"].ToString()) + "</td>");
                _html.Append("<td>" + HttpUtility.HtmlEncode(dr["ItemUnits"].ToString()) + "</td>");
                // The "#.00" format shows 12.5 as "12.50" but shows 0 as ".00".
                _html.Append("<td align='right'>" + (Convert.ToDouble(dr["ItemRate"])).ToString("#.00") + "</td>");
                _html.Append("<td align='right'>" + dr["ReOrderLevel"].ToString() + "</td>");
                _html.Append("<td align='center'>");
                // The edit handler receives the row's values so the client can fill its form. Text
                // arguments go through JsArgument because they sit inside quoted script literals
                // within a double-quoted attribute.
                _html.Append("<div class='editimage' onclick=\"OnEditClk(" + dr["ItemId"].ToString() + ",'" + JsArgument(dr["ItemName"].ToString()) + "','" + JsArgument(dr["ItemRate"].ToString()) + "','" + JsArgument(dr["ItemUnits"].ToString()) + "'," + dr["ReOrderLevel"].ToString() + ")\" style='display:" + ((AllowEdit) ? "block" : "none") + "'></div>");
                _html.Append("</td>");
                _html.Append("<td align='center'>");
                _html.Append("<div class='deleteimage' onclick=\"OnDelClk(" + dr["ItemId"].ToString() + ")\" style='display:" + ((AllowDelete) ? "block" : "none") + "'></div>");
                _html.Append("</td>");
                _html.Append("</tr>");
                _count++;
            }
            _html.Append("</table>");
        }
        else
            _html.Append("<b style='color:Blue'>No Data Found</b>");
        return _html.ToString();
    }
    /// <summary>
    /// Passes the values straight to the data layer and returns its message string.
    /// </summary>
    [Ajax.AjaxMethod()]
    public string saveGenItem(int itemId, string itemName, int categoryId, double itemrate, string itemUnits , double OpeningStock,int ReOrderLevel )
    {
        return stordal.InsertUpdateHostelGenralItem(itemId, itemName, categoryId, itemrate, itemUnits, OpeningStock,ReOrderLevel);
    }
    /// <summary>
    /// Escapes for a JavaScript string first and for an HTML attribute second. The browser decodes
    /// the attribute before running the onclick script, so the script receives the
    /// JavaScript-escaped text.
    /// </summary>
    private static string JsArgument(string value)
    {
        return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(value));
    }
    [Ajax.AjaxMethod()]
    public string delItem(int itemId)
    {
        return stordal.DeleteHostelGeneralItem(itemId);
    }
}
