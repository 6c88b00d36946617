using System;
using System.Data;

namespace NsCAPDAL
{
    /// <summary>Employees' hostel subscriptions.</summary>
    public class CAPEmpDAL
    {
        public DataTable getEmployeesNotSubScribedForHostel(int departmentId, int designationId)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public string InsertEmployeeSubscriptions_Hostel(int hostelId, string roomNo, DataTable employees)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public string UnsubscribeEmployees_Hostel(string employeeIds, string hostel, string room, string remarks)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }
    }
}
