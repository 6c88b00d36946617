/*
 * Serves the hostel room maintenance page through Ajax calls. getHostels fills a hostel dropdown
 * whose change handler loads rooms, and getAllRooms lists that hostel's rooms with edit and delete
 * icons. The remaining methods fetch, save and delete rooms and list room types through the shared
 * storDal instance. Page_Load registers the Ajax type and sets the master page body's onload to
 * IntlzControls.
 */
using System;
using System.Web;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ajax;
using System.Data;
using NsCAPDAL;
using Newtonsoft.Json;

public partial class newroom : System.Web.UI.Page
{
    CAPStoresDAL storDal = new CAPStoresDAL();

    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(newroom));
        HtmlGenericControl bodyMain = (HtmlGenericControl)Master.FindControl("MasterBody");
        bodyMain.Attributes.Add("onload", "IntlzControls()");
    }

    #region Ajax all routines
    [AjaxMethod]
    public string getHostels()
    {
        StringBuilder sb=new StringBuilder();
        DataTable dt = storDal.GetHostelsList();

        // Option value 0 stands for no selection and comes ahead of the real hostel ids.
        sb.Append("<select id='ddlHostel'  onchange='getRoomDetails()'><option value='0'>Select</option>");
        foreach (DataRow dr in dt.Rows)
        {
            sb.Append("<option value='" + HttpUtility.HtmlAttributeEncode(dr["HostelId"].ToString()) + "'>" + HttpUtility.HtmlEncode(dr["HostelName"].ToString()) + "</option>");
        }
        sb.Append("</select>");

        return sb.ToString();
    }
    [AjaxMethod]
    public string getAllRooms(int HostelId,bool AllowEdit, bool AllowDelete)
    {
        StringBuilder sb = new StringBuilder();
        DataTable dt = new DataTable();

        dt = storDal.GetHostelRooms(HostelId);
        // The New Room button is emitted even when the hostel has no rooms.
        sb.Append("<input type='button' id='btnNew1' value='New Room' class='newbuttonStyle' onclick='OnCntrlsShow()' /><br/>");
        if (dt.Rows.Count > 0)
        {
            sb.Append("<div style='height:400px;overflow-y:scroll'>");
            sb.Append("<table cellpadding='2' cellspacing='0' class='popupTable' width='50%' id='tblRooms'> ");
            sb.Append("<tr class='gvHeaderStyle'>");
            sb.Append("<td style='display:none'>id</td>");

            sb.Append("<td>Room No </td>");
            sb.Append("<td>Ocupation</td>");
            sb.Append("<td></td><td></td>");
            sb.Append("</tr>");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.Append("<tr>");

                sb.Append("<td>" + HttpUtility.HtmlEncode(dt.Rows[i]["RoomNo"].ToString()) + "</td>");
                sb.Append("<td>" + HttpUtility.HtmlEncode(dt.Rows[i]["RoomCapacity"].ToString()) + "</td>");
                // Edit and delete icons are always written; AllowEdit and AllowDelete only switch
                // their CSS display between block and none.
                sb.Append("<td align='center'><div class='editimage' title='edit' onclick='EditRoom(this)' style='display:" + (AllowEdit == true ? "block" : "none") + "'></div></td>");
                sb.Append("<td align='center'><div class='deleteimage' title='delete' onclick='OnDelRoom(this)' style='display:" + (AllowDelete == true ? "block" : "none") + "'></div></td>");
                sb.Append("</tr>");
            }
            sb.Append("</table></div>");
        }
        else
        {
            sb.Append("<span class='style24'>Sorry! No data found.</span>");
        }
        return sb.ToString();
    }
    /// <summary>
    /// mode must be a single character, since char.Parse throws otherwise; the data layer's text is
    /// returned as is.
    /// </summary>
    [AjaxMethod]
    public string insertUpdtRoom(string mode, string roomNo, int hasReadingTbl, int hasChair,
     int hasBedCot, int hasLight, int hasFan, bool hasInternetConn, string otherThing, int HostelId, int RoomType, int Occupancy,
     string oldRoomNo)
    {
        return storDal.InsertUpdateHostelRoom(char.Parse(mode), roomNo, hasReadingTbl, hasChair, hasBedCot, hasLight, hasFan, hasInternetConn, otherThing, HostelId, RoomType, Occupancy, oldRoomNo);
    }

    //Return all Values of the room to request page
    [AjaxMethod]
    public string getRoomValues(string roomNo, int hostelid)
    {
        StringBuilder sb = new StringBuilder();
        DataTable roomVal = storDal.GetHostelRoomDetails(roomNo, hostelid);
        if (roomVal != null)
        {
            if (roomVal.Rows.Count > 0)
            {
                DataRow dr = roomVal.Rows[0];
                // Nine fields joined by '~' in a fixed order: reading table, bed cot, fan, chair,
                // light, internet, others, capacity, room type. Internet is lower-cased, so a
                // boolean True becomes "true". The client must split them in this order.
                sb.Append(dr["ReadingTable"].ToString() + "~" + dr["BedCot"].ToString() + "~" + dr["Fan"].ToString() + "~");
                sb.Append(dr["Chair"].ToString() + "~" + dr["Light"].ToString() + "~" + dr["InternetConnection"].ToString().ToLower());
                sb.Append("~" + dr["Others"].ToString() + "~" + dr["RoomCapacity"].ToString() + "~" + dr["RoomType"].ToString());
            }
            else
            {
                // Both failure cases return an HTML paragraph instead of the '~' list, which the
                // caller has to tell apart from data.
                sb.Append("<p style='color:Blue'>No Data Found</p>");
            }
        }
        else
        {
            sb.Append("<p style='color:Red'>Server Not ready Or Empty Data Expected</p>");
        }
        return sb.ToString();
    }


    /// <summary>
    /// Deletes the room identified by room number within the given hostel and returns the data
    /// layer's text.
    /// </summary>
    [AjaxMethod]
    public string delRoom(string roomNo,int hostelId)
    {
        return storDal.DeleteHostelRoom(roomNo,hostelId);
    }

    [AjaxMethod]
    public string GetHostelRoomTypes()
    {
        // Json.NET serializes whatever the data layer returns, so the client receives the room
        // types as a JSON string.
        return JsonConvert.SerializeObject(storDal.GetHostelRoomTypes());
    }
    #endregion
}
