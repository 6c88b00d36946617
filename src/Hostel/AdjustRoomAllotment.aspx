<%@ Page Title="Room Allotment" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="Hostel_AdjustRoomAllotment.aspx.cs" Inherits="Hostel_AdjustRoomAllotment" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
function _onload()
{
    fillStudents('L');
    fillStudents('R');
}
function hostelOf(type)
{
    return parseInt(document.getElementById(type == 'L' ? '<%= ddlHostelLeft.ClientID %>' : '<%= ddlHostelRight.ClientID %>').value) || 0;
}
function fillRooms(ctl, type)
{
    Hostel_AdjustRoomAllotment.FillRooms(parseInt(ctl.value) || 0, type, function (Response) {
        document.getElementById('divRooms' + type).innerHTML = Response.value;
        fillStudents(type);
    });
}
function fillStudents(type)
{
    var room = document.getElementById('ddlRoom' + type);
    Hostel_AdjustRoomAllotment.FillStudents(room == null ? "-1" : room.value, type, hostelOf(type), function (Response) {
        document.getElementById('divStudents' + type).innerHTML = Response.value;
    });
}
// Moves the ones chosen on side "from" to the room picked on the other side.
function moveTo(from, to)
{
    var list = document.getElementById(from == 'L' ? 'ddlStudentsLeft' : 'ddlStudentsRight');
    var room = document.getElementById('ddlRoom' + to);
    var ids = [];
    if (list != null)
        for (var i = 0; i < list.options.length; i++)
            if (list.options[i].selected && list.options[i].value != '0') ids.push(list.options[i].value);
    if (ids.length == 0) { alert("Select the students to move"); return; }
    if (room == null || room.value == '-1') { alert("Select the room to move to"); return; }
    Hostel_AdjustRoomAllotment.AdjustRoomAllotment(ids.join(','), room.value, hostelOf(to), function (Response) {
        alert(Response.value != null ? Response.value : Response.error);
        fillStudents('L');
        fillStudents('R');
    });
}
</script>
<fieldset class="legend">
    <legend><b>Room Allotment</b></legend>
    <table>
        <tr>
            <td valign="top"><asp:DropDownList ID="ddlHostelLeft" runat="server"></asp:DropDownList><div id="divRoomsL"></div><div id="divStudentsL"></div></td>
            <td valign="middle">
                <input type="button" value=" &gt;&gt; " class="buttonStyle" onclick="moveTo('L','R')" /><br /><br />
                <input type="button" value=" &lt;&lt; " class="buttonStyle" onclick="moveTo('R','L')" />
            </td>
            <td valign="top"><asp:DropDownList ID="ddlHostelRight" runat="server"></asp:DropDownList><div id="divRoomsR"></div><div id="divStudentsR"></div></td>
        </tr>
    </table>
</fieldset>
</asp:Content>
