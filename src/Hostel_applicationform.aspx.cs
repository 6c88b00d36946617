/*
 * Builds a printable hostel application for one student, looked up by roll number, and returns it
 * as HTML through a single Ajax method. The data layer supplies a DataSet whose first table holds
 * the student's details and whose second holds fee payments, plus an error string. On success the
 * method emits a numbered details table with the student photo and nested receipt rows, then the
 * hostel rules, signature lines and utility buttons. When the error string is not empty, only that
 * message is returned, wrapped in a span.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NsCAPDAL;
using Ajax;
using System.Text;
using System.Data;

public partial class Hostel_applicationform : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registration is what lets client script call ShowApplication.
        Utility.RegisterTypeForAjax(typeof(Hostel_applicationform));
    }
    [AjaxMethod]
    public string ShowApplication(string rollNo)
    {
        StringBuilder strApplication = new StringBuilder();
        CAPStoresDAL stUtils = new CAPStoresDAL();
        string strError = "";
        // An empty strError is the success signal; the tables are read only after checking it.
        DataSet dsApplication = stUtils.GetHostelFeePayments(rollNo, out strError);
        if (strError == "")
        {
            DataTable dtAppBasic = dsApplication.Tables[0];
            DataTable dtPaidFee=dsApplication.Tables[1];
            // Only the first details row is used, so this branch needs at least one row in table
            // 0.
            DataRow drApp = dtAppBasic.Rows[0];
            strApplication.Append("<div style='background-color:White' id='tblReport'>");
            strApplication.Append(General.ReportHead("HOSTEL APPLICATION"));
            strApplication.Append("<table width='95%' cellspacing='0' cellpadding='2'>");
            strApplication.Append("<tr align='left'><td style='width:3%'>1.</td><td style='width:25%' class='reportHeading1'>Name of the student</td>");
            strApplication.Append("<td style='width:1%'>:</td><td style='width:45%' class='reportData1'>" + drApp["StudentName"].ToString() + "</td>");
            // The photo cell spans the first five detail rows on the right of the form.
            strApplication.Append("<td rowspan='5' valign='top'>");
            General genUtils = new General();

            // The photo path comes from the student's roll number and StudentId and is shown at a
            // fixed 100 by 100 size.
            strApplication.Append("<img src='" + genUtils.RetunStudentPhotoPath(rollNo, drApp["StudentId"].ToString()) + "' height='100' width='100'/>");
            strApplication.Append("</td></tr>");
            
            // Shows branch and roll number joined by a slash, e.g. "ECE/123".
            strApplication.Append("<tr align='left'><td>2.</td><td class='reportHeading1'>Branch/Reg.No</td><td >:</td><td class='reportData1'>" + drApp["Branch"].ToString() + "/" + rollNo + "</td></tr>");
            strApplication.Append("<tr align='left'><td>3.</td><td class='reportHeading1'>Name of the Parent/Guardian</td><td>:</td><td class='reportData1'>" + drApp["FatherName"].ToString() + "</td></tr>");
            strApplication.Append("<tr align='left'><td>4.</td><td class='reportHeading1'>Address for communication</td><td>:</td><td class='reportData1'>" + drApp["PermanentAddress"].ToString() + "</td></tr>");
            // Landline and mobile numbers are joined with ", " even when one of them is empty.
            strApplication.Append("<tr align='left'><td>5.</td><td class='reportHeading1'>Telephone.No</td><td>:</td><td class='reportData1'>" + drApp["FatherLandlineNumber"].ToString() +", "+ drApp["FatherMobileNumber"].ToString() + "</td></tr>");
            // Colspan 2 fills the fifth column, because the photo's rowspan ends at row five.
            strApplication.Append("<tr align='left'><td>6.</td><td class='reportHeading1'>Blood group of the Student</td><td>:</td><td colspan='2' class='reportData1'>" + drApp["BloodGroup"].ToString() + "</td></tr>");
            strApplication.Append("<tr><td>7.</td><td align='left' class='reportHeading1'>Details of payment</td><td>:</td></tr>");
            // Payment receipts sit in a nested table under columns three to five, below the item 7
            // label.
            strApplication.Append("<tr align='left'><td colspan='2'></td>");
            strApplication.Append("<td colspan='3'>");
            strApplication.Append("<table width='60%' cellspacing='0' cellpadding='2'>");
            strApplication.Append("<tr class='reportHeading1' align='left'><td style='width:15%'>Receipt.No</td><td style='width:15%'>Date</td><td align='right' style='width:15%'>Amount</td></tr>");
            double dAmount;
            foreach(DataRow dr in dtPaidFee.Rows)
            {
                // Amount must convert to double; the "#.00" format turns 1500 into "1500.00" and
                // 0.5 into ".50".
                dAmount =Convert.ToDouble(dr["Amount"]);
                strApplication.Append("<tr class='reportData1' align='left'><td>" + dr["ReceiptNo"].ToString() + "</td><td>" + dr["DOP"].ToString() + "</td><td align='right'>" +dAmount.ToString("#.00")  + "</td></tr>");
            }
           
            strApplication.Append("</table>");
            strApplication.Append("</td></tr>");
            strApplication.Append("<tr><td colspan='5' style='height:30px'>&nbsp;</td></tr>");
            strApplication.Append("<tr class='reportHeading1'><td colspan='5' align='left'>");
            strApplication.Append("<table width='100%'><tr class='reportHeading1'><td align='left' style='width:50%'>Signature of the secretary & correspondent</td>");
            strApplication.Append("<td align='right'>Signature of the Incharge</td></tr></table>");
            strApplication.Append("</td></tr>");
            strApplication.Append("</table>");

            strApplication.Append("<br/><br/>");
            //Rules and Regulations
            strApplication.Append("<table width='100%' cellspacing='0' cellpadding='4' class='reportData1'>");
            // Rules and signature lines are fixed text, the same for every student.
            strApplication.Append("<tr><td colspan='2' class='reportMainHeading'><u>HOSTEL RULES AND REGULATIONS</u></td></tr>");
            strApplication.Append("<tr><td colspan='2'></td></tr>");
            strApplication.Append("<tr ><td style='width:10%' align='right'>1.</td><td align='left'>Rooms are allotted by the deputy warden.</td></tr>");
            strApplication.Append("<tr><td align='right' valign='top'>2.</td><td align='left'>Hostel membership will be terminated at the end of each academic year. Re-admission is necessary at the beginning of the subsecutive academic year.</td></tr>");
            strApplication.Append("<tr><td align='right' valign='top'>3.</td><td align='left'>All amounts due to the hostel are to be paid at the start of the academic year.</td></tr>");
            strApplication.Append("<tr><td align='right' valign='top'>4.</td><td align='left'>Hostelrs must be in their hostel rooms by 7.00 P.M .</td></tr>");
            strApplication.Append("<tr><td align='right' valign='top'>5.</td><td align='left'>Study hours are compulsory from 8.30 to 10.30 P.M .</td></tr>");
            strApplication.Append("<tr><td align='right' valign='top'>6.</td><td align='left'>No student is allowed to stay in the hostel during class hours without a written permission from the Principal/Deputy warden</td></tr>");
            strApplication.Append("<tr><td align='right' valign='top'>7.</td><td align='left'>Students are responsible for furniture and fixtures in the rooms. Any damage caused is to borne by all the inmates of that particular room.</td></tr>");
            strApplication.Append("<tr><td align='right' valign='top'>8.</td><td align='left'>The Students are to maintain the hostel neat and clean.</td></tr>");
            strApplication.Append("<tr><td align='right' valign='top'>9.</td><td align='left'>The students have to take care of their belongings with proper lock and key arrangements.</td></tr>");
            strApplication.Append("<tr><td align='right' valign='top'>10.</td><td align='left'>Cell phones usage is banned in the hostels and college campus. if found using the cell phones will be seized and imposed fine.</td></tr>");
            strApplication.Append("<tr><td colspan='2' style='height:50px'>&nbsp;</td></tr>");
            strApplication.Append("<tr><td colspan='2'><div style='float:left;width:5%'>&nbsp;</div><div style='float:left;width:20%' class='reportHeading1'>Date</div>");
            strApplication.Append("<div style='float:left;width:10%'></div><div style='float:left;width:30%' class='reportHeading1'>Signature of the parent</div>");
            strApplication.Append("<div style='float:left;width:10%'></div><div style='float:left;' class='reportHeading1'>Signature of the student</div>");
            strApplication.Append("</td></tr>");

            strApplication.Append("</table>");

            strApplication.Append("</div>");
            // The buttons' script clears divApplication and calls ResizeIFrame, removing the form
            // from the page.
            strApplication.Append("<br/>" + General.AppendUtilityButtons(true, "divApplication.innerHTML='';ResizeIFrame();"));
        }
        else
        {
            // The error text is the only content returned in this case.
            strApplication.Append("<span class='style24'>" + strError + "</span>");
        }
        return strApplication.ToString();
    }
}
