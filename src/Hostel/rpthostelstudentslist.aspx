<%@ Page Title="Students List" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="Hostel.rpthostelstudentslist.aspx.cs" Inherits="Hostel_studentslist" %>
<%@ Register Src="~/UserControls/wuccoursebranch.ascx" TagPrefix="uc" TagName="CourseBranch" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
function _onBodyLoad()
{
    Hostel_studentslist.FillDepartments(function (Response) { $('#divDepartments').html(Response.value); });
}
function _fillRooms(ctl)
{
    Hostel_studentslist.FillRooms(Number(ctl.value), function (Response) { $('#divRooms').html(Response.value); $('#divReport').html(''); });
}
function showReport(Response)
{
    $('#divReport').html(Response.value != null ? Response.value : Response.error);
    ResizeIFrame();
}
// The chosen hostel, or every hostel when none is chosen.
function _showOccupancy()
{
    var hostel = $('#<%= ddlHostel.ClientID %>'), ids = [], names = [];
    hostel.find('option').each(function () {
        if (this.value != '0' && (hostel.val() == '0' || hostel.val() == this.value)) { ids.push(Number(this.value)); names.push($(this).text()); }
    });
    var room = $('#ddlRoom').val();
    Hostel_studentslist.ShowStudentsList(room ? room : "0", ids, names, Number(hostel.val()), showReport);
}
function _showCourseWise()
{
    Hostel_studentslist.ShowStudentsCourseWise(Number($('#ddlCourse').val()), Number($('#ddlBranch').val()), 0, showReport);
}
function _showStaff()
{
    Hostel_studentslist.ShowEmployeesDeptWise(Number($('#ddlDepartments').val()), showReport);
}
function _showByName()
{
    Hostel_studentslist.ShowHostelersByName($('#txtName').val(), showReport);
}
</script>
<fieldset class="legend">
    <legend><b>Hostel Students List</b></legend>
    <table>
        <tr><td valign="top">Hostel <asp:DropDownList ID="ddlHostel" runat="server"></asp:DropDownList></td>
            <td valign="top">Room</td><td><div id="divRooms"></div></td>
            <td valign="top"><input type="button" value="Occupancy" class="buttonStyle" onclick="_showOccupancy()" /></td></tr>
        <tr><td colspan="3"><uc:CourseBranch ID="WUCCourseBranch1" runat="server" /></td>
            <td><input type="button" value="Course-wise" class="buttonStyle" onclick="_showCourseWise()" /></td></tr>
        <tr><td colspan="3">Department <span id="divDepartments"></span></td>
            <td><input type="button" value="Staff" class="buttonStyle" onclick="_showStaff()" /></td></tr>
        <tr><td colspan="3">Name <input type="text" id="txtName" /></td>
            <td><input type="button" value="Search" class="buttonStyle" onclick="_showByName()" /></td></tr>
    </table>
</fieldset>
<div id="divReport"></div>
</asp:Content>
