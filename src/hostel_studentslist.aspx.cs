using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ajax;
using System.Web.SessionState;

public partial class Hostel_studentslist : System.Web.UI.Page
{
}
