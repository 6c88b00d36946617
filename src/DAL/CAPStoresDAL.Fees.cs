using System;
using System.Data;
using System.Globalization;

namespace NsCAPDAL
{
    public partial class CAPStoresDAL
    {
        /// <summary>
        /// dues: each stay in a hostel now, as at the month @p0 (a date; 'infinity': every bill). The
        /// caution deposit owed is the charges' deposit less what the stay paid as deposit; fees
        /// paid (at registration and on the fee payment page) clear the bills oldest first:
        /// dueamount is what is left of the bills before the month, currentdue of the month's bill;
        /// balance is all that was committed less all that was paid.
        /// </summary>
        const string DuesSql = @"WITH stays AS (
                SELECT r.registrationid, r.studentid, r.hostelid, r.roomno, r.joindate,
                    (SELECT COALESCE(MAX(cautiondeposit), 0) FROM hostelcharges) AS cautioncommitted,
                    r.cautiondeposit + COALESCE(p.caution, 0) AS cautionpaid,
                    r.amountpaid + COALESCE(p.fees, 0) AS feespaid,
                    COALESCE(b.previous, 0) AS previousbills, COALESCE(b.current, 0) AS currentbill,
                    p.lastmonth, b.lastbilldate
                FROM hostelregistrations r
                LEFT JOIN LATERAL (SELECT SUM(f.cautionamount) AS caution, SUM(f.amount - f.cautionamount) AS fees, MAX(f.billmonth) AS lastmonth
                    FROM hostelfeepayments f WHERE f.registrationid = r.registrationid AND f.billmonth IS NOT NULL) p ON true
                LEFT JOIN LATERAL (SELECT SUM(amount) FILTER (WHERE billmonth < @p0::date) AS previous,
                        SUM(amount) FILTER (WHERE billmonth = @p0::date) AS current, MAX(generatedon) AS lastbilldate
                    FROM hostelbills WHERE registrationid = r.registrationid) b ON true
                WHERE r.isactive),
            dues AS (SELECT *, GREATEST(cautioncommitted - cautionpaid, 0)::int AS cautionpayable,
                    GREATEST(previousbills - feespaid, 0)::int AS dueamount,
                    GREATEST(currentbill - GREATEST(feespaid - previousbills, 0), 0)::int AS currentdue,
                    cautioncommitted + previousbills + currentbill - cautionpaid - feespaid AS balance
                FROM stays)
            ";

        /// <summary>The active stays' defaulters (committed more than paid) with the students' details.</summary>
        const string DefaultersSql = DuesSql + @"SELECT d.hostelid, h.hostelname, s.rollno, s.studentname, d.roomno, s.branchid, s.semesterid,
                    se.semestername, b.branchname AS branch, COALESCE(to_char(d.lastmonth, 'Mon-YYYY'), '-') AS yearname,
                    s.phoneno AS mobilenumber, s.fathermobilenumber, s.mothermobilenumber,
                    (d.cautioncommitted + d.previousbills + d.currentbill)::int AS actamount, (d.cautionpaid + d.feespaid)::int AS amountpaid,
                    d.balance::int AS balanceamount,
                    to_char(COALESCE(d.lastbilldate, d.joindate), 'DD/MM/YYYY') AS duedate, NULL AS permission
                FROM dues d JOIN students s ON s.studentid = d.studentid JOIN hostels h ON h.hostelid = d.hostelid
                JOIN branches b ON b.branchid = s.branchid JOIN semesters se ON se.semesterid = s.semesterid
                WHERE d.balance > 0 ";

        /// <summary>Defaulters of a hostel (0: all) and room ("0": all rooms).</summary>
        public DataTable GetHostelDefaultersList(string roomNo, int hostelId)
        {
            return DataAccess.Table(DefaultersSql + "AND (@p1 = 0 OR d.hostelid = @p1) AND (@p2 = '0' OR d.roomno = @p2) ORDER BY h.hostelname, d.roomno, s.rollno",
                "infinity", hostelId, roomNo);
        }

