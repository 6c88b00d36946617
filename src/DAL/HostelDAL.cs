using System;
using System.Data;

/// <summary>The hostel's monthly balances.</summary>
public class HostelDAL
{
    /// <summary>
    /// The years that hold hostel balances, as column TheYear, latest first: from the first stay's
    /// (or last month's) year to this year.
    /// </summary>
    public static DataTable getHostelBalanceYears()
    {
        return NsCAPDAL.DataAccess.Table(@"SELECT generate_series(EXTRACT(YEAR FROM current_date)::int,
                LEAST(EXTRACT(YEAR FROM MIN(joindate)), EXTRACT(YEAR FROM current_date - interval '1 month'))::int, -1) AS ""TheYear""
            FROM hostelregistrations");
    }
}
