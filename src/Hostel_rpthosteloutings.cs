/*
 * Builds the hostel outings report as an HTML string for an Ajax caller. The method converts the
 * date texts, loads rows from GetHostelOutings and writes one table row per outing. A late or
 * overdue return is shown in bold red. Report type "C" drops the "Returned On" column. A null
 * table gives a database-error message, and zero rows give "No data found !".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Newtonsoft.Json;
using NsCAPDAL;
using System.Text;

public partial class Hostel_rpthosteloutings : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Hostel_rpthosteloutings));
    }

    [Ajax.AjaxMethodAttribute]
    public string ShowOutingsReport(int courseId,int branchId,int semesterId,string reportType,string fromDate,string toDate,string gender)
    {
        StringBuilder sb = new StringBuilder();
        CAPStoresDAL objStores = new CAPStoresDAL();
        // Empty dates go to the data layer as empty strings, and only non-empty ones pass through
        // DateConversion.
        if (fromDate != string.Empty)
        {
            fromDate = General.DateConversion(fromDate);
        }
        if (toDate != string.Empty)
        {
            toDate = General.DateConversion(toDate);
        }
        // reportType and gender must each be exactly one character, or char.Parse throws before
        // any query runs.
        DataTable dtOutings = objStores.GetHostelOutings(courseId,branchId,semesterId,fromDate,toDate,char.Parse(reportType),char.Parse(gender));
        if (dtOutings != null)
        {
            if (dtOutings.Rows.Count > 0)
            {
                sb.Append("<div style='width:1000px;overflow-x:scroll'>");
                sb.Append("<div id='tblReport' style='background-color:White'>");
                sb.Append("<table width='98%' cellspacing='0' cellpadding='2'>");
                sb.Append("<tr><td>" + General.ReportHead("OUTINGS REPORT") + "</td></tr>");
                sb.Append("<tr><td valign='top'><table width='100%' cellspacing='0' cellpadding='2'>");
                sb.Append("<tr class='reportHeading2WithBackground' align='left'>");
                sb.Append("<td>Sl.No</td>");
                sb.Append("<td>Roll.No</td>");
                sb.Append("<td>Student Name</td>");
                sb.Append("<td>Hostel</td>");
                sb.Append("<td>Room.No</td>");
                sb.Append("<td align='center'>Outing Date</td>");
                sb.Append("<td>Permssion Given By</td>");
                sb.Append("<td align='center'>Expected Return</td>");
                // The header cell depends on the same "C" test as the body cell further down. Both
                // must change together or the columns misalign.
                if (reportType != "C")
                {
                    sb.Append("<td align='center'>Returned On</td>");
                }
                sb.Append("<td>Remarks</td>");
                sb.Append("</tr>");
                int sno = 1;
                string delayed;
                foreach (DataRow dr in dtOutings.Rows)
                {
                    // Reset for each row so highlighting from one outing does not carry into the
                    // next.
                    delayed = string.Empty;
                    // A returned student is late when ReturnDate is after ExpectedReturn. One not
                    // yet back is late when the current Indian time has passed ExpectedReturn.
                    // With an expected return at 18:00, a return at 18:30, or no return at 19:00,
                    // both give red. Equal times do not.
                    if (dr["ReturnDate"] != DBNull.Value)
                    {
                        if (Convert.ToDateTime(dr["ReturnDate"]) > Convert.ToDateTime(dr["ExpectedReturn"]))
                        {
                            delayed = "style='color:Red;font-weight:bold'";
                        }
                    }
                    else
                    {
                        if (General.ConvertUTCTimeToIndianTime()> Convert.ToDateTime(dr["ExpectedReturn"]))
                        {
                            delayed = "style='color:Red;font-weight:bold'";
                        }
                    }
                    sb.Append("<tr align='left' " + delayed + ">");
                    // sno numbers rows from 1 in the order the data layer returns them.
                    sb.Append("<td class='cellBorder'>" + sno + "</td>");
                    sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["HostelName"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["RoomNo"].ToString()) + "</td>");
                    // The format gives a 12-hour time with an AM/PM marker.
                    sb.Append("<td class='cellBorder' align='center'>" + Convert.ToDateTime(dr["OutingDate"]).ToString("dd.MM.yyyy hh:mm tt") + "</td>");
                    sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["PermittedBy"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder' align='center'>" + Convert.ToDateTime(dr["ExpectedReturn"]).ToString("dd.MM.yyyy hh:mm tt") + "</td>");
                    if (reportType != "C")
                    {
                        if (dr["ReturnDate"] != DBNull.Value)
                        {
                            sb.Append("<td class='cellBorder' align='center'>&nbsp;" + Convert.ToDateTime(dr["ReturnDate"]).ToString("dd.MM.yyyy hh:mm tt") + "</td>");
                        }
                        else
                        {
                            // A non-breaking space keeps the Returned On cell present and visible
                            // when there is no return date.
                            sb.Append("<td class='cellBorder' align='center'>&nbsp;</td>");
                        }
                    }
                    sb.Append("<td class='cellBorder'>&nbsp;" + HttpUtility.HtmlEncode(dr["Remarks"].ToString()) + "</td>");
                    sb.Append("</tr>");
                    sno++;
                }
                sb.Append("</table></td></tr>");
                sb.Append("</table>");
                sb.Append("</div>");
                sb.Append("</div>");
                // The utility buttons receive true and a script that clears #divReport and calls
                // ResizeIFrame.
                sb.Append("<br/>" + General.AppendUtilityButtons(true, "$('#divReport').html(''); ResizeIFrame()"));
            }
            else
            {
                sb.Append("<span class='style24'>No data found !</span>");
            }
        }
        else
        {
            sb.Append("<span class='style24'>Sorry, database error !</span>");
        }
        return sb.ToString();
    }

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }
    protected HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

}
