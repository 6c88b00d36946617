<%@ Page Title="Registration" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="registration.aspx.cs" Inherits="registration" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
function setCautionDep()
{
    document.getElementById('txtCaution').value = document.getElementById('<%= hdnCaution.ClientID %>').value;
    setDatePicker();
}
function _fillRooms(ctl)
{
    registration.FillHostelRooms(ctl.value, function (Response) { document.getElementById('divRooms').innerHTML = Response.value; });
}
function _register(isCheck)
{
    var hostel = document.getElementById('<%= ddlHostel.ClientID %>').value;
    var room = document.getElementById('ddlRoom');
    if (document.getElementById('txtRollNo').value == "") { alert("Enter Roll No"); return; }
    if (hostel == "0" || room == null || room.value == "0") { alert("Select hostel and room"); return; }
    if (document.getElementById('txtJoinDate').value == "") { alert("Enter join date"); return; }
    registration.registerStd(document.getElementById('txtRollNo').value, Number(document.getElementById('txtCaution').value),
        Number(document.getElementById('txtAmount').value), document.getElementById('ddlMenuType').value, room.value, isCheck,
        document.getElementById('txtJoinDate').value, Number(hostel), function (Response) {
            document.getElementById('spnResult').innerHTML = Response.value != null ? Response.value : Response.error;
        });
}
</script>
<fieldset class="legend">
    <legend><b>Hostel Registration</b></legend>
    <asp:HiddenField ID="hdnCaution" runat="server" />
    <table>
        <tr><td class="labelTd">Hostel</td><td><asp:DropDownList ID="ddlHostel" runat="server"></asp:DropDownList></td></tr>
        <tr><td class="labelTd">Room</td><td><div id="divRooms"><select id="ddlRoom"><option value="0">-Select-</option></select></div></td></tr>
        <tr><td class="labelTd">Roll No</td><td><input type="text" id="txtRollNo" maxlength="20" /></td></tr>
        <tr><td class="labelTd">Caution Deposit</td><td><input type="text" id="txtCaution" style="text-align:right" /></td></tr>
        <tr><td class="labelTd">Amount Paid</td><td><input type="text" id="txtAmount" style="text-align:right" /></td></tr>
        <tr><td class="labelTd">Menu Type</td><td><select id="ddlMenuType"><option value="V">Veg</option><option value="N">Non-Veg</option></select></td></tr>
        <tr><td class="labelTd">Join Date</td><td><input type="text" id="txtJoinDate" class="datePicker" /></td></tr>
        <tr><td></td><td>
            <input type="button" value="Check" class="buttonStyle" onclick="_register(true)" />
            <input type="button" value="Register" class="buttonStyle" onclick="_register(false)" />
        </td></tr>
    </table>
    <span id="spnResult" class="style24"></span>
</fieldset>
</asp:Content>
