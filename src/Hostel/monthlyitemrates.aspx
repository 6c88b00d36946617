<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="monthlyitemrates.aspx.cs" Inherits="Hostel_monthlyitemrates" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
    var ctlCategory, itemType;
    function InitializeControls() {
        ctlCategory = document.getElementById('<%= ddlCategory.ClientID %>');
        LoadItems('G');
    }
    // 'G': the general items of the chosen category; 'V', 'N': the veg or non-veg special items.
    function LoadItems(type) {
        itemType = type;
        document.getElementById("trCategory").style.display = (type == 'G') ? "" : "none";
        if (type == 'G' && ctlCategory.value == 0) { document.getElementById("divItems").innerHTML = ""; return; }
        Hostel_monthlyitemrates.FillItems(type, ctlCategory.value, true, LoadItemsComplete);
    }
    function LoadItemsComplete(Response) {
        document.getElementById("divItems").innerHTML = Response.value;
    }
    function UpdateItemRates() {
        var rows = document.getElementById("tblItems").rows;
        var ids = "", rates = "";
        for (var i = 1; i < rows.length - 1; i++) {
            var rate = document.getElementById("txtRate" + (i - 1)).value;
            if (isNaN(Number(rate)) || rate == "") { alert("Enter a valid rate"); document.getElementById("txtRate" + (i - 1)).focus(); return; }
            ids += rows[i].cells[0].innerHTML + "|";
            rates += rate + "|";
        }
        Hostel_monthlyitemrates.UpdateItemRates(ids, rates, itemType, UpdateItemRatesComplete);
    }
    function UpdateItemRatesComplete(Response) {
        alert(Response.value);
        LoadItems(itemType);
    }
</script>
    <fieldset class="legend">
        <legend><b>Item Rates</b></legend>
        <asp:Label ID="lblError" runat="server" CssClass="errorStyle"></asp:Label>
        <input type="radio" name="radItemType" checked="checked" onclick="LoadItems('G')" />General&nbsp;
        <input type="radio" name="radItemType" onclick="LoadItems('V')" />Special Veg&nbsp;
        <input type="radio" name="radItemType" onclick="LoadItems('N')" />Special Non-Veg
        <table>
            <tr id="trCategory">
                <td class="labelTd">Category</td>
                <td><asp:DropDownList ID="ddlCategory" runat="server"></asp:DropDownList></td>
            </tr>
        </table>
        <div id="divItems"></div>
    </fieldset>
</asp:Content>
