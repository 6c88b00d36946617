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
