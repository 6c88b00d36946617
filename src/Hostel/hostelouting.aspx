<%@ Page Title="Outings" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="hostelouting.aspx.cs" Inherits="Hostel_hostelouting" %>
<%@ Register Src="~/UserControls/coursebranchsemester.ascx" TagPrefix="uc" TagName="CourseBranchSemester" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
var transType = "N";
function showOutings(type)
{
    transType = type;
    $("#divGatePass").html("");
    $("#divOutings").html("<img src='../Images/progress.gif' alt='progress'/>");
    Hostel_hostelouting.ShowOutings($("#ddlCourse").val(), $("#ddlBranch").val(), $("#ddlSemester").val(), $("#ddlSection").val(), type, $.trim($("#txtRollNo").val()), onShowOutingsComplete);
}
function onShowOutingsComplete(response)
{
    $("#divOutings").html(response.error || response.value);
    $("#tblStudents td[name='red']").parent().css("color", "red");
    setDateTimePicker();
    ResizeIFrame();
}
// The date boxes take a date and a time, dd/mm/yyyy hh:mm: picking a date keeps the time typed, or puts the time now.
function setDateTimePicker()
{
    $("#divOutings .datePicker").attr("placeholder", "dd/mm/yyyy hh:mm").datepicker({ dateFormat: "dd/mm/yy", constrainInput: false,
        beforeShow: function (input) { $(input).data("time", input.value.substring(11)); },
        onSelect: function (d) {
            var now = new Date();
            this.value = d + " " + ($(this).data("time") || ("0" + now.getHours()).slice(-2) + ":" + ("0" + now.getMinutes()).slice(-2));
            $(this).change();
        }
    });
}
function isDateTime(value)
{
    return /^\d\d\/\d\d\/\d{4} \d\d?:\d\d/.test(value);
}
function onCheckAll(chk)
{
    $("tr[name='tralldata']").toggle(chk.checked);
    $("#tblStudents input:checkbox").prop("checked", chk.checked);
}
// Copies the n-th box of the "all students" row to that box of every student's row.
function fillAllData(n)
{
    var value = $("#" + ["", "txtodate", "ddlpermission", "txtreason", "txtrdate", "ddloutingto"][n]).val();
    $("#tblStudents tr:gt(0)").each(function () { $(this.cells[n + 2]).find("input,select,textarea").val(value); });
}
function onOutingSaveClick()
{
    var ids = [], dates = [], permissions = [], reasons = [], returns = [], names = [], mobiles = [], rollNos = [], types = [], ok = true;
    $("#tblStudents tr:gt(0)").each(function () {
        var c = this.cells, chk = $(c[0]).find("input:checkbox");
        if (!chk.prop("checked")) return;
        ids.push(parseInt(chk.attr("name")));
        rollNos.push($(c[1]).text()); mobiles.push($(c[1]).attr("name")); names.push($(c[2]).text());
        dates.push($(c[3]).find("input").val()); permissions.push($(c[4]).find("select").val());
        reasons.push($(c[5]).find("textarea").val()); returns.push($(c[6]).find("input").val()); types.push($(c[7]).find("select").val());
        ok = ok && isDateTime(dates[dates.length - 1]) && isDateTime(returns[returns.length - 1]);
    });
    if (ids.length == 0) { alert("Select the students"); return; }
    if (!ok) { alert("Enter the outing date and the expected return as dd/mm/yyyy hh:mm"); return; }
    Hostel_hostelouting.SaveOutings(ids, dates, permissions, reasons, returns, names, mobiles, rollNos,
        $("#ddlCourse").val(), $("#ddlBranch").val(), $("#ddlSemester").val(), $.trim($("#txtRollNo").val()), types, onSaveComplete);
}
function onSaveComplete(response)
{
    var gatePass = response.error || response.value;
    showOutings("N");
    $("#divGatePass").html(gatePass + "<br/><input type='button' class='buttonStyle' value='Print' onclick='PrintReport(this)'/>");
    ResizeIFrame();
}
function onOutingReturnClick(serialNo, student)
{
    var returnDate = $("#txtreturn_" + serialNo + "_date").val();
    if (!isDateTime(returnDate)) { alert("Enter the return as dd/mm/yyyy hh:mm"); return; }
    if (confirm("Record the return of " + student + "?"))
        Hostel_hostelouting.UpdateOutingRetirn(serialNo, returnDate, onOutingChanged);
}
function onOutingDeleteClick(serialNo)
{
    if (confirm("Do you want to delete the outing?"))
        Hostel_hostelouting.DeleteOuting(serialNo, onOutingChanged);
}
function onOutingChanged(response)
{
    if (response.error || response.value) alert(response.error || response.value);
    showOutings("R");
}
</script>
<table cellpadding="2" cellspacing="0">
    <tr><td><uc:CourseBranchSemester ID="CourseBranchSemester1" runat="server" /></td></tr>
    <tr><td>or Roll.No <input type="text" id="txtRollNo" /></td></tr>
    <tr><td>
        <input type="button" value="Students in the hostel" class="buttonStyle" onclick="showOutings('N')" />
        <input type="button" value="Students out" class="buttonStyle" onclick="showOutings('R')" />
    </td></tr>
</table>
<div id="divOutings"></div>
<div id="divGatePass"></div>
</asp:Content>
