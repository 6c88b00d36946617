<%@ Page Title="Fee Defaulters" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="Hostel_feedefaulterslist.aspx.cs" Inherits="Hostel_feedefaulterslist" %>
<%@ Register Src="~/UserControls/wuccoursebranch.ascx" TagPrefix="uc" TagName="CourseBranch" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
var ctlhostel, ctlsemester;
function _onBodyLoad()
{
    ctlhostel = document.getElementById('<%= ddlHostel.ClientID %>');
    ctlsemester = document.getElementById('<%= ddlSemester.ClientID %>');
    _fillRooms(ctlhostel);
}
function _fillRooms(ctl)
{
    $('#divReport').html('');
    Hostel_feedefaulterslist.FillRooms(ctl.value, function (Response) { $('#divRooms').html(Response.value); });
}
// The chosen option's value and text, or every option but the first ("All") when none is chosen.
function _options(ctl, ids, names)
{
    for (var i = 1; i < ctl.options.length; i++)
    {
        if (ctl.value == "0" || ctl.options[i].value == ctl.value)
        {
            ids.push(ctl.options[i].value);
            names.push(ctl.options[i].text);
        }
    }
}
function _showByHostel()
{
    var ids = [], names = [];
    _options(ctlhostel, ids, names);
    var room = $('#ddlRoom').val() || "0";
    $('#divReport').html("<img src='../Images/progress.gif' alt='progress'/>");
    Hostel_feedefaulterslist.ShowDefaultersList(room, ctlhostel.value, ids, names, _onReport);
}
function _showByCourse()
{
    var branch = document.getElementById('ddlBranch');
    var branchIds = [0], branches = ["-"];
    if (branch.value != "0") { branchIds = [branch.value]; branches = [branch.options[branch.selectedIndex].text]; }
    var semIds = [], semesters = [];
    _options(ctlsemester, semIds, semesters);
    $('#divReport').html("<img src='../Images/progress.gif' alt='progress'/>");
    Hostel_feedefaulterslist.ShowDefaultersListByCourse($('#ddlCourse').val(), branch.value, ctlsemester.value, branchIds, semIds, branches, semesters, _onReport);
}
function _onReport(Response)
{
    $('#divReport').html(Response.value);
    ResizeIFrame();
}
</script>
    <fieldset class="legend">
        <legend><b>Hostel Fee Defaulters</b></legend>
        <table>
            <tr valign="top">
                <td>Hostel <asp:DropDownList ID="ddlHostel" runat="server"></asp:DropDownList></td>
                <td>Room</td><td><div id="divRooms"></div></td>
                <td><input type="button" value="Show" class="buttonStyle" onclick="_showByHostel()" /></td>
            </tr>
            <tr>
                <td colspan="3"><uc:CourseBranch ID="WUCCourseBranch1" runat="server" />
                    Semester <asp:DropDownList ID="ddlSemester" runat="server"></asp:DropDownList></td>
                <td><input type="button" value="Show" class="buttonStyle" onclick="_showByCourse()" /></td>
            </tr>
        </table>
    </fieldset>
    <div id="divReport"></div>
</asp:Content>
