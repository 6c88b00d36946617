/*
 * Keeps the hostel masters: hostels, their rooms, room types, the single caution-deposit and
 * charge setting, and suppliers. Every method sends positional SQL (@p0, @p1, …) through
 * DataAccess and reports the outcome as a message string. Save methods first look for a clashing
 * name or room number, and delete methods first look for rows that still depend on the record.
 * OccupancySql is shared: it counts each room's occupants now, merging active student
 * registrations with active staff subscriptions, and checkRoomOccupancy uses it too. Methods share
 * no state and can be called in any order.
 */
using System;
using System.Data;
using Npgsql;

namespace NsCAPDAL
{
    /// <summary>
    /// The hostel module's data layer. This file holds the hostels, rooms, room types, charges and
    /// suppliers; the other parts of the class stand beside it.
    /// </summary>
    public partial class CAPStoresDAL
    {
        public DataTable GetHostelsList()
        {
            return DataAccess.Table("SELECT hostelid, hostelname, hosteltype FROM hostels ORDER BY hostelname");
        }

        /// <summary>Each hostel with the capacity and the occupants of its A/C and other rooms.</summary>
        public DataTable GetHostelsList(bool withOccupancy)
        {
            // The LEFT JOINs keep hostels with no rooms; their sums come out NULL and COALESCE
            // turns them into 0. A room whose type row is missing matches neither CASE and is
            // counted in neither group. Example: an A/C room of capacity 2 with 1 occupant and an
            // empty non-A/C room of capacity 3 give 2, 1, 3, 0.
            return DataAccess.Table(@"SELECT h.hostelid, h.hostelname, h.hosteltype,
                    COALESCE(SUM(CASE WHEN t.roomtype = 'A/C' THEN r.roomcapacity END), 0) AS accapacity,
                    COALESCE(SUM(CASE WHEN t.roomtype = 'A/C' THEN o.occupied END), 0) AS acstudents,
                    COALESCE(SUM(CASE WHEN t.roomtype <> 'A/C' THEN r.roomcapacity END), 0) AS nonaccapacity,
                    COALESCE(SUM(CASE WHEN t.roomtype <> 'A/C' THEN o.occupied END), 0) AS nonacstudents
                FROM hostels h
                LEFT JOIN hostelrooms r ON r.hostelid = h.hostelid
                LEFT JOIN hostelroomtypes t ON t.roomtypeid = r.roomtypeid
                LEFT JOIN (" + OccupancySql + @") o ON o.hostelid = r.hostelid AND o.roomno = r.roomno
                GROUP BY h.hostelid, h.hostelname, h.hosteltype
                ORDER BY h.hostelname");
        }

        /// <summary>Students and staff living in each room now.</summary>
        const string OccupancySql = @"SELECT hostelid, roomno, COUNT(*) AS occupied FROM (
                    SELECT hostelid, roomno FROM hostelregistrations WHERE isactive
                    UNION ALL SELECT hostelid, roomno FROM hostelempsubscriptions WHERE isactive) x
                GROUP BY hostelid, roomno";

        public string InsertUpdateHostel(int hostelId, string hostelName, string hostelType)
        {
            // The name is compared trimmed and case-insensitively, and the hostel's own row is
            // left out, so renaming "Block A" to "block a" under its own id isn't a clash. With id
            // 0, any existing hostel of that name blocks the save.
            if (Convert.ToInt32(DataAccess.Scalar("SELECT COUNT(*) FROM hostels WHERE lower(hostelname) = lower(@p0) AND hostelid <> @p1", hostelName.Trim(), hostelId)) > 0)
                return "Hostel " + hostelName + " already exists";
            if (hostelId == 0)
            {
                DataAccess.Execute("INSERT INTO hostels (hostelname, hosteltype) VALUES (@p0, @p1)", hostelName.Trim(), hostelType);
                return "Hostel saved successfully";
            }
            DataAccess.Execute("UPDATE hostels SET hostelname = @p0, hosteltype = @p1 WHERE hostelid = @p2", hostelName.Trim(), hostelType, hostelId);
            return "Hostel updated successfully";
        }

        public string DeleteHostel(int hostelId)
        {
            // A hostel still holding rooms is refused, so its rooms must be deleted first, one by
            // one through DeleteHostelRoom.
            if (Convert.ToInt32(DataAccess.Scalar("SELECT COUNT(*) FROM hostelrooms WHERE hostelid = @p0", hostelId)) > 0)
                return "The hostel has rooms; delete them first";
            DataAccess.Execute("DELETE FROM hostels WHERE hostelid = @p0", hostelId);
            return "Hostel deleted successfully";
        }

