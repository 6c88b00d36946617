/*
 * Reads departments and designations through DataAccess.Table, each method binding its one id as
 * @p0 and returning the matching rows sorted by name.
 */
using System;
using System.Data;

namespace NsCAPDAL
{
    /// <summary>Departments and designations, owned by the college's administration.</summary>
    public class CAPAdminDAL
    {
        /// <summary>Department 0 lists them all.</summary>
        public DataTable GetDepartments(int departmentId)
        {
            // The departmentcode column holds the department name again, since the query reads no
            // separate code column.
            return DataAccess.Table(@"SELECT departmentid, departmentname, departmentname AS departmentcode FROM departments
                WHERE @p0 = 0 OR departmentid = @p0 ORDER BY departmentname", departmentId);
        }

        /// <summary>Designation 0 lists them all.</summary>
        public DataTable GetDesignations(int designationId)
        {
            // Callers read the name from the column designation, the alias of designationname.
            return DataAccess.Table(@"SELECT designationid, designationname AS designation FROM designations
                WHERE @p0 = 0 OR designationid = @p0 ORDER BY designationname", designationId);
        }
    }
}
