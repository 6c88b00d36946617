/*
 * Records hostel store items received from suppliers, and lists, shows and deletes those receipts.
 * Page_Load fills the category and supplier lists. FillItems then renders an item grid whose
 * quantity and rate inputs the client reads back and sends to ReceiptHosItems as parallel arrays.
 * ReceiptHosItems packs those arrays into a DataTable for the data layer. SearchReceipts lists
 * receipts in a date range with view and delete icons that lead to ShowReceiptDetails and item
 * rows. The two methods that write data return "SE" when Session["LevelId"] is null, and only they
 * declare session read access.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using NsCAPDAL;
using System.Data;
using System.Text;
public partial class Hostel_itemreceipts : System.Web.UI.Page
{
    /// <summary>
    /// Data-layer object, newly assigned in each method before use.
    /// </summary>
    private CAPStoresDAL objStores;
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Hostel_itemreceipts));
        if (!IsPostBack)
        {
            ddlCategory.DataTextField = "CategoryName";
            ddlCategory.DataValueField = "CategoryId";
            // Data-layer errors while filling the lists are shown in lblError instead of failing
            // the page. An error partway through leaves the later list unbound.
            try
            {
                objStores = new CAPStoresDAL();
                ddlCategory.DataSource = objStores.GetHostelItemCategories();
                ddlCategory.DataBind();
                ddlCategory.Items.Insert(0, new ListItem("-Select-", "0"));
                // Changing the category runs the client LoadItems('G'), the general-items case of
                // FillItems.
                ddlCategory.Attributes.Add("onchange", "LoadItems('G')");
                ddlSupplier.DataValueField = "SupplierId";
                ddlSupplier.DataTextField = "SupplierName";
                ddlSupplier.DataSource = objStores.GetHostelSuppliersList(0);
                ddlSupplier.DataBind();
                ddlSupplier.Items.Insert(0, new ListItem("-Select-", "0"));
            }
            catch (Exception ex)
            {
                lblError.Text = "Error : " + ex.Message;
            }
        }
    }
    [Ajax.AjaxMethod()]
    public string FillItems(string ItemType, int CategoryId,bool AllowNew)
    {
        StringBuilder strTable = new StringBuilder();
        objStores = new CAPStoresDAL();
        DataTable dt = new DataTable();
        if (ItemType == "V" || ItemType == "N")
        {
            dt = objStores.GetHostelSpecialMenuItem(char.Parse(ItemType));
        }
        else if (ItemType == "G")
        {
            dt = objStores.GetHostelGeneralItems(CategoryId);
        }
        int i = dt.Rows.Count;
        if (i > 0)
        {
            strTable.Append("<table width='80%' id='tblItems' class='popupTable' cellspacing='0' cellpadding='2'>");
            strTable.Append("<tr class='gvHeaderStyle'>");
            strTable.Append("<td style='width:5%'>Sl.No</td>");
            strTable.Append("<td style='width:35%' align='left'>Item Name</td>");
            strTable.Append("<td style='width:10%' align='left'>Units</td>");
            strTable.Append("<td style='width:10%' align='right'>Rec.Qty</td>");
            strTable.Append("<td align='right' style='width:10%'>Unit Rate</td>");
            strTable.Append("</tr>");
            int j = 1;
            foreach (DataRow dr in dt.Rows)
            {
                // Each row's name attribute holds the ItemId. The rate input is prefilled using
                // the "#.00" format, for example 12.5 becomes "12.50" and 0 becomes ".00".
                strTable.Append("<tr name='" + HttpUtility.HtmlEncode(dr["ItemId"].ToString()) + "'>");
                strTable.Append("<td>" + j + "</td>");
                strTable.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["ItemName"].ToString()) + "</td>");
                strTable.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["ItemUnits"].ToString()) + "</td>");
                strTable.Append("<td align='right'><input type='text' " + (AllowNew == false ? "disabled='disabled'" : "") + " style='text-align:right;width:75px'/></td>");
                strTable.Append("<td align='right'>" + "<input type='text' style='text-align:right;width:100px' value='" + Convert.ToDouble(dr["ItemRate"].ToString()).ToString("#.00") + "' " + (AllowNew == false ? "disabled='disabled'" : "") + "/></td>");
                strTable.Append("</tr>");
                j++;
            }
            strTable.Append("<tr><td align='center' colspan='4'><input type='button' value='Receive' class='buttonStyle' onclick='ReceiveItems()' style='display:" + (AllowNew == true ? "block" : "none") + "'/></td></tr>");
            strTable.Append("</table>");
        }
        return strTable.ToString();
    }

    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.Read)]
    public string ReceiptHosItems(string receiptDate, int suppId, string billNo, string itemType, int[] arritemid, string[] arrqty, string[] arrprice,int receiptid)
    {
        if (Session["LevelId"] == null)
        {
            return "SE";
        }
        objStores = new CAPStoresDAL();
        DataTable _dtTable = new DataTable();

        _dtTable.Columns.Add("ReceiptId", typeof(int));
        // Typed columns make each assignment convert its value. A quantity or price string that is
        // not a number, or an item id outside the short range, throws while the row is being
        // built.
        _dtTable.Columns.Add("ItemId", typeof(short));
        _dtTable.Columns.Add("RecQty", typeof(double));
        _dtTable.Columns.Add("UnitRate", typeof(decimal));
        for (int i = 0; i < arritemid.Length; i++)
        {
            DataRow dr = _dtTable.NewRow();
            dr["ReceiptId"]=receiptid;
            dr["ItemId"] = arritemid[i];
            dr["RecQty"] = arrqty[i];
            dr["UnitRate"] = arrprice[i];
            _dtTable.Rows.Add(dr);
        }
        // The receipt date is converted with General.DateConversion. itemType must be exactly one
        // character, or char.Parse throws.
        return objStores.HostelItemsReceiving(receiptid, General.DateConversion (receiptDate), suppId, billNo, char.Parse(itemType), _dtTable);
    }
    [Ajax.AjaxMethod()]
    public string SearchReceipts(string fromdate, string todate)
    {
        StringBuilder strTable = new StringBuilder();
        objStores = new CAPStoresDAL();
        fromdate = General.DateConversion(fromdate);
        todate = General.DateConversion(todate);
        DataTable dt = objStores.GetHostelReceipts(fromdate, todate);
        if (dt!=null)
        {
            if (dt.Rows.Count > 0)
            {
                strTable.Append("<table cellpadding='2' cellspacing='0' class='popupTable' id='tblbills'>");
                strTable.Append("<tr class='gvHeaderStyle'>");
                strTable.Append("<td>Sl.No</td>");
                strTable.Append("<td>Bill.No</td>");
                strTable.Append("<td>Date</td>");
                strTable.Append("<td style='display:none'>Supplier Name</td>");
                strTable.Append("<td></td>");
                strTable.Append("<td></td>");
                strTable.Append("</tr>");
                int j = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    strTable.Append("<tr>");
                    strTable.Append("<td>" + j + "</td>");
                    strTable.Append("<td align='center'>" + HttpUtility.HtmlEncode(dr["billnumber"].ToString()) + "</td>");
                    strTable.Append("<td align='center'>" + HttpUtility.HtmlEncode(dr["rdate"].ToString()) + "</td>");
                    // The supplier cell is hidden but carries the supplier id in its name
                    // attribute.
                    strTable.Append("<td align='left' style='display:none' name='"+HttpUtility.HtmlEncode(dr["supplierid"].ToString())+"'>" + HttpUtility.HtmlEncode(dr["suppliername"].ToString()) + "</td>");
                    strTable.Append("<td align='center'><div class='viewimage' onclick='onViewReceiptDetailsClick(this,"+dr["receiptid"].ToString ()+")'></div></td>");
                    // The list's delete icon passes a null row and item id 0, while detail rows in
                    // ShowReceiptDetails pass their own row and item id.
                    strTable.Append("<td align='center'><div class='deleteimage' onclick='onClickRemoveItem(null," + dr["receiptid"].ToString() + ",0)'></div></td>");
                    strTable.Append("</tr>");
                    j++;
                }
                strTable.Append("</table>");
            }
            else
            {
                strTable.Append("<span class='style24'>No data found !</span>");
            }
        }
        else
        {
            strTable.Append("<span class='style24'>Error while getting data !</span>");
        }
        return strTable.ToString();
    }
    [Ajax.AjaxMethod()]
    public string ShowReceiptDetails(int receiptid)
    {
        StringBuilder strTable = new StringBuilder();
        objStores = new CAPStoresDAL();
        DataTable dt = objStores.GetHostelReceiptDetails(receiptid);
        if (dt != null && dt.Rows.Count>0)
        {
            int i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                strTable.Append("<tr name='"+HttpUtility.HtmlEncode(dr["itemid"].ToString ())+"'>");
                strTable.Append("<td>" + i + "</td>");
                strTable.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["itemname"].ToString ()) + "</td>");
                strTable.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["itemunits"].ToString()) + "</td>");
                strTable.Append("<td align='right'>" + HttpUtility.HtmlEncode(dr["unitprice"].ToString()) + "</td>");
                strTable.Append("<td align='center'><input type='text' value='" + HttpUtility.HtmlEncode(dr["rcvdqty"].ToString ()) + "' style='width:50px;text-align:right'/></td>");
                strTable.Append("<td><div class='deleteimage' onclick='onClickRemoveItem(this,"+receiptid+","+dr["itemid"].ToString ()+")'></div></td>");
                strTable.Append("</tr>");
                i++;
            }
        }
        return strTable.ToString();
    }
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.Read)]
    public string DeleteReceipt(int receiptid, int itemid)
    {
        if (Session["LevelId"] == null)
        {
            return "SE";
        }
        objStores = new CAPStoresDAL();
        return objStores.DeleteHostelReceipt(receiptid, itemid);
    }
}
