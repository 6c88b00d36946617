/*
 * Keeps employees' hostel subscriptions, all held in hostelempsubscriptions, where the isactive
 * flag ties the three methods together. The listing shows only employees with no active row.
 * Subscribing adds rows for a whole table of employees in one statement. Unsubscribing marks rows
 * inactive, so those employees are listed again.
 */
using System;
using System.Data;
using System.Linq;

namespace NsCAPDAL
{
    /// <summary>Employees' hostel subscriptions.</summary>
    public class CAPEmpDAL
    {
        /// <summary>Employees not living in a hostel, of a department and designation (0: all).</summary>
        public DataTable getEmployeesNotSubScribedForHostel(int departmentId, int designationId)
        {
            // A zero department or designation matches every row through the "@p = 0 OR" tests.
            return DataAccess.Table(@"SELECT e.employeeid, e.empcode AS employeecode, e.employeename, d.departmentname, g.designationname AS designation
                FROM employees e JOIN departments d ON d.departmentid = e.departmentid JOIN designations g ON g.designationid = e.designationid
                WHERE (@p0 = 0 OR e.departmentid = @p0) AND (@p1 = 0 OR e.designationid = @p1)
                    AND NOT EXISTS (SELECT 1 FROM hostelempsubscriptions x WHERE x.employeeid = e.employeeid AND x.isactive)
                ORDER BY e.empcode", departmentId, designationId);
        }

        /// <summary>Subscribes the employees (a row each: EmployeeId, MenuType "Veg"/"Non-Veg", Amount, DOJ) to the room.</summary>
        public string InsertEmployeeSubscriptions_Hostel(int hostelId, string roomNo, DataTable employees)
        {
            DataRow[] rows = employees.Rows.Cast<DataRow>().ToArray();
            // unnest pairs element i of each of the four arrays into one row, so a single INSERT
            // saves every employee. The menu type keeps its first letter only ("Veg" becomes "V",
            // "Non-Veg" becomes "N"), and DOJ text is cast to date in SQL.
            int saved = DataAccess.Execute(@"INSERT INTO hostelempsubscriptions (employeeid, hostelid, roomno, menutype, amount, subscriptiondate)
                SELECT e, @p0, @p1, m, a, d::date FROM unnest(@p2::int[], @p3::text[], @p4::numeric[], @p5::text[]) AS t(e, m, a, d)",
                hostelId, roomNo, rows.Select(r => Convert.ToInt32(r["EmployeeId"])).ToArray(),
                rows.Select(r => r["MenuType"].ToString().Substring(0, 1)).ToArray(),
                rows.Select(r => Convert.ToDouble(r["Amount"])).ToArray(), rows.Select(r => r["DOJ"].ToString()).ToArray());
            return saved + " employee(s) subscribed to room " + roomNo;
        }

        /// <summary>Ends the subscriptions of the employees (ids comma separated) in the hostel's room, with the remarks.</summary>
        public string UnsubscribeEmployees_Hostel(string employeeIds, string hostel, string room, string remarks)
        {
            // Empty entries are dropped, so "3,,5," gives [3, 5].
            int[] ids = employeeIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
            // Only active rows in that hostel and room are ended; the same ids in other rooms stay
            // active.
            int ended = DataAccess.Execute(@"UPDATE hostelempsubscriptions SET isactive = false, unsubscribedate = current_date, remarks = @p3
                WHERE isactive AND employeeid = ANY(@p0) AND hostelid = @p1 AND roomno = @p2", ids, Convert.ToInt32(hostel), room, remarks);
            // The rows are kept, marked inactive with the date and remarks, rather than removed.
            return ended + " subscription(s) deleted";
        }
    }
}
