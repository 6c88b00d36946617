<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="generalitems.aspx.cs" Inherits="Hostel_generalitems" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
    var ctlCategory, ctlUnits;
    function IntlzCntrls() {
        ctlCategory = document.getElementById('<%= ddlCategory.ClientID %>');
        ctlUnits = document.getElementById('<%= ddlItemUnits.ClientID %>');
        getItems(ctlCategory.value);
    }
    function getItems(categoryId) {
        Reset();
        if (categoryId == 0) { document.getElementById("divItems").innerHTML = ""; return; }
        Hostel_generalitems.getAllItems(categoryId, true, true, getItemsComplete);
    }
    function getItemsComplete(Response) {
        document.getElementById("divItems").innerHTML = Response.value;
    }
    function OnSaveClk() {
        var name = document.getElementById("txtItemName");
        if (ctlCategory.value == 0) { alert("Select Category"); ctlCategory.focus(); return; }
        if (name.value == "") { alert("Enter Item Name"); name.focus(); return; }
        if (ctlUnits.value == 0) { alert("Select Units"); ctlUnits.focus(); return; }
        Hostel_generalitems.saveGenItem(document.getElementById("hdnItemId").value, name.value, ctlCategory.value,
            Number(document.getElementById("txtRate").value), ctlUnits.value, Number(document.getElementById("txtOpeningStock").value),
            Number(document.getElementById("txtReOrderLevel").value), saveComplete);
    }
    function saveComplete(Response) {
        alert(Response.value);
        getItems(ctlCategory.value);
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
        Hostel_generalitems.delItem(itemId, saveComplete);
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
        <legend><b>General Items</b></legend>
        <input type="hidden" id="hdnItemId" value="0" />
        <table>
            <tr>
                <td class="labelTd">Category</td>
                <td><asp:DropDownList ID="ddlCategory" runat="server"></asp:DropDownList></td>
            </tr>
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
