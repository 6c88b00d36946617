/*
 * Maintains hostel item categories from client script. The page registers itself for AJAX and sets
 * the body onload to IntlzCntrls. The client then calls methods to list, save and delete
 * categories, and each one hands straight through to one shared CAPStoresDAL instance. The listing
 * builds an HTML table whose edit and delete icons pass the category's ID and name to client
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

public partial class Hostel_itemcategories : System.Web.UI.Page
{
    /// <summary>
    /// One data-layer instance is created per page object and used by every AJAX method on it.
    /// </summary>
    CAPStoresDAL storDal = new CAPStoresDAL();

    protected void Page_Load(object sender, EventArgs e)
    {

        Utility.RegisterTypeForAjax(typeof(Hostel_itemcategories));
        System.Web.UI.HtmlControls.HtmlGenericControl bodyHTMLTag = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MasterBody");
        bodyHTMLTag.Attributes.Add("onload", "IntlzCntrls()");
    }

    [AjaxMethod()]
    public string saveItemcategory(int catId, string catName)
    {
        // The data layer's string reply goes back to the client unchanged.
        return storDal.InsertHostelItemCategory(catId, catName);
    }

    [AjaxMethod()]
    public string getCatogrs(bool AllowEdit, bool AllowDelete)
    {
        StringBuilder str = new StringBuilder();

        DataTable dt = storDal.GetHostelItemCategories();
        if (dt.Rows.Count > 0)
        {
            str.Append("<table id='tblCategories' cellspacing='0' cellpadding='2' class='popupTable' width='60%'>");
            str.Append("<tr class='gvHeaderStyle'><td style='width:40%'>Category</td><td style='width:10%'></td><td style='width:10%'></td></tr>");
            foreach (DataRow dr in dt.Rows)
            {
                str.Append("<tr><td>" + HttpUtility.HtmlEncode(dr["CategoryName"].ToString()) + "</td><td>");
                // The ID is written without quotes so it reaches OnEditCat as a number, while the
                // name sits inside single quotes; both pass through JsString first. When a
                // permission flag is false, its icon is still written but hidden.
                str.Append("<div class='editimage' onclick=\"OnEditCat(" + JsString(dr["CategoryId"].ToString()) + ",'" + JsString(dr["CategoryName"].ToString()) + "' )\" style='display:" + (AllowEdit ? "block" : "none") + "'></div></td><td>");
                str.Append("<div class='deleteimage' onclick=\"OnDelCat(" + JsString(dr["CategoryId"].ToString()) + ")\" style='display:" + (AllowDelete ? "block" : "none") + "'></div></td></tr>");

            }
            str.Append("</table>");
        }
        else
        {
            str.Append("<span class='subMainHead'>No categories</span>");

        }

        return str.ToString();
    }
    
    [AjaxMethod()]
    public string deleteCategory(int categoryId)
    {

        return storDal.DeleteHostelItemCategory(categoryId);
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
