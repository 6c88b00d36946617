using System;
using System.Data;
using Npgsql;

namespace NsCAPDAL
{
    public partial class CAPStoresDAL
    {
        public DataTable GetHostelItemCategories()
        {
            return DataAccess.Table("SELECT categoryid, categoryname FROM hostelitemcategories ORDER BY categoryname");
        }

        /// <summary>Category 0 is a new category; any other id renames that category.</summary>
        public string InsertHostelItemCategory(int categoryId, string categoryName)
        {
            if (Convert.ToInt32(DataAccess.Scalar("SELECT COUNT(*) FROM hostelitemcategories WHERE lower(categoryname) = lower(@p0) AND categoryid <> @p1", categoryName.Trim(), categoryId)) > 0)
                return "Category " + categoryName + " already exists";
            if (categoryId == 0)
            {
                DataAccess.Execute("INSERT INTO hostelitemcategories (categoryname) VALUES (@p0)", categoryName.Trim());
                return "Category saved successfully";
            }
            DataAccess.Execute("UPDATE hostelitemcategories SET categoryname = @p0 WHERE categoryid = @p1", categoryName.Trim(), categoryId);
            return "Category updated successfully";
        }

        public string DeleteHostelItemCategory(int categoryId)
        {
            if (Convert.ToInt32(DataAccess.Scalar("SELECT COUNT(*) FROM hostelgeneralitems WHERE categoryid = @p0", categoryId)) > 0)
                return "The category has items; delete them first";
            DataAccess.Execute("DELETE FROM hostelitemcategories WHERE categoryid = @p0", categoryId);
            return "Category deleted successfully";
        }

        public DataTable GetItemUnits()
        {
            return DataAccess.Table("SELECT unitid, unitname FROM itemunits ORDER BY unitid");
        }

        public DataTable GetHostelGeneralItems(int categoryId)
        {
            return DataAccess.Table(@"SELECT itemid, itemname, categoryid, itemrate, itemunits, openingstock, reorderlevel
                FROM hostelgeneralitems WHERE categoryid = @p0 ORDER BY itemname", categoryId);
        }

        /// <summary>Item 0 is a new item; any other id updates that item. The opening stock is set when the item is added.</summary>
        public string InsertUpdateHostelGenralItem(int itemId, string itemName, int categoryId, double itemRate, string itemUnits, double openingStock, int reOrderLevel)
        {
            if (itemId == 0)
            {
                DataAccess.Execute(@"INSERT INTO hostelgeneralitems (itemname, categoryid, itemrate, itemunits, openingstock, reorderlevel)
                    VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", itemName.Trim(), categoryId, itemRate, itemUnits, openingStock, reOrderLevel);
                return "Item saved successfully";
            }
            DataAccess.Execute(@"UPDATE hostelgeneralitems SET itemname = @p0, categoryid = @p1, itemrate = @p2, itemunits = @p3, reorderlevel = @p4
                WHERE itemid = @p5", itemName.Trim(), categoryId, itemRate, itemUnits, reOrderLevel, itemId);
            return "Item updated successfully";
        }

        public string DeleteHostelGeneralItem(int itemId)
        {
            return DeleteItem("hostelgeneralitems", "'G'", itemId);
        }

        /// <summary>Special menu items of a type, veg 'V' or non-veg 'N'; their cost is read as the item's rate.</summary>
        public DataTable GetHostelSpecialMenuItem(char itemType)
        {
            return DataAccess.Table(@"SELECT s.itemid, s.itemname, s.itemtype, s.itemcost AS itemrate, s.itemunits, s.openingstock, s.reorderlevel,
                    s.openingstock AS opbalance, " + QuantitiesSql("s", "s.itemtype") + @"
                FROM hostelspecialitems s WHERE s.itemtype = @p0 ORDER BY s.itemname", itemType.ToString());
        }

        /// <summary>Item 0 is a new item; any other id updates that item. The opening stock is set when the item is added.</summary>
        public string InsertUpdateHostelSpecialMenuItem(int itemId, string itemName, char itemType, double itemCost, string itemUnits, double openingStock, int reOrderLevel)
        {
            if (itemId == 0)
            {
                DataAccess.Execute(@"INSERT INTO hostelspecialitems (itemname, itemtype, itemcost, itemunits, openingstock, reorderlevel)
                    VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", itemName.Trim(), itemType.ToString(), itemCost, itemUnits, openingStock, reOrderLevel);
                return "Item saved successfully";
            }
            DataAccess.Execute(@"UPDATE hostelspecialitems SET itemname = @p0, itemtype = @p1, itemcost = @p2, itemunits = @p3, reorderlevel = @p4
                WHERE itemid = @p5", itemName.Trim(), itemType.ToString(), itemCost, itemUnits, reOrderLevel, itemId);
            return "Item updated successfully";
        }

        public string DeleteHostelSpecialMenuItem(int itemId)
        {
            return DeleteItem("hostelspecialitems", "'V', 'N'", itemId);
        }

        /// <summary>New rates (columns ItemId, ItemRate of the first table) of general items ('G') or special items, all or none.</summary>
        public string UpdateHostelItemRates(char itemType, DataSet rates)
        {
            string sql = itemType == 'G' ? "UPDATE hostelgeneralitems SET itemrate = @p0 WHERE itemid = @p1"
                : "UPDATE hostelspecialitems SET itemcost = @p0 WHERE itemid = @p1";
            using (NpgsqlConnection con = DataAccess.Open())
            using (NpgsqlTransaction tran = con.BeginTransaction())
            {
                foreach (DataRow dr in rates.Tables[0].Rows)
                    DataAccess.Command(tran, sql, dr["ItemRate"], dr["ItemId"]).ExecuteNonQuery();
                tran.Commit();
            }
            return "Item rates updated successfully";
        }

        /// <summary>
        /// Deletes an item of the table unless a receipt or an issue of its item types holds it
        /// (their lines name an item by the item type and the id, with no foreign key).
        /// </summary>
        static string DeleteItem(string table, string itemTypes, int itemId)
        {
            if ((bool)DataAccess.Scalar(@"SELECT EXISTS (SELECT 1 FROM hostelreceiptitems l JOIN hostelitemreceipts h ON h.receiptid = l.receiptid
                    WHERE l.itemid = @p0 AND h.itemtype IN (" + itemTypes + @"))
                OR EXISTS (SELECT 1 FROM hostelissueitems l JOIN hostelitemissues h ON h.issueid = l.issueid
                    WHERE l.itemid = @p0 AND h.itemtype IN (" + itemTypes + "))", itemId))
                return "The item has receipts or issues; it can't be deleted";
            DataAccess.Execute("DELETE FROM " + table + " WHERE itemid = @p0", itemId);
            return "Item deleted successfully";
        }
    }
}
