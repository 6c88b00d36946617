/*
 * Tests the stores' book-keeping pages: receipts, issues, bill clearance, the stock register and
 * the ingredient receipt and issue reports. Each test seeds its own category, items and supplier
 * under names made unique by a GUID fragment. It then records stock movements through the pages
 * themselves and checks the returned message or rendered HTML. Most tests first set the "LevelId"
 * context value to 1. The first two tests clear it to show that pages created afterwards refuse
 * with "SE". The quantities and amounts asserted are sums worked out from the seeded quantities
 * and rates.
 */
using System;
using NsCAPDAL;
using Xunit;

/// <summary>The stores' books: receipts, issues, bill clearance, the stock register and the ingredient reports.</summary>
[Collection("db")]
public class StoresBooksTests
{
    /// <summary>
    /// Appends the first eight hex digits of a new GUID, so names and bill numbers don't collide
    /// with rows that earlier runs left in the shared database.
    /// </summary>
    static string Unique(string name)
    {
        return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    static int Id(string sql, params object[] args)
    {
        return Convert.ToInt32(DataAccess.Scalar(sql, args));
    }

    static int NewCategory()
    {
        return Id("INSERT INTO hostelitemcategories (categoryname) VALUES (@p0) RETURNING categoryid", Unique("Category"));
    }

    static int NewItem(int categoryId, string name, double openingStock)
    {
        // Every general item is rated 40 in Kg, which is why the Available cells and the register
        // rows can hard-code "Kg".
        return Id("INSERT INTO hostelgeneralitems (itemname, categoryid, itemrate, itemunits, openingstock) VALUES (@p0, @p1, 40, 'Kg', @p2) RETURNING itemid",
            name, categoryId, openingStock);
    }

    static int NewSupplier()
    {
        return Id("INSERT INTO hostelsuppliers (suppliername) VALUES (@p0) RETURNING supplierid", Unique("Traders"));
    }

    static int ReceiptId(string billNo)
    {
        // Bill numbers come from Unique, so this lookup matches one receipt.
        return Id("SELECT receiptid FROM hostelitemreceipts WHERE billnumber = @p0", billNo);
    }

    /// <summary>The cells of an item's row as the issue page lists it: name, units, available quantity.</summary>
    static string Available(string itemName, string quantity)
    {
        // The exact cell markup ties the quantity to the item's own row instead of matching the
        // number anywhere on the page.
        return "<td align='left'>" + itemName + "</td><td align='center'>Kg</td><td align='right'>" + quantity + "</td>";
    }

    [Fact]
    public void ReceiptIsFoundShownAndDeleted()
    {
        Web.Context("LevelId", 1);
        Hostel_itemreceipts page = new Hostel_itemreceipts();
        int categoryId = NewCategory(), rice = NewItem(categoryId, "Rice", 0), dal = NewItem(categoryId, "Dal", 0);
        string billNo = Unique("B");
        // Quantities and rates are strings paired by position with the item ids: 25 Kg of rice at
        // 41 and 4.5 Kg of dal at 92.5.
        Assert.Equal("Items received successfully",
            page.ReceiptHosItems("03/01/2031", NewSupplier(), billNo, "G", new[] { rice, dal }, new[] { "25", "4.5" }, new[] { "41", "92.5" }, 0));
        Assert.Contains("<td align='center'>" + billNo + "</td><td align='center'>03/01/2031</td>", page.SearchReceipts("01/01/2031", "05/01/2031"));
        // A search range that holds the bill date finds the bill; one that starts a day after it
        // does not.
        Assert.DoesNotContain(billNo, page.SearchReceipts("04/01/2031", "05/01/2031"));
        int receiptId = ReceiptId(billNo);
        string details = page.ShowReceiptDetails(receiptId);
        Assert.Contains("<td align='left'>Rice</td><td align='left'>Kg</td><td align='right'>41.00</td>", details);
        // The rate is shown with two decimals as 41.00, and the quantity goes into an input whose
        // value is 4.50.
        Assert.Contains("value='4.50'", details);
        // Clearing the context makes the two fresh pages below answer "SE". The Dal line still
        // shown afterwards proves the refused delete removed nothing. The page made while LevelId
        // was set keeps working, so the level counts from when a page is constructed.
        Web.Context();
        Assert.Equal("SE", new Hostel_itemreceipts().DeleteReceipt(receiptId, dal));
        Assert.Equal("SE", new Hostel_itemreceipts().ReceiptHosItems("03/01/2031", NewSupplier(), Unique("B"), "G", new[] { rice }, new[] { "1" }, new[] { "41" }, 0));
        Assert.Contains("Dal", page.ShowReceiptDetails(receiptId));
        // Passing an item id deletes that one line of the receipt. Passing 0 deletes the whole
        // receipt, after which the bill no longer shows in the search.
        Assert.Equal("Item deleted successfully", page.DeleteReceipt(receiptId, dal));
        Assert.DoesNotContain("Dal", page.ShowReceiptDetails(receiptId));
        Assert.Equal("Receipt deleted successfully", page.DeleteReceipt(receiptId, 0));
        Assert.DoesNotContain(billNo, page.SearchReceipts("01/01/2031", "05/01/2031"));
    }

    [Fact]
    public void IssuedItemsAreFoundShownAndDeleted()
    {
        Web.Context("LevelId", 1);
        Hostel_itemsissue page = new Hostel_itemsissue();
        int categoryId = NewCategory(), oil = NewItem(categoryId, "Oil", 20);
        // Issues 3.5 Kg of oil at 40 from an opening stock of 20.
        Assert.Equal("Items issued successfully", page.issueHosItems(0, "07/02/2031", "G", new[] { oil }, new[] { "3.5" }, new[] { "40" }));
        int issueId = Id("SELECT issueid FROM hostelissueitems WHERE itemid = @p0", oil);
        Assert.Contains("onViewIssueDetailsClick(this," + issueId + ")", page.SearchIssues("07/02/2031", "07/02/2031"));
        // The detail row shows the rate as 40.00, then an empty cell, then the issued quantity as
        // 3.50.
        Assert.Contains("<td align='left'>Oil</td><td align='left'>Kg</td><td align='right'>40.00</td><td align='right'></td><td align='center'>3.50</td>",
            page.ShowIssueDetails(issueId));
        Web.Context();
        // As with receipts, the page made after clearing the context answers "SE", and the issue
        // line is still there afterwards.
        Assert.Equal("SE", new Hostel_itemsissue().DeleteIssue(issueId, oil));
        Assert.Equal("SE", new Hostel_itemsissue().issueHosItems(0, "07/02/2031", "G", new[] { oil }, new[] { "1" }, new[] { "40" }));
        Assert.Contains("<td align='center'>3.50</td>", page.ShowIssueDetails(issueId));
        Assert.Equal("Item deleted successfully", page.DeleteIssue(issueId, oil));
        // Once its only line is deleted, the issue details come back as an empty string. The issue
        // itself lasts until it is deleted with item 0.
        Assert.Equal("", page.ShowIssueDetails(issueId));
        Assert.Equal("Issue deleted successfully", page.DeleteIssue(issueId, 0));
        Assert.DoesNotContain("(this," + issueId + ")", page.SearchIssues("07/02/2031", "07/02/2031"));
    }

    [Fact]
    public void AvailableQuantityIsOpeningPlusReceivedLessIssued()
    {
        Web.Context("LevelId", 1);
        int categoryId = NewCategory(), otherCategory = NewCategory();
        int sugar = NewItem(categoryId, "Sugar", 10), salt = NewItem(categoryId, "Salt", 2), tea = NewItem(otherCategory, "Tea", 1);
        Hostel_itemreceipts receipts = new Hostel_itemreceipts();
        string billNo = Unique("B");
        // Receives 5.5 Kg of sugar and 4 Kg of salt, then issues 3.25 Kg of sugar. Tea sits in
        // another category.
        receipts.ReceiptHosItems("10/03/2031", NewSupplier(), billNo, "G", new[] { sugar, salt }, new[] { "5.5", "4" }, new[] { "45", "20" }, 0);
        Hostel_itemsissue issues = new Hostel_itemsissue();
        issues.issueHosItems(0, "11/03/2031", "G", new[] { sugar }, new[] { "3.25" }, new[] { "40" });
        string items = issues.FillItems("G", categoryId, true);
        // Sugar is 10 + 5.5 − 3.25 = 12.25 and salt is 2 + 4 = 6, shown without trailing zeros.
        Assert.Contains(Available("Sugar", "12.25"), items);
        Assert.Contains(Available("Salt", "6"), items);

        // A deleted receipt line no longer counts.
        receipts.DeleteReceipt(ReceiptId(billNo), salt);
        // Salt falls back from 6 to its opening stock of 2.
        Assert.Contains(Available("Salt", "2"), issues.FillItems("G", categoryId, true));

        // The stock register of the chosen categories only.
        string register = new Hostel_rpthostelstock().ShowHostelStockRegister(categoryId.ToString());
        // Each register row shows opening, received, issued and balance with two decimals: 10.00,
        // 5.50, 3.25 and 12.25 for sugar.
        Assert.Contains("Sugar</td><td class='cellBorder' align='center'>Kg</td><td class='cellBorder' align='center'>10.00</td>"
            + "<td class='cellBorder' align='center'>5.50</td><td class='cellBorder' align='center'>3.25</td><td class='cellBorder' align='center'>12.25</td>", register);
        Assert.DoesNotContain("Tea", register);
        // Category ids go in as one comma-separated string, so listing both categories brings tea
        // in.
        Assert.Contains("Tea", new Hostel_rpthostelstock().ShowHostelStockRegister(categoryId + "," + otherCategory));

        // A special item's stock counts only what was received and issued under its own type.
        string paneer = Unique("Paneer");
        // The special item starts with an opening stock of 4 under type V.
        int special = Id("INSERT INTO hostelspecialitems (itemname, itemtype, itemcost, itemunits, openingstock) VALUES (@p0, 'V', 120, 'Kg', 4) RETURNING itemid", paneer);
        receipts.ReceiptHosItems("12/03/2031", NewSupplier(), Unique("B"), "V", new[] { special }, new[] { "6" }, new[] { "110" }, 0);
        issues.issueHosItems(0, "13/03/2031", "V", new[] { special }, new[] { "1.5" }, new[] { "120" });
        issues.issueHosItems(0, "13/03/2031", "N", new[] { special }, new[] { "2" }, new[] { "120" });
        // Only movements under type V count: 4 + 6 − 1.5 = 8.5. The 2 Kg issued under type N are
        // left out.
        Assert.Contains(Available(paneer, "8.5"), issues.FillItems("V", 0, true));
    }

    [Fact]
    public void ChosenBillsAreClearedAndGoneFromTheList()
    {
        Web.Context("LevelId", 1);
        Hostel_billclearence page = new Hostel_billclearence();
        int categoryId = NewCategory(), item = NewItem(categoryId, "Milk", 0), supplierId = NewSupplier();
        string first = Unique("B"), second = Unique("B");
        // Both bills come from one supplier, and a bill's amount is quantity times rate.
        new Hostel_itemreceipts().ReceiptHosItems("12/04/2031", supplierId, first, "G", new[] { item }, new[] { "10" }, new[] { "52.5" }, 0);
        new Hostel_itemreceipts().ReceiptHosItems("13/04/2031", supplierId, second, "G", new[] { item }, new[] { "2" }, new[] { "50" }, 0);
        string bills = page.GetUnClearedBills(true);
        // The first bill is 10 × 52.5 = 525.00 and the second is 2 × 50 = 100.00.
        Assert.Contains(first + "</td><td align='right'>525.00</td>", bills);
        Assert.Contains(second + "</td><td align='right'>100.00</td>", bills);
        // ClearBills takes the receipt ids as a string. The cleared bill leaves the list while the
        // other stays.
        Assert.Equal("Bills cleared successfully", page.ClearBills(ReceiptId(first).ToString()));
        bills = page.GetUnClearedBills(true);
        Assert.DoesNotContain(first, bills);
        Assert.Contains(second, bills);
    }

    [Fact]
    public void ReceiptsReportTotalsEachDayAndTheRange()
    {
        Web.Context("LevelId", 1);
        int categoryId = NewCategory(), rice = NewItem(categoryId, "Rice", 0), dal = NewItem(categoryId, "Dal", 0);
        int supplierId = NewSupplier();
        Hostel_itemreceipts page = new Hostel_itemreceipts();
        // Only this supplier's receipts inside the range feed the report. The same-day dal from a
        // new supplier and the bill dated after the range are there to be left out.
        page.ReceiptHosItems("02/05/2031", supplierId, Unique("B"), "G", new[] { rice, dal }, new[] { "10", "2.5" }, new[] { "40", "90" }, 0);
        page.ReceiptHosItems("04/05/2031", supplierId, Unique("B"), "G", new[] { rice }, new[] { "5" }, new[] { "42" }, 0);
        page.ReceiptHosItems("04/05/2031", NewSupplier(), Unique("B"), "G", new[] { dal }, new[] { "7" }, new[] { "95" }, 0);
        page.ReceiptHosItems("09/05/2031", supplierId, Unique("B"), "G", new[] { dal }, new[] { "1" }, new[] { "99" }, 0);

        // The supplier id is narrowed to short for this method, and every reply begins with "@".
        string report = rpthostelingrediantsreceiptsreport.gethostelingrediantreceiptdetails((short)supplierId, "01/05/2031", "05/05/2031");
        Assert.StartsWith("@", report);
        // The first day totals 10 + 2.5 = 12.50 Kg and 10 × 40 + 2.5 × 90 = 400 + 225 = 625.00.
        // The second day counts only 5 Kg of rice at 42, which is 210.00. That gives grand totals
        // of 17.50 and 835.00.
        Assert.Contains("<b>02/05/2031 Total:</b></td><td class='cellBorder' align='right'>12.50</td><td class='cellBorder'>&nbsp;</td>"
            + "<td class='cellBorder' align='right'>625.00</td>", report);
        Assert.Contains("<b>04/05/2031 Total:</b></td><td class='cellBorder' align='right'>5.00</td><td class='cellBorder'>&nbsp;</td>"
            + "<td class='cellBorder' align='right'>210.00</td>", report);
        Assert.Contains("<b>Grand Total</b></td><td class='cellBorder' align='right'>17.50</td><td ></td><td class='cellBorder' align='right'>835.00</td>", report);
        Assert.DoesNotContain("09/05/2031", report);
        // A range with no receipts gives "No data found". An empty from date gives the prompt for
        // both dates, still prefixed with "@".
        Assert.Contains("No data found", rpthostelingrediantsreceiptsreport.gethostelingrediantreceiptdetails((short)supplierId, "06/05/2031", "08/05/2031"));
        Assert.Equal("@<span class='style24'>Enter the from and to dates</span>", rpthostelingrediantsreceiptsreport.gethostelingrediantreceiptdetails((short)supplierId, "", "05/05/2031"));
    }

    [Fact]
    public void IssuedReportSubtotalsEachDateAndIngrediantsFillTheCategoryPicker()
    {
        Web.Context("LevelId", 1);
        int categoryId = NewCategory(), ghee = NewItem(categoryId, "Ghee", 50), jaggery = NewItem(categoryId, "Jaggery", 50);
        Hostel_itemsissue issues = new Hostel_itemsissue();
        // The first date holds two ghee issues, 2 Kg at 400 and 1.5 Kg at 420. The jaggery on it
        // is left out by the report chosen for ghee.
        issues.issueHosItems(0, "05/06/2031", "G", new[] { ghee, jaggery }, new[] { "2", "9" }, new[] { "400", "60" });
        issues.issueHosItems(0, "05/06/2031", "G", new[] { ghee }, new[] { "1.5" }, new[] { "420" });
        issues.issueHosItems(0, "06/06/2031", "G", new[] { ghee }, new[] { "1" }, new[] { "400" });

        string report = new rpthostelingrediantsissueddetails().gethostelingrediantissueddetails((short)ghee, "05/06/2031", "06/06/2031");
        // The first date's subtotal is 2 + 1.5 = 3.50 Kg and 800 + 630 = 1430.00. The second
        // date's is 1.00 and 400.00, in a row with its own markup. The grand total is 4.50 and
        // 1830.00.
        Assert.Contains("<td class='cellBorder'>Total</td><td align='right'>3.50</td><td></td><td class='cellBorder' align='right'>1430.00</td>", report);
        Assert.Contains("<td align='right'>Total</td><td class='cellBorder'>1.00</td><td></td><td class='cellBorder'>400.00</td>", report);
        Assert.Contains("<td>GrandTotal</td><td class='cellBorder' align='right'>4.50</td><td class='cellBorder'></td><td class='cellBorder' align='right'>1830.00</td>", report);
        Assert.DoesNotContain("Jaggery", report);

        // The picker opens with an option of value 0 captioned by the second argument, then lists
        // the category's items, ghee before jaggery.
        Assert.Equal("<select id='ddlingrediants'><option value='0'>All</option><option value='" + ghee + "'>Ghee</option><option value='" + jaggery + "'>Jaggery</option></select>",
            new AjaxGeneral().FillIngrediants("ddlingrediants", "All", categoryId));
    }
}
