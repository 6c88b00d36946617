/*
 * Shows two side-by-side hostel and room panes, lists who lives in a chosen room, and sends
 * selected occupant ids with a room number and hostel id to UpdateRoomAllotment. Page_Load fills
 * both hostel dropdowns from one hostel table and wires each to client script with a side code,
 * 'L' or 'R'. The three AJAX methods return markup strings: FillRooms gives a room select tagged
 * with that side code, and FillStudents gives that side's multi-select of students and staff.
 * AdjustRoomAllotment performs the move. Encode and JsString escape every data value placed into
 * HTML attributes or JavaScript literals.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Web.SessionState;
using Ajax;

public partial class Hostel_AdjustRoomAllotment : System.Web.UI.Page,IRequiresSessionState
{
    /// <summary>
    /// Data-layer object created with the page and used by Page_Load; each AJAX method below
    /// replaces it with a new instance before calling it.
    /// </summary>
    NsCAPDAL.CAPStoresDAL objStores = new NsCAPDAL.CAPStoresDAL();

    /// <summary>
    /// HTML-encodes the value's string form and also turns single quotes into &amp;#39;, so the
    /// result can sit inside the single-quoted attributes used in the generated markup.
    /// </summary>
    private static string Encode(object value)
    {
        return HttpUtility.HtmlEncode(Convert.ToString(value)).Replace("'", "&#39;");
    }

    /// <summary>
    /// Escapes backslashes before quotes so the added escape characters are not escaped again: a'b
    /// becomes a\'b, and a\b becomes a\\b. A null value gives an empty string.
    /// </summary>
    private static string JsString(string value)
    {
        return (value ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Hostel_AdjustRoomAllotment));

        DataTable dt = objStores.GetHostelsList();

        ddlHostelLeft.DataValueField = "HostelId";

        ddlHostelLeft.DataTextField = "HostelName";

        ddlHostelLeft.DataSource = dt;

        ddlHostelLeft.DataBind();

        // Placeholder at index 0, with the same text for its value and its label.
        ddlHostelLeft.Items.Insert(0, "--Select Hostel--");

        ddlHostelRight.DataValueField = "HostelId";

        ddlHostelRight.DataTextField = "HostelName";

        ddlHostelRight.DataSource = dt;

        ddlHostelRight.DataBind();

        ddlHostelRight.Items.Insert(0, "--Select Hostel--");

        // The second argument tells the client script which pane changed, and that code later
        // reaches FillRooms as its type argument.
        ddlHostelLeft.Attributes.Add("onchange", "fillRooms(this,'L')");

        ddlHostelRight.Attributes.Add("onchange", "fillRooms(this,'R')");

        // The cast assumes the master page holds an HtmlGenericControl with this id; without one,
        // FindControl returns null and the next line throws.
        HtmlGenericControl MasterBody = (HtmlGenericControl)Master.FindControl("MasterBody");        

        MasterBody.Attributes.Add("onload", "_onload()");

    }
    [AjaxMethod]
    public string FillRooms(int hostelId, string type)
    {

        StringBuilder result = new StringBuilder();

        // The side code becomes part of the select id and the change-handler argument: type "L"
        // gives id ddlRoomL and calls fillStudents('L').
        result.Append("<select id='ddlRoom" + Encode(type) + "' onchange=\"fillStudents('" + Encode(JsString(type)) + "')\">");

        result.Append("<option value='-1'>-Room-</option>");

        objStores = new NsCAPDAL.CAPStoresDAL();

        DataTable dt = objStores.GetHostelRooms(hostelId);

        // A null room table still returns a valid select that holds only the -Room- option.
        if (dt != null)
        {
            foreach (DataRow dr in dt.Rows)
            {
                result.Append("<option value='" + Encode(dr["RoomNo"]) + "'>" + Encode(dr["RoomNo"]) + "</option>");
            }
        }
        result.Append("</select>");

        return result.ToString();
    }
    [AjaxMethod]
    public string FillStudents(string RoomNo, string isLeftOrRight,int hostelId)
    {
        StringBuilder result = new StringBuilder();

        objStores = new NsCAPDAL.CAPStoresDAL();
        
        DataTable studentRows = null;

        DataTable staffRows = null;
             
        // "-1" is the value of the -Room- placeholder, so no lookup is made and an empty list is
        // returned.
        if (RoomNo != "-1")
        {
            int capacity = 0, occupied = 0;            

            DataSet result1 = objStores.GetHostelStudents(RoomNo, out capacity, out occupied,hostelId);            

            if (result1 != null)
            {
                // Students are read from the first table and staff from the second; any other
                // table count leaves both lists empty.
                if (result1.Tables.Count == 2)
                {
                    studentRows = result1.Tables[0];
                    staffRows = result1.Tables[1];
                }
            }
        }

        if (isLeftOrRight == "L")
        {
            result.Append("<select id='ddlStudentsLeft' style='width:300px;' size='20' multiple='multiple'>");
        }
        else
        {
            result.Append("<select id='ddlStudentsRight' style='width:300px;' size='20' multiple='multiple'>");
        }

        if (studentRows != null)
        {
            foreach (DataRow dr in studentRows.Rows)
            {
                result.Append("<option value='" + Encode(dr["StudentId"]) + "'>" + Encode(dr["RollNo"]) + "&nbsp;&nbsp;" + Encode(dr["StudentName"]) + "</option>");
            }
        }


        if (staffRows != null)
        {
            foreach (DataRow dr in staffRows.Rows)
            {
                // The E prefix separates employee ids from student ids in the option values, so
                // EmployeeId 42 becomes "E42".
                result.Append("<option value='E" + Encode(dr["EmployeeId"]) + "'>" + Encode(dr["EmployeeCode"]) + "&nbsp;&nbsp;" + Encode(dr["EmployeeName"]) + "</option>");
            }
        }

        // The placeholder appears only when both tables were loaded and both are empty, so a
        // skipped or failed lookup gives a select with no options.
        if (studentRows != null && studentRows.Rows.Count == 0 && staffRows != null && staffRows.Rows.Count == 0)
        {
            result.Append("<option value='0'>--No Items--</option>");
        }
        result.Append("</select>");

        return result.ToString();
    }

    [AjaxMethod]
    public string AdjustRoomAllotment(string _studentIds, string RoomNo,int hostelId)
    {
        objStores = new NsCAPDAL.CAPStoresDAL();

        // The id string and room number are passed through as received, and the data layer's reply
        // string goes back to the client unchanged.
        return objStores.UpdateRoomAllotment(_studentIds, RoomNo,hostelId);
    }
}
