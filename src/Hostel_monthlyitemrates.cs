/*
 * Maintains hostel item rates. On the first load the page fills the category drop-down, adds a
 * "-Select-" entry and makes a category change call LoadItems('G'). FillItems returns an HTML
 * table of items for a category or special-menu type, with one rate box per row. UpdateItemRates
 * takes pipe-joined ids and rates, packs them into a DataSet and hands it to
 * UpdateHostelItemRates. Every method creates its own CAPStoresDAL before use.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using NsCAPDAL;
using System.Data;
using System.Text;


public partial class Hostel_monthlyitemrates : System.Web.UI.Page
{
    /// <summary>
    /// Reassigned at the start of each method that uses it, so no method depends on a value left by
    /// another.
    /// </summary>
    private CAPStoresDAL objStores;

    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Hostel_monthlyitemrates));
        if (!IsPostBack)
        {
            HtmlGenericControl MasterBody = (HtmlGenericControl)Master.FindControl("MasterBody");
            // Makes the body's onload call InitializeControls.
            MasterBody.Attributes.Add("onload", "InitializeControls()");
            ddlCategory.DataTextField = "CategoryName";
            ddlCategory.DataValueField = "CategoryId";
            try
            {
                objStores = new CAPStoresDAL();
                ddlCategory.DataSource = objStores.GetHostelItemCategories();
                ddlCategory.DataBind();
                // The placeholder is inserted after DataBind, because binding clears existing
                // items. Its value "0" lets the client tell that no category is chosen.
                ddlCategory.Items.Insert(0, new ListItem("-Select-", "0"));
                ddlCategory.Attributes.Add("onchange", "LoadItems('G')");
            }
            catch (Exception ex)
            {
                // Only failures while loading or binding categories reach this label.
                lblError.Text = "Error : " + ex.Message;
            }
        }
    }

    [Ajax.AjaxMethodAttribute]
    public string FillItems(string ItemType, int CategoryId, bool AllowEdit)
    {
        StringBuilder sb = new StringBuilder();
        objStores = new CAPStoresDAL();
        DataTable dtItems = new DataTable();
        // "V" and "N" load special menu items, and char.Parse turns the one-letter code into a
        // char. "G" loads general items of CategoryId. Any other value leaves the empty new
        // DataTable, so the reply is "No items".
        if (ItemType == "V" || ItemType == "N")     // Special Items-Veg or Non-Veg..
        {
            dtItems = objStores.GetHostelSpecialMenuItem(char.Parse(ItemType));
        }
        else if (ItemType == "G")
        {
            dtItems = objStores.GetHostelGeneralItems(CategoryId);
        }

        int count = dtItems.Rows.Count;
        if (count > 0)
        {
            sb.Append("<table width='100%' id='tblItems' cellspacing='2' cellpadding='2'><tr class='gvHeaderStyle'><td style='display:none'>Id</td><td style='width:35%'>Item Name</td>");
            sb.Append("<td style='width:10%'>Units</td><td align='right' style='width:15%'>Unit Rate</td><td style='width:20%' align='right'>Current Rate</td></tr>");
            for (int i = 0; i < count; i++)
            {
                DataRow dr = dtItems.Rows[i];
                // The hidden first cell carries ItemId, so each row keeps its id next to its rate
                // box.
                sb.Append("<tr><td style='display:none'>" + dr["ItemId"].ToString() + "</td><td>" + HttpUtility.HtmlEncode(dr["ItemName"].ToString()) + "</td>");
                // "#.00" always prints two decimals but drops a zero integer part. For example,
                // 12.5 gives "12.50", 0.5 gives ".50" and 0 gives ".00".
                sb.Append("<td>" + HttpUtility.HtmlEncode(dr["ItemUnits"].ToString()) + "</td><td align='right'>" + Convert.ToDouble(dr["ItemRate"].ToString()).ToString("#.00") + "</td>");
                // Box ids run txtRate0, txtRate1 and so on in row order. When AllowEdit is false,
                // every box is disabled.
                sb.Append("<td align='right'><input type='text' id='txtRate"+i.ToString()+"' style='text-align:right' value='" + Convert.ToDouble(dr["ItemRate"].ToString()).ToString("#.00") + "' " + (AllowEdit ? "" : "disabled='disabled'") + "/></td></tr>");
            }
            // The Update button is hidden with display:none when editing is not allowed.
            sb.Append("<tr><td align='center' colspan='5'><input type='button' value='Update' class='buttonStyle' onclick='UpdateItemRates()' style='display:" + (AllowEdit ? "block" : "none") + "'/></td></tr></table>");
        }
        else
        {
            sb.Append("<span class='style24'>No items</span>");
        }
        return sb.ToString();
    }

    [Ajax.AjaxMethodAttribute]
    public string UpdateItemRates(string ItemIds, string ItemRates,string ItemType)
    {
        string[] arrItemIds = ItemIds.Split('|');
        string[] arrItemRates = ItemRates.Split('|');
        DataTable dt = new DataTable();
        dt.TableName = "TblItemRates";
        dt.Columns.Add("ItemId", System.Type.GetType("System.Int32"));
        dt.Columns.Add("ItemRate", System.Type.GetType("System.Double"));
        // The loop stops at Length-1, so each list must end with '|'. For example, "3|7|" splits
        // into "3", "7" and "" and only the first two are used. Rates are read at the same index
        // as ids.
        for (int i = 0; i < arrItemIds.Length-1; i++)
        {
            DataRow dr = dt.NewRow();
            // The string values are converted to the Int32 and Double column types when assigned.
            // Text that does not convert throws.
            dr["ItemId"] = arrItemIds[i];
            dr["ItemRate"] = arrItemRates[i];
            dt.Rows.Add(dr);
        }
        DataSet ds = new DataSet();
        ds.DataSetName = "DsItemRates";
        ds.Tables.Add(dt);
        objStores = new CAPStoresDAL();
        // ItemType must be exactly one character for char.Parse.
        return objStores.UpdateHostelItemRates(char.Parse(ItemType), ds);
    }

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
}
