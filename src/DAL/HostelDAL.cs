using System;
using System.Data;

/// <summary>The hostel's monthly balances.</summary>
public class HostelDAL
{
    /// <summary>The years that hold hostel balances, as column TheYear.</summary>
    public static DataTable getHostelBalanceYears()
    {
        throw new NotImplementedException("Fees and bills: fee payment, monthly bill generation, application form, fee defaulters");
    }
}
