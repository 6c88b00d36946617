/*
 * On first load, fills the year list from the hostel balance years, preselects the month before
 * today and that month's year, makes the master page body call BillGenerateOnLoad, and stores the
 * current month and year in a hidden field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NsCAPDAL;
using Ajax;

public partial class Hostel_billgeneration : System.Web.UI.Page
{
    CAPStoresDAL stoDAL = new CAPStoresDAL();
    CAPDAL.CAPDAL ADal = new CAPDAL.CAPDAL();
    
    
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
        Utility.RegisterTypeForAjax(typeof(Hostel_billgeneration));
        if (!IsPostBack)
        {
            DateTime currentdate = DateTime.Now;
            // Subtracting a month rolls the year back too, so a January request preselects month
            // 12 of the previous year.
            DateTime previousmonth = currentdate.AddMonths(-1);
            string year=previousmonth.ToString("yyyy");
            string month=previousmonth.ToString("MM");
            ddlYear.Items.Clear();
            ddlYear.DataSource = HostelDAL.getHostelBalanceYears();
            ddlYear.DataTextField = "TheYear";
            ddlYear.DataValueField = "TheYear";
            ddlYear.DataBind();
            // Added after DataBind, which would otherwise clear it; its value 0 marks no
            // selection.
            ddlYear.Items.Insert(0, new ListItem("--Select Year--", "0"));
            ddlMonth.SelectedValue = month;            
            ddlYear.SelectedValue = year;

            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            body.Attributes.Add("onload", "BillGenerateOnLoad()");

            // Not zero-padded, unlike the "MM" value above: month 3 gives "3/" followed by the
            // year.
            hdnMonth.Value = (General.ConvertUTCTimeToIndianTime().Month).ToString() + "/" + (General.ConvertUTCTimeToIndianTime().Year).ToString();
        }
    }

}
