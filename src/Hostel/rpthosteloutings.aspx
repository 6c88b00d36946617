<%@ Page Title="Outings Report" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="Hostel_rpthosteloutings.aspx.cs" Inherits="Hostel_rpthosteloutings" %>
<%@ Register Src="~/UserControls/coursebranchsemester.ascx" TagPrefix="uc" TagName="CourseBranchSemester" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
$(function () {
    // The report takes no section: hide its picker and label.
    var section = document.getElementById("ddlSection");
    section.previousSibling.nodeValue = "";
    section.style.display = "none";
    setDatePicker();
});
function onShowReportClick()
{
    $("#divReport").html("<img src='../Images/progress.gif' alt='progress'/>");
    Hostel_rpthosteloutings.ShowOutingsReport($("#ddlCourse").val(), $("#ddlBranch").val(), $("#ddlSemester").val(), $("#ddlReportType").val(),
        $("#txtFromDate").val(), $("#txtToDate").val(), $("#ddlGender").val(), onShowReportComplete);
}
function onShowReportComplete(response)
{
    $("#divReport").html(response.error || response.value);
    ResizeIFrame();
}
</script>
<table cellpadding="2" cellspacing="0">
    <tr><td colspan="2"><uc:CourseBranchSemester ID="CourseBranchSemester1" runat="server" /></td></tr>
    <tr>
        <td>Outings <select id="ddlReportType"><option value="A">All</option><option value="C">Not returned</option><option value="R">Returned</option></select></td>
        <td>Gender <select id="ddlGender"><option value="A">All</option><option value="M">Boys</option><option value="F">Girls</option></select></td>
    </tr>
    <tr><td colspan="2">From <input type="text" id="txtFromDate" class="datePicker" /> To <input type="text" id="txtToDate" class="datePicker" /></td></tr>
    <tr><td colspan="2"><input type="button" value="Show" class="buttonStyle" onclick="onShowReportClick()" /></td></tr>
</table>
<div id="divReport"></div>
</asp:Content>
