/*
 * Exposes one Ajax method that forwards the month, year and the electricity, water and
 * miscellaneous charges to a new data-access object and returns its string unchanged.
 */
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

    [Ajax.AjaxMethod()]
    public string GenerateMonthlyBill(string Month, Int32 Year, Int32 ElecCharges, Int32 WaterCharges, Int32 MiscCharges)
    {
        NsCAPDAL.CAPStoresDAL objStores = new NsCAPDAL.CAPStoresDAL();
        return objStores.GenerateHostelMonthlyBill(Month, Year, ElecCharges, WaterCharges, MiscCharges);
    }
}
