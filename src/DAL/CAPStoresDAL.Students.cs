using System;
using System.Data;
using System.Linq;
using Npgsql;

namespace NsCAPDAL
{
    /// <summary>Students' registrations and staff subscriptions: who lives in the rooms, their moves and departures.</summary>
    public partial class CAPStoresDAL
    {
        /// <summary>Students living in the hostels now, with the details the lists show.</summary>
        const string HostelStudentsSql = @"SELECT s.studentid, s.rollno, s.studentname, s.fathername, s.courseid, s.branchid, s.semesterid,
                    b.branchname AS branch, m.semestername, s.phoneno AS mobilenumber, s.fathermobilenumber, s.mothermobilenumber,
                    s.address AS permanentaddress, r.registrationid, r.hostelid, h.hostelname, r.roomno, to_char(r.joindate, 'DD/MM/YYYY') AS joindate
                FROM hostelregistrations r JOIN students s ON s.studentid = r.studentid JOIN branches b ON b.branchid = s.branchid
                JOIN semesters m ON m.semesterid = s.semesterid JOIN hostels h ON h.hostelid = r.hostelid
                WHERE r.isactive";

        /// <summary>Staff living in the hostels now.</summary>
        const string HostelStaffSql = @"SELECT e.employeeid, e.empcode AS employeecode, e.employeename, e.departmentid, d.departmentname,
                    g.designationname AS designation, e.mobilenumber, e.address AS correspondenceaddress, x.hostelid, h.hostelname,
                    x.roomno, x.menutype, x.amount, to_char(x.subscriptiondate, 'DD/MM/YYYY') AS joindate,
                    to_char(x.subscriptiondate, 'DD/MM/YYYY') AS subdate
                FROM hostelempsubscriptions x JOIN employees e ON e.employeeid = x.employeeid
                JOIN departments d ON d.departmentid = e.departmentid JOIN designations g ON g.designationid = e.designationid
                JOIN hostels h ON h.hostelid = x.hostelid
                WHERE x.isactive";

        /// <summary>
        /// isCheckOrSave true only checks the student and the room; false registers the student with the caution deposit
        /// and the fees paid, which make one payment.
        /// </summary>
        public string InsertHostelRegistration(string rollNo, int cautionDeposit, int amountPaid, char menuType, string roomNo, bool isCheckOrSave, string joinDate, int userId, int hostelId)
        {
            DataTable student = DataAccess.Table(@"SELECT s.studentid, s.studentname, h.hostelname, r.roomno FROM students s
                LEFT JOIN hostelregistrations r ON r.studentid = s.studentid AND r.isactive LEFT JOIN hostels h ON h.hostelid = r.hostelid
                WHERE s.rollno = @p0", rollNo.Trim());
            if (student.Rows.Count == 0 || student.Rows[0]["roomno"] != DBNull.Value)
                return NotInHostelMessage(rollNo, student);
            int capacity, occupants;
            string error = checkRoomOccupancy(hostelId, roomNo, out capacity, out occupants);
            if (error != "")
                return error;
            if (occupants >= capacity)
                return "Room " + roomNo + " is full";
            if (isCheckOrSave)
                return student.Rows[0]["studentname"] + " can be registered in room " + roomNo;
            using (NpgsqlConnection con = DataAccess.Open())
            using (NpgsqlTransaction tran = con.BeginTransaction())
            {
                object studentId = student.Rows[0]["studentid"];
                object regNo = DataAccess.Command(tran, @"INSERT INTO hostelregistrations (studentid, hostelid, roomno, cautiondeposit, amountpaid, menutype, joindate, userid)
                    VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6::date, @p7) RETURNING registrationid",
                    studentId, hostelId, roomNo, cautionDeposit, amountPaid, menuType.ToString(), joinDate, userId).ExecuteScalar();
                if (cautionDeposit + amountPaid > 0)
                    DataAccess.Command(tran, "INSERT INTO hostelfeepayments (studentid, paymentdate, amount) VALUES (@p0, @p1::date, @p2)",
                        studentId, joinDate, cautionDeposit + amountPaid).ExecuteNonQuery();
                tran.Commit();
                return student.Rows[0]["studentname"] + " registered in room " + roomNo + ", Reg.No " + regNo;
            }
        }

