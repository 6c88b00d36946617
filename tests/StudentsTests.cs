/*
 * Integration tests that run the hostel registration, subscription, room-move, de-registration,
 * report and offline-import code against a live database and check both the returned messages or
 * HTML and the rows written. Each test builds its own hostel, students and employees through the
 * helpers, using GUID-based names so runs don't collide with existing data. The helpers fix
 * course, branch, semester, section and department at 1, and several list queries below filter on
 * exactly those ids. The xUnit collection "db" keeps these tests from running in parallel with one
 * another.
 */
using System;
using System.Data;
using NsCAPDAL;
using Xunit;

[Collection("db")]
public class StudentsTests
{
    /// <summary>
    /// Appends the first 7 hex digits of a hyphen-free GUID to the prefix, so Unique("H") gives an
    /// 8-character name; lookups by that name then find only the row this test made.
    /// </summary>
    static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 7); }

    /// <summary>A hostel of its own with rooms "A" and "B" of the given capacities; returns its id.</summary>
    static int NewHostel(int capacityA, int capacityB)
    {
        string name = Unique("H");
        CAPStoresDAL dal = new CAPStoresDAL();
        dal.InsertUpdateHostel(0, name, "Boys");
        // InsertUpdateHostel's result is not used, so the new id is read back by the unique hostel
        // name.
        int hostelId = Convert.ToInt32(DataAccess.Scalar("SELECT hostelid FROM hostels WHERE hostelname = @p0", name));
        dal.InsertUpdateHostelRoomType('I', 0, name, 900);
        // The room type reuses the hostel's unique name so that its id can be looked up the same
        // way.
        int roomType = Convert.ToInt32(DataAccess.Scalar("SELECT roomtypeid FROM hostelroomtypes WHERE roomtype = @p0", name));
        // Both rooms share the hostel and room type; the capacities passed in are what the
        // full-room and occupancy checks later run against.
        dal.InsertUpdateHostelRoom('I', "A", 0, 0, 0, 0, 0, false, "", hostelId, roomType, capacityA, "");
        dal.InsertUpdateHostelRoom('I', "B", 0, 0, 0, 0, 0, false, "", hostelId, roomType, capacityB, "");
        return hostelId;
    }

    /// <summary>A student of the college's records (course 1, branch 1, semester 1); returns the roll number.</summary>
    static string NewStudent(string name = "Test Student")
    {
        string roll = Unique("R");
        // Course, branch, semester and section are all 1, which is what ShowHostelStudents(1, 1,
        // 1) and ShowStudentsCourseWise(1, 1, 1) query.
        DataAccess.Execute(@"INSERT INTO students (rollno, studentname, fathername, gender, courseid, branchid, semesterid, sectionid)
            VALUES (@p0, @p1, 'Father', 'M', 1, 1, 1, 1)", roll, name);
        return roll;
    }

    /// <summary>An employee of department 1; returns the employee id and code.</summary>
    static int NewEmployee(out string code)
    {
        code = Unique("E");
        // The name is built in SQL as "Test Employee " plus the code, and the subscriptions
        // listing is checked for exactly that text. Department 1 matches the department filters
        // used below.
        return Convert.ToInt32(DataAccess.Scalar(@"INSERT INTO employees (empcode, employeename, gender, departmentid, designationid)
            VALUES (@p0, 'Test Employee ' || @p0, 'M', 1, 1) RETURNING employeeid", code));
    }

    static string Register(string roll, string room, int hostelId, bool checkOnly = false)
    {
        // Sets UserId 7 in the context before registering; the registration row is later expected
        // to carry userid 7.
        Web.Context("UserId", 7, "LevelId", 1);
        // The two amounts 5000 and 3000 are why the fee payments add up to 8000. "01/07/2024" is
        // read day-first, giving the 1 July 2024 join date that is asserted.
        return new registration().registerStd(roll, 5000, 3000, "V", room, checkOnly, "01/07/2024", hostelId);
    }

    static void Subscribe(int hostel, string room, int emp)
    {
        // Subscribes one employee with amount 0 and menu "Veg", as set-up for the move, listing
        // and report tests.
        new Hostel_EmpRegistration().saveEmployeeSubscriptions(hostel, room, new[] { emp.ToString() }, 0, new[] { "Veg" }, "01/07/2024");
    }

    static int StudentId(string roll)
    {
        return Convert.ToInt32(DataAccess.Scalar("SELECT studentid FROM students WHERE rollno = @p0", roll));
    }

    [Fact]
    public void RegistrationChecksThenSavesTheStudentAndTheirPayment()
    {
        // Room A holds 2 and room B holds 1.
        int hostel = NewHostel(2, 1);
        string roll = NewStudent();
        Assert.Contains("can be registered in room A", Register(roll, "A", hostel, true));
        // COUNT(*) comes back as a 64-bit value, hence 0L. A check-only call must report success
        // without writing a registration.
        Assert.Equal(0L, DataAccess.Scalar("SELECT COUNT(*) FROM hostelregistrations WHERE studentid = @p0", StudentId(roll)));
        Assert.Contains("registered in room A", Register(roll, "A", hostel));
        DataRow reg = DataAccess.Table("SELECT hostelid, roomno, menutype, userid, joindate FROM hostelregistrations WHERE isactive AND studentid = @p0", StudentId(roll)).Rows[0];
        // Compared element by element, so each column's boxed type (int, string, DateTime) has to
        // match as well as its value.
        Assert.Equal(new object[] { hostel, "A", "V", 7, new DateTime(2024, 7, 1) }, reg.ItemArray);
        Assert.Equal(8000m, DataAccess.Scalar("SELECT SUM(amount) FROM hostelfeepayments WHERE studentid = @p0", StudentId(roll)));
    }

    [Fact]
    public void RegistrationRefusesUnknownRegisteredAndFullRoom()
    {
        // Room B's capacity of 1 is what lets one registration fill it.
        int hostel = NewHostel(2, 1);
        string first = NewStudent(), second = NewStudent();
        Assert.Contains("doesn't exist", Register("NO" + first, "A", hostel));
        Register(first, "B", hostel);
        Assert.Contains("already in hostel", Register(first, "A", hostel));
        // Once the first student takes B, the second is refused in both check-only and saving
        // modes. The exact "Room B is full" text is expected either way.
        Assert.Equal("Room B is full", Register(second, "B", hostel, true));
        Assert.Equal("Room B is full", Register(second, "B", hostel));
        // Room A still has space, so the refused student can be registered there.
        Assert.Contains("registered in room A", Register(second, "A", hostel));
    }

    [Fact]
    public void ChosenStudentsAndStaffMoveToTheOtherRoom()
    {
        int hostel = NewHostel(3, 3);
        string roll = NewStudent(), code;
        int emp = NewEmployee(out code);
        Register(roll, "A", hostel);
        Subscribe(hostel, "A", emp);
        Hostel_AdjustRoomAllotment page = new Hostel_AdjustRoomAllotment();
        string left = page.FillStudents("A", "L", hostel);
        Assert.Contains(roll, left);
        // Employees are listed with the value 'E' followed by their id, while students are listed
        // by roll number.
        Assert.Contains("value='E" + emp + "'", left);
        // The id list is comma-separated, mixing a student id with an E-prefixed employee id. The
        // count of 2 includes both.
        Assert.Equal("2 moved to room B", page.AdjustRoomAllotment(StudentId(roll) + ",E" + emp, "B", hostel));
        // An empty room list shows "--No Items--".
        Assert.Contains("--No Items--", page.FillStudents("A", "L", hostel));
        string right = page.FillStudents("B", "R", hostel);
        Assert.Contains(roll, right);
        Assert.Contains(code, right);
    }

    [Fact]
    public void StaffSubscriptionsAreSavedListedAndDeleted()
    {
        int hostel = NewHostel(2, 1);
        string code;
        int emp = NewEmployee(out code);
        Hostel_EmpRegistration page = new Hostel_EmpRegistration();
        // Department 1 with 0 as the second argument; the new employee must appear until
        // subscribed.
        Assert.Contains(code, page.getEmployeesNotSubScribed(1, 0));
        Assert.Equal("1 employee(s) subscribed to room A",
            page.saveEmployeeSubscriptions(hostel, "A", new[] { emp.ToString() }, 1200, new[] { "Non-Veg" }, "05/07/2024"));
        // The amount 1200 is shown as 1200.00 and the "Non-Veg" menu is shown as N.
        Assert.Contains("<td>" + code + "</td><td>Test Employee " + code + "</td><td>N</td><td>1200.00</td><td>05/07/2024</td>", page.getHostelSubscriptions(hostel, "A"));
        Assert.DoesNotContain(code, page.getEmployeesNotSubScribed(1, 0));
        // Deleting takes the employee id and hostel id as strings plus a reason; afterwards the
        // employee is unsubscribed again.
        Assert.Equal("1 subscription(s) deleted", page.deleteEmployeeSubscriptions(emp.ToString(), hostel.ToString(), "A", "Transferred"));
        Assert.DoesNotContain(code, page.getHostelSubscriptions(hostel, "A"));
        Assert.Contains(code, page.getEmployeesNotSubScribed(1, 0));
    }

    [Fact]
    public void OccupancyCheckWarnsOnlyWhenTheNewOnesDoNotFit()
    {
        int hostel = NewHostel(2, 1);
        Register(NewStudent(), "A", hostel);
        Hostel_EmpRegistration page = new Hostel_EmpRegistration();
        // Room A holds 2 with one student in it, so 1 free place. Asking for 1 returns an empty
        // string, and asking for 2 returns the warning with availability 1.
        Assert.Equal("", page.checkOccupancy(hostel, "A", 1));
        Assert.Equal("Msg: Not enough space. Availability : 1 nos . Do you want to continue?", page.checkOccupancy(hostel, "A", 2));
        Assert.Equal("Room Z doesn't exist in the hostel", page.checkOccupancy(hostel, "Z", 1));
    }

    [Fact]
    public void StudentIsDeRegisteredOneByOneAndInBulk()
    {
        int hostel = NewHostel(3, 1);
        // The names contain <, >, an apostrophe and & to check that the HTML output encodes them.
        string one = NewStudent("Deregister <One>"), two = NewStudent("D'Souza & Son");
        Register(one, "A", hostel);
        Register(two, "A", hostel);
        deregistration page = new deregistration();
        string details = page.ShowStudentDetails(one, true);
        Assert.Contains("<td align='left'>Deregister &lt;One&gt;</td>", details);
        // 8000.00 is the 5000 + 3000 paid at registration.
        Assert.Contains("8000.00", details);
        Assert.Equal(one + " de-registered from the hostel", page.HostelDeRegistration(one, 3000, "Course over", "10/07/2024"));
        Assert.Contains("Not a hostel student", page.ShowStudentDetails(one, true));
        Assert.Contains("Roll No NO" + one + " doesn't exist", page.ShowStudentDetails("NO" + one, true));
        Assert.Contains("<td align='left'>" + two + "</td><td align='left'>D&#39;Souza &amp; Son</td>", page.ShowHostelStudents(1, 1, 1));
        // The roll, date and reason arrays are parallel. The first student is already
        // de-registered, so the count is 1 and a line reports that roll as not in a hostel.
        Assert.Equal("1 student(s) de-registered\n" + one + " is not in a hostel",
            page.BulkDeRegistration(new[] { two, one }, new[] { "11/07/2024", "11/07/2024" }, new[] { "Left", "" }));
        Assert.DoesNotContain(two, page.ShowHostelStudents(1, 1, 1));
        // The 3000 passed to the single de-registration is stored as returnamount.
        Assert.Equal(3000m, DataAccess.Scalar("SELECT returnamount FROM hostelregistrations WHERE studentid = @p0", StudentId(one)));
    }

    [Fact]
    public void DeRegisteredStudentsAndStaffAreListedBetweenTheDates()
    {
        int hostel = NewHostel(2, 1);
        string roll = NewStudent(), code;
        int emp = NewEmployee(out code);
        Register(roll, "A", hostel);
        // The reason and the remark below embed the roll and code, so report matches can only come
        // from this test.
        new deregistration().HostelDeRegistration(roll, 0, "Went home " + roll, "12/07/2024");
        Subscribe(hostel, "B", emp);
        new Hostel_EmpRegistration().deleteEmployeeSubscriptions(emp.ToString(), hostel.ToString(), "B", "Moved " + code);
        string today = General.IndianDateFormat(DateTime.Today);
        // Covers 12 July up to today in the format that General.IndianDateFormat produces.
        string report = new Hostel_DeregisteredStudents().ShowReport("12/07/2024", today);
        Assert.Contains("Went home " + roll, report);
        Assert.Contains("Moved " + code, report);
        // A range starting the day after the 12 July de-registration must leave the student out.
        Assert.DoesNotContain(roll, new Hostel_DeregisteredStudents().ShowReport("13/07/2024", today));
    }

    [Fact]
    public void StudentsListsShowOccupancyCourseStaffAndNames()
    {
        int hostel = NewHostel(2, 1);
        // Unique("Name ") adds 7 characters after the 5-character "Name " prefix; the name search
        // later uses just that suffix.
        string roll = NewStudent(Unique("Name ")), code;
        int emp = NewEmployee(out code);
        Register(roll, "A", hostel);
        Subscribe(hostel, "B", emp);
        Hostel_studentslist page = new Hostel_studentslist();
        Assert.Contains("<option value='A'>A</option>", page.FillRooms(hostel));
        string occupancy = page.ShowStudentsList("0", new[] { hostel }, new[] { "Test hostel" }, hostel);
        Assert.Contains(roll, occupancy);
        Assert.Contains(code, occupancy);
        // Total capacity is 2 + 1 = 3, and occupied is 2: the student in A plus the employee in B.
        Assert.Contains("Total Capacity</td><td align='left'>3</td><td align='right'>Occupied</td><td align='left'>2", occupancy);
        // With "0" both rooms are listed, while "B" must leave out the student registered in A.
        Assert.DoesNotContain(roll, page.ShowStudentsList("B", new[] { hostel }, new[] { "Test hostel" }, hostel));
        Assert.Contains(roll, page.ShowStudentsCourseWise(1, 1, 1));
        Assert.Contains(code, page.ShowEmployeesDeptWise(1));
        string name = DataAccess.Scalar("SELECT studentname FROM students WHERE rollno = @p0", roll).ToString();
        Assert.Contains(roll, page.ShowHostelersByName(name.Substring(5)));
    }

    /// <summary>
    /// Takes alternating column-name and Type arguments, so it expects an even count.
    /// </summary>
    static DataTable Table(params object[] columns)
    {
        DataTable dt = new DataTable();
        for (int i = 0; i < columns.Length; i += 2)
            dt.Columns.Add((string)columns[i], (Type)columns[i + 1]);
        return dt;
    }

    /// <summary>The two tables btnExport_Click builds from the sheet, with one student and two receipts.</summary>
    [Fact]
    public void OfflineImportRegistersStudentsWithTheirReceipts()
    {
        int hostel = NewHostel(2, 1);
        string roll = NewStudent();
        CAPStoresDAL dal = new CAPStoresDAL();
        // Tables[2] of the export data set holds the student rows. RoomNo is null while the
        // student has no room.
        DataRow student = dal.GetDataToExportHostelStudents().Tables[2].Select("RollNo='" + roll + "'")[0];
        Assert.Equal(DBNull.Value, student["RoomNo"]);
        int id = Convert.ToInt32(student["StudentId"]);

        DataTable save = Table("StudentId", typeof(int), "CautionDeposit", typeof(int), "RoomNo", typeof(string), "PaidCautionDeposit", typeof(int),
            "MenuType", typeof(char), "HostelDueAmount", typeof(int), "DateOfJoin", typeof(DateTime), "OutingWith", typeof(char), "HostelId", typeof(short));
        // "15-Jun-2024" goes into the DateTime column as a string, and the DataTable converts it.
        save.Rows.Add(id, 0, "A", 0, 'V', 0, "15-Jun-2024", 'P', hostel);
        DataTable comm = Table("StudentId", typeof(int), "RollNo", typeof(string), "CommitAmount", typeof(double), "ReceiptNo", typeof(string),
            "ReceiptDate", typeof(string), "PaidAmount", typeof(double), "CourseId", typeof(byte), "YearId", typeof(byte), "Batch", typeof(short),
            "SId", typeof(string), "UserId", typeof(short));
        comm.Rows.Add(id, roll, 20000, "101", "16-Jun-2024", 6000, student["CId"], student["YearId"], student["Batch"], "s_7", 7);
        // The second receipt has no date. Its payment is expected to be stored with the 15 June
        // join date.
        comm.Rows.Add(id, roll, 20000, "102", null, 4000, student["CId"], student["YearId"], student["Batch"], "s_7", 7);

        Assert.Equal("1 student(s) registered in the hostels", dal.ExportHostelData(save, comm, "s_7", 7));
        DataRow reg = DataAccess.Table("SELECT hostelid, roomno, menutype, joindate, amountpaid, userid FROM hostelregistrations WHERE isactive AND studentid = @p0", id).Rows[0];
        // amountpaid is 10000, the sum of the 6000 and 4000 receipts.
        Assert.Equal(new object[] { hostel, "A", "V", new DateTime(2024, 6, 15), 10000, 7 }, reg.ItemArray);
        DataTable paid = DataAccess.Table("SELECT paymentdate, amount FROM hostelfeepayments WHERE studentid = @p0 ORDER BY amount DESC", id);
        Assert.Equal(new object[] { new DateTime(2024, 6, 16), 6000m }, paid.Rows[0].ItemArray);
        Assert.Equal(new object[] { new DateTime(2024, 6, 15), 4000m }, paid.Rows[1].ItemArray);
        // After the import, the export data shows the student in room A.
        Assert.Equal("A", dal.GetDataToExportHostelStudents().Tables[2].Select("RollNo='" + roll + "'")[0]["RoomNo"]);
    }
}
