/*
 * Exercises the hostel setup pages against the test database. Hostels, rooms, room types,
 * suppliers and charges are saved, edited and deleted through the page methods, and the capacity
 * reports are checked on a hostel with known rooms and occupants. Helpers create records through
 * the same pages where they can, and insert registrations directly for sample students picked by
 * roll number.
 */
using System;
using System.Linq;
using System.Web;
using NsCAPDAL;
using Newtonsoft.Json.Linq;
using Xunit;

[Collection("db")]
public class HostelTests
{
    /// <summary>A hostel with a name of its own and its id.</summary>
    static int NewHostel(string name)
    {
        // Id 0 asks for a new hostel, whose id is then read back by name.
        Assert.Contains("saved", new Hostel_NewHostel().insertUpdtHostel(0, name, "Boys"));
        return Convert.ToInt32(DataAccess.Scalar("SELECT hostelid FROM hostels WHERE hostelname = @p0", name));
    }

    static int RoomType(string name)
    {
        // An existing type of that name is reused, so tests using the same type name share its
        // row.
        object id = DataAccess.Scalar("SELECT roomtypeid FROM hostelroomtypes WHERE roomtype = @p0", name);
        if (id != null) return Convert.ToInt32(id);
        // Saving a room type needs LevelId in the session, as RoomTypesNeedASignedInSession shows.
        Web.Context("LevelId", 1);
        new Hostel_hostelroomtype().SaveRoomType(0, name, "1000", "I");
        // The second lookup finds the row just saved.
        return RoomType(name);
    }

