<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="billclearence.aspx.cs" Inherits="Hostel_billclearence" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
function BillClearanceOnLoad()
{
    Hostel_billclearence.GetUnClearedBills(true, function (response) {
        document.getElementById('divBills').innerHTML = response.value;
    });
}
function OnClearClick()
{
    var ids = [];
    $('#tblDetails input:checkbox:checked').each(function () { ids.push(this.value); });
    if (ids.length == 0) { alert('Select the bills to clear'); return; }
    Hostel_billclearence.ClearBills(ids.join(','), function (response) {
        alert(response.value || response.error);
        BillClearanceOnLoad();
    });
}
function OnCancelClick()
{
    $('#tblDetails input:checkbox').prop('checked', false);
}
</script>
<fieldset class="legend">
    <legend><b>Bill Clearance</b></legend>
    <div id="divBills"></div>
</fieldset>
</asp:Content>
