/*
 * Tests the hostel outing page, the outings report and the hostellers' attendance report against a
 * shared database, which each test seeds with raw SQL. The helpers build a course with one branch,
 * a student in it, a hostel with room R1 and a hostel registration. Each test passes the ids these
 * return on to the page methods. GoOut saves an outing the way the page's Save does, and Serial
 * reads back that outing's serial number, which the return, delete and link checks need. Row cuts
 * rendered HTML at each "<tr" so that an assertion looks at one student's row alone.
 */
using System;
using NsCAPDAL;
using Xunit;

/// <summary>
/// Putting this class in the "db" collection makes xUnit run these tests one at a time with the
/// other classes of that collection, since all of them write to the same tables.
/// </summary>
[Collection("db")]
public class OutingsTests
{
    /// <summary>
    /// Runs a query that yields one value, such as an INSERT ... RETURNING id or an aggregate, and
    /// converts that value to int.
    /// </summary>
    static int Id(string sql, params object[] args)
    {
        return Convert.ToInt32(DataAccess.Scalar(sql, args));
    }

    /// <summary>A course of its own with one branch: { courseId, branchId }.</summary>
    static int[] Class(string name)
    {
        // The course and its branch both get the given name, so the attendance report later shows
        // the class as that name twice.
        int course = Id("INSERT INTO courses (coursename) VALUES (@p0) RETURNING courseid", name);
        return new[] { course, Id("INSERT INTO branches (courseid, branchname) VALUES (@p0, @p1) RETURNING branchid", course, name) };
    }

