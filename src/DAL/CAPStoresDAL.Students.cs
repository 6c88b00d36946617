using System;
using System.Data;

namespace NsCAPDAL
{
    public partial class CAPStoresDAL
    {
        public string InsertHostelRegistration(string rollNo, int cautionDeposit, int amountPaid, char menuType, string roomNo, bool isCheckOrSave, string joinDate, int userId, int hostelId)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public string UpdateRoomAllotment(string studentIds, string roomNo, int hostelId)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public DataSet GetHostelStudents(string roomNo, out int roomCapacity, out int occupants, int hostelId)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public DataSet GetHostelStudents(int courseId, int branchId, int semesterId)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public DataTable GetHostelStudents(int deptId)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public DataTable GetHostelersList(string searchName)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public DataTable GetEmployees_HostelSubscribed(int hostelId, string roomNo)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public string checkRoomOccupancy(int hostelId, string roomNo, out int roomCapacity, out int roomOccupants)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public string DeRegisterFromHostel(string rollNo, double returnAmount, string remarks, string deRegDate)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public string BulkHostelDeSubscription(string[] rollNos, string[] dates, string[] remarks)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public DataSet GetHostelFeePayments(string rollNo, out string errorMessage)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public DataSet GetHostelDeRegisteredStudentsList(string fromDate, string toDate)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public DataSet GetDataToExportHostelStudents()
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }

        public string ExportHostelData(DataTable students, DataTable payments, string sessionId, int userId)
        {
            throw new NotImplementedException("Students and staff in the hostels: registration, room moves, staff subscriptions, de-registration, lists, offline import");
        }
    }
}
