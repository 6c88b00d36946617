/*
 * Handles hostel fee collection. On first load it preselects the previous month, fills the year
 * list with the current and prior year, and sets HostelFeePaymentOnLoad as the body's onload
 * handler. GetDetails fetches a student's dues for a roll number and month and returns an HTML
 * form with the student's details, the caution deposit, the previous dues, the current bill, a
 * total, editable amount fields and Submit and Cancel buttons. InsertFeePayment records the
 * payment through the data-access layer. Each Ajax method assigns objStores a new instance before
 * using it.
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

public partial class Hostel_feepayment : System.Web.UI.Page
{
    /// <summary>
    /// Holds no state between calls; each Ajax method replaces it before use.
    /// </summary>
    private NsCAPDAL.CAPStoresDAL objStores;

    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Hostel_feepayment));

        if (!IsPostBack)
        {
            String CurrentMonth;
            int CurrentYear;

            DateTime today = General.ConvertUTCTimeToIndianTime();
            CurrentMonth = today.ToString("MMM");
            // Selects the month before the current one by position: if "Mar" sits at index 2 of a
            // Jan-to-Dec list, index 1 is selected. The arithmetic assumes ddlMonth holds
            // three-letter month texts in calendar order. January wraps to index 11, and the prior
            // year is then selected below.
            if (CurrentMonth != "Jan")
            {
                ddlMonth.SelectedIndex = ddlMonth.Items.IndexOf(ddlMonth.Items.FindByText(CurrentMonth)) - 1;
            }
            else
            {
                ddlMonth.SelectedIndex = 11;
            }

            CurrentYear = General.ConvertUTCTimeToIndianTime().Year;
            // The text is the four-digit year and the value keeps only its last two digits, so
            // "yyyy" text gets a "yy" value.
            ddlYear.Items.Add(new ListItem(CurrentYear.ToString(), CurrentYear.ToString().Substring(2)));

            CurrentYear -= 1;
            // Index 0 is the current year and index 1 the previous one; the current year stays
            // selected except in January.
            ddlYear.Items.Add(new ListItem(CurrentYear.ToString(), CurrentYear.ToString().Substring(2)));

            if (CurrentMonth == "Jan")
            {
                ddlYear.SelectedIndex = 1;
            }

            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            body.Attributes.Add("onload", "HostelFeePaymentOnLoad()");
        }
    }

    [Ajax.AjaxMethod()]
    public string GetDetails(string RollNo, string MonthName)
    {
        StringBuilder strReturn = new StringBuilder();
        objStores = new NsCAPDAL.CAPStoresDAL();
        DataTable dtDetails = objStores.GetHostelDueAmountByRollNo(RollNo, MonthName);
        // A single-column result carries an error message in its first cell, which the else branch
        // shows, so that case needs at least one row. Normal results have more columns.
        if (dtDetails.Columns.Count > 1)
        {
            if (dtDetails.Rows.Count > 0)
            {
                DataRow drDetails = dtDetails.Rows[0];
                strReturn.Append("<center>");
                strReturn.Append("<table width='75%' cellspacing='1' cellpadding='1' class='innerTable'><tr align='left'><td style='width:38%' align='right'>Name</td><td style='width:1%'></td><td>" + HttpUtility.HtmlEncode(drDetails["StudentName"].ToString()) + "</td></tr>");
                strReturn.Append("<tr align='left'><td align='right'>Course</td><td style='width:1%'></td><td>" + HttpUtility.HtmlEncode(drDetails["Course"].ToString()) + "</td></tr>");
                strReturn.Append("<tr align='left'><td align='right'>Branch</td><td style='width:1%'></td><td>" + HttpUtility.HtmlEncode(drDetails["Branch"].ToString()) + "</td></tr>");
                strReturn.Append("<tr align='left'><td align='right'>Semester</td><td style='width:1%'></td><td>" + HttpUtility.HtmlEncode(drDetails["Semester"].ToString()) + "</td></tr></table></br>");
                // Each amount section is skipped only when the field's text is exactly "0".
                if (drDetails["CautionDeposit"].ToString() != "0")
                {
                    // The deposit is shown in spnCautionDeposit and prefilled in txtCautionDeposit
                    // for the client to read. The format "#.00" turns 1500 into "1500.00" and 0.5
                    // into ".50".
                    strReturn.Append("<table width='75%%' cellspacing='1' cellpadding='1' class='innerTable' ><tr align='left'><td style='width:38%' align='right'>Payble Caution Deposit</td><td style='width:1%'></td><td><span id='spnCautionDeposit'>" + Convert.ToDouble(drDetails["CautionDeposit"].ToString()).ToString("#.00") + "</span></td></tr>");
                    strReturn.Append("<tr align='left'><td align='right'>Caution Deposit Being Paid</td><td style='width:1%'></td><td><input type='text' id='txtCautionDeposit' value='" + Convert.ToDouble(drDetails["CautionDeposit"].ToString()).ToString("#.00") + "' /></td></tr></table></br>");
                }
                // The total sums the previous dues and the current bill, not the caution deposit.
                // IsTableStarted lets whichever of the two rows comes first open the one table,
                // which is closed once at the end.
                double dTotalAmount = 0;
                bool IsTableStarted = false;
                if (drDetails["DueAmount"].ToString() != "0")
                {
                    strReturn.Append("<table width='75%' cellspacing='1' cellpadding='1' border='1' style='border-collapse:collapse;border-color:whitesmoke;'><tr align='left'><td style='width:38%' align='right'>Previous Month(s) Due Amount</td><td style='width:1%'></td><td><span id='spnDueAmount'>" + Convert.ToDouble(drDetails["DueAmount"].ToString()).ToString("#.00") + "</span></td></tr>");
                    // Example: dues of 200 and charges of 350 give a total of 550, shown as
                    // "550.00" in spnTotalAmt and prefilled in txtTotalAmt.
                    dTotalAmount = double.Parse(drDetails["DueAmount"].ToString());
                    IsTableStarted = true;
                }
                if (drDetails["HostelCharges"].ToString() != "0")
                {
                    if (!IsTableStarted)
                    {
                        strReturn.Append("<table width='75%' cellspacing='1' cellpadding='1' border='1' style='border-collapse:collapse;border-color:whitesmoke;'>");
                        IsTableStarted = true;
                    }
                    strReturn.Append("<tr align='left'><td align='right' style='width:38%'>Current Month Bill</td><td style='width:1%'></td><td>" + Convert.ToDouble(drDetails["HostelCharges"].ToString()).ToString("#.00") + "</td></tr>");
                    dTotalAmount += double.Parse(drDetails["HostelCharges"].ToString());
                }
                // The total rows appear only for a positive sum, so if both amounts are "0" no
                // table opens and only the buttons follow.
                if (dTotalAmount > 0)
                {
                    strReturn.Append("<tr align='left'><td align='right'>Total Amount</td><td style='width:1%'></td><td><span id='spnTotalAmt'>" + dTotalAmount.ToString("#.00") + "</span></td></tr>");
                    strReturn.Append("<tr align='left'><td align='right'>Amount Being Paid</td><td style='width:1%'></td><td><input type='text' id='txtTotalAmt' value='" + dTotalAmount.ToString("#.00") + "' /></td></tr>");
                }

                if (IsTableStarted)
                {
                    strReturn.Append("</table>");
                }

                // The buttons are written whenever a row exists, even if no amount section was
                // shown.
                strReturn.Append("<table><tr><td align='center'><input type='button' value='Submit' class='buttonStyle' onclick='OnSubmitClick()'/>&nbsp;<input type='button' id='btnCancel' value='Cancel' class='buttonStyle' onclick='OnCancelClick()'></td></tr></table></center>");
            }
            else
            {
                // The normal column set with no rows means the student owes nothing.
                strReturn.Append("<span class='subMainHead'>No dues to this student</span>");
            }
        }
        else
        {
            strReturn.Append("<span class='subMainHead'>" + dtDetails.Rows[0][0].ToString() + "</span>");
        }
        return strReturn.ToString();
    }

    [Ajax.AjaxMethod()]
    public string InsertFeePayment(string RollNo, string MonthName, double TotalAmount, double AmtBeingPaid, double CautionDeposit)
    {
        objStores = new NsCAPDAL.CAPStoresDAL();
        // The amounts from the client go to the data layer as they are, and its string is returned
        // unchanged.
        return objStores.InsertHostelFeePayment(RollNo, MonthName, TotalAmount, AmtBeingPaid, CautionDeposit);
    }
}
