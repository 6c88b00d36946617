/*
 * Hostel de-registration page whose methods are called from browser script through the Ajax
 * library. On the first load it sets the body's onload to _onBodyLoad. ShowStudentDetails returns
 * a form for one roll number with fee details, and its Submit button calls _onSubmit.
 * HostelDeRegistration saves a single de-registration. ShowHostelStudents lists a course, branch
 * and semester's hostel students with a checkbox, date and remarks per row. BulkDeRegistration
 * converts the dates and saves the rows in one data-layer call.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using NsCAPDAL;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Web.Services;
using System.Text;

public partial class deregistration : System.Web.UI.Page
{
    /// <summary>
    /// Each Ajax method assigns a fresh instance before using it.
    /// </summary>
    private CAPStoresDAL objStores;
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(deregistration));
        if (!IsPostBack)
        {
            HtmlGenericControl MasterBody = (HtmlGenericControl)Master.FindControl("MasterBody");
            // The check lets the page load without error when the master has no MasterBody
            // control.
            if (MasterBody != null)
            {
                MasterBody.Attributes.Add("onload", "_onBodyLoad()");
            }
        }
    }

    [Ajax.AjaxMethodAttribute]
    public string HostelDeRegistration(string rollNo,double returnAmount,string remarks,string deregdate)
    {
        objStores = new CAPStoresDAL();
        // A supplied date goes through DateConversion. An empty one becomes today's Indian date as
        // a two-digit day, three-letter month and four-digit year.
        if (deregdate != string.Empty)
        {
            deregdate = General.DateConversion(deregdate);
        }
        else
        {
            deregdate = General.ConvertUTCTimeToIndianTime().ToString("dd-MMM-yyyy");
        }
        return objStores.DeRegisterFromHostel(rollNo, returnAmount, remarks, deregdate);
    }

    [Ajax.AjaxMethodAttribute]
    public string ShowStudentDetails(string rollNo,bool AllowEdit)
    {
        StringBuilder sb = new StringBuilder();
        objStores = new CAPStoresDAL();
        string errorMessage = "";
        // An empty errorMessage means success. In that case the code expects Tables[0] to hold at
        // least one row and Tables[1] to exist, and any other message is shown as is.
        DataSet dsDetails = objStores.GetHostelFeePayments(rollNo, out errorMessage);
        if (errorMessage == "")
        {
            DataTable dtStudentDetails = dsDetails.Tables[0];
            DataTable dtPayments = dsDetails.Tables[1];
            DataRow drDetails = dtStudentDetails.Rows[0];
            // Students whose Hostler flag is false get only the "Not a hostel student" message.
            if (Convert.ToBoolean(drDetails["Hostler"]))
            {
                double commitAmount = Convert.ToDouble(drDetails["ActualAmount"]);
                sb.Append("<table width='75%' class='popupTable' cellspacing='0' cellpadding='2'>");
                sb.Append("<tr><td style='width:40%' align='right'>Name</td><td style='width:1%'>:</td><td align='left'>" + HttpUtility.HtmlEncode(drDetails["StudentName"].ToString()) + "</td></tr>");
                sb.Append("<tr><td align='right'>Branch</td><td>:</td><td align='left'>" + HttpUtility.HtmlEncode(drDetails["Branch"].ToString()) + "</td></tr>");
                sb.Append("<tr><td align='right'>Father Name</td><td>:</td><td align='left'>" + HttpUtility.HtmlEncode(drDetails["FatherName"].ToString()) + "</td></tr>");
                // The date box starts at today's Indian date in dd/MM/yyyy.
                sb.Append("<tr><td align='right'>Date</td><td>:</td><td align='left'><input type='text' value='" + General.ConvertUTCTimeToIndianTime().ToString("dd/MM/yyyy") + "' id='txtdate' class='datePicker'/></td></tr>");
                sb.Append("</table><br/>");
                sb.Append("<table width='75%' class='popupTable' cellspacing='0' cellpadding='2'>");
                sb.Append("<tr><td style='width:40%' align='right'>Committed Amount</td><td style='width:1%'>:</td><td align='left'>" + commitAmount.ToString("#.00") + "</td></tr>");
                // The variable is reused: after the committed amount is written, it restarts at 0
                // and holds the paid total.
                commitAmount = 0;
                // Sum over an empty table gives DBNull, leaving the paid total at 0. Payments of
                // 1500 and 500 give 2000, shown as "2000.00".
                object paidAmount = dtPayments.Compute("Sum(Amount)", "");
                if (paidAmount != null && paidAmount != DBNull.Value)
                {
                    commitAmount = Convert.ToDouble(paidAmount);
                }
                sb.Append("<tr><td align='right'>Paid.Amount</td><td>:</td><td align='left'>" + commitAmount.ToString("#.00") + "</td></tr>");
                // The return-amount box appears only when something has been paid. With nothing
                // paid it is left out, and the paid line reads ".00".
                if(commitAmount > 0)
                {
                    sb.Append("<tr><td align='right'>Return.Amount</td><td>:</td><td align='left'><input type='text' id='txtAmount' style='text-align:right' /></td></tr>");
                }
                sb.Append("<tr><td align='right'>Remarks</td><td>:</td><td align='left'><textarea id='txtRemarks' cols='40' rows='5'></textarea></td></tr>");
                // AllowEdit false disables only Submit, so Cancel still works.
                sb.Append("<tr><td align='right'><input type='button' value='Submit' class='buttonStyle' onclick='_onSubmit()' " + (AllowEdit ? "" : "disabled='disabled'") + "/></td>");
                sb.Append("<td></td><td align='left'><input type='button' value='Cancel' class='buttonStyle' onclick='_onCancel()'/></td></tr>");
                sb.Append("</table>");
            }
            else
            {
                sb.Append("<span class='style24'>Not a hostel student </span>");
            }
        }
        else
        {
            sb.Append("<span class='style24'>" + errorMessage + "</span>");
        }
        return sb.ToString();
    }

    [Ajax.AjaxMethodAttribute]
    public string ShowHostelStudents(int courseid,int branchid,int semesterid)
    {
        StringBuilder sb = new StringBuilder();
        objStores = new CAPStoresDAL();
        DataSet dsStudents = objStores.GetHostelStudents(courseid, branchid, semesterid);
        // The students come from the third table, index 2, so fewer than three tables are treated
        // as an error.
        if (dsStudents != null && dsStudents.Tables.Count >= 3)
        {
            DataTable dtStudents = dsStudents.Tables[2];
            if (dtStudents.Rows.Count > 0)
            {
                sb.Append("<table id='tblstudents' width='90%' cellpadding='2' cellspacing='0' class='popupTable'>");
                sb.Append("<tr class='gvHeaderStyle'>");
                sb.Append("<td>Sl.No</td>");
                // Checkboxes sit in column index 1 of tblstudents, and both checkbox handlers
                // receive that index. Each row's checkbox value is its HTML-encoded roll number.
                sb.Append("<td><input type='checkbox' onclick=\"OnClickHeaderCheckBox('tblstudents',1,this)\"/></td>");
                sb.Append("<td align='left'>Roll.No</td>");
                sb.Append("<td align='left'>Student Name</td>");
                sb.Append("<td align='left'>Hostel, Room</td>");
                sb.Append("<td align='center'>Date</td>");
                sb.Append("<td align='left'>Remarks</td>");
                sb.Append("</tr>");
                int sno = 1;
                foreach (DataRow dr in dtStudents.Rows)
                {
                    sb.Append("<tr>");
                    sb.Append("<td>" + sno + "</td>");
                    sb.Append("<td><input type='checkbox' onclick=\"OnClickRowCheckBox('tblstudents',1)\" value='" + HttpUtility.HtmlEncode(dr["rollno"].ToString()) + "'/></td>");
                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["rollno"].ToString()) + "</td>");
                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["studentname"].ToString()) + "</td>");
                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["hostelname"].ToString() + ", " + dr["roomno"].ToString()) + "</td>");
                    // The date and remarks inputs have no ids. Each belongs to its row only by
                    // position.
                    sb.Append("<td align='left'><input type='text' class='datePicker'/></td>");
                    sb.Append("<td align='left'><textarea rows='3'></textarea></td>");
                    sb.Append("</tr>");
                    sno++;
                }
                sb.Append("<tr>");
                // The colspans 4 and 3 add up to the seven header columns.
                sb.Append("<td colspan='4' align='right'><input type='button' value='Save' class='buttonStyle' onclick='onClickSaveBulkRegistration()'/></td>");
                sb.Append("<td colspan='3' align='left'><input type='button' value='Cancel' class='buttonStyle' onclick='_onCancel()'/></td>");
                sb.Append("</tr>");
                sb.Append("</tr>");
                sb.Append("</table>");
            }
            else
            {
                sb.Append("<span class='style24'>No hostel students</span>");
            }
        }
        else
        {
            sb.Append("<span class='style24'>Error while getting students</span>");
        }
        return sb.ToString();
    }

    [Ajax.AjaxMethodAttribute]
    public string BulkDeRegistration(string[] arrrollno,string[] arrdate,string[] arrremarks)
    {
        objStores = new CAPStoresDAL();
        // Dates are converted in place. The three arrays are parallel, so index i of roll number,
        // date and remarks describes the same student.
        for (int i = 0; i < arrdate.Length; i++)
        {
            arrdate[i] = General.DateConversion(arrdate[i]);
        }
        return objStores.BulkHostelDeSubscription(arrrollno, arrdate, arrremarks);
    }

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }

}
