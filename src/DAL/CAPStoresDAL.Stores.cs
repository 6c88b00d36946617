using System;
using System.Data;

namespace NsCAPDAL
{
    public partial class CAPStoresDAL
    {
        public DataTable GetUnClearedHostelBills()
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public string ClearHostelBills(string receiptIds)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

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

        public string HostelItemsReceiving(int receiptId, string receiptDate, int supplierId, string billNo, char itemType, DataTable items)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public DataTable GetHostelReceipts(string fromDate, string toDate)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public DataTable GetHostelReceiptDetails(int receiptId)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public string DeleteHostelReceipt(int receiptId, int itemId)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public DataTable GetHostelGeneralItemsToIssue(int categoryId)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public string HostelItemsIssue(int issueId, string issueDate, char itemType, DataTable items)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public DataTable GetHostelIssues(string fromDate, string toDate)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public DataTable GetHostelIssueDetails(int issueId)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public string DeleteHostelIssue(int issueId, int itemId)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public DataTable GetHostelStockRegister(string categoryIds)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public DataSet GetIngrediantReceipts(short supplierId, string fromDate, string toDate)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }

        public DataSet GetIngrediantIssues(short ingrediantId, string fromDate, string toDate)
        {
            throw new NotImplementedException("Hostel stores: categories, items, rates, suppliers, receipts, issues, bill clearance, stock and ingredient reports");
        }
    }
}
