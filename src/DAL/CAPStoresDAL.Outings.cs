using System;
using System.Data;

namespace NsCAPDAL
{
    public partial class CAPStoresDAL
    {
        public DataTable GetHostelStudents(int courseId, int branchId, int semesterId, string rollNo)
        {
            throw new NotImplementedException("Outings and attendance: outings with gate passes, the outings report, hostellers' class attendance");
        }

        public DataTable GetHostelOutings(int courseId, int branchId, int semesterId, string fromDate, string toDate, char reportType, char gender)
        {
            throw new NotImplementedException("Outings and attendance: outings with gate passes, the outings report, hostellers' class attendance");
        }

        public DataTable GetHostelOutings(int courseId, int branchId, int semesterId, int sectionId, char transType, string rollNo)
        {
            throw new NotImplementedException("Outings and attendance: outings with gate passes, the outings report, hostellers' class attendance");
        }

        public string SaveHostelOutings(DataTable outings)
        {
            throw new NotImplementedException("Outings and attendance: outings with gate passes, the outings report, hostellers' class attendance");
        }

        public string DeleteHostelOuting(int serialNo)
        {
            throw new NotImplementedException("Outings and attendance: outings with gate passes, the outings report, hostellers' class attendance");
        }

        public string UpdateHostelOutingReturn(int serialNo, string returnDate)
        {
            throw new NotImplementedException("Outings and attendance: outings with gate passes, the outings report, hostellers' class attendance");
        }

        public DataTable GetHostelersClassAttendance(int hostelId, string sectionName)
        {
            throw new NotImplementedException("Outings and attendance: outings with gate passes, the outings report, hostellers' class attendance");
        }
    }
}
