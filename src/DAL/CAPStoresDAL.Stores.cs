using System;
using System.Data;

namespace NsCAPDAL
{
    public partial class CAPStoresDAL
    {
        public DataTable GetHostelItemCategories()
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public string InsertHostelItemCategory(int categoryId, string categoryName)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public string DeleteHostelItemCategory(int categoryId)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public DataTable GetItemUnits()
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public DataTable GetHostelGeneralItems(int categoryId)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public string InsertUpdateHostelGenralItem(int itemId, string itemName, int categoryId, double itemRate, string itemUnits, double openingStock, int reOrderLevel)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public string DeleteHostelGeneralItem(int itemId)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public DataTable GetHostelSpecialMenuItem(char itemType)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public string InsertUpdateHostelSpecialMenuItem(int itemId, string itemName, char itemType, double itemCost, string itemUnits, double openingStock, int reOrderLevel)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public string DeleteHostelSpecialMenuItem(int itemId)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public string UpdateHostelItemRates(char itemType, DataSet rates)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }
    }
}
