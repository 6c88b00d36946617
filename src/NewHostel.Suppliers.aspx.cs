/*
 * Supplier maintenance through three Ajax calls that share one CAPStoresDAL instance: saving a
 * supplier's fields, listing all suppliers as an HTML table, and deleting one by id. Each listed
 * row gets edit and delete buttons whose onclick calls OnEditSuppClk and OnDelSuppClk with that
 * row's values, so the page script can feed those values back into saveSupplier.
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

public partial class Hostel_NewHostel : System.Web.UI.Page
{
     /// <summary>
     /// Created with each page instance and used by every Ajax method below.
     /// </summary>
     CAPStoresDAL stoDal  = new CAPStoresDAL();




    [Ajax.AjaxMethod]
    public string saveSupplier(int suppId, string suppName, string address, string contactNo, string contactPerson)
    {


      // Whatever string the data layer returns goes back to the calling script unchanged.
      return   stoDal.InsertUpdateHostelSupplier(suppId ,suppName  ,address ,contactNo  ,contactPerson  );
    }

   [Ajax.AjaxMethod]
    public string getSuppliers()
   {
       System.Text.StringBuilder sb = new System.Text.StringBuilder();

       DataTable supTab = stoDal.GetHostelSuppliersList(0);

       // With no rows nothing is appended, so the caller gets an empty string instead of a
       // header-only table.
       if (supTab.Rows.Count > 0)
       {
           sb.Append("<table cellspacing='0' class='popupTable' width='90%' id='tblsuppliers'>");
           sb.Append("<tr class='gvHeaderStyle'>");
           sb.Append("<td align='center' style='width:35px'>Id</td>");
           sb.Append("<td>Sl.No</td>");
           sb.Append("<td align='left'>Supplier Name</td>");
           sb.Append("<td>Supplier Address</td>");
           sb.Append("<td align='left'>Contact PhNo</td>");
           sb.Append("<td align='left'>Contact Person</td>");
           sb.Append("<td></td>");
           sb.Append("<td></td>");
           sb.Append("</tr>");
           // Serial number counts shown rows from 1 and is separate from the supplier id.
           int n = 1;
           foreach (DataRow row in supTab.Rows)
           {

               sb.Append("<tr>");
               sb.Append("<td align='center' style='width:35px'>" + row["supplierid"].ToString() + "</td>");
               sb.Append("<td>" + n + "</td>");
               sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(row["SupplierName"].ToString()) + "</td>");
               sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(row["Address"].ToString()) + "</td>");
               sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(row["ContactNo"].ToString()) + "</td>");
               sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(row["ContactPerson"].ToString()) + "</td>");
               // Each text argument goes through JsArg, and line breaks in the address become ~ so
               // the inline call stays on one line.
               sb.Append("<td><div class='editimage' onclick=\"OnEditSuppClk(" + HttpUtility.HtmlEncode(row["SupplierId"].ToString()) + ",'" + JsArg(row["SupplierName"].ToString()) + "'," +
                       "'" + JsArg(row["Address"].ToString().Replace("\r\n", "~")) + "','" + JsArg(row["ContactNo"].ToString()) + "','" + JsArg(row["ContactPerson"].ToString()) + "')\" ></div></td>");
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
   /// JavaScript-escapes first, then HTML-encodes: the browser HTML-decodes the onclick attribute
   /// before parsing it as script, so the script parser sees the escaped string and a quote in a
   /// value cannot end the argument early.
   /// </summary>
   private static string JsArg(string value)
   {
       return HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(value));
   }
}
