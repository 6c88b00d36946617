<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="specialitems.aspx.cs" Inherits="Hostel_specialitems" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
    var ctlUnits;
    function IntlzCntrls() {
        ctlUnits = document.getElementById('<%= ddlItemUnits.ClientID %>');
        getItems();
    }
    function ItemType() {
        return document.getElementById("radVeg").checked ? "V" : "N";
    }
    function getItems() {
        Reset();
        Hostel_specialitems.getItemsType(ItemType(), true, true, getItemsComplete);
    }
    function getItemsComplete(Response) {
        document.getElementById("divItems").innerHTML = Response.value;
    }
    function OnSaveClk() {
        var name = document.getElementById("txtItemName");
        if (name.value == "") { alert("Enter Item Name"); name.focus(); return; }
        if (ctlUnits.value == 0) { alert("Select Units"); ctlUnits.focus(); return; }
        Hostel_specialitems.saveSplItem(document.getElementById("hdnItemId").value, name.value, ItemType(),
            Number(document.getElementById("txtRate").value), ctlUnits.value, Number(document.getElementById("txtOpeningStock").value),
            Number(document.getElementById("txtReOrderLevel").value), saveComplete);
    }
    function saveComplete(Response) {
        alert(Response.value);
        getItems();
    }
    function OnEditClk(itemId, itemName, itemRate, itemUnits, reOrderLevel) {
        document.getElementById("hdnItemId").value = itemId;
        document.getElementById("txtItemName").value = itemName;
        document.getElementById("txtRate").value = itemRate;
        ctlUnits.value = itemUnits;
        document.getElementById("txtReOrderLevel").value = reOrderLevel;
        document.getElementById("trOpeningStock").style.display = "none";
        document.getElementById("btnSave").value = "Update";
    }
    function OnDelClk(itemId) {
        if (!confirm("Do you want to delete the Item?")) return;
        Hostel_specialitems.delItem(itemId, saveComplete);
    }
    function Reset() {
        document.getElementById("hdnItemId").value = "0";
        document.getElementById("txtItemName").value = "";
        document.getElementById("txtRate").value = "";
        document.getElementById("txtOpeningStock").value = "";
        document.getElementById("txtReOrderLevel").value = "";
        ctlUnits.value = "0";
        document.getElementById("trOpeningStock").style.display = "";
        document.getElementById("btnSave").value = "Save";
    }
</script>
    <fieldset class="legend">
        <legend><b>Special Menu Items</b></legend>
        <input type="hidden" id="hdnItemId" value="0" />
        <input type="radio" name="radItemType" id="radVeg" value="V" checked="checked" onclick="getItems()" />Veg&nbsp;
        <input type="radio" name="radItemType" id="radNonVeg" value="N" onclick="getItems()" />Non-Veg
        <table>
            <tr>
                <td class="labelTd">Item Name</td>
                <td><input type="text" id="txtItemName" maxlength="50" /></td>
            </tr>
            <tr>
                <td class="labelTd">Units</td>
                <td><asp:DropDownList ID="ddlItemUnits" runat="server"></asp:DropDownList></td>
            </tr>
            <tr>
                <td class="labelTd">Unit Rate</td>
                <td><input type="text" id="txtRate" style="text-align:right" /></td>
            </tr>
            <tr id="trOpeningStock">
                <td class="labelTd">Opening Stock</td>
                <td><input type="text" id="txtOpeningStock" style="text-align:right" /></td>
            </tr>
            <tr>
                <td class="labelTd">Re-Order Level</td>
                <td><input type="text" id="txtReOrderLevel" style="text-align:right" /></td>
            </tr>
            <tr>
                <td colspan="2" align="center">
                    <input type="button" id="btnSave" value="Save" onclick="OnSaveClk()" />&nbsp;
                    <input type="button" value="Clear" onclick="Reset()" />
                </td>
            </tr>
        </table>
        <div id="divItems"></div>
    </fieldset>
</asp:Content>
