using System;
using System.Data;
using Npgsql;

namespace NsCAPDAL
{
    public partial class CAPStoresDAL
    {
        /// <summary>Students living in a hostel now, with their branch and room.</summary>
        const string HostellersSql = @" FROM students s
                JOIN hostelregistrations g ON g.studentid = s.studentid AND g.isactive
                JOIN hostels h ON h.hostelid = g.hostelid
                JOIN branches b ON b.branchid = s.branchid";

        /// <summary>@p0..@p2 pick the students' course, branch and semester (0: any).</summary>
        const string ClassSql = @"
                WHERE (@p0 = 0 OR s.courseid = @p0) AND (@p1 = 0 OR s.branchid = @p1) AND (@p2 = 0 OR s.semesterid = @p2)";

        const string PermittedBySql = "CASE o.permissiongiven WHEN 'P' THEN 'Principal' WHEN 'H' THEN 'HOD' ELSE 'AO' END AS permittedby";

        /// <summary>The hostellers of the class, or the one of that roll number, for their gate passes.</summary>
        public DataTable GetHostelStudents(int courseId, int branchId, int semesterId, string rollNo)
        {
            return DataAccess.Table(@"SELECT s.studentid, s.rollno, s.studentname, b.branchname AS branch, h.hostelname, g.roomno,
                    s.fathername, s.phoneno AS fathermobilenumber, s.address AS permanentaddress" + HostellersSql + ClassSql + @"
                    AND (@p3 = '' OR s.rollno = @p3) ORDER BY s.rollno", courseId, branchId, semesterId, rollNo);
        }

        /// <summary>Outings dated between the dates (empty: no bound); report type 'C' those not yet returned, 'R' the returned, else all; gender 'M' or 'F', else all.</summary>
        public DataTable GetHostelOutings(int courseId, int branchId, int semesterId, string fromDate, string toDate, char reportType, char gender)
        {
            return DataAccess.Table(@"SELECT s.rollno, s.studentname, h.hostelname, g.roomno, o.outingdate, " + PermittedBySql + @",
                    o.expectedreturn, o.returndate, o.remarks
                FROM hosteloutings o JOIN students s ON s.studentid = o.studentid
                LEFT JOIN hostelregistrations g ON g.studentid = s.studentid AND g.isactive
                LEFT JOIN hostels h ON h.hostelid = g.hostelid" + ClassSql + @"
                    AND (@p3 = '' OR o.outingdate >= NULLIF(@p3, '')::date) AND (@p4 = '' OR o.outingdate < NULLIF(@p4, '')::date + 1)
                    AND (@p5 NOT IN ('C', 'R') OR (o.returndate IS NULL) = (@p5 = 'C'))
                    AND (@p6 NOT IN ('M', 'F') OR s.gender = @p6)
                ORDER BY o.outingdate, s.rollno", courseId, branchId, semesterId, fromDate, toDate, reportType.ToString(), gender.ToString());
        }

        /// <summary>
        /// The hostellers of the class (section 0: any) or of the roll number: for transType 'N' those in the hostel (SerialNo
        /// empty), for any other those out, with the outing they are on.
        /// </summary>
        public DataTable GetHostelOutings(int courseId, int branchId, int semesterId, int sectionId, char transType, string rollNo)
        {
            return DataAccess.Table(@"SELECT s.studentid, s.rollno, s.studentname, s.phoneno AS parentmobile, o.serialno, o.outingdate,
                    " + PermittedBySql + @", o.remarks, o.expectedreturn, o.returndate" + HostellersSql + @"
                LEFT JOIN hosteloutings o ON o.studentid = s.studentid AND o.returndate IS NULL" + ClassSql + @"
                    AND (@p3 = 0 OR s.sectionid = @p3) AND (@p5 = '' OR s.rollno = @p5) AND (o.serialno IS NULL) = (@p4 = 'N')
                ORDER BY s.rollno, o.outingdate", courseId, branchId, semesterId, sectionId, transType.ToString(), rollNo);
        }

        /// <summary>Saves the outings (StudentId, OutingDate, PermissionGiven, Remarks, ExpectedReturn, OutingType) together; empty when saved.</summary>
        public string SaveHostelOutings(DataTable outings)
        {
            using (NpgsqlConnection con = DataAccess.Open())
            using (NpgsqlTransaction tran = con.BeginTransaction())
            {
                foreach (DataRow dr in outings.Rows)
                {
                    DataAccess.Command(tran, @"INSERT INTO hosteloutings (studentid, outingdate, permissiongiven, remarks, expectedreturn, outingtype)
                        VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", dr["StudentId"], dr["OutingDate"], dr["PermissionGiven"].ToString(), dr["Remarks"],
                        dr["ExpectedReturn"], dr["OutingType"].ToString()).ExecuteNonQuery();
                }
                tran.Commit();
            }
            return string.Empty;
        }

        /// <summary>Empty when deleted.</summary>
        public string DeleteHostelOuting(int serialNo)
        {
            DataAccess.Execute("DELETE FROM hosteloutings WHERE serialno = @p0", serialNo);
            return string.Empty;
        }

        /// <summary>Records the return ('dd-MMM-yyyy hh:mm' text); empty when recorded.</summary>
        public string UpdateHostelOutingReturn(int serialNo, string returnDate)
        {
            DataAccess.Execute("UPDATE hosteloutings SET returndate = @p1::timestamp WHERE serialno = @p0", serialNo, returnDate);
            return string.Empty;
        }

        /// <summary>The classes (course, branch, semester, section) that have hostellers of the hostel (0: any); sectionName '-' takes every section.</summary>
        public DataTable GetHostelersClassAttendance(int hostelId, string sectionName)
        {
            return DataAccess.Table(@"SELECT DISTINCT s.courseid, c.coursename, s.branchid, b.branchname AS branch, s.semesterid, m.semestername, s.sectionid
                FROM students s
                JOIN hostelregistrations g ON g.studentid = s.studentid AND g.isactive AND (@p0 = 0 OR g.hostelid = @p0)
                JOIN courses c ON c.courseid = s.courseid
                JOIN branches b ON b.branchid = s.branchid
                JOIN semesters m ON m.semesterid = s.semesterid
                JOIN sections x ON x.sectionid = s.sectionid
                WHERE (@p1 = '-' OR x.sectionname = @p1)
                ORDER BY c.coursename, b.branchname, s.semesterid, s.sectionid", hostelId, sectionName);
        }
    }
}
