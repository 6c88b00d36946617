/*
 * Builds an HTML report of hostel de-registrations in a date range and returns it as a string to
 * client script through an AJAX method. The page registers itself with the Ajax library on each
 * load so the browser can call ShowReport. ShowReport converts both dates, fetches one DataSet
 * holding a student table and an employee table, and writes them as two sections of a single HTML
 * table wrapped in a div. When the DataSet is null or does not hold exactly two tables, only an
 * error span is returned.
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
using System.Text;
using NsCAPDAL;
using Ajax;

public partial class Hostel_DeregisteredStudents : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registration runs on every request, postbacks included, so the client proxy for
        // ShowReport is present whenever the page is rendered.
        Utility.RegisterTypeForAjax(typeof(Hostel_DeregisteredStudents));

    }

    [AjaxMethod()]
    public string ShowReport(string fromDate, string toDate)
    {
        StringBuilder sb = new StringBuilder();

        NsCAPDAL.CAPStoresDAL objstor = new NsCAPDAL.CAPStoresDAL();
        
        // Both dates pass through General.DateConversion before they reach the data layer, so the
        // client sends them in whatever form that helper accepts.
        fromDate = General.DateConversion(fromDate);
        toDate = General.DateConversion(toDate);
        DataTable dtStudents = null;
        DataTable dtEmployees = null;

        DataSet dsHostelAdjustments = objstor.GetHostelDeRegisteredStudentsList( fromDate, toDate);

        // Table order matters here: index 0 is read as students and index 1 as employees, and any
        // other table count falls through to the database error message.
        if (dsHostelAdjustments != null && dsHostelAdjustments.Tables.Count == 2)
        {
            dtStudents = dsHostelAdjustments.Tables[0];
            dtEmployees = dsHostelAdjustments.Tables[1];

            sb.Append("<div id='tblReport' style='background-color:White'>");
            sb.Append(General.ReportHead("HOSTEL DE-REGISTERED STUDENTS LIST"));

            sb.Append("<table style='width:95%' cellspacing='0' cellpadding='2'>");
            sb.Append("<tr class='reportHeading2WithBackground' align='left'>");
            sb.Append("<td>Sl.No</td>");
            sb.Append("<td>Roll.No</td>");
            sb.Append("<td>Student Name</td>");
            sb.Append("<td>Room No</td>");            
            sb.Append("<td>Deregistered on</td>");
            sb.Append("<td>Remarks</td>");
            sb.Append("</tr>");

            // Serial numbers count from 1, so a list of three students is numbered 1, 2, 3.
            int i = 1;
            foreach (DataRow dr in dtStudents.Rows)
            {
                sb.Append("<tr align='left'>");
                    sb.Append("<td class='cellBorder'>" +i + "</td>");
                    // Each database value is HTML-encoded before it goes into a cell, so markup
                    // characters in names or remarks show as text.
                    sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["RoomNo"].ToString()) + "</td>");                    
                    sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["Date"].ToString()) + "</td>");
                    // The leading non-breaking space keeps the Remarks cell from being empty when
                    // the remark is blank.
                    sb.Append("<td class='cellBorder' align='left'>&nbsp;" + HttpUtility.HtmlEncode(dr["Remarks"].ToString()) + "</td>");
                sb.Append("</tr>");

                i++;
            }
            // An empty student table still produces the headings plus one message row, so the
            // employee section below always follows.
            if (dtStudents.Rows.Count == 0)
            {
                sb.Append("<tr class='reportData2' align='left'>");
                sb.Append("<td colspan='6'>Sorry! No data found.</td>");
                sb.Append("</tr>");
            }

            sb.Append("<tr class='reportHeading1' align='center'>");
            sb.Append("<td colspan='6' style='height:40px;'>HOSTEL DE-REGISTERED EMPLOYEE LIST </td>");
            sb.Append("</tr>");

            sb.Append("<tr class='reportHeading2WithBackground' align='left'>");
            sb.Append("<td>Sl.No</td>");
            sb.Append("<td>Employee Code</td>");
            sb.Append("<td>Employee Name</td>");
            sb.Append("<td>Hostel</td>");
            sb.Append("<td>Room No</td>");
            sb.Append("<td>Deregistered on</td>");
            sb.Append("<td>Remarks</td>");            
            sb.Append("</tr>");

            // Numbering restarts for employees, and after this loop i equals the employee row
            // count plus one.
            i = 1;
            foreach (DataRow dr in dtEmployees.Rows)
            {
                sb.Append("<tr align='left'>");
                    sb.Append("<td class='cellBorder'>" + i + "</td>");
                    sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["EmployeeCode"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["EmployeeName"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["Hostel"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["Room"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["Date"].ToString()) + "</td>");
                    sb.Append("<td class='cellBorder' align='left'>&nbsp;" + HttpUtility.HtmlEncode(dr["Remarks"].ToString()) + "</td>");                                       
                sb.Append("</tr>");

                i++;
            }
            if (dtEmployees.Rows.Count == 0)
            {
                sb.Append("<tr class='reportData2' align='left'>");
                sb.Append("<td colspan='6'>Sorry! No data found.</td>");
                sb.Append("</tr>");
            }

            sb.Append("</table>");

            sb.Append("</div>");

            // i is above 1 only when at least one employee row was written, so the utility buttons
            // are added when either section has data. For example, zero students and two employees
            // gives i = 3, and the buttons appear.
            if (i > 1 || dtStudents.Rows.Count > 0)
            {
                sb.Append("<br/>" + General.AppendUtilityButtons(true, ""));
            }
        }
        else
        {
            sb.Append("<span class='style24'>Sorry, database error !</span>");
        }

        return sb.ToString();
    }  
}
