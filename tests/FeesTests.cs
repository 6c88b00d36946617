/*
 * Drives the fee pages and the store layer against the test database. Each test makes a hostel of
 * its own, registers students in it with given payments, generates bills where needed and checks
 * dues, receipts and defaulter lists. Every NewHostel call resets the shared charges to 5000 and
 * 2600, and all the expected amounts rest on those two figures.
 */
using System;
using System.Data;
using System.Linq;
using NsCAPDAL;
using Xunit;

[Collection("db")]
public class FeesTests
{
    /// <summary>A hostel of its own with rooms R1 and R2; charges: caution deposit 5000, 2600 a month.</summary>
    static int NewHostel(string name)
    {
        new CAPStoresDAL().UpdateHostelCharges(5000, 2600);
        // One statement with data-modifying CTEs adds the hostel, a room type named like the
        // hostel and both rooms with capacity 4, then returns the new hostel id.
        return Convert.ToInt32(DataAccess.Scalar(@"WITH h AS (INSERT INTO hostels (hostelname, hosteltype) VALUES (@p0, 'Boys') RETURNING hostelid),
                t AS (INSERT INTO hostelroomtypes (roomtype) VALUES (@p0) RETURNING roomtypeid),
                r AS (INSERT INTO hostelrooms (hostelid, roomno, roomtypeid, roomcapacity) SELECT hostelid, x, roomtypeid, 4 FROM h, t, unnest(ARRAY['R1', 'R2']) x)
            SELECT hostelid FROM h", name));
    }

    /// <summary>A new student (MBA, Finance, II Sem) staying in the room since joinDate, as registration leaves it.</summary>
    static void Stay(string rollNo, int hostelId, string roomNo, int cautionPaid, int amountPaid, string joinDate)
    {
        DataAccess.Execute(@"WITH s AS (INSERT INTO students (rollno, studentname, gender, courseid, branchid, semesterid, sectionid)
                VALUES (@p0, 'Student ' || @p0, 'M', 2, 3, 2, 1) RETURNING studentid)
            INSERT INTO hostelregistrations (studentid, hostelid, roomno, cautiondeposit, amountpaid, joindate)
            SELECT studentid, @p1, @p2, @p3, @p4, @p5::date FROM s", rollNo, hostelId, roomNo, cautionPaid, amountPaid, joinDate);
    }

    static int[] Dues(string rollNo, string month)
    {
        DataRow dr = new CAPStoresDAL().GetHostelDueAmountByRollNo(rollNo, month).Rows[0];
        // The order is caution still owed, earlier fees still due, then this month's charges.
        return new[] { Convert.ToInt32(dr["CautionDeposit"]), Convert.ToInt32(dr["DueAmount"]), Convert.ToInt32(dr["HostelCharges"]) };
    }

    [Fact]
    public void FeePaymentShowsTheDuesAndSavesAPayment()
    {
        Stay("FP001", NewHostel("Fees Pay"), "R1", 5000, 0, "2001-01-05");
        // January's bill adds 100, 50 and 25 to the 2600 monthly charge, making 2775.00; the
        // caution was paid in full at registration.
        new Hostel_billgeneration().GenerateMonthlyBill("01", 2001, 100, 50, 25);
        Hostel_feepayment page = new Hostel_feepayment();
        Assert.Contains("Current Month Bill</td><td style='width:1%'></td><td>2775.00", page.GetDetails("FP001", "Jan-01"));
        // Paying the 2775 yields a receipt, after which the same month shows no dues.
        Assert.Contains("Receipt No", page.InsertFeePayment("FP001", "Jan-01", 2775, 2775, 0));
        Assert.Contains("No dues to this student", page.GetDetails("FP001", "Jan-01"));
    }

    [Fact]
    public void BillGenerationBillsTheMonthOnceThroughEitherName()
    {
        Stay("BG001", NewHostel("Fees Bill"), "R1", 5000, 0, "2002-02-20");
        // Balance generation and bill generation both cover March 2002, yet the dues show one
        // month's 2600, not two.
        Assert.Contains("Mar 2002", new AjaxGeneral().GenerateBalance(1, 2002, 3));
        new Hostel_billgeneration().GenerateMonthlyBill("03", 2002, 100, 0, 0);
        Assert.Equal(new[] { 0, 0, 2600 }, Dues("BG001", "Mar-02"));
        // The year list reaches back at least to the earliest stay, so 2002 is in it.
        Assert.Contains(2002, HostelDAL.getHostelBalanceYears().Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["TheYear"])));
    }

    [Fact]
    public void ApplicationFormShowsTheStayAndItsPayments()
    {
        Stay("AF001", NewHostel("Fees App"), "R1", 5000, 0, "2003-01-01");
        new Hostel_feepayment().InsertFeePayment("AF001", "Jan-03", 0, 1234, 0);
        Web.Context("UserId", 1, "LevelId", 1);
        Hostel_applicationform page = new Hostel_applicationform();
        string form = page.ShowApplication("AF001");
        Assert.Contains("Student AF001", form);
        Assert.Contains("1234.00", form);
        Assert.Contains("AF001.jpg", form);
        DataAccess.Execute("INSERT INTO students (rollno, studentname, gender, courseid, branchid, semesterid, sectionid) VALUES ('AF002', 'No Stay', 'M', 2, 3, 2, 1)");
        // A student with no stay gets no application form.
        Assert.DoesNotContain("HOSTEL APPLICATION", page.ShowApplication("AF002"));
    }

