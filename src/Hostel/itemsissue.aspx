<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="Hostel_itemsissue.aspx.cs" Inherits="Hostel_itemsissue" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
var itemType = 'G';
$(document).ready(function () {
    setDatePicker();
    setFromAndToDate('txtFrom', 'txtTo');
    $('#txtDate').datepicker('setDate', new Date());
});
function LoadItems(type)
{
    itemType = type;
    Hostel_itemsissue.FillItems(type, $('#<%= ddlCategory.ClientID %>').val(), true, function (response) {
        $('#divItems').html(response.value || response.error);
    });
}
function IssueItems()
{
    var ids = [], qtys = [], rates = [];
    $('#tblItems tr[name]').each(function () {
        var inputs = $(this).find('input');
        if (Number(inputs.eq(0).val()) > 0) {
            ids.push(Number($(this).attr('name')));
            qtys.push(inputs.eq(0).val());
            rates.push(inputs.eq(1).val());
        }
    });
    if (ids.length == 0) { alert('Enter the quantities to issue'); return; }
    Hostel_itemsissue.issueHosItems(0, $('#txtDate').val(), itemType, ids, qtys, rates, function (response) {
        alert(response.value == "SE" ? "Session expired; sign in again." : response.value || response.error);
        LoadItems(itemType);
        SearchIssues();
    });
}
function SearchIssues()
{
    Hostel_itemsissue.SearchIssues($('#txtFrom').val(), $('#txtTo').val(), function (response) {
        $('#divIssues').html(response.value);
        $('#tblDetails').hide();
    });
}
function onViewIssueDetailsClick(ctl, issueid)
{
    Hostel_itemsissue.ShowIssueDetails(issueid, function (response) {
        $('#tblDetails tr:gt(0)').remove();
        $('#tblDetails').append(response.value).show();
    });
}
function onClickRemoveItem(ctl, issueid, itemid)
{
    if (!confirm(itemid == 0 ? 'Delete the issue?' : 'Delete the item from the issue?')) return;
    Hostel_itemsissue.DeleteIssue(issueid, itemid, function (response) {
        alert(response.value == "SE" ? "Session expired; sign in again." : response.value || response.error);
        if (ctl == null) SearchIssues();
        else if (response.value != "SE") $(ctl).closest('tr').remove();
    });
}
</script>
<fieldset class="legend">
    <legend><b>Items Issue</b></legend>
    <table>
        <tr>
            <td class="labelTd">Date</td><td><input type="text" id="txtDate" class="datePicker" /></td>
            <td class="labelTd">Category</td><td><asp:DropDownList ID="ddlCategory" runat="server"></asp:DropDownList></td>
            <td>
                <input type="button" value="Veg Special" class="buttonStyle" onclick="LoadItems('V')" />
                <input type="button" value="Non-Veg Special" class="buttonStyle" onclick="LoadItems('N')" />
            </td>
        </tr>
    </table>
    <div id="divItems"></div>
</fieldset>
<fieldset class="legend">
    <legend><b>Issues</b></legend>
    From <input type="text" id="txtFrom" /> To <input type="text" id="txtTo" />
    <input type="button" value="Search" class="buttonStyle" onclick="SearchIssues()" />
    <div id="divIssues"></div>
    <table id="tblDetails" class="popupTable" cellspacing="0" cellpadding="2" style="display:none">
        <tr class="gvHeaderStyle"><td>Sl.No</td><td>Item Name</td><td>Units</td><td>Unit Rate</td><td></td><td>Issue Qty</td><td></td></tr>
    </table>
</fieldset>
</asp:Content>
