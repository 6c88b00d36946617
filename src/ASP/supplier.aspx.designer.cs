#pragma warning disable 1591

namespace ASP {
    
    
    public partial class hostel_supplier_aspx {
    }
}
#pragma warning restore 1591
