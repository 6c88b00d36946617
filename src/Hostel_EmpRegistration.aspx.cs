/*
 * Lets staff view, add and remove employees' hostel subscriptions through Ajax calls that each
 * return an HTML fragment for client script to insert. Page_Load registers the class for Ajax,
 * keeps the query-string type in a hidden field and makes the master page's body onload fetch the
 * hostel, room, subscription, department and designation fragments in that order. Selects built
 * here carry onchange handlers that chain these calls: picking a hostel refreshes rooms and
 * subscriptions, picking a room refreshes subscriptions, and picking a department or designation
 * refreshes the list of unsubscribed employees. Before saving, checkOccupancy compares room
 * capacity with current and new occupants. saveEmployeeSubscriptions then packs the chosen
 * employees into a DataTable for the data layer, and deleteEmployeeSubscriptions passes its
 * arguments straight to the data layer.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data;
using NsCAPDAL;
using Ajax;

public partial class Hostel_EmpRegistration : System.Web.UI.Page
{
    /// <summary>
    /// Shared only by FillHostels and FillHostelRooms; every other method creates its own
    /// data-access object.
    /// </summary>
    CAPStoresDAL storDal = new CAPStoresDAL();
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registration is what lets client script call the [AjaxMethod] members below.
        Utility.RegisterTypeForAjax(typeof(Hostel_EmpRegistration));
        // The query-string type is read only on the first request; the hidden field carries it on
        // later postbacks.
        if (!IsPostBack)
        {
            if (Request.QueryString["type"] != null)
            {
                hdnType.Value = Request.QueryString["type"];
            }
        }

        HtmlGenericControl MasterBody = (HtmlGenericControl)Master.FindControl("MasterBody");
        // The order matters to the page: the room and subscription fragments read the hostel
        // select, so hostels are requested first.
        MasterBody.Attributes.Add("onload", "getHostels(); getHostelRooms() ;getHostelSubscriptions();getDepartments(); getDesignations()");
    }

    [AjaxMethod]
    public string FillHostels()
    {
        StringBuilder strHostels = new StringBuilder();

        // Changing the hostel refreshes rooms and subscriptions together, so both always follow
        // the selected hostel.
        strHostels.Append("<select id='ddlHostel' onchange='getHostelRooms();getHostelSubscriptions()'>");
        DataTable dt = storDal.GetHostelsList();
        foreach (DataRow dr in dt.Rows)
        {
            // Option text is the upper-cased name plus the type in brackets, e.g. name "north",
            // type "Boys" gives "NORTH (Boys )".
            strHostels.Append("<option value='" + dr["HostelId"].ToString() + "'>" + dr["HostelName"].ToString().ToUpper() + " (" + dr["HostelType"].ToString() + " )</option>");
        }
        strHostels.Append("</select>");

        return strHostels.ToString();
    }

    [AjaxMethod]
    public string FillHostelRooms(int hostelId)
    {
        StringBuilder strHostelRooms = new StringBuilder();

        strHostelRooms.Append("<select id='ddlRoom' onchange='getHostelSubscriptions()'>");
        // A hostel ID of zero or less skips the data layer and returns an empty select.
        if (hostelId > 0)
        {
            DataTable dt = storDal.GetHostelRooms(hostelId);
            foreach (DataRow dr in dt.Rows)
            {
                // The room number is both value and text; only the text is upper-cased.
                strHostelRooms.Append("<option value='" + dr["RoomNo"].ToString() + "'>" + dr["RoomNo"].ToString().ToUpper() + "</option>");
            }
        }
        strHostelRooms.Append("</select>");
        return strHostelRooms.ToString();
    }
    [AjaxMethod]
    public string getHostelSubscriptions(int HostelId, string RoomId)
    {
        CAPStoresDAL stor = new CAPStoresDAL();
        DataTable dtSubscriptions = stor.GetEmployees_HostelSubscribed(HostelId, RoomId);

        StringBuilder strhtml = new StringBuilder();
        // Delete starts disabled and the remarks box and its label start hidden; row checkboxes
        // call showDelete in client script to change that.
        strhtml.Append("<table><tr><td><input type='button' id='btnNew' value=' New ' class='buttonStyle' onclick='showEmpPopup()' /></td><td><input type='button' id='btnDel' class='buttonStyle' value=' Delete ' onclick='deleteEmpSubscription()' disabled='disable'></td><td><label id='lblRemarks' style='display:none'>Remarks : </label><textarea type='text' id='txtRemarks'  title='Remarks' style='display:none;'  ></textarea></td></tr></table>");
        strhtml.Append("<table width='50%' class='tbl' id='tblSubscriptions'>");
        strhtml.Append("<tr>");
        strhtml.Append("<th><input type='checkbox' id='chkHead' onclick='checkItems(this)'></th>");
        strhtml.Append("<th>Emp Code</th>");
        strhtml.Append("<th>Emp Name</th>");
        strhtml.Append("<th>Menu Type</th>");
        strhtml.Append("<th>Amount</th>");
        strhtml.Append("<th>Subscription Date</th>");        
        strhtml.Append("</tr>");
        // A null or empty result gives one row spanning all six columns instead of employee rows.
        if (dtSubscriptions != null && dtSubscriptions.Rows.Count > 0)
        {
            foreach (DataRow dr in dtSubscriptions.Rows)
            {
                strhtml.Append("<tr>");
                // Each checkbox's value is the EmployeeId, so checked rows identify the employees
                // to unsubscribe.
                strhtml.Append("<td><input type='checkbox' class='itemStyle' onclick='showDelete()'  value=" + dr["EmployeeId"].ToString() + " /></td>");
                strhtml.Append("<td>" + dr["EmployeeCode"].ToString() + "</td>");
                strhtml.Append("<td>" + dr["EmployeeName"].ToString() + "</td>");
                strhtml.Append("<td>" + dr["MenuType"].ToString() + "</td>");
                strhtml.Append("<td>" + dr["Amount"].ToString() + "</td>");
                strhtml.Append("<td>" + dr["SubDate"].ToString() + "</td>");
                strhtml.Append("</tr>");
            }
        }
        else
        {
            strhtml.Append("<tr>");
            strhtml.Append("<td colspan='6'>Sorry. No subscriptions found.</td>");
            strhtml.Append("</tr>");
        }
        strhtml.Append("</table>");

        return strhtml.ToString();
    }

    [AjaxMethod]
    public string getDepartments()
    {
        StringBuilder strDepts = new StringBuilder();
        DataTable dtDepartments = new DataTable();
        CAPAdminDAL admDal = new CAPAdminDAL();

        dtDepartments = admDal.GetDepartments(0);

        // There is no "All" entry here, so the first department is selected by default.
        strDepts.Append("<select id='ddlDept' style='width:auto' onchange='getEmployeesNotSubscribed()'>");
        for (int i = 0; i < dtDepartments.Rows.Count; i++)
        {
            strDepts.Append("<option value='" + dtDepartments.Rows[i]["DepartmentId"] + "'>" + dtDepartments.Rows[i]["DepartmentCode"] + "</option>");
        }
        strDepts.Append("</select>");

        return strDepts.ToString();
    }

    [AjaxMethod]
    public string getDesignations()
    {
        StringBuilder strDesigs = new StringBuilder();
        DataTable dtDesignations = new DataTable();
        CAPAdminDAL admDal = new CAPAdminDAL();

        dtDesignations = admDal.GetDesignations(0);

        // The leading "-All-" option has value 0, the same value getEmployeesNotSubScribed treats
        // as "no designation filter" when deciding whether to hide the column.
        strDesigs.Append("<select id='ddlDesig' style='width:auto' onchange='getEmployeesNotSubscribed()' ><option value='0' >-All-</option>");
        for (int i = 0; i < dtDesignations.Rows.Count; i++)
        {
            strDesigs.Append("<option value='" + dtDesignations.Rows[i]["DesignationId"] + "'>" + dtDesignations.Rows[i]["Designation"] + "</option>");
        }
        strDesigs.Append("</select>");

        return strDesigs.ToString();
    }

    [AjaxMethod]
    public string getEmployeesNotSubScribed(int deptId, int desigId)
    {
        StringBuilder strEmployees = new StringBuilder();
        CAPEmpDAL empDal = new CAPEmpDAL();

        DataTable dtEmployees = empDal.getEmployeesNotSubScribedForHostel(deptId, desigId);

        if (dtEmployees != null)
        {
            strEmployees.Append("<table width='100%' class='tbl' cellspacing='0' id='tblUnSub_Employees'>");
            strEmployees.Append("<tr align='left'><th>&nbsp;</th><th nowrap='nowrap'>Emp. Code</th><th nowrap='nowrap'>Employee Name</th>");
            string strStyleDept = "";
            string strStyleDesig = "";
            // A positive department ID hides the Department column; the same style string is
            // applied to header and cells so columns stay aligned.
            if (deptId > 0)
                strStyleDept = "style='display:none'";
            strEmployees.Append("<th " + strStyleDept + ">Department</th>");
            if (desigId > 0)
                strStyleDesig = "style='display:none'";
            strEmployees.Append("<th " + strStyleDesig + ">Designation</th>");
            strEmployees.Append("<th>Menu Type</th>");
            strEmployees.Append("</tr>");
            foreach (DataRow drEmp in dtEmployees.Rows)
            {
                strEmployees.Append("<tr>");
                strEmployees.Append("<td><input type='checkbox' value=" + drEmp["EmployeeId"].ToString() + " /></td>");
                strEmployees.Append("<td>" + drEmp["EmployeeCode"].ToString() + "</td>");
                strEmployees.Append("<td>" + drEmp["EmployeeName"].ToString() + "</td>");
                strEmployees.Append("<td " + strStyleDept + ">" + drEmp["DepartmentName"].ToString() + "</td>");
                strEmployees.Append("<td " + strStyleDesig + ">" + drEmp["Designation"].ToString() + "</td>");
                // Radio group names include the employee code, e.g. "mtype_E12", so each row gets
                // its own Veg/Non-Veg choice, with Veg checked.
                strEmployees.Append("<td nowrap='nowrap'><input type='radio' name='mtype_" + drEmp["EmployeeCode"].ToString() + "' id='rad_veg' value='Veg' checked='true' />Veg <input type='radio' name='mtype_" + drEmp["EmployeeCode"].ToString() + "' id='rad_nonveg' value='Non-Veg' />Non-Veg</td>");
              
                strEmployees.Append("</tr>");

            }

            strEmployees.Append("</table>");
        }
        else
        {
            // Only a null table reaches this message; an empty table still yields the header row
            // alone.
            strEmployees.Append("<span class='style24'>No data found !</span>");
        }

        return strEmployees.ToString();
    }

    [AjaxMethod]
    public string checkOccupancy(int HostelId, string RoomNo, int NewSubscriptions)
    {
        CAPStoresDAL stor = new CAPStoresDAL();
        int RoomCapacity = 0;
        int RoomOccupants = 0;
        StringBuilder strHtml = new StringBuilder();

        // An empty returned string means success; capacity and current occupants come back through
        // the out parameters.
        string strError = stor.checkRoomOccupancy(HostelId, RoomNo, out RoomCapacity, out RoomOccupants);

        if (strError == string.Empty)
        {
            // Example: capacity 4, occupants 3, new 2 gives available 1 and remaining -1, so the
            // message reports "Availability : 1 nos"; any remaining space of zero or more returns
            // an empty string.
            int AvailableSpace = RoomCapacity - RoomOccupants;
            int remainingSpace = RoomCapacity - (RoomOccupants + NewSubscriptions);

            if (remainingSpace < 0)
            {
                strHtml.Append("Msg: Not enough space. Availability : " + AvailableSpace + " nos . Do you want to continue?");
            }
        }
        else
        {
            strHtml.Append(strError);
        }
        return strHtml.ToString();
    }
    [AjaxMethod]
    public string saveEmployeeSubscriptions(int HostelId, string RoomId, string[] EmpIds, double Amount, string[] MenuType, string SubDate)
    {
        CAPEmpDAL empdal = new CAPEmpDAL();

        // One row per selected employee, in the column layout handed to
        // InsertEmployeeSubscriptions_Hostel.
        DataTable dtEmp = new DataTable();
        dtEmp.Columns.Add("EmployeeId", typeof(int));
        dtEmp.Columns.Add("CautionDeposit", typeof(double));
        dtEmp.Columns.Add("CautionDepositPaid", typeof(double));
        dtEmp.Columns.Add("RoomNo", typeof(string));
        dtEmp.Columns.Add("MenuType", typeof(string));
        dtEmp.Columns.Add("Amount", typeof(double));
        dtEmp.Columns.Add("DOJ", typeof(string));
        dtEmp.Columns.Add("HostelId", typeof(Int16));



        // An empty date means today in Indian time as dd-MMM-yyyy; any other value goes through
        // General.DateConversion.
        if (SubDate == string.Empty)
            SubDate = General.ConvertUTCTimeToIndianTime().ToString("dd-MMM-yyyy");
        else
            SubDate = General.DateConversion(SubDate);
        DataRow drEmp = null;
        // MenuType is read by the same index as EmpIds, so it must have at least as many entries.
        for (int row = 0; row < EmpIds.Length; row++)
        {

            drEmp = dtEmp.NewRow();
            // The string ID is converted to the int column type on assignment; non-numeric text
            // throws.
            drEmp["EmployeeId"] = EmpIds[row];
            // Caution deposit fields are always stored as zero from this page.
            drEmp["CautionDeposit"] = 0;
            drEmp["CautionDepositPaid"] = 0;
            drEmp["RoomNo"] = RoomId;
            drEmp["MenuType"] = MenuType[row];
            // Every employee in the batch gets the same amount and date.
            drEmp["Amount"] = Amount;
            drEmp["DOJ"] = SubDate;
            // The int hostel ID is stored in an Int16 column.
            drEmp["HostelId"] = HostelId;
            dtEmp.Rows.Add(drEmp);
        }

        // Whatever string the data layer returns goes back to the client unchanged.
        return empdal.InsertEmployeeSubscriptions_Hostel(HostelId, RoomId, dtEmp);
    }
    [AjaxMethod]
    public string deleteEmployeeSubscriptions(string EmpIds, string Hostel, string Room,string Remarks)
    {
        CAPEmpDAL empdal = new CAPEmpDAL();

        // Unlike the save call, employee IDs arrive here as one string and are passed on as is.
        return empdal.UnsubscribeEmployees_Hostel(EmpIds, Hostel, Room, Remarks);
    }
}