    static void Occupy(int hostelId, string roomNo, params string[] rollNos)
    {
        // A roll number with no student inserts nothing, since the rows come from a SELECT on
        // students.
        foreach (string rollNo in rollNos)
            DataAccess.Execute(@"INSERT INTO hostelregistrations (studentid, hostelid, roomno, joindate)
                SELECT studentid, @p0, @p1, current_date FROM students WHERE rollno = @p2", hostelId, roomNo, rollNo);
    }

    [Fact]
    public void HostelsAndSuppliersAreKeptFromTheNewHostelPage()
    {
        Hostel_NewHostel page = new Hostel_NewHostel();
        int id = NewHostel("Tungabhadra");
        // The duplicate check ignores case, so tungabhadra clashes with Tungabhadra.
        Assert.Contains("already exists", page.insertUpdtHostel(0, "tungabhadra", "Girls"));
        Assert.Contains("updated", page.insertUpdtHostel(id, "Tunga Block", "Girls"));
        // The listing shows the renamed hostel with its new type.
        Assert.Contains("<td align='left'>Tunga Block</td><td align='left'>Girls</td>", page.getAllHostels(true, true));

        new newroom().insertUpdtRoom("I", "T-1", 1, 2, 2, 3, 1, true, "Almirah", id, RoomType("A/C"), 2, "");
        // The room's fields come back as one ~-joined string.
        Assert.Equal("1~2~1~2~3~true~Almirah", page.getRoomValues("T-1"));
        // A hostel that still has rooms cannot be deleted, and removing its only room allows it.
        Assert.Contains("has rooms", page.delHostel(id));
        new newroom().delRoom("T-1", id);
        Assert.Contains("deleted", page.delHostel(id));
        Assert.DoesNotContain("Tunga Block", page.getAllHostels(true, true));

        Assert.Contains("saved", page.saveSupplier(0, "Sai Provisions", "Market Street", "99887", "Sai"));
        int supplierId = Convert.ToInt32(DataAccess.Scalar("SELECT supplierid FROM hostelsuppliers WHERE suppliername = 'Sai Provisions'"));
        // A non-zero id updates that supplier instead of adding one.
        page.saveSupplier(supplierId, "Sai Provisions", "Station Road", "99887", "Sai");
        Assert.Contains("<tr><td align='center' style='width:35px'>" + supplierId + "</td>", page.getSuppliers());
        Assert.Contains("Station Road", page.getSuppliers());
        page.delSupplier(supplierId);
        Assert.DoesNotContain("Sai Provisions", page.getSuppliers());
    }

    [Fact]
    public void RoomsAreAddedEditedUnderTheirOldNumberAndDeleted()
    {
        newroom page = new newroom();
        int hostel = NewHostel("Pennar"), ac = RoomType("A/C"), nonAc = RoomType("Non A/C");
        Assert.Contains("saved", page.insertUpdtRoom("I", "P-1", 1, 1, 1, 1, 1, false, "", hostel, ac, 2, ""));
        Assert.Contains("already exists", page.insertUpdtRoom("I", "P-1", 1, 1, 1, 1, 1, false, "", hostel, ac, 2, ""));
        // "U" with old number P-1 renames the room to P-1A and changes its other fields, so the
        // old number then finds nothing.
        Assert.Contains("updated", page.insertUpdtRoom("U", "P-1A", 2, 2, 2, 2, 2, true, "Cooler", hostel, nonAc, 3, "P-1"));
        Assert.Equal("2~2~2~2~2~true~Cooler~3~" + nonAc, page.getRoomValues("P-1A", hostel));
        Assert.Contains("No Data Found", page.getRoomValues("P-1", hostel));
        // The room listing shows the new number with capacity 3.
        Assert.Contains("<td>P-1A</td><td>3</td>", page.getAllRooms(hostel, true, true));
        Assert.Contains("Pennar", page.getHostels());

        Occupy(hostel, "P-1A", "10EC002");
        // Deleting an occupied room is refused until its registrations are gone.
        Assert.Contains("occupied", page.delRoom("P-1A", hostel));
        DataAccess.Execute("DELETE FROM hostelregistrations WHERE hostelid = @p0", hostel);
        Assert.Contains("deleted", page.delRoom("P-1A", hostel));
        // With its only room gone, the hostel lists no data.
        Assert.Contains("No data found", page.getAllRooms(hostel, true, true));
    }

    [Fact]
    public void RoomTypesNeedASignedInSession()
    {
        Web.Context("LevelId", 1);
        Hostel_hostelroomtype page = new Hostel_hostelroomtype();
        // An empty amount is accepted when saving.
        Assert.Contains("saved", page.SaveRoomType(0, "Deluxe", "", "I"));
        int id = RoomType("Deluxe");
        Assert.Contains("updated", page.SaveRoomType(id, "Deluxe", "2500.50", "U"));
        JToken type = JArray.Parse(page.ShowRoomTypes()).Single(t => (string)t["roomtype"] == "Deluxe");
        // ShowRoomTypes returns JSON, and 2500.50 comes back as the same decimal.
        Assert.Equal(2500.50m, (decimal)type["amount"]);
        Assert.Contains("Deluxe", new newroom().GetHostelRoomTypes());

        // In a context with no session values, both calls answer SE instead of data.
        Web.Context();
        page = new Hostel_hostelroomtype();
        Assert.Equal("SE", page.ShowRoomTypes());
        Assert.Equal("SE", page.SaveRoomType(0, "Suite", "100", "I"));
    }

    [Fact]
    public void HostelChargesAreSetAndEdited()
    {
        hostelcharges page = new hostelcharges();
        page.saveCharges(4000, 1800);
        Assert.Contains("<td align='left'>4000</td>", page.getCharges(true, true));
        // Saving a second time edits the single charges row rather than adding one, and the edit
        // button carries the new amounts.
        page.saveCharges(4500, 1900);
        string html = page.getCharges(true, true);
        Assert.Contains("OnNewOrEditClk(this,4500,1900)", html);
        Assert.Equal(1, Convert.ToInt32(DataAccess.Scalar("SELECT COUNT(*) FROM hostelcharges")));
    }

    [Fact]
    public void HostelsReportShowsCapacityOccupiedAndVacancyByRoomType()
    {
        int hostel = NewHostel("Krishna Report");
        // The rooms are K-1 A/C for 2, K-2 Non A/C for 4 and K-3 Dormitory for 3, with three
        // occupants in K-1 and one in K-2.
        new newroom().insertUpdtRoom("I", "K-1", 0, 0, 0, 0, 0, false, "", hostel, RoomType("A/C"), 2, "");
        new newroom().insertUpdtRoom("I", "K-2", 0, 0, 0, 0, 0, false, "", hostel, RoomType("Non A/C"), 4, "");
        new newroom().insertUpdtRoom("I", "K-3", 0, 0, 0, 0, 0, false, "", hostel, RoomType("Dormitory"), 3, "");
        Occupy(hostel, "K-1", "10CS001", "10CS002", "10CS003");
        Occupy(hostel, "K-2", "10MB001");

        Hostel_HostelesListReport page = new Hostel_HostelesListReport();
        Assert.Contains("Krishna Report", page.getResults(true));
        string html = page.getNewResults(true);
        string row = html.Substring(html.IndexOf("Krishna Report"));
        // A/C: 2 beds, 3 in them, vacancy -1; Non A/C (every other type): 7, 1, 6; total 9, 4, 5.
        Assert.StartsWith("Krishna Report</td><td class='cellBorder' align='center'>2</td><td class='cellBorder' align='center'>3</td><td class='cellBorder' align='center'>-1</td>"
            + "<td class='cellBorder' align='center'>7</td><td class='cellBorder' align='center'>1</td><td class='cellBorder' align='center'>6</td>"
            + "<td class='cellBorder' align='center'>9</td><td class='cellBorder' align='center'>4</td><td class='cellBorder' align='center'>5</td>", row);

        // The room report: an over-filled room shows vacancy 0 and adds none to the total;
        // "Both" lists every room, a room of a third type under Non A/C as HostelReports counts it.
        Hostel_HostelReports rooms = new Hostel_HostelReports();
        Assert.Contains("<option value='A/C'>A/C</option>", rooms.getDropDownData());
        string acOnly = rooms.getResults(hostel, "Krishna Report", "A/C", false);
        Assert.Contains("K-1</td><td align='left' class='cellBorder'>2</td><td align='left' class='cellBorder'>3</td><td align='left' class='cellBorder'>0</td>", acOnly);
        // Choosing A/C leaves out rooms of every other type.
        Assert.DoesNotContain("K-2", acOnly);
        string both = rooms.getResults(hostel, "Krishna Report", "Both", false);
        Assert.Contains("K-3", both);
        // Room vacancies 0 + 3 + 3 give the total of 6, while beds and occupants total 9 and 4.
        Assert.Contains("Total</td><td align='left' class='cellBorder'>9</td><td align='left' class='cellBorder'>4</td><td align='left' class='cellBorder'>6</td>", both);
        Assert.Contains("K-3</td><td align='left' class='cellBorder'>3</td>", rooms.getResults(hostel, "Krishna Report", "Dormitory", false));
    }
}
