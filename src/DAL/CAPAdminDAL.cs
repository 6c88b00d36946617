using System;
using System.Data;

namespace NsCAPDAL
{
    /// <summary>Departments and designations, owned by the college's administration.</summary>
    public class CAPAdminDAL
    {
        public DataTable GetDepartments(int departmentId)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public DataTable GetDesignations(int designationId)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }
    }
}