        /// <summary>
        /// Moves the chosen ones to the room: student ids as they are, staff as "E" and their employee id, comma separated.
        /// </summary>
        public string UpdateRoomAllotment(string studentIds, string roomNo, int hostelId)
        {
            string[] ids = studentIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(id => id.Trim()).ToArray();
            int[] students = ids.Where(id => !id.StartsWith("E")).Select(int.Parse).ToArray();
            int[] staff = ids.Where(id => id.StartsWith("E")).Select(id => int.Parse(id.Substring(1))).ToArray();
            int moved = DataAccess.Execute("UPDATE hostelregistrations SET hostelid = @p0, roomno = @p1 WHERE isactive AND studentid = ANY(@p2)", hostelId, roomNo, students)
                + DataAccess.Execute("UPDATE hostelempsubscriptions SET hostelid = @p0, roomno = @p1 WHERE isactive AND employeeid = ANY(@p2)", hostelId, roomNo, staff);
            return moved + " moved to room " + roomNo;
        }

        /// <summary>
        /// The students (table 0) and staff (table 1) of a room (room "0": every room; hostel 0: every hostel), with the
        /// capacity of those rooms and how many live in them.
        /// </summary>
        public DataSet GetHostelStudents(string roomNo, out int roomCapacity, out int occupants, int hostelId)
        {
            const string where = " AND (@p0 = 0 OR hostelid = @p0) AND (@p1 = '0' OR roomno = @p1)";
            DataSet ds = DataAccess.Tables("SELECT * FROM (" + HostelStudentsSql + ") x WHERE true" + where + @" ORDER BY hostelid, roomno, rollno;
                SELECT * FROM (" + HostelStaffSql + ") x WHERE true" + where + @" ORDER BY hostelid, roomno, employeecode;
                SELECT COALESCE(SUM(roomcapacity), 0) FROM hostelrooms WHERE true" + where, hostelId, roomNo);
            roomCapacity = Convert.ToInt32(ds.Tables[2].Rows[0][0]);
            ds.Tables.RemoveAt(2);
            occupants = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
            return ds;
        }

        /// <summary>
        /// The course's branches (table 0), the semesters (table 1) and their students in the hostels with what their stay
        /// owes in all (caution deposit and bills), has paid and still owes, as the fees' dues count them (table 2); 0 takes
        /// every course, branch or semester.
        /// </summary>
        public DataSet GetHostelStudents(int courseId, int branchId, int semesterId)
        {
            return DataAccess.Tables(@"SELECT branchid, branchname AS branch FROM branches
                    WHERE (@p1 = 0 OR courseid = @p1) AND (@p2 = 0 OR branchid = @p2) ORDER BY branchname;
                SELECT semesterid, semestername FROM semesters WHERE @p3 = 0 OR semesterid = @p3 ORDER BY semesterid;
                " + DuesSql + @"SELECT x.*, d.cautioncommitted + d.previousbills + d.currentbill AS amount, d.cautionpaid + d.feespaid AS amountpaid,
                    d.cautionpayable + d.dueamount + d.currentdue AS balanceamount
                FROM (" + HostelStudentsSql + @") x JOIN dues d ON d.registrationid = x.registrationid
                WHERE (@p1 = 0 OR x.courseid = @p1) AND (@p2 = 0 OR x.branchid = @p2) AND (@p3 = 0 OR x.semesterid = @p3)
                ORDER BY x.rollno;", "infinity", courseId, branchId, semesterId);
        }

        /// <summary>Staff living in the hostels, of one department (0: every department).</summary>
        public DataTable GetHostelStudents(int deptId)
        {
            return DataAccess.Table("SELECT * FROM (" + HostelStaffSql + ") x WHERE @p0 = 0 OR departmentid = @p0 ORDER BY departmentname, employeename", deptId);
        }

        /// <summary>Students ('S') and staff ('E') living in the hostels whose name holds the text.</summary>
        public DataTable GetHostelersList(string searchName)
        {
            return DataAccess.Table(@"SELECT 'S' AS hostlertype, rollno AS code, studentname AS hostlername, semestername, branch, hostelname,
                    roomno, mobilenumber, fathermobilenumber, mothermobilenumber
                FROM (" + HostelStudentsSql + @") x WHERE studentname ILIKE '%' || @p0 || '%'
                UNION ALL SELECT 'E', employeecode, employeename, departmentname, NULL, hostelname, roomno, mobilenumber, NULL, NULL
                FROM (" + HostelStaffSql + @") y WHERE employeename ILIKE '%' || @p0 || '%'
                ORDER BY 1, 3", searchName.Trim());
        }

        public DataTable GetEmployees_HostelSubscribed(int hostelId, string roomNo)
        {
            return DataAccess.Table("SELECT * FROM (" + HostelStaffSql + ") x WHERE hostelid = @p0 AND roomno = @p1 ORDER BY employeecode", hostelId, roomNo);
        }

        /// <summary>The room's capacity and its students and staff now; an error text when the room isn't in the hostel.</summary>
        public string checkRoomOccupancy(int hostelId, string roomNo, out int roomCapacity, out int roomOccupants)
        {
            DataTable room = DataAccess.Table(@"SELECT r.roomcapacity, COALESCE(o.occupied, 0) AS occupied FROM hostelrooms r
                LEFT JOIN (" + OccupancySql + @") o ON o.hostelid = r.hostelid AND o.roomno = r.roomno
                WHERE r.hostelid = @p0 AND r.roomno = @p1", hostelId, roomNo);
            roomCapacity = room.Rows.Count > 0 ? Convert.ToInt32(room.Rows[0]["roomcapacity"]) : 0;
            roomOccupants = room.Rows.Count > 0 ? Convert.ToInt32(room.Rows[0]["occupied"]) : 0;
            return room.Rows.Count > 0 ? "" : "Room " + roomNo + " doesn't exist in the hostel";
        }

        public string DeRegisterFromHostel(string rollNo, double returnAmount, string remarks, string deRegDate)
        {
            return DeRegister(rollNo, returnAmount, remarks, deRegDate) ? rollNo + " de-registered from the hostel" : NotInHostelMessage(rollNo, null);
        }

        /// <summary>De-registers each student on their date with their remarks; tells how many, and why the others weren't.</summary>
        public string BulkHostelDeSubscription(string[] rollNos, string[] dates, string[] remarks)
        {
            int done = 0;
            string errors = "";
            for (int i = 0; i < rollNos.Length; i++)
            {
                if (DeRegister(rollNos[i], 0, remarks[i], dates[i])) done++;
                else errors += "\n" + NotInHostelMessage(rollNos[i], null);
            }
            return done + " student(s) de-registered" + errors;
        }

        /// <summary>Ends the student's stay; false when they are not living in a hostel.</summary>
        static bool DeRegister(string rollNo, double returnAmount, string remarks, string deRegDate)
        {
            return DataAccess.Execute(@"UPDATE hostelregistrations SET isactive = false, deregdate = @p1::date, returnamount = @p2, remarks = @p3
                WHERE isactive AND studentid = (SELECT studentid FROM students WHERE rollno = @p0)", rollNo.Trim(), deRegDate, returnAmount, remarks) > 0;
        }

        /// <summary>
        /// The student's latest stay with their details (table 0; Hostler: living in the hostel now; ActualAmount: what the
        /// stay owes in all, as the fees' dues count it) and their payments (table 1); errorMessage tells an unknown roll
        /// number or a student never in a hostel.
        /// </summary>
        public DataSet GetHostelFeePayments(string rollNo, out string errorMessage)
        {
            DataSet ds = DataAccess.Tables(DuesSql + @"SELECT s.studentid, s.rollno, s.studentname, b.branchname AS branch, s.fathername,
                    s.address AS permanentaddress, s.fatherlandlinenumber, s.fathermobilenumber, s.bloodgroup, r.isactive AS hostler,
                    COALESCE(d.cautioncommitted + d.previousbills + d.currentbill, 0) AS actualamount, r.hostelid, r.roomno
                FROM students s JOIN branches b ON b.branchid = s.branchid JOIN hostelregistrations r ON r.studentid = s.studentid
                LEFT JOIN dues d ON d.registrationid = r.registrationid
                WHERE s.rollno = @p1 ORDER BY r.registrationid DESC LIMIT 1;
                SELECT p.receiptno, to_char(p.paymentdate, 'DD/MM/YYYY') AS dop, p.amount FROM hostelfeepayments p
                JOIN students s ON s.studentid = p.studentid WHERE s.rollno = @p1 ORDER BY p.paymentdate, p.receiptno;", "infinity", rollNo.Trim());
            errorMessage = ds.Tables[0].Rows.Count > 0 ? "" : NotInHostelMessage(rollNo, null);
            return ds;
        }

        /// <summary>Students (table 0) and staff (table 1) who left the hostels between the dates.</summary>
        public DataSet GetHostelDeRegisteredStudentsList(string fromDate, string toDate)
        {
            return DataAccess.Tables(@"SELECT s.rollno, s.studentname, r.roomno, to_char(r.deregdate, 'DD/MM/YYYY') AS date, r.remarks
                FROM hostelregistrations r JOIN students s ON s.studentid = r.studentid
                WHERE NOT r.isactive AND r.deregdate BETWEEN @p0::date AND @p1::date ORDER BY r.deregdate, s.rollno;
                SELECT e.empcode AS employeecode, e.employeename, h.hostelname AS hostel, x.roomno AS room,
                    to_char(x.unsubscribedate, 'DD/MM/YYYY') AS date, x.remarks
                FROM hostelempsubscriptions x JOIN employees e ON e.employeeid = x.employeeid JOIN hostels h ON h.hostelid = x.hostelid
                WHERE NOT x.isactive AND x.unsubscribedate BETWEEN @p0::date AND @p1::date ORDER BY x.unsubscribedate, e.empcode;", fromDate, toDate);
        }

        /// <summary>
        /// For the offline import: hostels (table 0), rooms (table 1) and students with their course, year of study,
        /// batch (the year they joined) and their room when they live in a hostel (table 2).
        /// </summary>
        public DataSet GetDataToExportHostelStudents()
        {
            return DataAccess.Tables(@"SELECT hostelid, hostelname FROM hostels;
                SELECT hostelid, roomno FROM hostelrooms;
                SELECT s.studentid, s.rollno, s.courseid AS cid, (s.semesterid + 1) / 2 AS yearid,
                    extract(year FROM current_date)::int - (s.semesterid + 1) / 2 + 1 AS batch, r.roomno
                FROM students s LEFT JOIN hostelregistrations r ON r.studentid = s.studentid AND r.isactive;");
        }

        /// <summary>
        /// Registers the imported students (students: a row each) and records their receipts (payments: a row a receipt)
        /// as paid with the registration, all or none.
        /// </summary>
        public string ExportHostelData(DataTable students, DataTable payments, string sessionId, int userId)
        {
            using (NpgsqlConnection con = DataAccess.Open())
            using (NpgsqlTransaction tran = con.BeginTransaction())
            {
                foreach (DataRow dr in students.Rows)
                    DataAccess.Command(tran, @"INSERT INTO hostelregistrations (studentid, hostelid, roomno, cautiondeposit, menutype, joindate, userid)
                        VALUES (@p0, @p1, @p2, @p3, @p4, COALESCE(@p5::date, current_date), @p6)",
                        dr["StudentId"], Convert.ToInt32(dr["HostelId"]), dr["RoomNo"], dr["PaidCautionDeposit"], dr["MenuType"].ToString(),
                        dr["DateOfJoin"], userId).ExecuteNonQuery();
                foreach (DataRow dr in payments.Rows)
                    if (Convert.ToDouble(dr["PaidAmount"]) > 0)
                        DataAccess.Command(tran, @"UPDATE hostelregistrations SET amountpaid = amountpaid + @p2 WHERE isactive AND studentid = @p0;
                            INSERT INTO hostelfeepayments (studentid, paymentdate, amount)
                            SELECT studentid, COALESCE(@p1::date, joindate), @p2 FROM hostelregistrations WHERE isactive AND studentid = @p0",
                            dr["StudentId"], dr["ReceiptDate"], Convert.ToInt32(dr["PaidAmount"])).ExecuteNonQuery();
                tran.Commit();
            }
            return students.Rows.Count + " student(s) registered in the hostels";
        }

        /// <summary>Why a student can't be registered or de-registered: an unknown roll number, or where they live.</summary>
        static string NotInHostelMessage(string rollNo, DataTable student)
        {
            if (student == null)
                student = DataAccess.Table(@"SELECT h.hostelname, r.roomno FROM students s LEFT JOIN hostelregistrations r ON r.studentid = s.studentid AND r.isactive
                    LEFT JOIN hostels h ON h.hostelid = r.hostelid WHERE s.rollno = @p0", rollNo.Trim());
            if (student.Rows.Count == 0)
                return "Roll No " + rollNo + " doesn't exist";
            if (student.Rows[0]["roomno"] == DBNull.Value)
                return rollNo + " is not in a hostel";
            return rollNo + " is already in hostel " + student.Rows[0]["hostelname"] + ", room " + student.Rows[0]["roomno"];
        }
    }
}
