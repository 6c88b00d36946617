/*
 * Tests the stores' master-data pages: item categories, general and special items, item rates and
 * suppliers. Each test creates records through a page's save method under names made unique by a
 * GUID fragment. It then finds their ids through CAPStoresDAL lookups by exact name, because the
 * save methods answer only with a message. Later calls to the same pages edit, list or delete the
 * record, and the tests check both the messages and the rendered HTML.
 */
using System;
using System.Data;
using System.Linq;
using NsCAPDAL;
using Xunit;

[Collection("db")]
public class StoresItemsTests
{
    static string Unique(string name)
    {
        return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    static int CategoryId(string name)
    {
        // Single throws unless exactly one category has this name, and Unique makes that hold for
        // categories created in a test.
        return new CAPStoresDAL().GetHostelItemCategories().Rows.Cast<DataRow>()
            .Where(r => r["CategoryName"].ToString() == name).Select(r => Convert.ToInt32(r["CategoryId"])).Single();
    }

    static DataRow GeneralItem(int categoryId, string name)
    {
        // Looks the item up by name within one category, so plain names reused across tests, such
        // as "Salt", don't clash.
        return new CAPStoresDAL().GetHostelGeneralItems(categoryId).Rows.Cast<DataRow>().Single(r => r["ItemName"].ToString() == name);
    }

    static int NewCategory()
    {
        string name = Unique("Category");
        // An id of 0 makes saveItemcategory add a category; a real id updates that category.
        new Hostel_itemcategories().saveItemcategory(0, name);
        return CategoryId(name);
    }

    [Fact]
    public void CategoryIsAddedRenamedAndDeleted()
    {
        Hostel_itemcategories page = new Hostel_itemcategories();
        string name = Unique("Pulses"), renamed = Unique("Dals");
        Assert.Equal("Category saved successfully", page.saveItemcategory(0, name));
        int id = CategoryId(name);
        Assert.Equal("Category updated successfully", page.saveItemcategory(id, renamed));
        Assert.Contains(renamed, page.getCatogrs(true, true));
        Assert.Equal("Category deleted successfully", page.deleteCategory(id));
        Assert.DoesNotContain(renamed, page.getCatogrs(true, true));
    }

    [Fact]
    public void DuplicateCategoryNameIsRefused()
    {
        Hostel_itemcategories page = new Hostel_itemcategories();
        string name = Unique("Spices"), other = Unique("Oils");
        page.saveItemcategory(0, name);
        page.saveItemcategory(0, other);
        // The name check ignores case, as the upper-cased copy is refused. Renaming another
        // category to a name already taken is refused too.
        Assert.Contains("already exists", page.saveItemcategory(0, name.ToUpper()));
        Assert.Contains("already exists", page.saveItemcategory(CategoryId(other), name));
        // Saving a category under its own current name is accepted, so the duplicate check leaves
        // out the category being saved.
        Assert.Equal("Category updated successfully", page.saveItemcategory(CategoryId(name), name));
    }

    [Fact]
    public void CategoryWithItemsAndItemWithReceiptsAreNotDeleted()
    {
        Web.Context("LevelId", 1);
        Hostel_itemcategories page = new Hostel_itemcategories();
        Hostel_generalitems items = new Hostel_generalitems();
        int categoryId = NewCategory();
        items.saveGenItem(0, "Salt", categoryId, 20, "Kg", 10, 2);
        items.saveGenItem(0, "Jaggery", categoryId, 50, "Kg", 0, 2);
        // The category is refused while it has items, and both items are still there afterwards.
        Assert.Equal("The category has items; delete them first", page.deleteCategory(categoryId));
        Assert.Equal(2, new CAPStoresDAL().GetHostelGeneralItems(categoryId).Rows.Count);

        string supplier = Unique("Agencies");
        new Hostel_supplier().saveSupplier(0, supplier, "", "", "");
        int supplierId = Convert.ToInt32(new CAPStoresDAL().GetHostelSuppliersList(0).Rows.Cast<DataRow>().Single(r => r["SupplierName"].ToString() == supplier)["SupplierId"]);
        int received = Convert.ToInt32(GeneralItem(categoryId, "Jaggery")["ItemId"]);
        // The receipt is what keeps the jaggery from being deleted. Salt has an opening stock but
        // no receipts or issues, so it can be deleted, leaving one item.
        new Hostel_itemreceipts().ReceiptHosItems("05/03/2025", supplierId, "B1", "G", new[] { received }, new[] { "5" }, new[] { "50" }, 0);
        Assert.Equal("The item has receipts or issues; it can't be deleted", items.delItem(received));
        Assert.Equal("Item deleted successfully", items.delItem(Convert.ToInt32(GeneralItem(categoryId, "Salt")["ItemId"])));
        Assert.Equal(1, new CAPStoresDAL().GetHostelGeneralItems(categoryId).Rows.Count);
    }

    [Fact]
    public void GeneralItemIsAddedEditedAndDeleted()
    {
        Hostel_generalitems page = new Hostel_generalitems();
        int categoryId = NewCategory();
        // The list shows the rate with two decimals, 42.50, and the last argument of saveGenItem
        // as given.
        Assert.Equal("Item saved successfully", page.saveGenItem(0, "Rice", categoryId, 42.5, "Kg", 100, 20));
        Assert.Contains("<td align='left'>Rice</td><td>Kg</td><td align='right'>42.50</td><td align='right'>20</td>", page.getAllItems(categoryId, true, true));
        int itemId = Convert.ToInt32(GeneralItem(categoryId, "Rice")["ItemId"]);
        Assert.Equal("Item updated successfully", page.saveGenItem(itemId, "Basmati Rice", categoryId, 60, "Kg", 0, 25));
        DataRow item = GeneralItem(categoryId, "Basmati Rice");
        Assert.Equal(60m, item["ItemRate"]);
        // The update passed an opening stock of 0, yet the stored value stays 100 while the rate
        // becomes 60. An update with 0 therefore leaves the opening stock unchanged.
        Assert.Equal(100m, item["OpeningStock"]);
        Assert.Equal("Item deleted successfully", page.delItem(itemId));
        // With no items left in the category, the list shows "No Data Found".
        Assert.Contains("No Data Found", page.getAllItems(categoryId, true, true));
    }

    [Fact]
    public void SpecialItemsAreListedByTypeEditedAndDeleted()
    {
        Hostel_specialitems page = new Hostel_specialitems();
        string veg = Unique("Paneer"), nonVeg = Unique("Chicken");
        Assert.Equal("Item saved successfully", page.saveSplItem(0, veg, "V", 250, "Kg", 5, 1));
        page.saveSplItem(0, nonVeg, "N", 200, "Kg", 5, 1);
        // Only items of the requested type are listed, each with name, rate with two decimals, and
        // units.
        string vegList = page.getItemsType("V", true, true);
        Assert.Contains("<td>" + veg + "</td><td>250.00</td><td>Kg</td>", vegList);
        Assert.DoesNotContain(nonVeg, vegList);
        // The lookup takes the item type as a char, here 'V'.
        int itemId = Convert.ToInt32(new CAPStoresDAL().GetHostelSpecialMenuItem('V').Rows.Cast<DataRow>().Single(r => r["ItemName"].ToString() == veg)["ItemId"]);
        Assert.Equal("Item updated successfully", page.saveSplItem(itemId, veg + " Tikka", "V", 275, "Kg", 0, 1));
        Assert.Contains("<td>" + veg + " Tikka</td><td>275.00</td>", page.getItemsType("V", true, true));
        Assert.Equal("Item deleted successfully", page.delItem(itemId));
        Assert.DoesNotContain(veg, page.getItemsType("V", true, true));
    }

    [Fact]
    public void GeneralItemRatesAreUpdatedAndShown()
    {
        Hostel_monthlyitemrates page = new Hostel_monthlyitemrates();
        int categoryId = NewCategory();
        new Hostel_generalitems().saveGenItem(0, "Sugar", categoryId, 40, "Kg", 0, 0);
        string itemId = GeneralItem(categoryId, "Sugar")["ItemId"].ToString();
        Assert.Contains("<td>Sugar</td><td>Kg</td><td align='right'>40.00</td>", page.FillItems("G", categoryId, true));
        // Ids and rates are strings with each entry ended by '|', paired by position, so this one
        // item goes from 40.00 to 44.75.
        Assert.Equal("Item rates updated successfully", page.UpdateItemRates(itemId + "|", "44.75|", "G"));
        Assert.Contains("<td>Sugar</td><td>Kg</td><td align='right'>44.75</td>", page.FillItems("G", categoryId, true));
        new Hostel_generalitems().saveGenItem(0, "Tea <Loose>", categoryId, 30, "Kg & g", 0, 0);
        // Names and units are HTML-encoded in the list, so <, > and & appear as entities.
        Assert.Contains("<td>Tea &lt;Loose&gt;</td><td>Kg &amp; g</td>", page.FillItems("G", categoryId, true));
    }

    [Fact]
    public void SpecialItemRatesAreUpdatedEachToItsOwnRate()
    {
        Hostel_monthlyitemrates page = new Hostel_monthlyitemrates();
        string fish = Unique("Fish"), mutton = Unique("Mutton");
        new Hostel_specialitems().saveSplItem(0, fish, "N", 300, "Kg", 0, 0);
        new Hostel_specialitems().saveSplItem(0, mutton, "N", 600, "Kg", 0, 0);
        DataRow[] rows = new CAPStoresDAL().GetHostelSpecialMenuItem('N').Rows.Cast<DataRow>().ToArray();
        string fishId = rows.Single(r => r["ItemName"].ToString() == fish)["ItemId"].ToString();
        string muttonId = rows.Single(r => r["ItemName"].ToString() == mutton)["ItemId"].ToString();
        // Two ids with two rates, paired by position: the first item gets 320 and the second
        // 650.5, shown as 320.00 and 650.50.
        page.UpdateItemRates(fishId + "|" + muttonId + "|", "320|650.5|", "N");
        string list = page.FillItems("N", 0, true);
        Assert.Contains("<td>" + fish + "</td><td>Kg</td><td align='right'>320.00</td>", list);
        Assert.Contains("<td>" + mutton + "</td><td>Kg</td><td align='right'>650.50</td>", list);
    }

    [Fact]
    public void SupplierIsAddedEditedAndDeleted()
    {
        Hostel_supplier page = new Hostel_supplier();
        string name = Unique("Traders");
        // An id of 0 adds a supplier. The list shows the name and the next two text values.
        Assert.Equal("Supplier saved successfully", page.saveSupplier(0, name, "Main Road", "12345", "Ravi"));
        Assert.Contains("<td align='left'>" + name + "</td><td align='left'>Main Road</td><td align='left'>12345</td>", page.getSuppliers());
        int id = Convert.ToInt32(new CAPStoresDAL().GetHostelSuppliersList(0).Rows.Cast<DataRow>().Single(r => r["SupplierName"].ToString() == name)["SupplierId"]);
        // Saving with the supplier's id updates that supplier, and the list shows the new second
        // and third values.
        Assert.Equal("Supplier updated successfully", page.saveSupplier(id, name, "Station Road", "999", "Ravi"));
        Assert.Contains("<td align='left'>Station Road</td><td align='left'>999</td>", page.getSuppliers());
        Assert.Equal("Supplier deleted successfully", page.delSupplier(id));
        Assert.DoesNotContain(name, page.getSuppliers());
    }
}
