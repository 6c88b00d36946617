using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NsCAPDAL;
public partial class Hostel_monthlyitemrates : System.Web.UI.Page
{
    NsCAPDAL.CAPStoresDAL storDAL = new CAPStoresDAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        ddlCategory.DataSource = storDAL.GetHostelItemCategories();
        ddlCategory.DataTextField = "CategoryName";
        ddlCategory.DataValueField = "CategoryId";
        ddlCategory.DataBind();
        ddlCategory.Items.Insert(0, new ListItem("Select", "0"));
        ddlCategory.Attributes.Add("onchange", "getItems(this.value)");
    }
}
