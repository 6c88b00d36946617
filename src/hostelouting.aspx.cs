/*
 * Builds the hostel outing screen's HTML through Ajax calls and records outings, returns and
 * deletions through CAPStoresDAL. ShowOutings renders one of two lists. Type "N" is a selectable
 * list of rows whose SerialNo is null or zero. Type "R" is a list of outings with a positive
 * serial and no return date. The client posts the chosen "N" rows to SaveOutings, which stores
 * them and answers with printable gate passes built by GenerateGatePass. DeleteOuting and
 * UpdateOutingRetirn act on one outing, identified by the serial number that ShowOutings writes
 * into each "R" row's links.
 */
using System; 
using System.Data;
using System.Text;
using System.Web;
using Ajax;
using NsCAPDAL;

public partial class Hostel_hostelouting : System.Web.UI.Page
{
    /// <summary>
    /// Shared by every data-access method, but each one assigns a new CAPStoresDAL to it before
    /// use, so nothing read through it carries from one call to the next.
    /// </summary>
    private CAPStoresDAL objDal = new CAPStoresDAL();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registers this page type with the Ajax library so client script can call the
        // [AjaxMethod] members below; it runs on every load, postbacks included.
        Utility.RegisterTypeForAjax(typeof(Hostel_hostelouting));
    }

    #region Ajax Methods
    /// <summary>
    /// Returns an HTML fragment rather than data, shaped by transType, which must be a
    /// one-character string because char.Parse throws on anything else before the query runs. A
    /// null table gives a database-error message and zero rows give "No students". If rows exist
    /// but none pass the filter below, only the header row is returned.
    /// </summary>
    [AjaxMethod]
    public string ShowOutings(int courseId, int branchId, int semesterId, int section,
        string transType,string rollno)
    {
        StringBuilder s = new StringBuilder();
        objDal = new CAPStoresDAL();
        DataTable dt = objDal.GetHostelOutings(courseId,branchId,semesterId,section,char.Parse(transType),rollno);
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                // In "N" mode a block of shared inputs comes first: its 'tralldata' rows start
                // hidden, the checkbox calls onCheckAll, and each shared input passes its column
                // position to fillAllData (1 Date, 2 Permission, 3 Reason, 4 Expected Return, 5
                // Outing to).
                if (transType== "N")
                {
                    s.Append("<table width='100%' cellpadding='2' cellspacing='0' id='tblall'>");
                    s.Append("<tr>");
                    s.Append("<td colspan='5' align='left'><input type='checkbox' onclick='onCheckAll(this)'/>Outing all students</td>");
                    s.Append("</tr>");

                    s.Append("<tr name='tralldata' style='display:none'>");
                    s.Append("<td><b>Date</b></td>");
                    s.Append("<td><b>Permission By</b></td>");
                    s.Append("<td><b>Reason</b></td>");
                    s.Append("<td><b>Expected Return</b></td>");
                    s.Append("<td><b>Outing to</b></td>");
                    s.Append("</tr>");
                    s.Append("<tr name='tralldata' style='display:none'>");
                    s.Append("<td><input type='text' class='datePicker' id='txtodate' onchange='fillAllData(1)'/></td>");
                    s.Append("<td>");
                    s.Append("<select id='ddlpermission' onchange='fillAllData(2)'>");
                    // Same P, H and A codes as the per-student selects below; SaveOutings stores
                    // whichever code arrives in its PermissionGiven column.
                    s.Append("<option value='P'>Principal</option>");
                    s.Append("<option value='H'>HOD</option><option value='A'>AO</option>");
                    s.Append("</select>");
                    s.Append("</td>");
                    s.Append("<td><textarea rows='3' cols='30' id='txtreason' onchange='fillAllData(3)'></textarea></td>");
                    s.Append("<td><input type='text' class='datePicker' id='txtrdate' onchange='fillAllData(4)'/></td>");
                    s.Append("<td>");
                    s.Append("<select id='ddloutingto' onchange='fillAllData(5)'>");
                    s.Append("<option value='L'>Local</option>");
                    s.Append("<option value='H'>Home</option>");
                    s.Append("</select>");
                    s.Append("</td>");
                    s.Append("</tr>");

                    s.Append("<tr><td align='left' colspan='5'><input type='button' value='Save' class='buttonStyle' onclick='onOutingSaveClick()'/></td></tr>");

                    s.Append("</table>");
                }
                s.Append("<table width='100%' class='popupTable' cellpadding='2' cellspacing='0' id='tblStudents'>");
                s.Append("<tr class='gvHeaderStyle'>");
                s.Append("<td>Sl.No</td>");
                s.Append("<td>Roll.No</td>");
                s.Append("<td>Student Name</td>");                
                s.Append("<td>Outing Date</td>");
                s.Append("<td>Permission<br/>Given By</td>");
                s.Append("<td>Reason</td>");
                s.Append("<td>Expected<br/>Return Date</td>");
                // Header width depends on mode, and the row markup below must match it: 7 common
                // columns plus Outing to gives 8 for "N", plus Return Date, Return and Delete
                // gives 10 for "R".
                if (transType== "N")
                {
                    s.Append("<td>Outing to</td>");
                }
                if (transType == "R")
                {
                    s.Append("<td>Return<br/>Date</td>");
                    s.Append("<td>Return</td>");
                    s.Append("<td>Delete</td>");
                }
                s.Append("</tr>");

                // slno counts only rows actually written, so the visible numbering stays 1, 2, 3
                // even when rows are skipped.
                int slno = 1;int serialno;DateTime expectedReturn;
                foreach (DataRow dr in dt.Rows)
                {
                    // A null SerialNo is treated as 0.
                    serialno = 0;
                    if (dr["SerialNo"] != DBNull.Value)
                    {
                        serialno = Convert.ToInt32(dr["SerialNo"]);
                    }
                    // In "N" mode only serial 0 rows appear; in "R" mode only rows with a positive
                    // serial and an empty ReturnDate, where a null converts to an empty string.
                    // Example: serial 7 with no return date shows under "R" and is hidden under
                    // "N".
                    if ((transType == "N" && serialno==0) ||
                         (transType=="R" && serialno>0 && dr["ReturnDate"].ToString() == string.Empty))
                    {
                        if (transType == "N")
                        {
                            // Here serialno is always 0, so every row is named '0'. The student id
                            // rides in the checkbox name and the parent mobile number in the roll
                            // cell's name, attribute-encoded, for the client script to read.
                            s.Append("<tr name='" + serialno + "'>");

                            s.Append("<td nowrap='nowrap'>" + slno + ".&nbsp;<input type='checkbox' name='" + HttpUtility.HtmlAttributeEncode(dr["StudentId"].ToString()) + "'/></td>");
                            s.Append("<td name='" + HttpUtility.HtmlAttributeEncode(dr["ParentMobile"].ToString()) + "'>" + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td>");
                            s.Append("<td>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td>");
                            s.Append("<td><input type='text' class='datePicker'/></td>");
                            s.Append("<td>");
                            s.Append("<select><option value='P'>Principal</option>");
                            s.Append("<option value='H'>HOD</option><option value='A'>AO</option></select>");
                            s.Append("</td>");
                            s.Append("<td><textarea rows='3' cols='30'></textarea></td>");
                            s.Append("<td><input type='text' class='datePicker'/></td>");
                            s.Append("<td nowrap='nowrap'>");
                            s.Append("<select>");
                            s.Append("<option value='L'>Local</option>");
                            s.Append("<option value='H'>Home</option>");
                            s.Append("</select>");
                            s.Append("</td>");
                            s.Append("</tr>");
                        }
                        else if (transType == "R" && dr["ReturnDate"].ToString() == string.Empty)
                        {
                            // Convert.ToDateTime throws on a null ExpectedReturn, and with no
                            // try/catch in this method such a row fails the whole call.
                            expectedReturn = Convert.ToDateTime(dr["ExpectedReturn"]);

                            s.Append("<tr name='"+serialno+"'>");
                            // Marks the serial cell name='red' when the time from
                            // General.ConvertUTCTimeToIndianTime is later than the expected
                            // return; otherwise the name is empty.
                            if (General.ConvertUTCTimeToIndianTime() > expectedReturn)
                            {
                                s.Append("<td name='red'>" + slno + "</td>");
                            }
                            else
                            {
                                s.Append("<td name=''>" + slno + "</td>");
                            }
                            s.Append("<td>" + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td>");
                            s.Append("<td>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td>");
                            // Format dd.MM.yyyy hh:mm tt gives day.month.year with a 12-hour clock
                            // and an AM/PM marker.
                            s.Append("<td>" + Convert.ToDateTime(dr["OutingDate"]).ToString("dd.MM.yyyy hh:mm tt") + "</td>");
                            s.Append("<td>" + HttpUtility.HtmlEncode(dr["PermittedBy"].ToString()) + "</td>");
                            s.Append("<td>" + HttpUtility.HtmlEncode(dr["Remarks"].ToString()) + "</td>");
                            s.Append("<td>" + expectedReturn.ToString("dd.MM.yyyy hh:mm tt") + "</td>");
                            // The input id embeds the serial, e.g. serial 42 gives
                            // txtreturn_42_date, pairing the input with this row's Return link.
                            s.Append("<td><input type='text' class='datePicker' id='txtreturn_"+serialno+"_date'/></td>");
                            // Roll number and name are JavaScript-string encoded first, then
                            // attribute encoded, because the text sits in a single-quoted JS
                            // literal inside a double-quoted onclick attribute; the browser undoes
                            // the attribute encoding before the script parses the literal.
                            s.Append("<td><span class='spanLink' onclick=\"onOutingReturnClick(" + serialno + ",'" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["RollNo"].ToString() + ", " + dr["StudentName"].ToString())) + "')\">Return</span></td>");
                            s.Append("<td><span class='spanLink' onclick='onOutingDeleteClick(" + serialno + ")'>Delete</span></td>");
                            s.Append("</tr>");
                        }
                        slno++;
                    }
                }
                s.Append("</table>");
                // "N" mode repeats the Save button below the table; both buttons call
                // onOutingSaveClick.
                if (transType == "N")
                {
                    s.Append("<br/><input type='button' value='Save' class='buttonStyle' onclick='onOutingSaveClick()'/>");
                }
            }
            else
            {
                s.Append("<span class='style24'>No students</span>");
            }
        }
        else
        {
            s.Append("<span class='style24'>Sorry, database error</span>");
        }
        return s.ToString();
    }

    /// <summary>
    /// Takes parallel arrays, one entry per selected student, read together at the same index; a
    /// shorter array throws IndexOutOfRangeException, which the catch turns into an error message.
    /// On success the result is the gate-pass HTML; on any failure it is replaced by one encoded
    /// error span.
    /// </summary>
    [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    public string SaveOutings(int[] arrStudentId, string[] arrOutingDate, string[] arrPermissionGiven, string[] arrRemarks,
        string[] arrExpectedReturn,string[] arrStudentName, string[] arrParentMobileNo, string[] arrRollNo,
        int courseid, int branchid, int semesterid,string rollno,string[] arroutingtype)
    {

        string s = string.Empty;
        StringBuilder o = new StringBuilder();
        try
        {
            // Each date arrives as a 10-character date, one separator character, then the time.
            // For a 19-character input, characters 0 to 9 go through General.DateConversion,
            // character 10 is dropped, and characters 11 to 18 are appended after a space. Inputs
            // shorter than 11 characters throw and are caught below.
            int i;string d;
            for (i = 0; i < arrOutingDate.Length; i++)
            {
                d = arrOutingDate[i].Substring(0, 10);
                d = General.DateConversion(d);
                d = d + " " + arrOutingDate[i].Substring(11);
                // The converted text overwrites the caller's array element, so GenerateGatePass
                // later prints these rewritten values as the time out.
                arrOutingDate[i] = d;

                d = arrExpectedReturn[i].Substring(0, 10);
                d = General.DateConversion(d);
                d = d + " " + arrExpectedReturn[i].Substring(11);
                arrExpectedReturn[i] = d;
            }
            DataTable dt = new DataTable();
            dt.Columns.Add("SerialNo", typeof(int));
            dt.Columns.Add("StudentId", typeof(int));
            dt.Columns.Add("OutingDate", typeof(DateTime));
            dt.Columns.Add("PermissionGiven", typeof(char));
            dt.Columns.Add("Remarks", typeof(string));
            dt.Columns.Add("ExpectedReturn", typeof(DateTime));
            dt.Columns.Add("ReturnDate", typeof(DateTime));
            dt.Columns.Add("OutingType", typeof(char));

            for (i = 0; i < arrStudentId.Length; i++)
            {
                DataRow dr = dt.NewRow();
                dr["StudentId"] = arrStudentId[i];
                // Strings put into the DateTime and char columns are converted by the DataTable; a
                // value that cannot be converted throws and is reported through the catch.
                dr["OutingDate"] = arrOutingDate[i];
                dr["PermissionGiven"] = arrPermissionGiven[i];
                dr["Remarks"] = arrRemarks[i];
                dr["ExpectedReturn"] = arrExpectedReturn[i];
                dr["OutingType"] = arroutingtype[i];
                dt.Rows.Add(dr);
            }
            objDal = new CAPStoresDAL();
            // An empty string from SaveHostelOutings means success; any other text is treated as
            // the error message, and no gate passes are built.
            s = objDal.SaveHostelOutings(dt);
            if (s == string.Empty)
            {
                // GenerateGatePass re-reads the students by course, branch, semester and roll
                // number, and sets s through its out parameter, so s now carries its error.
                o.Append(GenerateGatePass(courseid, branchid, semesterid, rollno,
                    arrStudentId, arrOutingDate, arrRemarks,arroutingtype,out s));
                
                if (s == string.Empty)
                {
                    string[] sMessages = new string[arrStudentId.Length];
                    for (i = 0; i < arrStudentId.Length; i++)
                    {

                        if (arrParentMobileNo[i] != string.Empty)
                        {

                            sMessages[i] = "Dear parent, your ward (" + arrStudentName[i] +
                                ") has been given outing permission (" + arrRemarks[i] + ") from " +
                                arrOutingDate[i] + " to " + arrExpectedReturn[i];
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception, whether from parsing, building rows or the data layer, becomes the
            // message shown to the user.
            s = ex.Message;
        }
        if (s != string.Empty)
        {
            // A fresh builder discards any gate-pass HTML already appended, so a gate-pass error
            // after a successful save still returns only the error span.
            o = new StringBuilder();
            o.Append("<span class='style24'>Error:" + HttpUtility.HtmlEncode(s) + "</span>");
        }
        return o.ToString();
    }


    /// <summary>
    /// Builds one printable pass per student id, in ArrStudentId order, from a single student
    /// query; ArrOutTime, ArrRemarks and ArrOutingType are read at the same position as the id.
    /// Errors come back through Error along with whatever HTML was built so far. A null student
    /// table yields an empty string and no error.
    /// </summary>
    private string GenerateGatePass(int CourseId, int BranchId, int SemesterId,string RollNo,int[] ArrStudentId,string[] ArrOutTime,string[] ArrRemarks,string[] ArrOutingType,out string Error)
    {
        Error = string.Empty;
        StringBuilder sb = new StringBuilder();
        try
        {
            objDal = new CAPStoresDAL();
            DataTable dtStudent = objDal.GetHostelStudents(CourseId,BranchId,SemesterId,RollNo);
            if (dtStudent != null)
            {
                sb.Append("<div id='tblReport' style='background-color:White'>");
                // pageno alternates 1, 2, 1, 2 over the passes actually printed, and only the
                // second of each pair gets page-break-after, so two 145mm-high passes share a
                // sheet. Example: three found students print as 1, 2 (break), 1.
                int pageno = 1;
                for (int s = 0; s < ArrStudentId.Length; s++)
                {
                    // The filter text is built from the integer id, e.g. "studentid=15"; ids
                    // missing from the query result return an empty array and are skipped.
                    DataRow[] studRow = dtStudent.Select("studentid=" + ArrStudentId[s]);
                    if (studRow.Length > 0)
                    {
                        sb.Append("<center><div style='width:210mm;height:145mm;" + (pageno == 2 ? "page-break-after:always" : string.Empty) + "'>");
                        sb.Append("<table  cellpadding='2' cellspacing='0' width='100%'>");
                        sb.Append("<tr><td align='center' class='reportMainHeading'>" + General.CollegeName + "</td></tr>");
                        sb.Append("<tr><td align='center' class='reportHeading2'>" + General.CollegeAddress + "</td></tr>");
                        sb.Append("<tr><td align='center' class='reportHeading2'>" + General.CollegePhoneNo + "</td></tr>");
                        sb.Append("<tr><td align='center' class='reportHeading1'><u>HOSTEL OUT PASS</u></td></tr>");
                        sb.Append("<tr><td>&nbsp;</td></tr>");
                        sb.Append("<tr><td valign='top'>");
                        sb.Append("<table width='95%' cellpadding='2' cellspacing='0'>");
                        sb.Append("<tr>");
                        sb.Append("<td align='left'>Outing Type</td>");
                        sb.Append("<td>:</td>");
                        // Any code other than "L" prints as Home.
                        sb.Append("<td align='left'>" + (ArrOutingType[s]=="L"? "Local" : "Home") + "</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td align='left'>Name of the student</td>");
                        sb.Append("<td>:</td>");
                        sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(studRow[0]["studentname"].ToString()) + "</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td align='left'>Branch</td>");
                        sb.Append("<td>:</td>");
                        sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(studRow[0]["Branch"].ToString()) + "</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td align='left'>Roll.No</td>");
                        sb.Append("<td>:</td>");
                        sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(studRow[0]["rollno"].ToString()) + "</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td align='left'>Room.No</td>");
                        sb.Append("<td>:</td>");
                        // Room.No shows the hostel name and room number joined by a comma.
                        sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(studRow[0]["hostelname"].ToString()) + ", " + HttpUtility.HtmlEncode(studRow[0]["roomno"].ToString()) + "</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td align='left'>Name of the parent</td>");
                        sb.Append("<td>:</td>");
                        sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(studRow[0]["FatherName"].ToString()) + "</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td align='left'>Parent mobile</td>");
                        sb.Append("<td>:</td>");
                        sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(studRow[0]["FatherMobileNumber"].ToString()) + "</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td align='left'>Address</td>");
                        sb.Append("<td>:</td>");
                        sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(studRow[0]["PermanentAddress"].ToString()) + "</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td align='left'>Time out</td>");
                        sb.Append("<td>:</td>");
                        // Coming from SaveOutings, this is the converted outing date string, not
                        // the raw client value.
                        sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(ArrOutTime[s]) + "</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td align='left'>Time in</td>");
                        sb.Append("<td>:</td>");
                        // Time in has only its label; the value cell is printed blank.
                        sb.Append("<td align='left'>&nbsp;</td>");
                        sb.Append("</tr>");
                        sb.Append("<tr>");
                        sb.Append("<td align='left'>Purpose</td>");
                        sb.Append("<td>:</td>");
                        sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(ArrRemarks[s]) + "</td>");
                        sb.Append("</tr>");
                        sb.Append("</table>");
                        sb.Append("</td></tr>");
                        sb.Append("<tr><td style='height:10mm'>&nbsp;</td></tr>");
                        sb.Append("<tr><td valign='top'>");
                        sb.Append("<table width='95%' cellpadding='2' cellspacing='0'>");
                        sb.Append("<tr>");
                        sb.Append("<td style='width:33%' align='left' class='reportHeading2'>Signature of the Parent</td>");
                        sb.Append("<td style='width:33%' align='center' class='reportHeading2'>Signatur of the Student</td>");
                        sb.Append("<td align='right' class='reportHeading2'>Signature of Hostel I/C</td>");
                        sb.Append("</tr>");
                        sb.Append("</table>");
                        sb.Append("</td></tr>");
                        sb.Append("</table>");
                        sb.Append("</div></center>");
                        if (pageno == 2)
                        {
                            pageno = 1;
                        }
                        else
                        {
                            pageno++;
                        }
                    }
                }
                sb.Append("</div>");
            }
        }
        catch (Exception ex)
        {
            Error = ex.Message;
        }
        return sb.ToString();
    }

    /// <summary>
    /// Passes the serial number from a row's Delete link to the data layer and returns its text
    /// unchanged.
    /// </summary>
    [AjaxMethod]
    public string DeleteOuting(int serialNo)
    {
        objDal = new CAPStoresDAL();
        return objDal.DeleteHostelOuting(serialNo);
    }

    /// <summary>
    /// Applies the same split as SaveOutings to the return date: the first 10 characters are
    /// converted, the separator is dropped and the time is kept. It then stores the result for the
    /// given serial. Returns the data layer's text, or the exception message when parsing or the
    /// update fails.
    /// </summary>
    [AjaxMethod]
    public string UpdateOutingRetirn(int serialNo,string returnDate)
    {

        objDal = new CAPStoresDAL();
        string Error = string.Empty;
        try
        {
            string d = returnDate.Substring(0, 10);
            d = General.DateConversion(d);
            returnDate = d + " " + returnDate.Substring(11);

            Error = objDal.UpdateHostelOutingReturn(serialNo,returnDate);
        }
        catch (Exception ex)
        {
            Error = ex.Message;
        }
        return Error;
    }
    #endregion
}
