using System;
using Ajax;

/// <summary>Ajax methods that several hostel pages call.</summary>
public class AjaxGeneral
{
    [AjaxMethod]
    public string GenerateBalance(int type, int year, int month)
    {
        return new Hostel_billgeneration().GenerateMonthlyBill(month.ToString("00"), year, 0, 0, 0);
    }

    /// <summary>A select (id selectId) of the category's general items, headed by firstText (value 0).</summary>
    [AjaxMethod]
    public string FillIngrediants(string selectId, string firstText, int categoryId)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("<select id='" + System.Web.HttpUtility.HtmlAttributeEncode(selectId) + "'><option value='0'>" + System.Web.HttpUtility.HtmlEncode(firstText) + "</option>");
        foreach (System.Data.DataRow dr in new NsCAPDAL.CAPStoresDAL().GetHostelGeneralItems(categoryId).Rows)
            sb.Append("<option value='" + dr["ItemId"] + "'>" + System.Web.HttpUtility.HtmlEncode(dr["ItemName"].ToString()) + "</option>");
        sb.Append("</select>");
        return sb.ToString();
    }
}
