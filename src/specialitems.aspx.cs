/*
 * Manages hostel special menu items through AJAX. Page_Load fills the item-unit drop-down, hooks
 * IntlzCntrls to the master body onload and registers the page. The client can then list the items
 * of one type, save an item or delete one. Each call goes through a single CAPStoresDAL instance
 * held by the page object, and each list row passes item fields to the OnEditClk and OnDelClk
 * handlers.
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
using System.Text;
using Ajax;
using NsCAPDAL;

public partial class Hostel_specialitems : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.DropDownList ddlItemUnits;

    CAPStoresDAL stordal = new CAPStoresDAL();

    protected void Page_Load(object sender, EventArgs e)
    {
        
            // Unit names serve as both text and value, so the chosen unit is sent by name. This
            // binding runs on every request, postbacks included.
            ddlItemUnits.DataTextField = "UnitName";
            ddlItemUnits.DataValueField = "UnitName";
            ddlItemUnits.DataSource = stordal.GetItemUnits();
            ddlItemUnits.DataBind();
            // The "Select" entry with value "0" is inserted after binding so that it comes first,
            // ahead of all units.
            ddlItemUnits.Items.Insert(0, new ListItem("Select", "0"));
            System.Web.UI.HtmlControls.HtmlGenericControl bodyHTMLTag = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MasterBody");
            bodyHTMLTag.Attributes.Add("onload", "IntlzCntrls()");
            Utility.RegisterTypeForAjax(typeof(Hostel_specialitems));
        
    }

    //get Hostel special item menu
    [AjaxMethod()]
    public string getItemsType(string radVal, bool AllowEdit, bool AllowDelete)
    {
        StringBuilder str = new StringBuilder();
        // radVal must be exactly one character, because char.Parse throws on an empty or longer
        // string. So "A" works, but "AB" fails before the data layer is reached.
        DataTable dt = stordal.GetHostelSpecialMenuItem(char.Parse(radVal));
        if (dt.Rows.Count > 0)
        {
            str.Append("<table cellspacing='1' class='gvStyle' width='100%'><tr class='gvHeaderStyle'>");
            
            str.Append("<td style='width:35%'>Item Name</td><td style='width:15%'>Unit Rate</td><td style='width:10%'>Item Units</td><td align='right' style='width:15%'>Re-Order Level</td><td style='width:5%'></td><td style='width:5%'></td></tr>");
            foreach (DataRow dr in dt.Rows)
            {
                str.Append("<tr><td>" + HttpUtility.HtmlEncode(dr["ItemName"].ToString()) + "</td><td>" + HttpUtility.HtmlEncode(dr["ItemRate"].ToString()) + "</td>"); 
                str.Append("<td>" + HttpUtility.HtmlEncode(dr["ItemUnits"].ToString()) + "</td><td align='right'>" + HttpUtility.HtmlEncode(dr["ReOrderLevel"].ToString()) + "</td><td>");
                // ItemId and ReOrderLevel are written unquoted as numeric arguments, while name,
                // rate and units are quoted strings; every value goes through JsString first.
                str.Append("<span class='spanLink' onclick=\"OnEditClk(" + JsString(dr["ItemId"].ToString()) + ",'" + JsString(dr["ItemName"].ToString()) + "','" + JsString(dr["ItemRate"].ToString()) + "','" + JsString(dr["ItemUnits"].ToString()) + "'," + JsString(dr["ReOrderLevel"].ToString()) + ")\" style='display:" + ((AllowEdit) ? "block" : "none") + "' >Edit</span></td>");
                str.Append("<td><span class='spanLink' onclick=\"OnDelClk(" + JsString(dr["ItemId"].ToString()) + ")\" style='display:" + ((AllowDelete) ? "block" : "none") + "' >Delete</span></td></tr>");
            }
            str.Append("</table>");
        }
        else
        {
            str.Append("<b style='color:Blue'>No Data Found</b>");
        }
        return str.ToString();
    }

    //Insert or update Hostel Special items
    [AjaxMethod()]
    public string saveSplItem(int itemId, string itemName, string itemType, double itemcost, string itemUnits, double OpeningStock, int ReOrderLevel)
    {
        // itemType follows the same one-character rule through char.Parse, and the data layer's
        // string reply is returned unchanged.
        return stordal.InsertUpdateHostelSpecialMenuItem(itemId,itemName, char.Parse(itemType), itemcost, itemUnits, OpeningStock, ReOrderLevel);
    }

    //Delete Hostel Special items
    [AjaxMethod()]
    public string delItem(int itemId)
    {
        return stordal.DeleteHostelSpecialMenuItem(itemId);
    }  

    private static string JsString(string s)
    {
        StringBuilder sb = new StringBuilder(s.Length);
        foreach (char c in s)
        {
            if (char.IsLetterOrDigit(c) || c == ' ' || c == '.')
                sb.Append(c);
            else
                sb.Append("\\u").Append(((int)c).ToString("x4"));
        }
        return sb.ToString();
    }
}
