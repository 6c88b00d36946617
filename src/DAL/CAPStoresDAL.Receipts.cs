using System;
using System.Data;
using Npgsql;

namespace NsCAPDAL
{
    /// <summary>
    /// The stores' books: receipts of items from suppliers against their bills, issues of items to
    /// the mess, bill clearance, the stock register and the ingredient reports. A receipt or an
    /// issue holds items of one type: general items ('G') or special items ('V', 'N').
    /// </summary>
    public partial class CAPStoresDAL
    {
        /// <summary>General and special items as one list, keyed by (itemtype, itemid).</summary>
        const string ItemsSql = @"(SELECT 'G' AS itemtype, itemid, itemname, itemunits FROM hostelgeneralitems
                UNION ALL SELECT itemtype, itemid, itemname, itemunits FROM hostelspecialitems)";

        /// <summary>General items with their category and stock: opening balance, received and issued quantities.</summary>
        static readonly string StockSql = @"SELECT g.itemid, g.itemname, g.itemunits, g.itemrate, c.categoryid, c.categoryname, g.openingstock AS opbalance,
                " + QuantitiesSql("g", "'G'") + @"
            FROM hostelgeneralitems g JOIN hostelitemcategories c ON c.categoryid = g.categoryid";

        /// <summary>The columns rcvdqty and issuedqty: what was received and issued of the item aliased item, of type itemType.</summary>
        static string QuantitiesSql(string item, string itemType)
        {
            return @"COALESCE((SELECT SUM(l.recqty) FROM hostelreceiptitems l JOIN hostelitemreceipts h ON h.receiptid = l.receiptid
                    WHERE h.itemtype = " + itemType + " AND l.itemid = " + item + @".itemid), 0) AS rcvdqty,
                COALESCE((SELECT SUM(l.issueqty) FROM hostelissueitems l JOIN hostelitemissues h ON h.issueid = l.issueid
                    WHERE h.itemtype = " + itemType + " AND l.itemid = " + item + ".itemid), 0) AS issuedqty";
        }

        /// <summary>Receipts whose bills are not cleared yet, with the bill's amount.</summary>
        public DataTable GetUnClearedHostelBills()
        {
            return DataAccess.Table(@"SELECT h.receiptid, to_char(h.receiptdate, 'DD/MM/YYYY') AS receiptdate, s.suppliername, h.billnumber,
                    SUM(l.recqty * l.unitrate) AS billamount
                FROM hostelitemreceipts h JOIN hostelsuppliers s ON s.supplierid = h.supplierid JOIN hostelreceiptitems l ON l.receiptid = h.receiptid
                WHERE h.cleareddate IS NULL
                GROUP BY h.receiptid, s.suppliername ORDER BY h.receiptdate, h.receiptid");
        }

        /// <summary>Clears the bills of the receipts whose ids the text lists, separated by commas.</summary>
        public string ClearHostelBills(string receiptIds)
        {
            DataAccess.Execute("UPDATE hostelitemreceipts SET cleareddate = current_date WHERE receiptid = ANY (string_to_array(@p0, ',')::int[])", receiptIds);
            return "Bills cleared successfully";
        }

        /// <summary>Receipt 0 is a new receipt; any other id updates that receipt. Lines of items already on it take the new quantity and rate.</summary>
        public string HostelItemsReceiving(int receiptId, string receiptDate, int supplierId, string billNo, char itemType, DataTable items)
        {
            SaveWithLines(receiptId,
                "INSERT INTO hostelitemreceipts (receiptdate, supplierid, billnumber, itemtype) VALUES (@p0::date, @p1, @p2, @p3) RETURNING receiptid",
                "UPDATE hostelitemreceipts SET receiptdate = @p0::date, supplierid = @p1, billnumber = @p2 WHERE receiptid = @p4 RETURNING receiptid",
                new object[] { receiptDate, supplierId, billNo.Trim(), itemType.ToString(), receiptId },
                @"INSERT INTO hostelreceiptitems (receiptid, itemid, recqty, unitrate) VALUES (@p0, @p1, @p2, @p3)
                    ON CONFLICT (receiptid, itemid) DO UPDATE SET recqty = excluded.recqty, unitrate = excluded.unitrate",
                items, "RecQty");
            return receiptId == 0 ? "Items received successfully" : "Receipt updated successfully";
        }

        public DataTable GetHostelReceipts(string fromDate, string toDate)
        {
            return DataAccess.Table(@"SELECT h.receiptid, h.billnumber, to_char(h.receiptdate, 'DD/MM/YYYY') AS rdate, h.supplierid, s.suppliername
                FROM hostelitemreceipts h JOIN hostelsuppliers s ON s.supplierid = h.supplierid
                WHERE h.receiptdate BETWEEN @p0::date AND @p1::date ORDER BY h.receiptdate, h.receiptid", fromDate, toDate);
        }

        public DataTable GetHostelReceiptDetails(int receiptId)
        {
            return DataAccess.Table(@"SELECT l.itemid, i.itemname, i.itemunits, l.unitrate AS unitprice, l.recqty AS rcvdqty
                FROM hostelreceiptitems l JOIN hostelitemreceipts h ON h.receiptid = l.receiptid
                JOIN " + ItemsSql + @" i ON i.itemtype = h.itemtype AND i.itemid = l.itemid
                WHERE l.receiptid = @p0 ORDER BY i.itemname", receiptId);
        }

        /// <summary>Item 0 deletes the whole receipt; any other item deletes that line of it.</summary>
        public string DeleteHostelReceipt(int receiptId, int itemId)
        {
            return DeleteWithLines("hostelitemreceipts", "hostelreceiptitems", "receiptid", receiptId, itemId, "Receipt");
        }

        /// <summary>The category's general items with their stock.</summary>
        public DataTable GetHostelGeneralItemsToIssue(int categoryId)
        {
            return DataAccess.Table(StockSql + " WHERE g.categoryid = @p0 ORDER BY g.itemname", categoryId);
        }

        /// <summary>Issue 0 is a new issue; any other id updates that issue. Lines of items already on it take the new quantity and rate.</summary>
        public string HostelItemsIssue(int issueId, string issueDate, char itemType, DataTable items)
        {
            SaveWithLines(issueId,
                "INSERT INTO hostelitemissues (issuedate, itemtype) VALUES (@p0::date, @p1) RETURNING issueid",
                "UPDATE hostelitemissues SET issuedate = @p0::date WHERE issueid = @p2 RETURNING issueid",
                new object[] { issueDate, itemType.ToString(), issueId },
                @"INSERT INTO hostelissueitems (issueid, itemid, issueqty, unitrate) VALUES (@p0, @p1, @p2, @p3)
                    ON CONFLICT (issueid, itemid) DO UPDATE SET issueqty = excluded.issueqty, unitrate = excluded.unitrate",
                items, "IssueQty");
            return issueId == 0 ? "Items issued successfully" : "Issue updated successfully";
        }

        public DataTable GetHostelIssues(string fromDate, string toDate)
        {
            return DataAccess.Table(@"SELECT issueid, to_char(issuedate, 'DD/MM/YYYY') AS idate FROM hostelitemissues
                WHERE issuedate BETWEEN @p0::date AND @p1::date ORDER BY issuedate, issueid", fromDate, toDate);
        }

        public DataTable GetHostelIssueDetails(int issueId)
        {
            return DataAccess.Table(@"SELECT l.itemid, i.itemname, i.itemunits, l.unitrate AS unitprice, l.issueqty
                FROM hostelissueitems l JOIN hostelitemissues h ON h.issueid = l.issueid
                JOIN " + ItemsSql + @" i ON i.itemtype = h.itemtype AND i.itemid = l.itemid
                WHERE l.issueid = @p0 ORDER BY i.itemname", issueId);
        }

        /// <summary>Item 0 deletes the whole issue; any other item deletes that line of it.</summary>
        public string DeleteHostelIssue(int issueId, int itemId)
        {
            return DeleteWithLines("hostelitemissues", "hostelissueitems", "issueid", issueId, itemId, "Issue");
        }

        /// <summary>The stock of the general items of the categories whose ids the text lists, separated by commas.</summary>
        public DataTable GetHostelStockRegister(string categoryIds)
        {
            return DataAccess.Table(StockSql + " WHERE g.categoryid = ANY (string_to_array(@p0, ',')::int[]) ORDER BY c.categoryname, g.itemname", categoryIds);
        }

        /// <summary>Lines received in the date range from the supplier (0: every supplier); receiptdate as dd/MM/yyyy text.</summary>
        public DataSet GetIngrediantReceipts(short supplierId, string fromDate, string toDate)
        {
            return DataAccess.Tables(@"SELECT h.billnumber, to_char(h.receiptdate, 'DD/MM/YYYY') AS receiptdate, s.suppliername, i.itemname, l.unitrate, l.recqty
                FROM hostelitemreceipts h JOIN hostelsuppliers s ON s.supplierid = h.supplierid JOIN hostelreceiptitems l ON l.receiptid = h.receiptid
                JOIN " + ItemsSql + @" i ON i.itemtype = h.itemtype AND i.itemid = l.itemid
                WHERE (@p0 = 0 OR h.supplierid = @p0) AND h.receiptdate BETWEEN @p1::date AND @p2::date
                ORDER BY h.receiptdate, h.billnumber, i.itemname", supplierId, fromDate, toDate);
        }

        /// <summary>Lines issued in the date range of the general item (0: every item), by date; issuedate as dd/MM/yyyy text.</summary>
        public DataSet GetIngrediantIssues(short ingrediantId, string fromDate, string toDate)
        {
            return DataAccess.Tables(@"SELECT i.itemname, to_char(h.issuedate, 'DD/MM/YYYY') AS issuedate, l.issueqty, l.unitrate
                FROM hostelitemissues h JOIN hostelissueitems l ON l.issueid = h.issueid
                JOIN " + ItemsSql + @" i ON i.itemtype = h.itemtype AND i.itemid = l.itemid
                WHERE (@p0 = 0 OR (h.itemtype = 'G' AND l.itemid = @p0)) AND h.issuedate BETWEEN @p1::date AND @p2::date
                ORDER BY h.issuedate, i.itemname", ingrediantId, fromDate, toDate);
        }

        /// <summary>
        /// Saves a receipt's or an issue's head (insertSql when id is 0, else updateSql; both return
        /// the id) and its lines (lineSql with the id, ItemId, the quantity and UnitRate), all or none.
        /// </summary>
        static void SaveWithLines(int id, string insertSql, string updateSql, object[] head, string lineSql, DataTable items, string qtyColumn)
        {
            using (NpgsqlConnection con = DataAccess.Open())
            using (NpgsqlTransaction tran = con.BeginTransaction())
            {
                id = Convert.ToInt32(DataAccess.Command(tran, id == 0 ? insertSql : updateSql, head).ExecuteScalar());
                foreach (DataRow dr in items.Rows)
                    DataAccess.Command(tran, lineSql, id, dr["ItemId"], dr[qtyColumn], dr["UnitRate"]).ExecuteNonQuery();
                tran.Commit();
            }
        }

        /// <summary>Item 0 deletes the head (its lines go with it); any other item deletes that line.</summary>
        static string DeleteWithLines(string headTable, string linesTable, string key, int id, int itemId, string what)
        {
            if (itemId == 0)
            {
                DataAccess.Execute("DELETE FROM " + headTable + " WHERE " + key + " = @p0", id);
                return what + " deleted successfully";
            }
            DataAccess.Execute("DELETE FROM " + linesTable + " WHERE " + key + " = @p0 AND itemid = @p1", id, itemId);
            return "Item deleted successfully";
        }
    }
}
