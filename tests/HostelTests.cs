using System.Data;
using NsCAPDAL;
using Xunit;

[Collection("db")]
public class HostelTests
{
    [Fact]
    public void HostelIsAddedAndListed()
    {
        Hostel_NewHostel page = new Hostel_NewHostel();
        Assert.Contains("saved", page.insertUpdtHostel(0, "Krishna Block", "Boys"));
        Assert.Contains("Krishna Block", page.getAllHostels(true, true));
    }
}
