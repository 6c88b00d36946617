/*
 * Exposes room-type listing and saving to browser script through the Ajax library, which the page
 * registers on every load. Both methods need Session["LevelId"] and return "SE" without it.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using NsCAPDAL;
using Newtonsoft.Json;

public class Hostel_hostelroomtype : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Hostel_hostelroomtype));
    }

    [Ajax.AjaxMethodAttribute(Ajax.HttpSessionStateRequirement.Read)]
    public string ShowRoomTypes()
    {
        if (Session["LevelId"] != null)
        {
            CAPStoresDAL objStores = new CAPStoresDAL();
            // The room-type data from the data layer goes back to the client as a JSON string.
            return JsonConvert.SerializeObject(objStores.GetHostelRoomTypes());
        }
        else
        {
            // Callers must check for "SE" before treating the reply as JSON.
            return "SE";
        }
    }

    [Ajax.AjaxMethodAttribute(Ajax.HttpSessionStateRequirement.Read)]
    public string SaveRoomType(int typeid,string roomtype,string amount,string mode)
    {
        if (Session["LevelId"] != null)
        {
            // An empty amount becomes "0", so double.Parse yields 0.0. Non-numeric text still
            // throws, as does a mode that is not exactly one character.
            amount = amount == "" ? "0" : amount;
            CAPStoresDAL objStores = new CAPStoresDAL();
            return objStores.InsertUpdateHostelRoomType(char.Parse(mode), typeid, roomtype, double.Parse(amount));
        }
        else
        {
            return "SE";
        }
    }

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }

}
