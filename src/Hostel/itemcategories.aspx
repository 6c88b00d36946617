<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="itemcategories.aspx.cs" Inherits="Hostel_itemcategories" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
    function IntlzCntrls() {
        Hostel_itemcategories.getCatogrs(true, true, getCatogrsComplete);
    }
    function getCatogrsComplete(Response) {
        document.getElementById("divCategories").innerHTML = Response.value;
    }
    function OnSaveCatClk() {
        var name = document.getElementById("txtCategory");
        if (name.value == "") { alert("Enter Category Name"); name.focus(); return; }
        Hostel_itemcategories.saveItemcategory(document.getElementById("hdnCategoryId").value, name.value, saveCatComplete);
    }
    function saveCatComplete(Response) {
        alert(Response.value);
        Reset();
        IntlzCntrls();
    }
    function OnEditCat(catId, catName) {
        document.getElementById("hdnCategoryId").value = catId;
        document.getElementById("txtCategory").value = catName;
        document.getElementById("btnSave").value = "Update";
    }
    function OnDelCat(catId) {
        if (!confirm("Do you want to delete the Category?")) return;
        Hostel_itemcategories.deleteCategory(catId, saveCatComplete);
    }
    function Reset() {
        document.getElementById("hdnCategoryId").value = "0";
        document.getElementById("txtCategory").value = "";
        document.getElementById("btnSave").value = "Save";
    }
</script>
    <fieldset class="legend">
        <legend><b>Item Categories</b></legend>
        <input type="hidden" id="hdnCategoryId" value="0" />
        <table>
            <tr>
                <td class="labelTd">Category Name</td>
                <td><input type="text" id="txtCategory" maxlength="50" /></td>
                <td>
                    <input type="button" id="btnSave" value="Save" onclick="OnSaveCatClk()" />&nbsp;
                    <input type="button" value="Clear" onclick="Reset()" />
                </td>
            </tr>
        </table>
        <div id="divCategories"></div>
    </fieldset>
</asp:Content>
