<%@ Page Title="Staff Subscriptions" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="Hostel_EmpRegistration.aspx.cs" Inherits="Hostel_EmpRegistration" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
// The body's onload calls these one after another; each waits for the picker it reads.
function getHostels()
{
    Hostel_EmpRegistration.FillHostels(function (Response) {
        document.getElementById('divHostels').innerHTML = Response.value;
        getHostelRooms();
    });
    setDatePicker();
}
function getHostelRooms()
{
    var hostel = document.getElementById('ddlHostel');
    if (hostel == null) return;
    Hostel_EmpRegistration.FillHostelRooms(Number(hostel.value), function (Response) {
        document.getElementById('divRooms').innerHTML = Response.value;
        getHostelSubscriptions();
    });
}
function getHostelSubscriptions()
{
    var hostel = document.getElementById('ddlHostel'), room = document.getElementById('ddlRoom');
    if (hostel == null || room == null) return;
    Hostel_EmpRegistration.getHostelSubscriptions(Number(hostel.value), room.value, function (Response) {
        document.getElementById('divSubscriptions').innerHTML = Response.value;
    });
}
function getDepartments()
{
    Hostel_EmpRegistration.getDepartments(function (Response) {
        document.getElementById('divDepts').innerHTML = Response.value;
        getEmployeesNotSubscribed();
    });
}
function getDesignations()
{
    Hostel_EmpRegistration.getDesignations(function (Response) {
        document.getElementById('divDesigs').innerHTML = Response.value;
        getEmployeesNotSubscribed();
    });
}
function getEmployeesNotSubscribed()
{
    var dept = document.getElementById('ddlDept'), desig = document.getElementById('ddlDesig');
    if (dept == null || desig == null) return;
    Hostel_EmpRegistration.getEmployeesNotSubScribed(Number(dept.value), Number(desig.value), function (Response) {
        document.getElementById('divEmployees').innerHTML = Response.value;
    });
}
function showEmpPopup()
{
    if (document.getElementById('ddlRoom') == null || document.getElementById('ddlRoom').value == "") { alert("Select a room"); return; }
    document.getElementById('divNew').style.display = 'block';
}
function closeEmpPopup()
{
    document.getElementById('divNew').style.display = 'none';
}
function checkItems(chk)
{
    $('#tblSubscriptions .itemStyle').prop('checked', chk.checked);
    showDelete();
}
function showDelete()
{
    var any = $('#tblSubscriptions .itemStyle:checked').length > 0;
    document.getElementById('btnDel').disabled = !any;
    $('#lblRemarks, #txtRemarks').toggle(any);
}
function deleteEmpSubscription()
{
    var ids = $('#tblSubscriptions .itemStyle:checked').map(function () { return this.value; }).get();
    if ($('#txtRemarks').val() == "") { alert("Enter remarks"); return; }
    Hostel_EmpRegistration.deleteEmployeeSubscriptions(ids.join(','), $('#ddlHostel').val(), $('#ddlRoom').val(), $('#txtRemarks').val(), function (Response) {
        alert(Response.value != null ? Response.value : Response.error);
        getHostelSubscriptions();
        getEmployeesNotSubscribed();
    });
}
function saveSubscriptions()
{
    var ids = [], menus = [];
    $('#tblUnSub_Employees tr').each(function () {
        var chk = $(this).find('input:checkbox:checked');
        if (chk.length) { ids.push(chk.val()); menus.push($(this).find('input:radio:checked').val()); }
    });
    if (ids.length == 0) { alert("Select employees"); return; }
    var hostel = Number($('#ddlHostel').val()), room = $('#ddlRoom').val();
    Hostel_EmpRegistration.checkOccupancy(hostel, room, ids.length, function (Response) {
        var msg = Response.value;
        if (msg.indexOf("Msg:") == 0) { if (!confirm(msg.substring(4))) return; }
        else if (msg != "") { alert(msg); return; }
        Hostel_EmpRegistration.saveEmployeeSubscriptions(hostel, room, ids, Number($('#txtSubAmount').val()), menus, $('#txtSubDate').val(), function (Response) {
            alert(Response.value != null ? Response.value : Response.error);
            closeEmpPopup();
            getHostelSubscriptions();
            getEmployeesNotSubscribed();
        });
    });
}
</script>
<asp:HiddenField ID="hdnType" runat="server" />
<fieldset class="legend">
    <legend><b>Staff Hostel Subscriptions</b></legend>
    Hostel <span id="divHostels"></span> Room <span id="divRooms"></span>
    <div id="divSubscriptions"></div>
    <div id="divNew" style="display:none">
        <fieldset class="legend">
            <legend><b>New Subscriptions</b></legend>
            Department <span id="divDepts"></span> Designation <span id="divDesigs"></span>
            <div id="divEmployees"></div>
            Amount <input type="text" id="txtSubAmount" style="text-align:right" />
            Date <input type="text" id="txtSubDate" class="datePicker" />
            <input type="button" value="Save" class="buttonStyle" onclick="saveSubscriptions()" />
            <input type="button" value="Cancel" class="buttonStyle" onclick="closeEmpPopup()" />
        </fieldset>
    </div>
</fieldset>
</asp:Content>
