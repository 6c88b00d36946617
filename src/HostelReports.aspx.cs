/*
 * Produces HTML report fragments listing hostels, for client script to insert into the page.
 * Page_Load registers the class with the Ajax library so that the two [AjaxMethod] members can be
 * called from the browser, and it sets the master page body to run _onBodyLoad. Each report method
 * creates its own CAPStoresDAL and reads a hostel table. It then builds a div with a heading from
 * General.ReportHead, one table row per hostel and a closing total row, and ends with
 * General.AppendUtilityButtons. getResults lists names and types. getNewResults reads
 * GetHostelsList(true) and adds A/C, non-A/C and combined capacity, occupancy and vacancy, with a
 * grand total. An exception stops the build, and its message is appended to whatever markup was
 * already written, so the caller still gets a string.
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

public partial class Hostel_HostelesListReport : System.Web.UI.Page
{
    /// <summary>
    /// Set anew at the start of each Ajax call, so no value carries from one call to the next.
    /// </summary>
    private CAPStoresDAL objDal;
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Hostel_HostelesListReport));

        // If the master page has no MasterBody control, the null check skips the onload hook
        // instead of throwing.
        HtmlGenericControl bodyTag = (HtmlGenericControl)this.Master.FindControl("MasterBody");
        if (bodyTag != null)
        {
            bodyTag.Attributes.Add("onload", "_onBodyLoad()");
        }

    }
    
    [AjaxMethod()]
    public string getResults(bool AllowPrint)
    {
        StringBuilder sb = new StringBuilder();
        try
        {
            objDal = new CAPStoresDAL();
            DataTable dt = objDal.GetHostelsList();
            sb.Append("<div id='tblReport' style='background-color:White;width:785px; overflow-x:auto; overflow-y:hidden;'>");

            string reportHead = " <u>&nbsp; HOSTEL NAMES LIST &nbsp;</u>";

            sb.Append(General.ReportHead(reportHead));
            sb.Append("<table width='100%'  cellpadding='3' style='bgcolor:gray;' border='1' class='reportTable'>");
            sb.Append("<tr class='reportHeading2'>");
            sb.Append("<td align='left'>slno</td>");
            sb.Append("<td align='left'>Name</td>");
            sb.Append("<td align='left'>Type</td>");
            sb.Append("</tr>");
            // A null or empty table gives a single message row instead of data rows, and no total
            // row.
            if (dt != null && dt.Rows.Count > 0)
            {
                int slno = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    sb.Append("<tr class='reportData2'>");
                    // Serial numbers start at 1 and follow the table's row order, so three hostels
                    // are numbered 1, 2 and 3, and the total row reads Total No : 3.
                    sb.Append("<td align='left'>" + slno.ToString() + "</td>");
                    // Names and types are HTML-encoded because the returned string is inserted
                    // into the page as markup.
                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["HostelName"].ToString()) + "</td>");
                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["HostelType"].ToString()) + "</td>");
                    sb.Append("</tr>");
                    slno = slno + 1;
                }
                sb.Append("<tr  class='reportData2'><td colspan='3'>Total No : " + dt.Rows.Count + "</td></tr>");
            }
            else
            {
                sb.Append("<tr  class='reportData2'><td colspan='3'>Sorry! No Data Found.</td></tr>");
            }
            sb.Append("</table>");
            sb.Append("</div><br/>");
            sb.Append(General.AppendUtilityButtons(AllowPrint, ""));
        }
        catch (Exception ex)
        {
            // The message goes after any partial markup, so a failure partway through returns an
            // unclosed table followed by the text.
            sb.Append(ex.Message);
        }
        return sb.ToString();
    }

    [AjaxMethod()]
    public string getNewResults(bool AllowPrint)
    {
        StringBuilder sb = new StringBuilder();
        try
        {
            objDal = new CAPStoresDAL();
            // The rows read here must carry AcCapacity, AcStudents, NonAcCapacity and
            // NonAcStudents columns as well as HostelName.
            DataTable dt = objDal.GetHostelsList(true);

            sb.Append("<div id='tblReport' style='background-color:White;width:785px; overflow-x:auto; overflow-y:hidden;'>");

            string reportHead = " <u>&nbsp; HOSTEL NAMES LIST &nbsp;</u>";

            sb.Append(General.ReportHead(reportHead));
            // Two header rows are built. The first groups three columns each under A/C, Non A/C
            // and Total. The second names Capacity, Occupied and Vacancy under each group, which
            // gives eleven columns together with Sl.No and Name.
            sb.Append("<table width='100%'  cellpadding='2' cellspacing='0' class='reportTable'>");
            sb.Append("<tr class='reportHeading2WithBackground'>");
            sb.Append("<td align='center' class='headcellBorder'>Sl.No.</td>");
            sb.Append("<td align='left' class='headcellBorder'>Name</td>");
            sb.Append("<td  colspan='3' class='headcellBorder' align='center'>A/C</td>");
            sb.Append("<td  colspan='3' class='headcellBorder' align='center'>Non A/C</td>");
            sb.Append("<td  colspan='3' class='headcellBorder' align='center'>Total</td>");
            sb.Append("</tr>");
            sb.Append("<tr class='reportHeading2WithBackground' align='center'>");
            sb.Append("<td align='left' colspan='2' class='headcellBorder'>&nbsp;</td>");
            sb.Append("<td class='headcellBorder'>Capacity</td><td class='headcellBorder'>Occupied</td><td class='headcellBorder'>Vacancy</td>");
            sb.Append("<td class='headcellBorder'>Capacity</td><td class='headcellBorder'>Occupied</td><td class='headcellBorder'>Vacancy</td>");
            sb.Append("<td class='headcellBorder'>Capacity</td><td class='headcellBorder'>Occupied</td><td class='headcellBorder'>Vacancy</td>");
            sb.Append("</tr>");
            if (dt != null && dt.Rows.Count > 0)
            {
                int slno = 1;
                int total = 0;
                int totalOccupied = 0;
                int totalnon = 0;
                int totalOccupiednon = 0;
                
                foreach (DataRow dr in dt.Rows)
                {
                    // Convert.ToInt32 throws on a DBNull count, which ends the report through the
                    // catch block.
                    int ac=Convert.ToInt32(dr["AcCapacity"]);
                    int acoc=Convert.ToInt32(dr["AcStudents"]);
                    int non = Convert.ToInt32(dr["NonAcCapacity"]);
                    int nonac = Convert.ToInt32(dr["NonAcStudents"]);
                    sb.Append("<tr>");
                        sb.Append("<td align='center' class='cellBorder'>" + slno.ToString() + "</td>");
                        sb.Append("<td align='left' class='cellBorder'>" + HttpUtility.HtmlEncode(dr["HostelName"].ToString()) + "</td>");
                        // Vacancy is capacity minus occupied, printed as computed. For example,
                        // capacity 40 with 36 occupied shows 4.
                        sb.Append("<td class='cellBorder' align='center'>" + ac + "</td><td class='cellBorder' align='center'>" + acoc + "</td><td class='cellBorder' align='center'>" + Convert.ToString(ac-acoc) + "</td>");
                        sb.Append("<td class='cellBorder' align='center'>" + non + "</td><td class='cellBorder' align='center'>" + nonac + "</td><td class='cellBorder' align='center'>" + Convert.ToString(non - nonac) + "</td>");
                        // The Total group adds both kinds. With A/C 40/36 and non-A/C 60/50, it
                        // shows 100, 86 and 14.
                        sb.Append("<td class='cellBorder' align='center'>" + (ac + non) + "</td><td class='cellBorder' align='center'>" + (acoc + nonac) + "</td><td class='cellBorder' align='center'>" + Convert.ToString(ac + non- (acoc + nonac)) + "</td>");

                        sb.Append("</tr>");
                        slno = slno + 1;
                        // Only the four input counts are summed. The grand total row derives
                        // vacancies and combined figures from them in the same way each hostel row
                        // does.
                        total = total + ac;
                        totalOccupied = totalOccupied + acoc;
                        totalnon = totalnon + non;
                        totalOccupiednon = totalOccupiednon + nonac;
                }
                sb.Append("<tr align='center' class='reportHeading2WithBackground' >");
                sb.Append("<td align='right' colspan='2'>GRAND TOTAL</td>");
                sb.Append("<td class='cellBorder' align='center'>" + total + "</td><td class='cellBorder' align='center'>" + totalOccupied + "</td><td class='cellBorder' align='center'>" + Convert.ToString(total-totalOccupied) + "</td>");
                sb.Append("<td class='cellBorder' align='center'>" + totalnon + "</td><td class='cellBorder' align='center'>" + totalOccupiednon + "</td><td class='cellBorder' align='center'>" + Convert.ToString(totalnon - totalOccupiednon) + "</td>");
                sb.Append("<td class='cellBorder' align='center'>" + (total + totalnon) + "</td><td class='cellBorder' align='center'>" + (totalOccupied + totalOccupiednon) + "</td><td class='cellBorder' align='center'>" + Convert.ToString(total + totalnon - (totalOccupied + totalOccupiednon)) + "</td>");

                sb.Append("</tr>");
            }
            else
            {
                sb.Append("<tr  class='reportData2'><td colspan='3'>Sorry! No Data Found.</td></tr>");
            }
            sb.Append("</table>");
            sb.Append("</div><br/>");
            sb.Append(General.AppendUtilityButtons(AllowPrint, ""));
        }
        catch (Exception ex)
        {
            sb.Append(ex.Message);
        }
        return sb.ToString();
    }

}
