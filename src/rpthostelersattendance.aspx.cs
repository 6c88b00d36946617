/*
 * Builds a hostelers' class-attendance report. On first load the hostel dropdown is bound from the
 * hostel list, with an "-All-" entry of value 0 at the top. ShowHostelersCourses fetches the
 * hostelers' course, branch, semester and section groups for the chosen hostel and writes the
 * title and column headings. For each group it then appends the rows
 * General.ShowHostlersClassAtendance returns for the date range. It ends with utility buttons
 * whose script clears #divreport and calls ResizeIFrame.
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

public partial class Hostel_rpthostelersattendance : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Hostel_rpthostelersattendance));

        if (!IsPostBack)
        {
            NsCAPDAL.CAPStoresDAL objStore = new NsCAPDAL.CAPStoresDAL();
            // The table from GetHostelsList must have hostelname and hostelid columns.
            ddlhostle.DataTextField = "hostelname";
            ddlhostle.DataValueField = "hostelid";
            
            ddlhostle.DataSource = objStore.GetHostelsList();
            ddlhostle.DataBind();
            // Inserted after DataBind so binding does not replace it; choosing "-All-" sends
            // hostelid 0.
            ddlhostle.Items.Insert(0, new ListItem("-All-", "0"));
        }
    }

    [Ajax.AjaxMethod()]
    public string ShowHostelersCourses(int hostelid, string fromdate,string todate, string hostelname, bool excludeother)
    {
        StringBuilder strReturn = new StringBuilder();
        NsCAPDAL.CAPStoresDAL storDal = new NsCAPDAL.CAPStoresDAL();
        DataTable dtHostelers = storDal.GetHostelersClassAttendance(hostelid, "-");
        // A null table is reported as a data error, while an empty one means there are no
        // students.
        if (dtHostelers != null)
        {
            if (dtHostelers.Rows.Count > 0)
            {
                strReturn.Append("<div id='tblReport' style='background-color:White;width:1000px;overflow-x:scroll'>");
                strReturn.Append("<table width='95%' cellpadding='2' cellspacing='0' class='reportTable'>");
                // The title adds the HTML-encoded hostel name in parentheses unless it is "-All-",
                // and the cell spans the seven columns below.
                strReturn.Append("<tr><td align='center' colspan='7'>" + General.ReportHead("HOSTELERS " + (hostelname != "-All-" ? "( " + HttpUtility.HtmlEncode(hostelname) + " )" : string.Empty) + " ATTENDANCE ") + "</td></tr>");

                strReturn.Append("<tr class='reportHeading2WithBackground'>");
                strReturn.Append("<td class='headcellBorder'>Sl.No</td>");
                strReturn.Append("<td class='headcellBorder' align='left'>Roll.No</td>");
                strReturn.Append("<td class='headcellBorder' align='left'>Student Name</td>");
                strReturn.Append("<td class='headcellBorder' align='left'>Course</td>");
                strReturn.Append("<td class='headcellBorder' align='left'>Hostel/Room.No</td>");
                strReturn.Append("<td class='headcellBorder' align='center'>Attend/Held</td>");
                strReturn.Append("<td class='headcellBorder' align='center'>%</td>");
                strReturn.Append("</tr>");

                General objGeneral = new General();
                string MergedCourse;
                foreach (DataRow dr in dtHostelers.Rows)
                {
                    // With course "A", branch "B" and semester "S" this gives "A, B S"; an empty
                    // branch gives "A S".
                    MergedCourse = dr["coursename"].ToString() + (dr["branch"].ToString() != string.Empty ? ", " + dr["branch"].ToString() : string.Empty) + " " + dr["semestername"].ToString();

                    // Each group's ids go through Convert.ToInt16, so an id above 32767 throws
                    // OverflowException. Only the dates, label, excludeother and hostelid vary;
                    // the other arguments are fixed.
                    strReturn.Append(objGeneral.ShowHostlersClassAtendance(Convert.ToInt16(dr["courseid"]), Convert.ToInt16(dr["branchid"]), Convert.ToInt16(dr["semesterid"]), Convert.ToInt16(dr["sectionid"]), 0, fromdate, todate, false, false, MergedCourse, string.Empty, string.Empty, string.Empty, false,excludeother,false,hostelid));
                }
                strReturn.Append("</table>");
                strReturn.Append("</div>");

                strReturn.Append("</br>" + General.AppendUtilityButtons(true, "$('#divreport').html('');ResizeIFrame()"));
            }
            else
            {
                strReturn.Append("<span class='style24'>No students</span>");
            }
        }
        else
        {
            strReturn.Append("<span class='style24'>Sorry, error while getting data</span>");
        }
        return strReturn.ToString();
    }
}
