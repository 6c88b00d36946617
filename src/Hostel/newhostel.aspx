<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="NewHostel.aspx.cs"
    Inherits="Hostel_NewHostel" %>

<asp:Content ID="MstContHostelSupplier" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <script language="javascript" type="text/javascript">
        var ctldet, ctlSuppId, ctlName, ctlContactPerson, ctlContactNo, ctldet, ctlSuppliers, ctl;
        function SupplierOnLoad() {
            ctlSuppId = document.getElementById('<%=hdnSupplierId.ClientID %>');
            ctlName = document.getElementById('<%=txtName.ClientID %>');
            ctlContactPerson = document.getElementById('<%=txtContactPerson.ClientID %>');
            ctlContactNo = document.getElementById('<%=txtContactNo.ClientID %>');
            ctlSuppliers = document.getElementById('divSuppliers');
            ctldet = document.getElementById('divDetails');
            AjaxGeneral.getSuppliers(getSuppliersComplete);
            window.scroll(0, 0);
            document.getElementById("maindiv").style.filter = "progid:DXImageTransform.Microsoft.Blur(PixelRadius='5',MakeShadow='false')";
            document.getElementById("maindiv").style.MozOpacity = "0.5";
        }
        function OnSaveSuppClk() {
            if (ctlName.value == "") {
                alert("Enter Supplier Name");
                ctlName.focus();
                return;
            }

            var suppaddress = document.getElementById("<%=txtAddress.ClientID %>");

            AjaxGeneral.saveSupplier(document.getElementById("<%=hdnSupplierId.ClientID %>").value, document.getElementById("<%=txtName.ClientID %>").value, suppaddress.value, document.getElementById("<%=txtContactNo.ClientID %>").value, document.getElementById("<%=txtContactPerson.ClientID %>").value, saveSuppComplete);
            document.getElementById("ctl00_professionalBackGround").style.display = 'none';
            document.getElementById("OuterData").style.display = 'block';
            document.getElementById("<%=divdecOuterData.ClientID %>").setAttribute("class", "");
        }

        function saveSuppComplete(Response) {
            var result = Response.value;
            alert(result);
            Reset();
            ClosePopupDiv();
            AjaxGeneral.getSuppliers(getSuppliersComplete);
        }

        function getSuppliersComplete(Response) {
            ctlSuppliers = document.getElementById('divSuppliers');
            ctlSuppliers.innerHTML = Response.value;
        }

        function OnCancelSuppClk() {
            ClosePopupDiv();
        }

        function Reset() {
           
            var suppaddress = document.getElementById("<%=txtAddress.ClientID %>");
            document.getElementById("<%=hdnSupplierId.ClientID %>").value = "0";
            document.getElementById("<%=txtName.ClientID %>").value = "";
            suppaddress.value = "";
            document.getElementById("<%=txtContactNo.ClientID %>").value = "";
            document.getElementById("<%=txtContactPerson.ClientID %>").value = "";
            document.getElementById('<%= btnSave.ClientID %>').value = "Save";
        }

        function OnEditSuppClk(suppid, supname, address, contactno, contactperson) {
            var suppidctl = document.getElementById("<%=hdnSupplierId.ClientID %>");
            var suppname = document.getElementById("<%=txtName.ClientID %>");
            supplieraddress = document.getElementById("<%=txtAddress.ClientID %>");

            var contactnoctl = document.getElementById("<%=txtContactNo.ClientID %>");
            var contactpersonctl = document.getElementById("<%=txtContactPerson.ClientID %>");
            suppidctl.value = suppid;
            suppname.value = supname;
            supplieraddress.value = address.replace("~", "\r\n");
            contactnoctl.value = contactno;
            contactpersonctl.value = contactperson;
            document.getElementById('<%= btnSave.ClientID %>').value = "Update";
        }

        function OnDelSuppClk(supcode) {
            if (!confirm("Do you want to delete the Supplier?")) return;
            AjaxGeneral.delSupplier(supcode,delSuppComplete);
        }
        function delSuppComplete(Response)
        {
             var result = Response.value;
            alert(result);
            Reset();
             AjaxGeneral.getSuppliers(getSuppliersComplete);
        }
    </script>
    <fieldset class="legend">
        <asp:HiddenField ID="hdnSupplierId" runat="server" Value="0" />
        <legend><b>Hostel Suppliers</b></legend>
        <div id="divSuppliers">
        </div>
        <table>
            <tr>
                <td align="center">
                    <table class="style25" cellspacing="0">
                        <tr style="background-color: White;">
                            <td colspan="4" align="center">
                                <u><b>Supplier Information</b></u>
                            </td>
                        </tr>
                        <tr>
                            <td class="labelTd">
                                Supplier Name
                            </td>
                            <td class="contolTd">
                                <asp:TextBox ID="txtName" runat="server" MaxLength="50"></asp:TextBox>
                            </td>
                            <td class="labelTd">
                                Supplier Address
                            </td>
                            <td>
                                <asp:TextBox ID="txtAddress" runat="server" TextMode="MultiLine" MaxLength="50"></asp:TextBox>
                            </td>
                        </tr>
                        <tr>
                            <td class="labelTd">
                                Contact Phone Number
                            </td>
                            <td class="contolTd">
                                <asp:TextBox ID="txtContactNo" runat="server" MaxLength="30"></asp:TextBox>
                            </td>
                            <td class="labelTd">
                                Contacting Person
                            </td>
                            <td class="contolTd">
                                <asp:TextBox ID="txtContactPerson" runat="server" MaxLength="30"></asp:TextBox>
                            </td>
                        </tr>
                        <tr>
                            <td colspan="5" align="center">
                                <input id="btnSave" type="button" value="Save" onclick="OnSaveSuppClk()" runat="server" />&nbsp;
                                <input id="Button2" type="button" value="Clear" onclick="OnCancelSuppClk()" runat="server" />
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
        </table>
    </fieldset>
    <div id="divDetails" style="height: 300px" onclick="ClosePopupDiv()">
    </div>
</asp:Content>