    [Fact]
    public void DefaultersAreListedByHostelRoomAndCourse()
    {
        int hostelId = NewHostel("Fees Def");
        Stay("FD001", hostelId, "R1", 4000, 0, "2004-01-01");
        Stay("FD002", hostelId, "R2", 0, 0, "2004-01-01");
        // Fees paid ahead while owing caution: the balance is what was committed less what was paid.
        Stay("FD003", hostelId, "R1", 2500, 2000, "2004-01-01");
        // FD004 has paid 2500 + 3000 = 5500 against 5000, so owes nothing and is not listed.
        Stay("FD004", hostelId, "R1", 2500, 3000, "2004-01-01");
        Hostel_feedefaulterslist page = new Hostel_feedefaulterslist();
        Assert.Contains("'R2'", page.FillRooms(hostelId));
        string all = page.ShowDefaultersList("0", hostelId, new[] { hostelId }, new[] { "Fees Def" });
        Assert.Contains("FD001", all);
        Assert.Contains("FD002", all);
        // FD003's row shows 5000 committed, 2500 + 2000 = 4500 paid and 500 owed.
        Assert.Contains("5000.00</td><td align='right' class='cellBorder'>4500.00</td><td align='right' class='cellBorder'>500.00</td>", all);
        Assert.DoesNotContain("FD004", all);
        // Totals cover the three listed students: 15000 committed, 4000 + 0 + 4500 = 8500 paid and
        // 1000 + 5000 + 500 = 6500 owed, printed with group separators.
        Assert.Contains("Totals Of Fees Def</b></td><td align='right' class='cellBorder'><b>15,000.00</b></td><td align='right' class='cellBorder'><b>8,500.00</b></td><td align='right' class='cellBorder'><b>6,500.00</b>", all);
        // With room R1 only, FD002 drops out because that student is in R2.
        Assert.DoesNotContain("FD002", page.ShowDefaultersList("R1", hostelId, new[] { hostelId }, new[] { "Fees Def" }));
        // Listing by course 2, branch 3 and semester 2 finds FD002 again.
        Assert.Contains("FD002", page.ShowDefaultersListByCourse(2, 3, 2, new[] { 3 }, new[] { 2 }, new[] { "Finance" }, new[] { "II Sem" }));
    }

    [Fact]
    public void PartPaymentsLeaveTheRestDue()
    {
        Stay("PP001", NewHostel("Fees Part"), "R1", 2000, 1000, "2005-01-10");
        new Hostel_billgeneration().GenerateMonthlyBill("01", 2005, 0, 0, 0);
        new Hostel_billgeneration().GenerateMonthlyBill("02", 2005, 0, 0, 0);
        // Paid at registration: 2000 of the 5000 deposit and 1000 of January's 2600.
        Assert.Equal(new[] { 3000, 1600, 2600 }, Dues("PP001", "Feb-05"));
        new Hostel_feepayment().InsertFeePayment("PP001", "Feb-05", 4200, 2000, 1000);
        // The 2000 clears January's 1600 and takes 400 off February's 2600, and the 1000 brings
        // the caution owed from 3000 to 2000.
        Assert.Equal(new[] { 2000, 0, 2200 }, Dues("PP001", "Feb-05"));
    }

    [Fact]
    public void PayingInFullLeavesTheDefaultersList()
    {
        int hostelId = NewHostel("Fees Full");
        Stay("PF001", hostelId, "R1", 5000, 0, "2006-01-01");
        new Hostel_billgeneration().GenerateMonthlyBill("01", 2006, 0, 0, 0);
        CAPStoresDAL stores = new CAPStoresDAL();
        // After January's bill, the R1 defaulter row shows that month's 2600 still owed.
        Assert.Equal(2600, Convert.ToInt32(stores.GetHostelDefaultersList("R1", hostelId).Rows[0]["BalanceAmount"]));
        new Hostel_feepayment().InsertFeePayment("PF001", "Jan-06", 2600, 2600, 0);
        Assert.Equal(0, stores.GetHostelDefaultersList("R1", hostelId).Rows.Count);
    }

    [Fact]
    public void DuesOfAStudentWithoutDuesAndOfAnUnknownRollNo()
    {
        Stay("ND001", NewHostel("Fees None"), "R1", 5000, 0, "2007-01-01");
        Hostel_feepayment page = new Hostel_feepayment();
        // With no bill generated and the caution paid, nothing is due.
        Assert.Contains("No dues to this student", page.GetDetails("ND001", "Jan-07"));
        Assert.Contains("Invalid Roll No", page.GetDetails("NO-SUCH-ROLL", "Jan-07"));
    }
}
