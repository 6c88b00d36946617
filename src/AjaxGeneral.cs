using System;
using Ajax;

/// <summary>Ajax methods that several hostel pages call.</summary>
public class AjaxGeneral
{
    [AjaxMethod]
    public string GenerateBalance(int type, int year, int month)
    {
        throw new NotImplementedException("Fees and bills: fee payment, monthly bill generation, application form, fee defaulters");
    }
}
