<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="supplier.aspx.cs" Inherits="Hostel_supplier" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
    function SupplierOnLoad() {
        Hostel_supplier.getSuppliers(getSuppliersComplete);
    }
    function getSuppliersComplete(Response) {
        document.getElementById("divSuppliers").innerHTML = Response.value;
    }
    function OnSaveSuppClk() {
        var name = document.getElementById("txtName");
        if (name.value == "") { alert("Enter Supplier Name"); name.focus(); return; }
        Hostel_supplier.saveSupplier(document.getElementById("hdnSupplierId").value, name.value, document.getElementById("txtAddress").value,
            document.getElementById("txtContactNo").value, document.getElementById("txtContactPerson").value, saveSuppComplete);
    }
    function saveSuppComplete(Response) {
        alert(Response.value);
        Reset();
        SupplierOnLoad();
    }
    function OnEditSuppClk(suppId, suppName, address, contactNo, contactPerson) {
        document.getElementById("hdnSupplierId").value = suppId;
        document.getElementById("txtName").value = suppName;
        document.getElementById("txtAddress").value = address.split("~").join("\r\n");
        document.getElementById("txtContactNo").value = contactNo;
        document.getElementById("txtContactPerson").value = contactPerson;
        document.getElementById("btnSave").value = "Update";
    }
    function OnDelSuppClk(suppId) {
        if (!confirm("Do you want to delete the Supplier?")) return;
        Hostel_supplier.delSupplier(suppId, saveSuppComplete);
    }
    function Reset() {
        document.getElementById("hdnSupplierId").value = "0";
        document.getElementById("txtName").value = "";
        document.getElementById("txtAddress").value = "";
        document.getElementById("txtContactNo").value = "";
        document.getElementById("txtContactPerson").value = "";
        document.getElementById("btnSave").value = "Save";
    }
</script>
    <fieldset class="legend">
        <legend><b>Hostel Suppliers</b></legend>
        <input type="hidden" id="hdnSupplierId" value="0" />
        <div id="divSuppliers"></div>
        <table>
            <tr>
                <td class="labelTd">Supplier Name</td>
                <td><input type="text" id="txtName" maxlength="50" /></td>
                <td class="labelTd">Supplier Address</td>
                <td><textarea id="txtAddress" rows="2" cols="20"></textarea></td>
            </tr>
            <tr>
                <td class="labelTd">Contact Phone Number</td>
                <td><input type="text" id="txtContactNo" maxlength="30" /></td>
                <td class="labelTd">Contacting Person</td>
                <td><input type="text" id="txtContactPerson" maxlength="30" /></td>
            </tr>
            <tr>
                <td colspan="4" align="center">
                    <input type="button" id="btnSave" value="Save" onclick="OnSaveSuppClk()" />&nbsp;
                    <input type="button" value="Clear" onclick="Reset()" />
                </td>
            </tr>
        </table>
    </fieldset>
</asp:Content>
