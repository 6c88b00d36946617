<%@ Page Title="De-registration" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="hostel_Deregistration.aspx.cs" Inherits="deregistration" %>
<%@ Register Src="~/UserControls/coursebranchsemester.ascx" TagPrefix="uc" TagName="CourseBranchSemester" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
function _onBodyLoad()
{
    document.getElementById('txtRollNo').focus();
}
function _onShow()
{
    if (document.getElementById('txtRollNo').value == "") { alert("Enter Roll No"); return; }
    deregistration.ShowStudentDetails(document.getElementById('txtRollNo').value, true, function (Response) {
        document.getElementById('divDetails').innerHTML = Response.value;
        setDatePicker();
    });
}
function _onSubmit()
{
    var amount = document.getElementById('txtAmount');
    deregistration.HostelDeRegistration(document.getElementById('txtRollNo').value, amount == null ? 0 : Number(amount.value),
        document.getElementById('txtRemarks').value, document.getElementById('txtdate').value, function (Response) {
            alert(Response.value != null ? Response.value : Response.error);
            _onCancel();
        });
}
function _onCancel()
{
    document.getElementById('divDetails').innerHTML = "";
    document.getElementById('divStudents').innerHTML = "";
}
function _onShowStudents()
{
    deregistration.ShowHostelStudents(Number($('#ddlCourse').val()), Number($('#ddlBranch').val()), Number($('#ddlSemester').val()), function (Response) {
        document.getElementById('divStudents').innerHTML = Response.value;
        setDatePicker();
    });
}
function OnClickHeaderCheckBox(gridname, checkboxno, chkbox)
{
    $('#' + gridname + ' tr').each(function () { $(this.cells[checkboxno]).find('input:checkbox').prop('checked', chkbox.checked); });
}
function OnClickRowCheckBox(gridname, checkboxno)
{
    var rows = $('#' + gridname + ' tr').slice(1);
    $(document.getElementById(gridname).rows[0].cells[checkboxno]).find('input:checkbox')
        .prop('checked', rows.find('input:checkbox').length == rows.find('input:checkbox:checked').length);
}
function onClickSaveBulkRegistration()
{
    var rolls = [], dates = [], remarks = [];
    $('#tblstudents tr').slice(1).each(function () {
        var chk = $(this).find('input:checkbox:checked');
        if (chk.length) { rolls.push(chk.val()); dates.push($(this).find('input:text').val()); remarks.push($(this).find('textarea').val()); }
    });
    if (rolls.length == 0) { alert("Select students"); return; }
    if ($.inArray("", dates) >= 0) { alert("Enter the date of each student selected"); return; }
    deregistration.BulkDeRegistration(rolls, dates, remarks, function (Response) {
        alert(Response.value != null ? Response.value : Response.error);
        _onShowStudents();
    });
}
</script>
<fieldset class="legend">
    <legend><b>Hostel De-registration</b></legend>
    Roll No <input type="text" id="txtRollNo" maxlength="20" />
    <input type="button" value="Show" class="buttonStyle" onclick="_onShow()" />
    <div id="divDetails"></div>
</fieldset>
<fieldset class="legend">
    <legend><b>Bulk De-registration</b></legend>
    <uc:CourseBranchSemester ID="CourseBranchSemester1" runat="server" />
    <input type="button" value="Show" class="buttonStyle" onclick="_onShowStudents()" />
    <div id="divStudents"></div>
</fieldset>
</asp:Content>