        public DataTable GetHostelRooms(int hostelId)
        {
            return DataAccess.Table(@"SELECT r.roomno, r.roomcapacity, r.roomtypeid, t.roomtype, r.hostelid
                FROM hostelrooms r JOIN hostelroomtypes t ON t.roomtypeid = r.roomtypeid
                WHERE r.hostelid = @p0 ORDER BY r.roomno", hostelId);
        }

        /// <summary>A room's furniture; hostel 0 takes the room number in any hostel.</summary>
        public DataTable GetHostelRoomDetails(string roomNo, int hostelId)
        {
            // With hostel 0 the same room number may exist in several hostels; the ORDER BY with
            // LIMIT 1 returns the one with the lowest hostelid. The column named roomtype holds
            // the type's id, not its name.
            return DataAccess.Table(@"SELECT readingtable, bedcot, fan, chair, light, internetconnection, others,
                    roomcapacity, roomtypeid AS roomtype, hostelid, roomno
                FROM hostelrooms WHERE roomno = @p0 AND (@p1 = 0 OR hostelid = @p1) ORDER BY hostelid LIMIT 1", roomNo, hostelId);
        }

        /// <summary>Mode 'I' adds the room; any other mode updates the room numbered oldRoomNo.</summary>
        public string InsertUpdateHostelRoom(char mode, string roomNo, int readingTables, int chairs, int bedCots, int lights, int fans,
            bool internet, string others, int hostelId, int roomTypeId, int capacity, string oldRoomNo)
        {
            roomNo = roomNo.Trim();
            // On insert every room number is checked. On update the check runs only when the
            // number changes, because an unchanged number would find the room itself and be
            // refused.
            string existing = mode == 'I' ? "" : oldRoomNo;
            // Example: updating room "101" and keeping "101" skips the query; changing it to "102"
            // fails if hostel's "102" exists.
            if (roomNo != existing && Convert.ToInt32(DataAccess.Scalar("SELECT COUNT(*) FROM hostelrooms WHERE hostelid = @p0 AND roomno = @p1", hostelId, roomNo)) > 0)
                return "Room " + roomNo + " already exists in this hostel";
            if (mode == 'I')
            {
                DataAccess.Execute(@"INSERT INTO hostelrooms (hostelid, roomno, roomtypeid, roomcapacity, readingtable, chair, bedcot, light, fan, internetconnection, others)
                    VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                    hostelId, roomNo, roomTypeId, capacity, readingTables, chairs, bedCots, lights, fans, internet, others);
                return "Room saved successfully";
            }
            // The row is found by its old number (@p11) and given the new, trimmed one, so a room
            // can be renumbered in the same statement that changes its furniture.
            DataAccess.Execute(@"UPDATE hostelrooms SET roomno = @p1, roomtypeid = @p2, roomcapacity = @p3, readingtable = @p4, chair = @p5,
                    bedcot = @p6, light = @p7, fan = @p8, internetconnection = @p9, others = @p10
                WHERE hostelid = @p0 AND roomno = @p11",
                hostelId, roomNo, roomTypeId, capacity, readingTables, chairs, bedCots, lights, fans, internet, others, oldRoomNo);
            return "Room updated successfully";
        }

        public string DeleteHostelRoom(string roomNo, int hostelId)
        {
            // OccupancySql is grouped by hostel and room, so after this filter it has at most one
            // row. The count is therefore 0 or 1, telling whether anyone lives there, not how
            // many.
            if (Convert.ToInt32(DataAccess.Scalar("SELECT COUNT(*) FROM (" + OccupancySql + ") o WHERE hostelid = @p0 AND roomno = @p1", hostelId, roomNo)) > 0)
                return "The room is occupied; it can't be deleted";
            DataAccess.Execute("DELETE FROM hostelrooms WHERE hostelid = @p0 AND roomno = @p1", hostelId, roomNo);
            return "Room deleted successfully";
        }

        public DataTable GetHostelRoomTypes()
        {
            return DataAccess.Table("SELECT roomtypeid, roomtype, amount FROM hostelroomtypes ORDER BY roomtypeid");
        }

        /// <summary>Mode 'I' adds a room type; any other mode updates the type typeId.</summary>
        public string InsertUpdateHostelRoomType(char mode, int typeId, string roomType, double amount)
        {
            // Forcing 0 on insert makes the name check below compare against the existing types
            // instead of skipping the one whose id the caller passed.
            if (mode == 'I') typeId = 0;
            // Type names clash case-insensitively after trimming, the type being updated excepted.
            if (Convert.ToInt32(DataAccess.Scalar("SELECT COUNT(*) FROM hostelroomtypes WHERE lower(roomtype) = lower(@p0) AND roomtypeid <> @p1", roomType.Trim(), typeId)) > 0)
                return "Room type " + roomType + " already exists";
            if (mode == 'I')
            {
                DataAccess.Execute("INSERT INTO hostelroomtypes (roomtype, amount) VALUES (@p0, @p1)", roomType.Trim(), amount);
                return "Room type saved successfully";
            }
            DataAccess.Execute("UPDATE hostelroomtypes SET roomtype = @p0, amount = @p1 WHERE roomtypeid = @p2", roomType.Trim(), amount, typeId);
            return "Room type updated successfully";
        }

        /// <summary>The caution deposit and the hostel charge; both 0 until they are set.</summary>
        public void GetHostelCharges(out int cautionDeposit, out int hostelCharges)
        {
            DataTable dt = DataAccess.Table("SELECT cautiondeposit, hostelcharges FROM hostelcharges LIMIT 1");
            // Only the first row is read, and with no row both values default to 0.
            cautionDeposit = dt.Rows.Count > 0 ? Convert.ToInt32(dt.Rows[0]["cautiondeposit"]) : 0;
            hostelCharges = dt.Rows.Count > 0 ? Convert.ToInt32(dt.Rows[0]["hostelcharges"]) : 0;
        }

        public string UpdateHostelCharges(int cautionDeposit, int hostelCharges)
        {
            // The UPDATE has no WHERE, so it sets every row. Only when it changes nothing, because
            // the table is empty, is a row inserted, leaving exactly one row.
            if (DataAccess.Execute("UPDATE hostelcharges SET cautiondeposit = @p0, hostelcharges = @p1", cautionDeposit, hostelCharges) == 0)
                DataAccess.Execute("INSERT INTO hostelcharges (cautiondeposit, hostelcharges) VALUES (@p0, @p1)", cautionDeposit, hostelCharges);
            return "Hostel charges saved successfully";
        }

        /// <summary>
        /// Two tables: the rooms (hostel 0: every hostel; room type "Both": every type) with their
        /// type's name, then the rooms' occupants.
        /// </summary>
        public DataSet GetHostelsReportData(int hostelId, string roomType)
        {
            // Both parameters filter only the first statement. The second, OccupancySql, covers
            // every occupied room in every hostel, so occupants are matched to the listed rooms by
            // hostelid and roomno.
            return DataAccess.Tables(@"SELECT h.hostelid, h.hostelname, r.roomno, r.roomcapacity, t.roomtype
                FROM hostelrooms r JOIN hostels h ON h.hostelid = r.hostelid JOIN hostelroomtypes t ON t.roomtypeid = r.roomtypeid
                WHERE (@p0 = 0 OR r.hostelid = @p0) AND (@p1 = 'Both' OR t.roomtype = @p1)
                ORDER BY h.hostelname, r.roomno;
                " + OccupancySql + ";", hostelId, roomType);
        }

        /// <summary>Suppliers; supplier 0 lists them all.</summary>
        public DataTable GetHostelSuppliersList(int supplierId)
        {
            // A supplier id of 0 makes the first condition true for every row, so the list covers
            // all suppliers.
            return DataAccess.Table(@"SELECT supplierid, suppliername, address, contactno, contactperson FROM hostelsuppliers
                WHERE @p0 = 0 OR supplierid = @p0 ORDER BY suppliername", supplierId);
        }

        /// <summary>Supplier 0 is a new supplier; any other id updates that supplier.</summary>
        public string InsertUpdateHostelSupplier(int supplierId, string supplierName, string address, string contactNo, string contactPerson)
        {
            // Unlike hostels and room types, suppliers get no name check, so two suppliers may
            // share a name.
            if (supplierId == 0)
            {
                DataAccess.Execute("INSERT INTO hostelsuppliers (suppliername, address, contactno, contactperson) VALUES (@p0, @p1, @p2, @p3)",
                    supplierName.Trim(), address, contactNo, contactPerson);
                return "Supplier saved successfully";
            }
            DataAccess.Execute("UPDATE hostelsuppliers SET suppliername = @p0, address = @p1, contactno = @p2, contactperson = @p3 WHERE supplierid = @p4",
                supplierName.Trim(), address, contactNo, contactPerson, supplierId);
            return "Supplier updated successfully";
        }

        public string DeleteHostelSupplier(int supplierId)
        {
            // A supplier that item receipts still refer to is kept, so those receipts keep their
            // supplier.
            if (Convert.ToInt32(DataAccess.Scalar("SELECT COUNT(*) FROM hostelitemreceipts WHERE supplierid = @p0", supplierId)) > 0)
                return "The supplier has receipts; it can't be deleted";
            DataAccess.Execute("DELETE FROM hostelsuppliers WHERE supplierid = @p0", supplierId);
            return "Supplier deleted successfully";
        }
    }
}
