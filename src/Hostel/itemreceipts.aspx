<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="hostel_itemreceipts.aspx.cs" Inherits="Hostel_itemreceipts" %>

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
    Hostel_itemreceipts.FillItems(type, $('#<%= ddlCategory.ClientID %>').val(), true, function (response) {
        $('#divItems').html(response.value);
    });
}
function ReceiveItems()
{
    var supplier = $('#<%= ddlSupplier.ClientID %>').val();
    if (supplier == 0) { alert('Select the supplier'); return; }
    if ($('#txtBillNo').val() == '') { alert('Enter the bill number'); return; }
    var ids = [], qtys = [], rates = [];
    $('#tblItems tr[name]').each(function () {
        var inputs = $(this).find('input');
        if (Number(inputs.eq(0).val()) > 0) {
            ids.push(Number($(this).attr('name')));
            qtys.push(inputs.eq(0).val());
            rates.push(inputs.eq(1).val());
        }
    });
    if (ids.length == 0) { alert('Enter the received quantities'); return; }
    Hostel_itemreceipts.ReceiptHosItems($('#txtDate').val(), supplier, $('#txtBillNo').val(), itemType, ids, qtys, rates, 0, function (response) {
        alert(response.value == "SE" ? "Session expired; sign in again." : response.value || response.error);
        LoadItems(itemType);
        SearchReceipts();
    });
}
function SearchReceipts()
{
    Hostel_itemreceipts.SearchReceipts($('#txtFrom').val(), $('#txtTo').val(), function (response) {
        $('#divReceipts').html(response.value);
        $('#tblDetails').hide();
    });
}
function onViewReceiptDetailsClick(ctl, receiptid)
{
    Hostel_itemreceipts.ShowReceiptDetails(receiptid, function (response) {
        $('#tblDetails tr:gt(0)').remove();
        $('#tblDetails').append(response.value).show();
    });
}
function onClickRemoveItem(ctl, receiptid, itemid)
{
    if (!confirm(itemid == 0 ? 'Delete the receipt?' : 'Delete the item from the receipt?')) return;
    Hostel_itemreceipts.DeleteReceipt(receiptid, itemid, function (response) {
        alert(response.value == "SE" ? "Session expired; sign in again." : response.value || response.error);
        if (ctl == null) SearchReceipts();
        else if (response.value != "SE") $(ctl).closest('tr').remove();
    });
}
</script>
<fieldset class="legend">
    <legend><b>Item Receipts</b></legend>
    <asp:Label ID="lblError" runat="server" CssClass="errorStyle"></asp:Label>
    <table>
        <tr>
            <td class="labelTd">Supplier</td><td><asp:DropDownList ID="ddlSupplier" runat="server"></asp:DropDownList></td>
            <td class="labelTd">Bill No</td><td><input type="text" id="txtBillNo" maxlength="30" /></td>
            <td class="labelTd">Date</td><td><input type="text" id="txtDate" class="datePicker" /></td>
        </tr>
        <tr>
            <td class="labelTd">Category</td><td><asp:DropDownList ID="ddlCategory" runat="server"></asp:DropDownList></td>
            <td colspan="4">
                <input type="button" value="Veg Special" class="buttonStyle" onclick="LoadItems('V')" />
                <input type="button" value="Non-Veg Special" class="buttonStyle" onclick="LoadItems('N')" />
            </td>
        </tr>
    </table>
    <div id="divItems"></div>
</fieldset>
<fieldset class="legend">
    <legend><b>Receipts</b></legend>
    From <input type="text" id="txtFrom" /> To <input type="text" id="txtTo" />
    <input type="button" value="Search" class="buttonStyle" onclick="SearchReceipts()" />
    <div id="divReceipts"></div>
    <table id="tblDetails" class="popupTable" cellspacing="0" cellpadding="2" style="display:none">
        <tr class="gvHeaderStyle"><td>Sl.No</td><td>Item Name</td><td>Units</td><td>Unit Rate</td><td>Rec.Qty</td><td></td></tr>
    </table>
</fieldset>
</asp:Content>