    /// <summary>A student of the class in semester 1, section 1.</summary>
    static int Student(int[] cls, string rollNo, string gender)
    {
        // The student's name and father's name are built in SQL from the roll number, and the
        // phone is fixed at '98'. GoOut sends the same "Name " + roll number and "98", so the page
        // receives the stored values. Semester and section are always 1, which the tests that
        // filter by 1, 1 depend on.
        return Id(@"INSERT INTO students (rollno, studentname, fathername, gender, courseid, branchid, semesterid, sectionid, phoneno)
            VALUES (@p0, 'Name ' || @p0, 'Father ' || @p0, @p1, @p2, @p3, 1, 1, '98') RETURNING studentid", rollNo, gender, cls[0], cls[1]);
    }

    /// <summary>A hostel with room R1.</summary>
    static int Hostel(string name)
    {
        int hostel = Id("INSERT INTO hostels (hostelname, hosteltype) VALUES (@p0, 'Boys') RETURNING hostelid", name);
        // Each hostel gets a room type of its own, named after the hostel, so seeding several
        // hostels in one run adds distinct room types.
        int type = Id("INSERT INTO hostelroomtypes (roomtype) VALUES (@p0) RETURNING roomtypeid", name);
        DataAccess.Execute("INSERT INTO hostelrooms (hostelid, roomno, roomtypeid, roomcapacity) VALUES (@p0, 'R1', @p1, 4)", hostel, type);
        return hostel;
    }

    static void Stay(int student, int hostel)
    {
        // Registers the student in room R1, the only room that Hostel creates, which is why passes
        // and reports show the room as R1.
        DataAccess.Execute("INSERT INTO hostelregistrations (studentid, hostelid, roomno, joindate) VALUES (@p0, @p1, 'R1', '2024-06-01')", student, hostel);
    }

    /// <summary>Sends the student out through the page as its Save button does; the gate passes.</summary>
    static string GoOut(int[] cls, int student, string rollNo, string outDate, string expected)
    {
        // Every per-student argument is a one-element array, so exactly one outing is saved for
        // this student. Times are given day first with a 24-hour clock. The return value is the
        // pass HTML that the first test inspects.
        return new Hostel_hostelouting().SaveOutings(new[] { student }, new[] { outDate }, new[] { "P" }, new[] { "Market" }, new[] { expected },
            new[] { "Name " + rollNo }, new[] { "98" }, new[] { rollNo }, cls[0], cls[1], 0, "", new[] { "L" });
    }

    static int Serial(int student)
    {
        // Takes the highest serial the student has. That is the outing just sent, because each
        // test sends at most one outing per student.
        return Id("SELECT max(serialno) FROM hosteloutings WHERE studentid = @p0", student);
    }

    /// <summary>The table row holding the text.</summary>
    static string Row(string html, string text)
    {
        // Splitting on "<tr" puts each row's markup in its own piece, with everything before the
        // first row as the first piece. The first piece that holds the text is returned. Null
        // means no row holds it, and the Assert.Null checks use that to prove a student was
        // filtered out.
        foreach (string row in html.Split(new[] { "<tr" }, StringSplitOptions.None))
            if (row.Contains(text)) return row;
        return null;
    }

    [Fact]
    public void OutingIsSavedWithGatePassAndItsReturnRecorded()
    {
        int[] cls = Class("Outing1");
        int s = Student(cls, "OUT101", "M");
        Stay(s, Hostel("Outing Hostel 1"));
        Hostel_hostelouting page = new Hostel_hostelouting();
        // While the student is in the hostel, the "N" list for the class shows them.
        Assert.Contains("OUT101", page.ShowOutings(cls[0], cls[1], 0, 0, "N", ""));

        // The pass repeats hostel and room as "hostel, R1" and rewrites the out time with the
        // month as a short name.
        string pass = GoOut(cls, s, "OUT101", "01/07/2024 09:30", "01/07/2024 18:00");
        Assert.Contains("HOSTEL OUT PASS", pass);
        Assert.Contains("Outing Hostel 1, R1", pass);
        Assert.Contains("01-Jul-2024 09:30", pass);
        // Zero ids with only a roll number still find the student in the "R" list, and that row
        // carries a return link built on the outing's serial.
        Assert.Contains("onOutingReturnClick(" + Serial(s), page.ShowOutings(0, 0, 0, 0, "R", "OUT101"));

        // An empty string means the return was recorded. The student then drops off the "R" list
        // and appears in the "N" list again.
        Assert.Equal("", page.UpdateOutingRetirn(Serial(s), "01/07/2024 17:45"));
        Assert.Contains("No students", page.ShowOutings(0, 0, 0, 0, "R", "OUT101"));
        Assert.Contains("OUT101", page.ShowOutings(0, 0, 0, 0, "N", "OUT101"));
    }

    [Fact]
    public void StudentOutIsNotListedAgainUntilTheOutingIsDeleted()
    {
        int[] cls = Class("Outing2");
        int hostel = Hostel("Outing Hostel 2");
        int a = Student(cls, "OUT201", "M"), b = Student(cls, "OUT202", "M");
        Stay(a, hostel);
        Stay(b, hostel);
        Student(cls, "OUT203", "M");
        GoOut(cls, a, "OUT201", "02/07/2024 09:00", "02/07/2024 18:00");
        Hostel_hostelouting page = new Hostel_hostelouting();

        // With semester 1 and section 1 chosen, the student who is out is left off the in-hostel
        // list and the one still in is kept. OUT203 was never registered in a hostel, so it is not
        // listed at all.
        string inHostel = page.ShowOutings(cls[0], cls[1], 1, 1, "N", "");
        Assert.DoesNotContain("OUT201", inHostel);
        Assert.Contains("OUT202", inHostel);
        Assert.DoesNotContain("OUT203", inHostel);
        string outside = page.ShowOutings(cls[0], cls[1], 1, 1, "R", "");
        Assert.Contains("OUT201", outside);
        Assert.DoesNotContain("OUT202", outside);

        // Deleting the outing also answers an empty string, and it puts the student back on the
        // in-hostel list.
        Assert.Equal("", page.DeleteOuting(Serial(a)));
        Assert.Contains("OUT201", page.ShowOutings(cls[0], cls[1], 1, 1, "N", ""));
    }

    [Fact]
    public void OutingsReportFiltersByTypeGenderAndDates()
    {
        int[] cls = Class("Outing3");
        // The ampersand in the hostel name checks that the report HTML-encodes it as &amp;.
        int hostel = Hostel("Outing Hostel 3 & Annexe");
        int boy = Student(cls, "OUT301", "M"), girl = Student(cls, "OUT302", "F");
        Stay(boy, hostel);
        Stay(girl, hostel);
        GoOut(cls, boy, "OUT301", "03/07/2024 09:00", "03/07/2024 18:00");
        GoOut(cls, girl, "OUT302", "05/07/2024 09:00", "05/07/2024 18:00");
        // Only the boy's outing gets a return, so each of the returned and not-returned filters
        // below keeps exactly one student.
        new Hostel_hostelouting().UpdateOutingRetirn(Serial(boy), "03/07/2024 17:00");
        Hostel_rpthosteloutings page = new Hostel_rpthosteloutings();

        string all = page.ShowOutingsReport(cls[0], cls[1], 0, "A", "", "", "A");
        Assert.Contains("<td class='cellBorder'>Outing Hostel 3 &amp; Annexe</td>", Row(all, "OUT301"));
        // The return time is expected with dots between the date parts and a 12-hour clock, so
        // 17:00 becomes 05:00 PM.
        Assert.Contains("03.07.2024 05:00 PM", Row(all, "OUT301"));
        Assert.NotNull(Row(all, "OUT302"));
        // Type "C" drops the returned boy and keeps the girl who is still out. Type "R" below
        // drops the girl, and gender "F" drops the boy.
        string notReturned = page.ShowOutingsReport(cls[0], cls[1], 0, "C", "", "", "A");
        Assert.Null(Row(notReturned, "OUT301"));
        Assert.NotNull(Row(notReturned, "OUT302"));
        Assert.Null(Row(page.ShowOutingsReport(cls[0], 0, 0, "A", "", "", "F"), "OUT301"));
        Assert.Null(Row(page.ShowOutingsReport(cls[0], 0, 0, "R", "", "", "A"), "OUT302"));
        // The boy's outing day is before the from date and is left out. The girl's falls on the to
        // date itself and is kept, so the range includes its last day.
        string dated = page.ShowOutingsReport(cls[0], 0, 0, "A", "04/07/2024", "05/07/2024", "A");
        Assert.Null(Row(dated, "OUT301"));
        Assert.NotNull(Row(dated, "OUT302"));
    }

    [Fact]
    public void ReturnAfterTheExpectedTimeIsMarkedLate()
    {
        int[] cls = Class("Outing4");
        int hostel = Hostel("Outing Hostel 4");
        int late = Student(cls, "OUT401", "M"), early = Student(cls, "OUT402", "M"), away = Student(cls, "OUT403", "M"), due = Student(cls, "OUT404", "M");
        foreach (int s in new[] { late, early, away, due }) Stay(s, hostel);
        GoOut(cls, late, "OUT401", "01/07/2024 09:00", "01/07/2024 18:00");
        GoOut(cls, early, "OUT402", "01/07/2024 09:00", "01/07/2024 18:00");
        GoOut(cls, away, "OUT403", "01/07/2024 09:00", "01/07/2024 18:00");
        // This student differs from the others only in an expected return far in the future.
        GoOut(cls, due, "OUT404", "01/07/2024 09:00", "01/07/2099 18:00");
        Hostel_hostelouting outing = new Hostel_hostelouting();
        // One return is one minute past the expected time and the other is exactly on it. Only the
        // first must be red, so late means strictly after the expected time.
        outing.UpdateOutingRetirn(Serial(late), "01/07/2024 18:01");
        outing.UpdateOutingRetirn(Serial(early), "01/07/2024 18:00");

        string report = new Hostel_rpthosteloutings().ShowOutingsReport(cls[0], 0, 0, "A", "", "", "A");
        Assert.Contains("color:Red", Row(report, "OUT401"));
        Assert.DoesNotContain("color:Red", Row(report, "OUT402"));
        // The unreturned student whose expected time has passed is red too, while the one not yet
        // due is not.
        Assert.Contains("color:Red", Row(report, "OUT403"));
        Assert.DoesNotContain("color:Red", Row(report, "OUT404"));
        string outside = outing.ShowOutings(cls[0], 0, 0, 0, "R", "");
        // The outside list marks the overdue student with a cell named 'red' and leaves the name
        // empty for the one not yet due.
        Assert.Contains("<td name='red'>", Row(outside, "OUT403"));
        Assert.Contains("<td name=''>", Row(outside, "OUT404"));
    }

    [Fact]
    public void AttendanceReportGivesTheHostellersClasses()
    {
        int[] cls = Class("Attend1");
        int s = Student(cls, "ATT101", "M");
        int hostel = Hostel("Attend Hostel 1");
        Stay(s, hostel);
        // Two periods on one day, the first attended and the second missed. The insert has no
        // column list, so the values follow the table's own column order.
        DataAccess.Execute("INSERT INTO classattendance VALUES (@p0, '2024-07-01', 1, true), (@p0, '2024-07-01', 2, false)", s);

        // One attended of two gives "1/2", and 1 / 2 × 100 = 50.00. The class shows as course,
        // branch and "I Sem" for semester 1, and the room as hostel / room.
        string report = new Hostel_rpthostelersattendance().ShowHostelersCourses(hostel, "01/07/2024", "31/07/2024", "Attend Hostel 1", false);
        Assert.Contains("( Attend Hostel 1 )", report);
        string row = Row(report, "ATT101");
        Assert.Contains("Attend1, Attend1 I Sem", row);
        Assert.Contains("Attend Hostel 1 / R1", row);
        Assert.Contains("1/2", row);
        Assert.Contains("50.00", row);
    }

    [Fact]
    public void AttendancePercentageCountsThePeriodsBetweenTheDatesAndExcludeOtherKeepsTheHostellers()
    {
        int[] cls = Class("Attend2");
        int hostel = Hostel("Attend Hostel 2"), other = Hostel("Attend Hostel 3");
        int a = Student(cls, "ATT201", "M"), dayScholar = Student(cls, "ATT202", "M"), elsewhere = Student(cls, "ATT203", "M");
        Stay(a, hostel);
        Stay(elsewhere, other);
        DataAccess.Execute(@"INSERT INTO classattendance VALUES (@p0, '2024-07-02', 1, true), (@p0, '2024-07-02', 2, true),
            (@p0, '2024-07-03', 1, false), (@p0, '2024-07-01', 1, false), (@p0, '2024-07-04', 1, false)", a);
        Hostel_rpthostelersattendance page = new Hostel_rpthostelersattendance();

        // Only the three periods inside the range count: two attended of three gives "2/3", and 2
        // / 3 × 100 = 66.67. The day scholar with no periods shows "0/0" and 0.00. With the flag
        // false, every student of the class is listed, including the one in another hostel.
        string all = page.ShowHostelersCourses(hostel, "02/07/2024", "03/07/2024", "Attend Hostel 2", false);
        Assert.Contains("2/3", Row(all, "ATT201"));
        Assert.Contains("66.67", Row(all, "ATT201"));
        Assert.Contains("0/0", Row(all, "ATT202"));
        Assert.Contains("0.00", Row(all, "ATT202"));
        Assert.NotNull(Row(all, "ATT203"));

        // With the flag true, only hostellers of the chosen hostel remain.
        string hostellers = page.ShowHostelersCourses(hostel, "02/07/2024", "03/07/2024", "Attend Hostel 2", true);
        Assert.NotNull(Row(hostellers, "ATT201"));
        Assert.Null(Row(hostellers, "ATT202"));
        Assert.Null(Row(hostellers, "ATT203"));
        // A hostel id of 0 keeps hostellers of any hostel but still leaves out the day scholar.
        string anyHostel = page.ShowHostelersCourses(0, "02/07/2024", "03/07/2024", "-All-", true);
        Assert.NotNull(Row(anyHostel, "ATT203"));
        Assert.Null(Row(anyHostel, "ATT202"));
    }
}
