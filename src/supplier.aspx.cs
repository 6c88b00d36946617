/*
 * Supplier maintenance page: on each load it registers itself for Ajax and makes the master page
 * body run SupplierOnLoad, after which the script uses three Ajax calls sharing one CAPStoresDAL
 * instance to save a supplier, fetch all suppliers as an HTML table with edit and delete buttons,
 * and delete one by id.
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

public partial class Hostel_supplier : System.Web.UI.Page
{
     /// <summary>
     /// One instance per page object, shared by the Ajax methods.
     /// </summary>
     CAPStoresDAL stoDal  = new CAPStoresDAL();

    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Hostel_supplier));
       


        // Cast without a null check, so the master page must contain a control with id MasterBody
        // of this type.
        HtmlGenericControl body = (HtmlGenericControl)this.Master.FindControl("MasterBody");
        body.Attributes.Add("onload", "SupplierOnLoad()");
    }



    [Ajax.AjaxMethod]
    public string saveSupplier(int suppId, string suppName, string address, string contactNo, string contactPerson)
    {


      // Returns the data layer's string as is to the script.
      return   stoDal.InsertUpdateHostelSupplier(suppId ,suppName  ,address ,contactNo  ,contactPerson  );
    }

   [Ajax.AjaxMethod]
    public string getSuppliers()
   {
       System.Text.StringBuilder sb = new System.Text.StringBuilder();

       DataTable supTab = stoDal.GetHostelSuppliersList(0);

       // No suppliers gives an empty string.
       if (supTab.Rows.Count > 0)
       {
           sb.Append("<table cellspacing='0' class='popupTable' width='90%' id='tblsuppliers'>");
           sb.Append("<tr class='gvHeaderStyle'>");
           sb.Append("<td>Sl.No</td>");
           sb.Append("<td align='left'>Supplier Name</td>");
           sb.Append("<td>Supplier Address</td>");
           sb.Append("<td align='left'>Contact PhNo</td>");
           sb.Append("<td align='left'>Contact Person</td>");
           sb.Append("<td></td>");
           sb.Append("<td></td>");
           sb.Append("</tr>");
           int n = 1;
           foreach (DataRow row in supTab.Rows)
           {

               sb.Append("<tr>");
               sb.Append("<td>" + n + "</td>");
               sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(row["SupplierName"].ToString()) + "</td>");
               sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(row["Address"].ToString()) + "</td>");
               sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(row["ContactNo"].ToString()) + "</td>");
               sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(row["ContactPerson"].ToString()) + "</td>");
               // Text values pass through JsArg and address line breaks become ~, keeping the
               // inline call on one line; the table shows no id column, but the id is still the
               // edit call's first argument.
               sb.Append("<td><div class='editimage' onclick=\"OnEditSuppClk(" + HttpUtility.HtmlEncode(row["SupplierId"].ToString()) + ",'" + JsArg(row["SupplierName"].ToString()) + "'," +
                       "'" + JsArg(row["Address"].ToString().Replace("\r\n", "~")) + "','" + JsArg(row["ContactNo"].ToString()) + "','" + JsArg(row["ContactPerson"].ToString()) + "')\" ></div></td>");
               // Only the id is passed to the delete handler.
               sb.Append("<td><div class='deleteimage' onclick=\"OnDelSuppClk(" + row["SupplierId"].ToString() + ")\" ></div></td></tr>");
               n++;
           }

           sb.Append("</table>");
       }
       return sb.ToString();
   }

   [Ajax.AjaxMethod]
   public string delSupplier(int supplId)
   {
       return stoDal.DeleteHostelSupplier(supplId);
   }

   /// <summary>
   /// Escapes for a JavaScript string and then HTML-encodes, matching the order in which the
   /// browser reads an onclick attribute: HTML first, then script.
   /// </summary>
   private static string JsArg(string value)
   {
       return HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(value));
   }
}
