using System;  
using System.Web;  
using System.Web.Security;  
using System.Web.UI;  
using System.Web.UI.HtmlControls;  
using System.Web.UI.WebControls;  
using System.Web.UI.WebControls.WebParts;  
using Ajax;  

public partial class Hostel_billgeneration : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Hostel_billgeneration));

        if (!IsPostBack)
        {
            String CurrentMonth;
            int CurrentYear;

            DateTime today = General.ConvertUTCTimeToIndianTime();
            CurrentMonth = today.ToString("MMM");
            if (CurrentMonth != "Jan")
            {
                ddlMonth.SelectedIndex = ddlMonth.Items.IndexOf(ddlMonth.Items.FindByText(CurrentMonth)) - 1;
            }
            else
            {
                ddlMonth.SelectedIndex = 11;
            }

            DateTime today2 = General.ConvertUTCTimeToIndianTime();
            CurrentYear = today2.Year;
            ddlYear.Items.Add(new ListItem(CurrentYear.ToString(), CurrentYear.ToString()));

            CurrentYear -= 1;
            ddlYear.Items.Add(new ListItem(CurrentYear.ToString(), CurrentYear.ToString()));

            if (CurrentMonth == "Jan")
            {
                ddlYear.SelectedIndex = 1;
            }

            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            body.Attributes.Add("onload", "BillGenerateOnLoad()");

            hdnMonth.Value = (General.ConvertUTCTimeToIndianTime().Month).ToString() + "/" + (General.ConvertUTCTimeToIndianTime().Year).ToString();
        }
    }

    [Ajax.AjaxMethod()]
    public string GenerateMonthlyBill(string Month, Int32 Year, Int32 ElecCharges, Int32 WaterCharges, Int32 MiscCharges)
    {
        NsCAPDAL.CAPStoresDAL objStores = new NsCAPDAL.CAPStoresDAL();
        return objStores.GenerateHostelMonthlyBill(Month, Year, ElecCharges, WaterCharges, MiscCharges);
    }
}
