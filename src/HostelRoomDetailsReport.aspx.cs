/*
 * Serves the hostel room report page: two pickers and a per-room occupancy report, each returned
 * to client script as an HTML string. getHostels gives a hostel select with an -All- option of
 * value 0, and getDropDownData gives a room type select whose first option is Both; getResults
 * passes the chosen id and type to GetHostelsReportData. That call must return two tables: rooms
 * with hostel, room number, type and capacity, and per-room occupied counts. getResults groups the
 * rooms by hostel and lists A/C rooms before the rest. It matches each room to its occupied count
 * by hostel id and room number.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using System.Text;
using NsCAPDAL;
using System.Data.SqlClient;
public partial class Hostel_HostelReports : System.Web.UI.Page
{
    private CAPStoresDAL objDal;
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Hostel_HostelReports));

        HtmlGenericControl bodyTag = (HtmlGenericControl)this.Master.FindControl("MasterBody");
        if (bodyTag != null)
        {
            bodyTag.Attributes.Add("onload", "_onBodyLoad()");
        }

    }
    [AjaxMethod()]
    public string getHostels()
    {
        StringBuilder sb = new StringBuilder();
        objDal = new CAPStoresDAL();

        DataTable dt = objDal.GetHostelsList();

        // The -All- option carries 0. Each other option carries a HostelId and shows the encoded
        // hostel name.
        sb.Append("<select id='ddlHostel'  ><option value='0'>-All-</option>");
        foreach (DataRow dr in dt.Rows)
        {
            sb.Append("<option value='" + HttpUtility.HtmlEncode(dr["HostelId"].ToString()) + "'>" + HttpUtility.HtmlEncode(dr["HostelName"].ToString()) + "</option>");
        }
        sb.Append("</select>");
        return sb.ToString();
    }

    /// <summary>The room type picker: "Both" and each room type by name.</summary>
    [AjaxMethod()]
    public string getDropDownData()
    {
        StringBuilder sb = new StringBuilder("<select id='ddlRoomType'><option value='Both'>Both</option>");
        foreach (DataRow dr in new CAPStoresDAL().GetHostelRoomTypes().Rows)
        {
            // The value is attribute-encoded and the label HTML-encoded, so a room type containing
            // quotes or angle brackets reaches the browser intact in both places.
            sb.Append("<option value='" + HttpUtility.HtmlAttributeEncode(dr["RoomType"].ToString()) + "'>" + HttpUtility.HtmlEncode(dr["RoomType"].ToString()) + "</option>");
        }
        sb.Append("</select>");
        return sb.ToString();
    }

    [AjaxMethod()]
    public string getResults(int HostelId, string HostelName, string roomType, bool AllowPrint)
    {
        StringBuilder sb = new StringBuilder();
        try
        {
            objDal = new CAPStoresDAL();
            DataTable dt = null;
            DataTable dt1 = null;
            // Exactly two tables are needed. Any other shape leaves dt and dt1 null, which falls
            // through to the no-data row.
            DataSet ds = objDal.GetHostelsReportData(HostelId, roomType);
            if (ds != null && ds.Tables.Count == 2)
            {
                dt = ds.Tables[0];
                dt1 = ds.Tables[1];
            }
            sb.Append("<div id='tblReport' style='background-color:White;width:785px; overflow-x:auto; overflow-y:hidden;'>");

            string reportHead = " <u>&nbsp; HOSTEL REPORT &nbsp;</u>";
            // Any room type other than Both is named in the heading, encoded because it comes from
            // the caller.
            if (roomType != "Both")
            {
                reportHead = " <u>&nbsp; HOSTEL REPORT ( " + HttpUtility.HtmlEncode(roomType) + " ) &nbsp;</u>";
            }

            sb.Append("<table width='95%' cellpadding='2' cellspacing='0' class='reportTable'>");
            sb.Append("<tr><td>");
            sb.Append(General.ReportHead(reportHead));
            sb.Append("</td></tr>");
            sb.Append("<tr><td valign='top'>");
            sb.Append("<table width='100%'  cellpadding='2' cellspacing='0'>");
            sb.Append("<tr class='reportHeading2WithBackground'>");
            sb.Append("<td align='left'>Sl.No</td>");
            sb.Append("<td align='left'>Room No</td>");
            
            sb.Append("<td align='left'>Occupancy</td>");
            sb.Append("<td align='left'>Occupied</td>");
            sb.Append("<td align='left'>Vacancy</td>");
            sb.Append("</tr>");
            // These totals run across every hostel in the report, while slno below restarts at 1
            // for each hostel.
            int total = 0, totalOccupied = 0, totalVacancy = 0;
            if (dt != null && dt.Rows.Count > 0)
            {
                // The distinct HostelName and HostelId pairs give one section per hostel, in the
                // order each first appears in the room table.
                DataTable dtDistinctRows = dt.DefaultView.ToTable(true, new string[] { "HostelName", "HostelId" });
                foreach (DataRow dr1 in dtDistinctRows.Rows)
                {
                    int slno = 1;

                    sb.Append("<tr>");
                    sb.Append("<td align='left' colspan='5' class='reportHeading2WithBackground'>" + HttpUtility.HtmlEncode(dr1["HostelName"].ToString()) + "</td>");
                    sb.Append("</tr>");
                    // The rooms are picked by the hostel's id, as the occupancy below is.
                    DataRow[] dr = dt.Select("HostelId=" + dr1["HostelId"].ToString() + " AND RoomType='A/C'");

                    // The A/C and Non - A/C subheadings appear only when both kinds are requested
                    // and the hostel has rooms of that kind. With a single type, the rooms are
                    // listed unlabelled.
                    if (dr.Length > 0 && roomType == "Both")
                    {
                        sb.Append("<tr class='reportData2'>");
                        sb.Append("<td>&nbsp;</td><td align='left' colspan='5'><strong>A/C</strong></td>");
                        sb.Append("</tr>");
                    }
                    int occupied = 0;
                    int vacancy = 0;
                    int totalCapacity = 0;

                    foreach (DataRow dr2 in dr)
                    {
                        // Reset for each room, so a room with no capacity or no occupancy row
                        // shows 0 instead of the previous room's figures.
                        occupied = 0;
                        vacancy = 0;
                        totalCapacity = 0;
                        // RoomNo sits inside a quoted DataTable filter literal, where a single
                        // quote is escaped by doubling it. Only the first matching row's Occupied
                        // value is used.
                        DataRow[] stdCount = dt1.Select("HostelId=" + dr1["HostelId"].ToString()+ " and RoomNO='"+dr2["RoomNo"].ToString().Replace("'", "''")+"'");
                        sb.Append("<tr>");

                        sb.Append("<td class='cellBorder' align='left'>" + slno.ToString() + "</td>");
                        sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr2["RoomNo"].ToString()) + "</td>");


                        // A DBNull capacity becomes an empty string here, so such a room counts as
                        // capacity 0 and adds nothing to the total.
                        if (dr2["RoomCapacity"].ToString() != string.Empty)
                        {
                            totalCapacity = Convert.ToInt32(dr2["RoomCapacity"].ToString());
                            total = total + totalCapacity;
                        }
                        if (stdCount != null && stdCount.Length > 0)
                        {
                            occupied = Convert.ToInt32(stdCount[0]["Occupied"].ToString());
                            totalOccupied = totalOccupied + occupied;
                        }
                        // Vacancy is set and summed only when capacity covers occupancy. Capacity
                        // 4 with 3 occupied gives 1. Capacity 2 with 3 occupied shows 0 and adds
                        // nothing to totalVacancy, though the 3 has already gone into
                        // totalOccupied.
                        if (totalCapacity >= occupied)
                        {
                            vacancy = totalCapacity - occupied;
                            totalVacancy = totalVacancy + vacancy;
                        }
                        
                        sb.Append("<td align='left' class='cellBorder'>" + totalCapacity + "</td>");
                        sb.Append("<td align='left' class='cellBorder'>" + occupied + "</td>");
                        sb.Append("<td align='left' class='cellBorder'>" + vacancy + "</td>");
                    
                        sb.Append("</tr>");
                        // Numbering continues from the A/C rooms into the other rooms, so a hostel
                        // with two A/C rooms and three others numbers them 1 to 5.
                        slno = slno + 1;
                    }

                    // Non A/C rooms use the same selection and per-room steps as the A/C block
                    // above. Both blocks must change together.
                    DataRow[] nonac = dt.Select("HostelId=" + dr1["HostelId"].ToString() + " AND RoomType<>'A/C'");

                    if (nonac.Length > 0 && roomType == "Both")
                    {
                        sb.Append("<tr class='reportData2'>");
                        sb.Append("<td>&nbsp;</td><td align='left' colspan='5'><strong>Non - A/C</strong></td>");
                        sb.Append("</tr>");
                    }

                    foreach (DataRow dr2 in nonac)
                    {
                        occupied = 0;
                        vacancy = 0;
                        totalCapacity = 0;
                        DataRow[] stdCount = dt1.Select("HostelId=" + dr1["HostelId"].ToString() + " and RoomNO='" + dr2["RoomNo"].ToString().Replace("'", "''") + "'");
                        
                        sb.Append("<tr>");

                        sb.Append("<td class='cellBorder' align='left'>" + slno.ToString() + "</td>");
                        sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr2["RoomNo"].ToString()) + "</td>");


                        if (dr2["RoomCapacity"].ToString() != string.Empty)
                        {
                            totalCapacity = Convert.ToInt32(dr2["RoomCapacity"].ToString());
                            total = total + totalCapacity;
                        }
                        if (stdCount != null && stdCount.Length > 0)
                        {
                            occupied = Convert.ToInt32(stdCount[0]["Occupied"].ToString());
                            totalOccupied = totalOccupied + occupied;
                        }
                        if (totalCapacity >= occupied)
                        {
                            vacancy = totalCapacity - occupied;
                            totalVacancy = totalVacancy + vacancy;
                        }
                        
                        sb.Append("<td align='left' class='cellBorder'>" + totalCapacity + "</td>");
                        sb.Append("<td align='left' class='cellBorder'>" + occupied + "</td>");
                        sb.Append("<td align='left' class='cellBorder'>" + vacancy + "</td>");


                        sb.Append("</tr>");
                        slno = slno + 1;
                    }
                }
                // A single total row follows all hostels, built from the running sums kept across
                // every section.
                sb.Append("<tr class='reportHeading2WithBackground'>");
                sb.Append("<td align='left' colspan='2' class='cellBorder'>Total</td>");
                sb.Append("<td align='left' class='cellBorder'>" + total + "</td>");
                sb.Append("<td align='left' class='cellBorder'>" + totalOccupied + "</td>");
                sb.Append("<td align='left' class='cellBorder'>" + totalVacancy + "</td>");
                sb.Append("</tr>");
            }
            else
            {
                sb.Append("<tr  class='reportData2'><td colspan='3'>Sorry! No Data Found.</td></tr>");
            }
            sb.Append("</table>");
            sb.Append(General.AppendUtilityButtons(true,""));
        }
        catch (Exception ex)
        {
            // The exception's message is appended after whatever markup was built before the
            // failure.
            sb.Append(ex.Message);
        }
        return sb.ToString();
    }
}
