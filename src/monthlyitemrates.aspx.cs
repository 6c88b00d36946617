/*
 * Page class holding a CAPStoresDAL instance for its data access.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NsCAPDAL;
public partial class Hostel_monthlyitemrates : System.Web.UI.Page
{
    NsCAPDAL.CAPStoresDAL storDAL = new CAPStoresDAL();
}
