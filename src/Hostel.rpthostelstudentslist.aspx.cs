/*
 * Serves a hostel occupancy page: Page_Load fills the hostel drop-down on the first load, and
 * [AjaxMethod] members called from client script build HTML report fragments and return them as
 * strings. Each report method queries a DAL object, filters the returned tables with
 * DataTable.Select, and appends nested tables to a StringBuilder. These methods also add a heading
 * from General.ReportHead and, in most cases, General.AppendUtilityButtons. The only state shared
 * between members is the objStores field. Each method that uses it assigns a new CAPStoresDAL
 * first, so no method depends on Page_Load having run.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web;
using System.Text;
using Ajax;
using NsCAPDAL;

public partial class Hostel_studentslist : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// Reassigned at the start of every method that uses it. Page_Load sets it only on a first,
    /// non-postback load, so its earlier value must not be relied on.
    /// </summary>
    CAPStoresDAL objStores;
    protected DropDownList ddlHostel;
    protected ASP.wuccoursebranch_ascx WUCCourseBranch1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every load, outside the IsPostBack check, so client script can always reach the
        // [AjaxMethod] members of this type.
        Utility.RegisterTypeForAjax(typeof(Hostel_studentslist));
        if (!IsPostBack)
        {
            // The master page may have no MasterBody element. The null check then skips the onload
            // hook instead of throwing.
            HtmlGenericControl MasterBody = (HtmlGenericControl)this.Master.FindControl("MasterBody");
            if (MasterBody != null)
            {
                MasterBody.Attributes.Add("onload", "_onBodyLoad()");
            }
            objStores = new CAPStoresDAL();
            DataTable objDT = objStores.GetHostelsList();
            // A placeholder row with HostelId 0 is inserted at index 0, so it is the default
            // selection and 0 stands for no hostel chosen.
            DataRow objDR = objDT.NewRow();
            objDR["HostelId"] = 0;
            objDR["HostelName"] = "-Select-";
            objDT.Rows.InsertAt(objDR, 0);

            ddlHostel.DataTextField = "HostelName";
            ddlHostel.DataValueField = "HostelId";
            ddlHostel.DataSource = objDT;
            ddlHostel.DataBind();

            // The client handler _fillRooms receives the drop-down element itself through "this".
            ddlHostel.Attributes.Add("onchange", "_fillRooms(this);");
        }

    }

    [AjaxMethod]
    public string FillDepartments()
    {
        CAPAdminDAL objAdmin = new CAPAdminDAL();
        // Builds the markup for a select element by hand: an "- All -" option with value 0,
        // followed by one option per department row in table order.
        DataTable objDT = objAdmin.GetDepartments(0);
        StringBuilder sbDepts = new StringBuilder();

        sbDepts.Append("<select id='ddlDepartments'>");
        sbDepts.Append("<option value='0'>- All -</option>");
        foreach (DataRow objDR in objDT.Rows)
        {
            sbDepts.Append("<option value='" + objDR["DepartmentId"].ToString() + "'> " + objDR["DepartmentName"].ToString() + " </option>");
        }
        sbDepts.Append("</select>");
        return sbDepts.ToString();
    }

    [AjaxMethod]
    public string FillRooms(int hostelId)
    {
        General objGen = new General();
        // Forwards the hostel id along with fixed arguments. The script snippet carries its own
        // double quotes and, when run, empties #divReport and calls ResizeIFrame.
        return objGen.FillHostelRooms(hostelId, "All", "\"$('#divReport').html('');ResizeIFrame();\"", 5);
    }

    /// <summary>
    /// Builds the occupancy report for one room, or for all rooms when roomNo is "0". Each hostel
    /// in the arrays gets a student table and an employee table, and one totals row follows from
    /// the capacity and occupied out values. arrHostelId and arrHostelName are paired by index, so
    /// arrHostelName must be at least as long as arrHostelId.
    /// </summary>
    [AjaxMethod]
    public string ShowStudentsList(string roomNo, int[] arrHostelId, string[] arrHostelName, int hostelId)
    {
        StringBuilder sbHostlers = new StringBuilder();

        objStores = new CAPStoresDAL();
        int capacity, occupied;
        DataSet objDS = objStores.GetHostelStudents(roomNo, out capacity, out occupied, hostelId);

        DataTable dtHostel = null;
        DataTable dtEmployees = null;
        // Exactly two tables are expected. Any other shape leaves dtHostel null, and the method
        // returns only the database error message.
        if (objDS != null && objDS.Tables.Count == 2)
        {
            dtHostel = objDS.Tables[0];
            dtEmployees = objDS.Tables[1];
        }

        // Set when any hostel has at least one student or employee. It decides between the utility
        // buttons and the "No students !" message.
        bool dataFound = false;
        if (dtHostel != null)
        {
            // For example, roomNo "12" gives the heading "HOSTEL OCCUPANCY LIST ( Room No: 12 )"
            // and style "none", which hides the room columns because every row shares that room.
            // roomNo "0" gives no room text and shows those columns.
            string Details = "HOSTEL OCCUPANCY LIST " + ((roomNo == "0") ? "" : "( Room No: " + HttpUtility.HtmlEncode(roomNo) + " )");
            string roomStatusStlye = ((roomNo == "0") ? "block" : "none");
            sbHostlers.Append("<div id='tblReport' style='width:1000px;overflow-x:auto'>");

            sbHostlers.Append("<table border='0' cellspacing='0' cellpadding='2' width='95%' class='reportTable'>");
            sbHostlers.Append("<tr><td>" + General.ReportHead(Details) + "</td></tr>");

            for (int i = 0; i < arrHostelId.Length; i++)
            {
                sbHostlers.Append("<tr><td><table width='100%' cellpadding='2' cellspacing='0'>");
                // The filter is built from an int, so no quoting or escaping is needed in the
                // expression.
                DataRow[] dStudents = dtHostel.Select("HostelId=" + arrHostelId[i]);
                sbHostlers.Append("<tr><td  class='reportHeading2WithBackground' align='left' colspan='9'>" + HttpUtility.HtmlEncode(arrHostelName[i]) + "</td></tr>");
                sbHostlers.Append("<tr class='reportHeading2WithBackground' align='left'>");
                sbHostlers.Append("<td>Sl.No</td>");
                sbHostlers.Append("<td style='display:" + roomStatusStlye + "'>Rom.No</td>");
                sbHostlers.Append("<td>Roll.No</td>");
                sbHostlers.Append("<td>Student Name</td>");
                sbHostlers.Append("<td>Semester, Branch</td>");
                sbHostlers.Append("<td>Student</br>Mobile</td>");
                sbHostlers.Append("<td>Father Name</td>");
                sbHostlers.Append("<td>Parent</br>Mobile</td>");
                sbHostlers.Append("<td>Address</td>");
                sbHostlers.Append("</tr>");
                // The serial number starts again at 1 for each hostel, and again for the employee
                // table, where it is reset below.
                int i1 = 1;
                if (dStudents.Length > 0)
                {
                    dataFound = true;
                    foreach (DataRow objDR in dStudents)
                    {
                        sbHostlers.Append("<tr align='left'>");
                        sbHostlers.Append("<td class='cellBorder'>" + i1 + "</td>");
                        sbHostlers.Append("<td class='cellBorder' style='display:" + roomStatusStlye + "'>" + objDR["RoomNo"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder'>" + objDR["RollNo"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder'>" + objDR["StudentName"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder'>" + objDR["SemesterName"].ToString() + ", " + objDR["Branch"].ToString() + "</td>");
                        if (objDR["MobileNumber"].ToString() != "")
                            sbHostlers.Append("<td class='cellBorder'>" + objDR["MobileNumber"].ToString() + "</td>");
                        else
                            sbHostlers.Append("<td>&nbsp;</td>");

                        sbHostlers.Append("<td class='cellBorder'>" + objDR["FatherName"].ToString() + "&nbsp;</td>");
                        sbHostlers.Append("<td class='cellBorder'>" + objDR["FatherMobileNumber"].ToString() + ((objDR["mothermobilenumber"].ToString() != string.Empty) ? (", " + objDR["mothermobilenumber"].ToString()) : string.Empty) + "</td>");
                        sbHostlers.Append("<td class='cellBorder'>" + objDR["PermanentAddress"].ToString() + "&nbsp;</td>");
                        sbHostlers.Append("</tr>");
                        i1++;
                    }
                }
                else
                {
                    // colspan 9 matches the nine header cells written above.
                    sbHostlers.Append("<tr class='reportHeading2'><td colspan='9' align='left'>No students in hostel " + HttpUtility.HtmlEncode(arrHostelName[i]) + "</td></tr>");
                }
                sbHostlers.Append("</table>");
                sbHostlers.Append("</td></tr>");
                i1 = 1;
                DataRow[] arrDR;
                {
                    // dtEmployees is not null here, because it is assigned together with dtHostel
                    // whenever the dataset has two tables.
                    arrDR = dtEmployees.Select("HostelId=" + arrHostelId[i]);
                    sbHostlers.Append("<tr><td>");
                    sbHostlers.Append("<table  cellspacing='0' cellpadding='2' width='100%'>");
                    sbHostlers.Append("<tr class='reportHeading2WithBackground' align='left'>");
                    sbHostlers.Append("<td>Sl.No</td>");
                    sbHostlers.Append("<td style='display:" + roomStatusStlye + "'>Rom.No</td>");
                    sbHostlers.Append("<td>Employee Code</td>");
                    sbHostlers.Append("<td>Employee Name</td>");
                    sbHostlers.Append("<td>Deparment</td>");
                    sbHostlers.Append("<td>Designation</td>");
                    sbHostlers.Append("<td>Mobile.No</td>");
                    sbHostlers.Append("<td>Address</td>");
                    sbHostlers.Append("</tr>");
                    if (arrDR.Length > 0)
                    {
                        dataFound = true;
                        foreach (DataRow objDR in arrDR)
                        {
                            sbHostlers.Append("<tr align='left'>");
                            sbHostlers.Append("<td class='cellBorder'>" + i1 + "</td>");
                            sbHostlers.Append("<td class='cellBorder' style='display:" + roomStatusStlye + "'>" + objDR["RoomNo"].ToString() + "</td>");
                            sbHostlers.Append("<td class='cellBorder'>" + objDR["EmployeeCode"].ToString() + "</td>");
                            sbHostlers.Append("<td class='cellBorder'>" + objDR["EmployeeName"].ToString() + "</td>");
                            sbHostlers.Append("<td class='cellBorder'>" + objDR["DepartmentName"].ToString() + " </td>");
                            sbHostlers.Append("<td class='cellBorder'>" + objDR["Designation"].ToString() + " </td>");
                            if (objDR["MobileNumber"].ToString() != "")
                                sbHostlers.Append("<td class='cellBorder'>" + objDR["MobileNumber"].ToString() + "</td>");
                            else
                                sbHostlers.Append("<td class='cellBorder'>&nbsp;</td>");

                            sbHostlers.Append("<td class='cellBorder'>" + objDR["CorrespondenceAddress"].ToString() + "&nbsp;</td>");
                            sbHostlers.Append("</tr>");
                            i1++;
                        }
                    }
                    else
                    {
                        // colspan 8 matches the eight employee header cells.
                        sbHostlers.Append("<tr class='reportHeading2'><td colspan='8' align='left'>No employees in hostel " + HttpUtility.HtmlEncode(arrHostelName[i]) + "</td></tr>");
                    }
                    sbHostlers.Append("</table>");
                    sbHostlers.Append("</td></tr>");
                }
            }
            sbHostlers.Append("<tr><td>");
            sbHostlers.Append("<table width='100%' cellpadding='2' cellspacing='0'>");
            sbHostlers.Append("<tr class='reportHeading1'>");
            // Written once after all hostels, from the single capacity and occupied values
            // returned by the query.
            sbHostlers.Append("<td align='left'>Total Capacity</td><td align='left'>" + capacity + "</td>");
            sbHostlers.Append("<td align='right'>Occupied</td><td align='left'>" + occupied + "</td>");

            // The Available cell appears only when there is room left. For example, capacity 40
            // and occupied 35 shows 5, while 40 and 40 shows no Available cell.
            if (capacity - occupied > 0)
            {
                sbHostlers.Append("<td align='right'>Available</td><td align='left'>" + Convert.ToString(capacity - occupied) + "</td>");
            }
            sbHostlers.Append("</tr>");
            sbHostlers.Append("</table>");
            sbHostlers.Append("</td></tr>");
            sbHostlers.Append("</table>");
            sbHostlers.Append("</div>");
            if (dataFound)
            {
                sbHostlers.Append(General.AppendUtilityButtons(true, ""));
            }
            else
            {
                sbHostlers.Append("<span class='style24'>No students !</span>");
            }
        }
        else
        {
            sbHostlers.Append("<span class='style24'>Sorry, database error </span>");
        }
        return sbHostlers.ToString();
    }

    /// <summary>
    /// Groups hostel students by semester, then by branch, and follows each group with a subtotal
    /// row. A grand total of committed, paid and balance amounts comes at the end. If objDS is
    /// null, the method returns an empty string.
    /// </summary>
    [AjaxMethod]
    public string ShowStudentsCourseWise(int courseId, int branchId, int semesterId)
    {
        StringBuilder sbHostlers = new StringBuilder();

        objStores = new CAPStoresDAL();
        DataSet objDS = objStores.GetHostelStudents(courseId, branchId, semesterId);

        if (objDS != null)
        {
            // The three tables are read by position (branches, semesters, students), so the
            // dataset must hold at least three tables in that order.
            DataTable dtBranches = objDS.Tables[0];
            DataTable dtSemesters = objDS.Tables[1];
            DataTable dtHostel = objDS.Tables[2];

            int bc = dtBranches.Rows.Count;

            bool status = true;
            // When there are no branches, a single placeholder is used: id 0, name "-". Each
            // semester is still scanned once, and its students match only if their BranchId is 0.
            if (bc == 0)
            {
                bc = 1;
                status = false;
            }

            int[] branchIds = new int[bc];
            string[] branchNames = new string[bc];
            int s = 0;

            if (!status)
            {
                branchIds[s] = 0;
                branchNames[s] = "-";
            }
            else
            {


                foreach (DataRow objdr in dtBranches.Rows)
                {
                    // Convert.ToInt16 throws OverflowException for a BranchId outside the Int16
                    // range.
                    branchIds[s] = Convert.ToInt16(objdr["BranchId"]);
                    branchNames[s] = objdr["Branch"].ToString();
                    s++;
                }
            }

            sbHostlers.Append("<center><div id='tblReport' style='background-color:White'>");
            sbHostlers.Append("<table width='98%' border='1' style='border-collapse:collapse;border-color:Black'>");
            sbHostlers.Append("<tr><td>" + General.ReportHead("HOSTEL STUDENTS LIST") + "</td></tr>");
            sbHostlers.Append("<tr><td><table width='100%' cellspacing='0' border='0'>");

            // sNo is not reset per group, so serial numbers run on across the whole report.
            int sNo = 1;
            double total_amount = 0.0;
            double total_amountpaid = 0.0;
            double total_amountbalance = 0.0;

            foreach (DataRow objDR in dtSemesters.Rows)
            {
                for (s = 0; s < bc; s++)
                {
                    // A semester and branch pair with no students writes nothing, not even a
                    // header.
                    DataRow[] drs = dtHostel.Select("SemesterId=" + objDR["SemesterId"].ToString() + " And BranchId=" + branchIds[s]);
                    if (drs.Length > 0)
                    {
                        double sub_amount = 0.0;
                        double sub_amountpaid = 0.0;
                        double sub_amountbalance = 0.0;
                        // For example, semester "Sem 1" with branch "CSE" gives "SEM 1, CSE". With
                        // the "-" placeholder, the branch part is dropped and the header is "SEM
                        // 1".
                        string header = objDR["SemesterName"].ToString().ToUpper() + ((branchNames[s] != "-") ? ", " + branchNames[s] : "");
                        sbHostlers.Append("<tr class='reportHeading2WithBackground'><td colspan='11' class='cellBorder'>" + header + "</td></tr>");
                        sbHostlers.Append("<tr align='left' class='reportHeading2WithBackground'>");
                        sbHostlers.Append(" <td class='cellBorder'>Sl.No</td>");
                        sbHostlers.Append("<td class='cellBorder'>Roll.No</td>");
                        sbHostlers.Append("<td class='cellBorder'>Student Name</td>");
                        sbHostlers.Append("<td class='cellBorder'>Hostel</td>");
                        sbHostlers.Append("<td class='cellBorder'>Room.No</td>");
                        sbHostlers.Append("<td class='cellBorder'>Join.Date</td>");
                        sbHostlers.Append("<td class='cellBorder'>Student</br>Mobile</td>");
                        sbHostlers.Append("<td class='cellBorder'>Parent</br>Mobile</td>");
                        sbHostlers.Append("<td colspan='3' class='cellBorder' align='center'>Payment Details</td>");
                        sbHostlers.Append("</tr>");

                        sbHostlers.Append("<tr><td colspan='8'>&nbsp;</td>");
                        sbHostlers.Append("<td align='right' class='headcellBorder'>Commit</td><td align='right' class='headcellBorder'>Paid</td><td align='right' class='headcellBorder'>Balance</td>");
                        sbHostlers.Append("</tr>");

                        foreach (DataRow objDR1 in drs)
                        {
                            sbHostlers.Append("<tr align='left'><td class='cellBorder'>" + sNo + "</td>");
                            sbHostlers.Append("<td class='cellBorder'>" + objDR1["RollNo"].ToString() + "</td>");
                            sbHostlers.Append("<td class='cellBorder'>" + objDR1["StudentName"].ToString() + "</td>");
                            sbHostlers.Append("<td class='cellBorder'>" + objDR1["HostelName"].ToString() + "</td>");
                            sbHostlers.Append("<td class='cellBorder'>" + objDR1["RoomNo"].ToString() + "</td>");
                            sbHostlers.Append("<td class='cellBorder'>" + objDR1["JoinDate"].ToString() + "&nbsp;</td>");
                            sbHostlers.Append("<td class='cellBorder'>" + objDR1["mobilenumber"].ToString() + "&nbsp;</td>");
                            sbHostlers.Append("<td class='cellBorder'>" + objDR1["fathermobilenumber"].ToString() + ", " + objDR1["mothermobilenumber"].ToString() + "</td>");
                            // A DBNull amount shows as a blank cell and adds 0 to both the
                            // subtotal and the grand total.
                            sbHostlers.Append("<td class='cellBorder' align='right'>" + ((objDR1["Amount"] == DBNull.Value) ? "&nbsp;" : String.Format("{0:0.00}", objDR1["Amount"])) + "</td>");
                            sbHostlers.Append("<td class='cellBorder' align='right'>" + ((objDR1["AmountPaid"] == DBNull.Value) ? "&nbsp;" : String.Format("{0:0.00}", objDR1["AmountPaid"])) + "</td>");
                            sbHostlers.Append("<td class='cellBorder' align='right'>" + ((objDR1["BalanceAmount"] == DBNull.Value) ? "&nbsp;" : String.Format("{0:0.00}", objDR1["BalanceAmount"])) + "</td>");
                            sbHostlers.Append("</tr>");

                            sub_amount += ((objDR1["Amount"] == DBNull.Value) ? 0 : Convert.ToDouble(objDR1["Amount"]));
                            sub_amountpaid += ((objDR1["AmountPaid"] == DBNull.Value) ? 0 : Convert.ToDouble(objDR1["AmountPaid"]));
                            sub_amountbalance += ((objDR1["BalanceAmount"] == DBNull.Value) ? 0 : Convert.ToDouble(objDR1["BalanceAmount"]));

                            total_amount += ((objDR1["Amount"] == DBNull.Value) ? 0 : Convert.ToDouble(objDR1["Amount"]));
                            total_amountpaid += ((objDR1["AmountPaid"] == DBNull.Value) ? 0 : Convert.ToDouble(objDR1["AmountPaid"]));
                            total_amountbalance += ((objDR1["BalanceAmount"] == DBNull.Value) ? 0 : Convert.ToDouble(objDR1["BalanceAmount"]));
                            sNo++;
                        }

                        sbHostlers.Append("<tr align='right' class='reportHeading2WithBackground'><td colspan='8'  class='cellBorder'>Total Of " + header + "</td>");
                        // The "#.00" format drops a leading zero, so 0 renders as ".00" and 0.5 as
                        // ".50".
                        sbHostlers.Append("<td class='cellBorder'>" + sub_amount.ToString("#.00") + "</td>");
                        sbHostlers.Append("<td class='cellBorder'>" + sub_amountpaid.ToString("#.00") + "</td>");
                        sbHostlers.Append("<td class='cellBorder'>" + sub_amountbalance.ToString("#.00") + "</td>");
                        sbHostlers.Append("</tr>");
                    }
                }
            }
            // The grand total row depends only on the committed amount. If every Amount is null or
            // zero, the row is left out, even when paid or balance sums are non-zero.
            if (total_amount > 0.0f)
            {
                sbHostlers.Append("<tr align='right' class='reportHeading2WithBackground'><td colspan='8'  class='cellBorder'>Grand Total</td>");
                sbHostlers.Append("<td class='cellBorder'>" + total_amount.ToString("#.00") + "</td>");
                sbHostlers.Append("<td class='cellBorder'>" + total_amountpaid.ToString("#.00") + "</td>");
                sbHostlers.Append("<td class='cellBorder'>" + total_amountbalance.ToString("#.00") + "</td>");
                sbHostlers.Append("</tr>");
            }

            sbHostlers.Append("</table></td></tr>");
            sbHostlers.Append("</table>");
            sbHostlers.Append("</div></center>");
            // Appended whenever the dataset was returned, even if no group produced any rows.
            sbHostlers.Append(General.AppendUtilityButtons(true, ""));
        }
        return sbHostlers.ToString();
    }


    /// <summary>
    /// Lists hostel employees grouped by department name, using the overload of GetHostelStudents
    /// that takes a department id and returns one table. If that table is null, the method returns
    /// an empty string.
    /// </summary>
    [AjaxMethod]
    public string ShowEmployeesDeptWise(int DeptId)
    {
        StringBuilder sbHostlers = new StringBuilder();

        objStores = new CAPStoresDAL();
        DataTable objDT = objStores.GetHostelStudents(DeptId);

        if (objDT != null)
        {
            sbHostlers.Append("<center><div id='tblReport' style='background-color:White'>");
            sbHostlers.Append("<table width='98%' border='1' style='border-collapse:collapse;border-color:Black'>");
            sbHostlers.Append("<tr><td colspan='6'>" + General.ReportHead("HOSTEL EMPLOYEES LIST") + "</td></tr>");
            DataView dv = objDT.DefaultView;
            // ToTable with distinct set to true gives one row per department name, in order of
            // first appearance.
            DataTable departmentsTable = dv.ToTable(true, "DepartmentName");
            bool Dataflag = false;
            foreach (DataRow department in departmentsTable.Rows)
            {
                string departmentname = department["DepartmentName"].ToString();
                sbHostlers.Append("<tr><td class='reportHeading1' colspan='7'>" + departmentname + "</td></tr>");
                // Single quotes are doubled so that a name containing an apostrophe still forms a
                // valid filter expression.
                DataRow[] drs = objDT.Select("DepartmentName='" + departmentname.Replace("'", "''") + "'");
                // Names come from the same table, so this is normally non-empty. A DBNull
                // department becomes "", which does not match a null value, so that group gets a
                // heading row and no table.
                if (drs.Length > 0)
                {
                    sbHostlers.Append("<tr align='left' class='reportHeading2WithBackground'>");
                    sbHostlers.Append("<td class='cellBorder'>Sl.No</td>");
                    sbHostlers.Append("<td class='cellBorder'>Roll.No</td>");
                    sbHostlers.Append("<td class='cellBorder'>Student Name</td>");
                    sbHostlers.Append("<td class='cellBorder'>Hostel</td>");
                    sbHostlers.Append("<td class='cellBorder'>Room.No</td>");
                    sbHostlers.Append("<td class='cellBorder'>Join.Date</td>");
                    sbHostlers.Append("<td class='cellBorder'>Mobile</td>");
                    sbHostlers.Append("</tr>");
                    Dataflag = true;
                    int sno = 1;
                    foreach (DataRow objDR1 in drs)
                    {
                        sbHostlers.Append("<tr align='left'>");
                        sbHostlers.Append("<td class='cellBorder'>" + sno + "</td>");
                        sbHostlers.Append("<td class='cellBorder'>" + objDR1["EmployeeCode"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder'>" + objDR1["EmployeeName"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder'>" + objDR1["HostelName"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder'>" + objDR1["RoomNo"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder'>" + objDR1["JoinDate"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder'>" + objDR1["mobilenumber"].ToString() + "</td>");
                        sbHostlers.Append("</tr>");
                        sno++;
                    }
                }
            }
            // Dataflag is still false when no department produced any rows, so a single message
            // row is written in their place.
            if(!Dataflag)
            {
                sbHostlers.Append("<tr align='left'>");
                sbHostlers.Append("<td class='cellBorder' colspan='6'>Sorry! no emploees found.</td>");
                sbHostlers.Append("</tr>");
            }
            sbHostlers.Append("</table>");
            sbHostlers.Append("</div></center>");
            sbHostlers.Append(General.AppendUtilityButtons(true, ""));
        }
        return sbHostlers.ToString();
    }

    /// <summary>
    /// Looks up hostel residents by name and splits them into students (hostlertype 'S') and staff
    /// (hostlertype 'E'), each in its own table. Rows with any other hostlertype appear in neither
    /// table. A null table gives the error message, and an empty table gives the "No data found !"
    /// message.
    /// </summary>
    [AjaxMethod]
    public string ShowHostelersByName(string searchname)
    {
        StringBuilder sbHostlers = new StringBuilder();

        objStores = new CAPStoresDAL();
        DataTable objDT = objStores.GetHostelersList(searchname);

        if (objDT != null)
        {
            if (objDT.Rows.Count > 0)
            {
                sbHostlers.Append("<div id='tblReport' style='background-color:White'>");
                sbHostlers.Append("<table width='95%' cellpadding='2' cellspacing='0'>");
                sbHostlers.Append("<tr><td align='center'>" + General.ReportHead("HOSTELERS LIST") + "</td></tr>");

                // The same objDT is filtered twice, once for each type, and drs is reused for the
                // staff selection below.
                DataRow[] drs = objDT.Select("hostlertype='S'");
                if (drs.Length > 0)
                {
                    sbHostlers.Append("<tr><td align='left' class='reportHeading2WithBackground'>Students List</td></tr>");
                    sbHostlers.Append("<tr><td valign='top'>");
                    sbHostlers.Append("<table width='100%' cellpadding='2' cellspacing='0'>");
                    sbHostlers.Append("<tr class='reportHeading2WithBackground'>");
                    sbHostlers.Append("<td class='headcellBorder'>Sl.No</td>");
                    sbHostlers.Append("<td class='headcellBorder' align='left'>Roll.No</td>");
                    sbHostlers.Append("<td class='headcellBorder' align='left'>Name</td>");
                    sbHostlers.Append("<td class='headcellBorder' align='left'>Semester</td>");
                    sbHostlers.Append("<td class='headcellBorder' align='left'>Branch</td>");
                    sbHostlers.Append("<td class='headcellBorder' align='left'>Hostel Name</td>");
                    sbHostlers.Append("<td class='headcellBorder' align='left'>Room.No</td>");
                    sbHostlers.Append("<td class='headcellBorder' align='left'>Student</br>Mobile</td>");
                    sbHostlers.Append("<td class='headcellBorder' align='left'>Parent</br>Mobile</td>");
                    sbHostlers.Append("</tr>");
                    // Students and staff keep separate serial counters, so each list starts at 1.
                    int sNo = 1;
                    foreach (DataRow objDR in drs)
                    {
                        sbHostlers.Append("<tr>");
                        sbHostlers.Append("<td class='cellBorder'>" + sNo + "</td>");
                        sbHostlers.Append("<td class='cellBorder' align='left'>" + objDR["code"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder' align='left'>" + objDR["hostlername"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder' align='left'>" + objDR["semestername"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder' align='left'>" + objDR["branch"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder' align='left'>" + objDR["hostelname"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder' align='left'>" + objDR["roomno"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder' align='left'>" + objDR["mobilenumber"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder' align='left'>" + objDR["fathermobilenumber"].ToString() + ", " + objDR["mothermobilenumber"].ToString() + "</td>");
                        sbHostlers.Append("</tr>");
                        sNo++;
                    }
                    sbHostlers.Append("</table>");
                    sbHostlers.Append("</td></tr>");
                }

                drs = objDT.Select("hostlertype='E'");
                if (drs.Length > 0)
                {
                    sbHostlers.Append("<tr><td align='left' class='reportHeading2WithBackground'>Staff List</td></tr>");
                    sbHostlers.Append("<tr><td valign='top'>");
                    sbHostlers.Append("<table width='100%' cellpadding='2' cellspacing='0'>");
                    sbHostlers.Append("<tr class='reportHeading2WithBackground'>");
                    sbHostlers.Append("<td class='headcellBorder'>Sl.No</td>");
                    sbHostlers.Append("<td class='headcellBorder' align='left'>Emp.Code</td>");
                    sbHostlers.Append("<td class='headcellBorder' align='left'>Name</td>");
                    sbHostlers.Append("<td class='headcellBorder' align='left'>Department</td>");
                    sbHostlers.Append("<td class='headcellBorder' align='left'>Hostel Name</td>");
                    sbHostlers.Append("<td class='headcellBorder' align='left'>Room.No</td>");
                    sbHostlers.Append("<td class='headcellBorder' align='left'>Mobile.No</td>");
                    sbHostlers.Append("</tr>");
                    int i = 1;
                    foreach (DataRow objDR in drs)
                    {
                        sbHostlers.Append("<tr>");
                        sbHostlers.Append("<td class='cellBorder'>" + i + "</td>");
                        sbHostlers.Append("<td class='cellBorder' align='left'>" + objDR["code"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder' align='left'>" + objDR["hostlername"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder' align='left'>" + objDR["semestername"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder' align='left'>" + objDR["hostelname"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder' align='left'>" + objDR["roomno"].ToString() + "</td>");
                        sbHostlers.Append("<td class='cellBorder' align='left'>" + objDR["mobilenumber"].ToString() + "</td>");
                        sbHostlers.Append("</tr>");
                        i++;
                    }
                    sbHostlers.Append("</table>");
                    sbHostlers.Append("</td></tr>");
                }
                sbHostlers.Append("</table>");
                sbHostlers.Append("</div>");
            }
            else
            {
                sbHostlers.Append("<span class='style24'>No data found !</span>");
            }
        }
        else
        {
            sbHostlers.Append("<span class='style24'>Error while getting data !</span>");
        }
        return sbHostlers.ToString();
    }

    /// <summary>
    /// Hides the base Profile property with a version that casts the context profile to
    /// DefaultProfile. The cast throws if the profile is of another type.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Hides the base ApplicationInstance and returns the HttpApplication of the current context
    /// unchanged.
    /// </summary>
    protected new global::System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }


}
