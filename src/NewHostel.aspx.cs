/*
 * Serves a hostel-maintenance page through Ajax methods that share the one storDal data-access
 * object. Page_Load registers the class so client script can call its AjaxMethod members, and sets
 * IntlzControls as the master body's onload handler. getAllHostels renders the hostel list as an
 * HTML table with a hidden id cell in each row for the EditHostel and DeleteHostel handlers.
 * insertUpdtHostel and delHostel return the data layer's string unchanged, and getRoomValues
 * returns a tilde-separated room record or an HTML message.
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
using Ajax;  
using System.Text; 

public partial class Hostel_NewHostel : System.Web.UI.Page
{
    /// <summary>
    /// Created with each page object and used by every Ajax method on this page.
    /// </summary>
    NsCAPDAL.CAPStoresDAL storDal = new NsCAPDAL.CAPStoresDAL();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registration runs on every load, not only the first, so the client proxies for the
        // AjaxMethod members are present on each request.
        Utility.RegisterTypeForAjax(typeof(Hostel_NewHostel));

        // The master page must contain a control with id MasterBody; otherwise body is null and
        // the next line throws.
        HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
        body.Attributes.Add("onload", "IntlzControls()");
    }

    [Ajax.AjaxMethod()]
    public string getAllHostels(bool AllowEdit, bool AllowDelete)
    {
        StringBuilder strReturn = new StringBuilder();
        DataTable dtHostels = new DataTable();
        dtHostels = storDal.GetHostelsList();
        // With no rows, neither the header nor any row is written, and the result is only the
        // closing tag appended below.
        if (dtHostels.Rows.Count > 0)
        {
            strReturn.Append("<table cellpadding='2' cellspacing='0' border='0' class='popupTable' width='100%' id='tblHostels'> ");
            strReturn.Append("<tr class='gvHeaderStyle'>");
            strReturn.Append("<td style='display:none'>id</td>");
            strReturn.Append("<td align='left'>Name</td>");
            strReturn.Append("<td align='left'>Type</td>");
            strReturn.Append("<td></td>");
            strReturn.Append("<td></td>");
            strReturn.Append("</tr>");
            for (int i = 0; i < dtHostels.Rows.Count; i++)
            {
                strReturn.Append("<tr>");
                // Column 0 is taken as the hostel id and is hidden but kept in the row so client
                // handlers can read it; the other columns are shown in the data layer's column
                // order, which must match the Name and Type headings. Every value is HTML-encoded.
                for (int j = 0; j < dtHostels.Columns.Count; j++)
                {
                    if (j == 0)
                    {
                        strReturn.Append("<td style='display:none'>" + HttpUtility.HtmlEncode(dtHostels.Rows[i][j].ToString()) + "</td>");
                    }
                    else
                    {
                        strReturn.Append("<td align='left'>" + HttpUtility.HtmlEncode(dtHostels.Rows[i][j].ToString()) + "</td>");
                    }
                }
                // Both icons are always written and the flags only switch their CSS display, so
                // every row has the same number of cells.
                strReturn.Append("<td align='center'><div class='editimage' title='edit' onclick='EditHostel(this)' style='display:" + (AllowEdit ? "block" : "none") + "'></div></td>");
                strReturn.Append("<td align='center'><div class='deleteimage' title='delete' onclick='DeleteHostel(this)' style='display:" + (AllowDelete ? "block" : "none") + "'></div></td>");
                strReturn.Append("</tr>");
            }
        }
        strReturn.Append("</table>");
        return strReturn.ToString();
    }

    [Ajax.AjaxMethod()]
    public string insertUpdtHostel(int HId, string HName, string HType)
    {
        return storDal.InsertUpdateHostel(HId, HName, HType);
    }

    [Ajax.AjaxMethod()]
    public string getRoomValues(string roomNo)
    {
        StringBuilder strResult = new StringBuilder();
        DataTable dtRoomVals = storDal.GetHostelRoomDetails(roomNo, 0);
        if (dtRoomVals != null)
        {
            if (dtRoomVals.Rows.Count > 0)
            {
                DataRow drRoomVals = dtRoomVals.Rows[0];
                // Seven fields in a fixed order: ReadingTable, BedCot, Fan, Chair, Light,
                // InternetConnection, Others; the client must split on '~' in this order.
                // InternetConnection is lowercased, so "True" becomes "true".
                strResult.Append(drRoomVals["ReadingTable"].ToString() + "~" + drRoomVals["BedCot"].ToString() + "~" + drRoomVals["Fan"].ToString() + "~");
                strResult.Append(drRoomVals["Chair"].ToString() + "~" + drRoomVals["Light"].ToString() + "~" + drRoomVals["InternetConnection"].ToString().ToLower());
                strResult.Append("~" + drRoomVals["Others"].ToString());
            }
            else
            {
                // No rows and a null table give different messages, and both are HTML rather than
                // tilde-separated values.
                strResult.Append("<p style='color:Blue'>No Data Found</p>");
            }
        }
        else
        {
            strResult.Append("<p style='color:Red'>Server Not ready Or Empty Data Expected</p>");
        }
        return strResult.ToString();
    }

    [Ajax.AjaxMethod()]
    public string delHostel(int HostelId)
    {
        return storDal.DeleteHostel(HostelId);
    }
}
