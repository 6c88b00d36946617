/*
 * Builds the hostel fee defaulters report page. On first load it fills the hostel and semester
 * drop-downs, and client script then calls the three Ajax methods to get a room list and the
 * report itself as finished HTML strings. The report methods read rows from the CAPStoresDAL data
 * layer and group them by ids that the client sends as parallel arrays of ids and captions. A
 * section is written only for an id in those arrays, in array order, and only rows in a written
 * section count toward the totals. Every method assigns a new CAPStoresDAL to objStores before
 * using it, so no call depends on another's state.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Text;
using NsCAPDAL;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Hostel_feedefaulterslist : System.Web.UI.Page
{
    /// <summary>
    /// Data-layer object, reassigned before each use in Page_Load and in every Ajax method rather
    /// than shared between them.
    /// </summary>
    private CAPStoresDAL objStores;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registers the page type for Ajax on every request, including postbacks, so the methods
        // marked AjaxMethod stay callable from client script.
        Ajax.Utility.RegisterTypeForAjax(typeof(Hostel_feedefaulterslist));
        if (!IsPostBack)
        {
            // The master page's body tag gets an onload handler. The null check lets the page load
            // even when the master has no MasterBody control.
            HtmlGenericControl masterBody = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (masterBody != null) masterBody.Attributes.Add("onload", "_onBodyLoad()");
            objStores = new CAPStoresDAL();
            DataTable dt = objStores.GetHostelsList();
            // Adds a "-All-" row with HostelId 0 at index 0 before binding, so it is the first and
            // default choice and 0 is the value sent when no single hostel is picked.
            DataRow dr = dt.NewRow();
            dr["HostelName"] = "-All-";
            dr["HostelId"] = 0;
            dt.Rows.InsertAt(dr, 0);
            ddlHostel.DataTextField = "HostelName";
            ddlHostel.DataValueField = "HostelId";
            ddlHostel.DataSource = dt;
            ddlHostel.DataBind();
            // Changing the hostel runs the client function _fillRooms, passing the list element.
            ddlHostel.Attributes.Add("onchange", "_fillRooms(this)");
            ddlSemester.DataTextField = "SemesterName";
            ddlSemester.DataValueField = "SemesterId";
            ddlSemester.DataSource = DataAccess.Table("SELECT semesterid, semestername FROM semesters ORDER BY semesterid");
            ddlSemester.DataBind();
            // The semester "-All-" item is inserted after DataBind, because binding replaces the
            // list's items and would drop an item added before it.
            ddlSemester.Items.Insert(0, new ListItem("-All-", "0"));
        }
    }
    [Ajax.AjaxMethod()]
    public string ShowDefaultersList(string roomNo, int hostelId,int[] arrHostelId,string[] arrHostelName)
    {
        StringBuilder strTable = new StringBuilder();
        objStores = new CAPStoresDAL();
        DataTable dt = objStores.GetHostelDefaultersList(roomNo, hostelId);
        if (dt != null)
        {
            strTable.Append("<div id='tblReport' style='background-color:White;width:1000px;overflow-x:scroll'>");

            strTable.Append(General.ReportHead("HOSTEL FEE DEFAULTERS LIST"));

            strTable.Append("<table  cellspacing='0' cellpadding='2'  width='95%'>");
            strTable.Append("<tr class='reportHeading2WithBackground' align='left'>");
            strTable.Append("<td class='headcellBorder'>Sl.No</td>");
            strTable.Append("<td class='headcellBorder'>Roll.No</td>");
            strTable.Append("<td class='headcellBorder'>Student Name</td>");
            strTable.Append("<td class='headcellBorder'>Room.No</td>");
            strTable.Append("<td class='headcellBorder'>Semester, Branch</td>");
            strTable.Append("<td class='headcellBorder'>Paid For</td>");
            strTable.Append("<td class='headcellBorder'>Student<br/>Mobile </td>");
            strTable.Append("<td class='headcellBorder'>Parent<br/>Mobile</td>");
            strTable.Append("<td align='right' class='headcellBorder'>Committed.Amt</td>");
            strTable.Append("<td align='right' class='headcellBorder'>Paid.Amt</td>");
            strTable.Append("<td align='right' class='headcellBorder'>Balance.Amt</td>");
            strTable.Append("<td class='headcellBorder'>Due.Date</td>");
            strTable.Append("<td class='headcellBorder'>Permission</td>");
            strTable.Append("</tr>");
            // j is the serial number, running across all hostel sections rather than restarting
            // per hostel. After the loop, j > 1 exactly when at least one student row was written.
            int j = 1;
            // Grand totals for committed and paid amounts, added to for every written row of every
            // hostel.
            double nettotAmount = 0;
            double nettotPaid = 0;
            for (int z = 0; z < arrHostelId.Length; z++)
            {
                // Picks this hostel's rows with DataTable.Select. The id is an int, so the filter
                // is plain text such as "HostelId=3".
                DataRow[] drows = dt.Select("HostelId=" + arrHostelId[z]);
                if (drows.Length > 0)
                {
                    strTable.Append("<tr><td align='left' colspan='12' class='reportHeading2'>" + HttpUtility.HtmlEncode(arrHostelName[z]) + "</td></tr>");
                    // Per-hostel totals are reset for each section. _val is reused in turn for the
                    // committed, paid and balance amounts of a row.
                    double totAmount = 0;
                    double totPaidAmt = 0;
                    double _val = 0;
                    foreach (DataRow dr in drows)
                    {
                        strTable.Append("<tr align='left'>");
                        strTable.Append("<td class='cellBorder'>" + j + "</td>");
                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td>");
                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td>");
                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["RoomNo"].ToString()) + "</td>");
                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["SemesterName"].ToString()) + ", " + HttpUtility.HtmlEncode(dr["Branch"].ToString()) + "</td>");
                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["YearName"].ToString()) + "</td>");
                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["mobilenumber"].ToString()) + "</td>");
                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["fathermobilenumber"].ToString()) + ", " + HttpUtility.HtmlEncode(dr["mothermobilenumber"].ToString()) + "</td>");

                        // The committed amount is added to both the hostel total and the grand
                        // total before being shown with two decimals, for example 4500 becomes
                        // "4500.00".
                        _val = Convert.ToDouble(dr["ActAmount"]);
                        nettotAmount += _val;
                        totAmount += _val;
                        strTable.Append("<td align='right' class='cellBorder'>" + _val.ToString("0.00") + "</td>");
                        _val = Convert.ToDouble(dr["AmountPaid"]);
                        nettotPaid += _val;
                        totPaidAmt += _val;
                        strTable.Append("<td align='right' class='cellBorder'>" + _val.ToString("0.00") + "</td>");
                        // The row's BalanceAmount is shown but not summed. The totals rows compute
                        // balance as committed minus paid instead. For example, rows of 5000/3000
                        // and 4000/4000 give hostel totals of 9,000.00 and 7,000.00 and a balance
                        // of 2,000.00.
                        _val = Convert.ToDouble(dr["BalanceAmount"]);
                        strTable.Append("<td align='right' class='cellBorder'>" + _val.ToString("0.00") + "</td>");

                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["DueDate"].ToString()) + "</td>");
                        // A DBNull Permission shows "-" instead of an empty cell.
                        if (dr["Permission"] != DBNull.Value)
                        {
                            strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["Permission"].ToString()) + "</td>");
                        }
                        else strTable.Append("<td class='cellBorder'>-</td>");
                        strTable.Append("</tr>");
                        j++;
                    }
                    // The colspan of 8 covers the eight text columns, so the three sums sit under
                    // the Committed, Paid and Balance columns. The "0,0.00" format adds group
                    // separators, for example 12345.5 becomes "12,345.50".
                    strTable.Append("<tr><td colspan='8' align='right' class='cellBorder'><b>Totals Of " + HttpUtility.HtmlEncode(arrHostelName[z]) + "</b></td>");
                    strTable.Append("<td align='right' class='cellBorder'><b>" + string.Format("{0:0,0.00}", totAmount) + "</b></td>");
                    strTable.Append("<td align='right' class='cellBorder'><b>" + string.Format("{0:0,0.00}", totPaidAmt) + "</b></td>");
                    strTable.Append("<td align='right' class='cellBorder'><b>" + string.Format("{0:0,0.00}", totAmount - totPaidAmt) + "</b></td>");
                    strTable.Append("<td colspan='2' class='cellBorder'>&nbsp;</td></tr>");
                }
            }
            // The Grand Totals row is written even when no hostel section had rows.
            strTable.Append("<tr><td colspan='8' align='right' class='cellBorder'><b>Grand Totals</b></td>");
            strTable.Append("<td align='right' class='cellBorder'><b>" + string.Format("{0:0,0.00}", nettotAmount) + "</b></td>");
            strTable.Append("<td align='right' class='cellBorder'><b>" + string.Format("{0:0,0.00}", nettotPaid) + "</b></td>");
            strTable.Append("<td align='right' class='cellBorder'><b>" + string.Format("{0:0,0.00}", nettotAmount - nettotPaid) + "</b></td>");
            strTable.Append("<td colspan='2' class='cellBorder'>&nbsp;</td></tr>");
            strTable.Append("</table>");
            strTable.Append("</div>");
            // The utility buttons are appended only when at least one student row was written.
            if (j > 1)
            {
                strTable.Append("<br/>" + General.AppendUtilityButtons(true, ""));
            }
        }
        else
        {
            strTable.Append("<span class='style24'>Sorry, database error !</span>");
        }
        return strTable.ToString();
    }
    [Ajax.AjaxMethod()]
    public string ShowDefaultersListByCourse(int courseId, int branchId, int semesterId,int[] arrBranchId,int[] arrSemId,string[] arrBranch,string[] arrSemester)
    {
        StringBuilder strTable = new StringBuilder();
        objStores = new CAPStoresDAL();
        DataTable dt = objStores.GetHostelDefaultersList(courseId, branchId, semesterId);

        // The report is an outer single-column bordered table whose rows hold the heading and an
        // inner table with all data rows.
        strTable.Append("<div id='tblReport' style='background-color:White'>");
        strTable.Append("<table width='95%' border='1' style='border-collapse:collapse;border-color:Black'>");
        strTable.Append("<tr><td>" + General.ReportHead("HOSTEL DEFAULTERS LIST") + "</td></tr>");
        strTable.Append("<tr><td><table width='100%' cellspacing='0' cellpadding='2'>");
        strTable.Append("<tr class='reportHeading2WithBackground' align='left'>");
        strTable.Append("<td class='cellBorder'>Sl.No</td>");
        strTable.Append("<td class='cellBorder'>Roll.No</td>");
        strTable.Append("<td class='cellBorder'>Name of the student</td>");
        strTable.Append("<td class='cellBorder'>Hostel</td>");
        strTable.Append("<td class='cellBorder'>Room.No</td>");
        strTable.Append("<td class='cellBorder'>Paid For</td>");
        strTable.Append("<td class='cellBorder'>Student</br>Mobile</td>");
        strTable.Append("<td class='cellBorder'>Parent</br>Mobile</td>");
        strTable.Append("<td class='cellBorder' align='right'>Commit</td>");
        strTable.Append("<td class='cellBorder' align='right'>Paid</td>");
        strTable.Append("<td class='cellBorder' align='right'>Balance</td>");
        strTable.Append("</tr>");

        // nettot holds the grand committed, paid and balance sums at indexes 0, 1 and 2. tot holds
        // the same three sums for the current group.
        double[] nettot = new double[3];
        for (int i = 0; i < arrBranchId.Length; i++)
        {
            for (int j = 0; j < arrSemId.Length; j++)
            {
                DataRow[] drows;
                // A branch id above 0 filters on both branch and semester. Otherwise only the
                // semester is matched, so the group covers all branches and its heading omits the
                // branch name. For example, arrBranchId {0} and arrSemId {1,2} give at most two
                // groups, one per semester.
                if (arrBranchId[i] > 0)
                {
                    drows = dt.Select("BranchId=" + arrBranchId[i] + " And SemesterId=" + arrSemId[j]);
                }
                else drows = dt.Select("SemesterId=" + arrSemId[j]);
                if (drows.Length > 0)
                {
                    double[] tot = new double[3];
                    strTable.Append("<tr class='reportHeading2WithBackground'><td colspan='11'>" + HttpUtility.HtmlEncode(arrSemester[j]) + (arrBranchId[i] > 0 ? ", " + HttpUtility.HtmlEncode(arrBranch[i]) : "") + "</td></tr>");
                    // z numbers rows within this group only, starting again at 1.
                    int z = 1;
                    foreach (DataRow dr in drows)
                    {
                        strTable.Append("<tr align='left'>");
                        strTable.Append("<td class='cellBorder'>" + z + "</td>");
                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td>");
                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td>");
                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["HostelName"].ToString()) + "</td>");
                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["RoomNo"].ToString()) + "</td>");
                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["YearName"].ToString()) + "</td>");
                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["mobilenumber"].ToString()) + "</td>");
                        strTable.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["fathermobilenumber"].ToString()) + ", " + HttpUtility.HtmlEncode(dr["mothermobilenumber"].ToString()) + "</td>");

                        double totAmount = Convert.ToDouble(dr["ActAmount"]);
                        double totPaidAmt = Convert.ToDouble(dr["AmountPaid"]);
                        double due = Convert.ToDouble(dr["BalanceAmount"]);
                        strTable.Append("<td class='cellBorder' align='right'>" + totAmount.ToString("0.00") + "</td>");
                        strTable.Append("<td class='cellBorder' align='right'>" + totPaidAmt.ToString("0.00") + "</td>");
                        strTable.Append("<td class='cellBorder' align='right'>" + due.ToString("0.00") + "</td>");

                        strTable.Append("</tr>");
                        tot[0] += totAmount;
                        tot[1] += totPaidAmt;
                        tot[2] += due;
                        nettot[0] += totAmount;
                        nettot[1] += totPaidAmt;
                        nettot[2] += due;

                        z++;
                    }
                    strTable.Append("<tr class='reportHeading2WithBackground'>");
                    strTable.Append("<td colspan='8' class='cellBorder' align='right'>SUB TOTAL</td>");
                    strTable.Append("<td align='right' class='cellBorder'>" + tot[0].ToString("0.00") + "</td>");
                    strTable.Append("<td align='right' class='cellBorder'>" + tot[1].ToString("0.00") + "</td>");
                    strTable.Append("<td align='right' class='cellBorder'>" + tot[2].ToString("0.00") + "</td>");
                    strTable.Append("</tr>");
                }
            }
        }
        // The GRAND TOTAL row appears only when the summed committed amount is above 0, so it is
        // left out when no rows matched or all committed amounts are zero.
        if (nettot[0] > 0)
        {
            strTable.Append("<tr class='reportHeading2WithBackground'>");
            strTable.Append("<td colspan='8' class='cellBorder' align='right'>GRAND TOTAL</td>");
            strTable.Append("<td align='right' class='cellBorder'>" + nettot[0].ToString("0.00") + "</td>");
            strTable.Append("<td align='right' class='cellBorder'>" + nettot[1].ToString("0.00") + "</td>");
            strTable.Append("<td align='right' class='cellBorder'>" + nettot[2].ToString("0.00") + "</td>");
            strTable.Append("</tr>");
        }
        strTable.Append("</table></td></tr>");
        strTable.Append("</table>");
        strTable.Append("</div>");

        // The utility buttons are always added here. The script passed in clears #divReport and
        // calls ResizeIFrame.
        strTable.Append("</br>" + General.AppendUtilityButtons(true, "$('#divReport').html('');ResizeIFrame();"));
        return strTable.ToString();
    }
    [Ajax.AjaxMethod()]
    public string FillRooms(int hostelId)
    {
        StringBuilder strTable = new StringBuilder();
        strTable.Append("<select id='ddlRoom' size='5' onchange=\"$('#divReport').html('');ResizeIFrame();\"><option value='0'>All</option>");
        objStores = new CAPStoresDAL();
        if (hostelId > 0)
        {
            DataTable dt = objStores.GetHostelRooms(hostelId);
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // The room number serves as both the option value and its text, HTML-encoded
                    // in both places.
                    strTable.Append("<option value='" + HttpUtility.HtmlEncode(dr["RoomNo"].ToString()) + "'>" + HttpUtility.HtmlEncode(dr["RoomNo"].ToString()) + "</option>");
                }
            }
        }
        strTable.Append("</select>");
        return strTable.ToString();
    }
}