        /// <summary>Defaulters of a course, branch and semester (0: all).</summary>
        public DataTable GetHostelDefaultersList(int courseId, int branchId, int semesterId)
        {
            return DataAccess.Table(DefaultersSql + "AND (@p1 = 0 OR s.courseid = @p1) AND (@p2 = 0 OR s.branchid = @p2) AND (@p3 = 0 OR s.semesterid = @p3) ORDER BY s.rollno",
                "infinity", courseId, branchId, semesterId);
        }

        /// <summary>
        /// A student's dues for the month ("Jan-24"): the caution deposit owed, the previous months'
        /// due and the month's bill; no rows when nothing is due; one column, the message, for a
        /// roll number that is not a student's or a student not in a hostel.
        /// </summary>
        public DataTable GetHostelDueAmountByRollNo(string rollNo, string monthName)
        {
            DataTable dt = DataAccess.Table(DuesSql + @"SELECT s.studentname, c.coursename AS course, b.branchname AS branch, se.semestername AS semester,
                    d.registrationid, d.cautionpayable AS cautiondeposit, d.dueamount, d.currentdue AS hostelcharges
                FROM students s JOIN courses c ON c.courseid = s.courseid JOIN branches b ON b.branchid = s.branchid
                JOIN semesters se ON se.semesterid = s.semesterid LEFT JOIN dues d ON d.studentid = s.studentid
                WHERE s.rollno = @p1", MonthStart(monthName), rollNo.Trim());
            if (dt.Rows.Count == 0)
                return Message("Invalid Roll No");
            if (dt.Rows[0]["registrationid"] == DBNull.Value)
                return Message("The student is not in the hostel");
            if (Convert.ToInt32(dt.Rows[0]["cautiondeposit"]) + Convert.ToInt32(dt.Rows[0]["dueamount"]) + Convert.ToInt32(dt.Rows[0]["hostelcharges"]) == 0)
                dt.Rows.Clear();
            return dt;
        }

        /// <summary>A payment for the month of the student's stay: amountPaid of fees and cautionDeposit of the deposit.</summary>
        public string InsertHostelFeePayment(string rollNo, string monthName, double totalAmount, double amountPaid, double cautionDeposit)
        {
            object receiptNo = DataAccess.Scalar(@"INSERT INTO hostelfeepayments (studentid, registrationid, paymentdate, amount, billmonth, cautionamount)
                SELECT r.studentid, r.registrationid, current_date, @p1 + @p2, @p3::date, @p2
                FROM hostelregistrations r JOIN students s ON s.studentid = r.studentid WHERE r.isactive AND s.rollno = @p0
                RETURNING receiptno", rollNo.Trim(), amountPaid, cautionDeposit, MonthStart(monthName));
            if (receiptNo == null)
                return "The student is not in the hostel";
            return "Payment saved, Receipt No " + receiptNo;
        }

        /// <summary>The month's bill ("01".."12") for every stay begun by its end: the hostel charge and the other charges.</summary>
        public string GenerateHostelMonthlyBill(string month, int year, int electricityCharges, int waterCharges, int miscCharges)
        {
            int bills = DataAccess.Execute(@"INSERT INTO hostelbills (registrationid, billmonth, hostelcharges, electricity, water, miscellaneous, amount)
                SELECT r.registrationid, make_date(@p0, @p1, 1), c.hostelcharges, @p2, @p3, @p4, c.hostelcharges + @p2 + @p3 + @p4
                FROM hostelregistrations r, (SELECT COALESCE(MAX(hostelcharges), 0) AS hostelcharges FROM hostelcharges) c
                WHERE r.isactive AND r.joindate < make_date(@p0, @p1, 1) + interval '1 month'
                ON CONFLICT (registrationid, billmonth) DO NOTHING", year, int.Parse(month), electricityCharges, waterCharges, miscCharges);
            return "Bills of " + new DateTime(year, int.Parse(month), 1).ToString("MMM yyyy", CultureInfo.InvariantCulture) + " generated for " + bills + " student(s)";
        }

        /// <summary>The first day of the month "Jan-24" as yyyy-MM-dd.</summary>
        static string MonthStart(string monthName)
        {
            return DateTime.ParseExact(monthName, "MMM-yy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
        }

        static DataTable Message(string message)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Message");
            dt.Rows.Add(message);
            return dt;
        }
    }
}
