<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="NewHostel.aspx.cs"
    Inherits="Hostel_NewHostel" %>

<asp:Content ID="MstContHostelSupplier" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <script language="javascript" type="text/javascript">
        var ctldet, ctlSuppId, ctlName, ctlContactPerson, ctlContactNo, ctldet, ctlSuppliers, ctl;
        function IntlzControls() {
            Hostel_NewHostel.getAllHostels(true, true, getAllHostelsComplete);
            SupplierOnLoad();
        }
        function getAllHostelsComplete(Response) {
            document.getElementById('divHostels').innerHTML = Response.value;
        }
        function OnSaveHostelClk() {
            if (document.getElementById('txtHostelName').value == "") { alert("Enter Hostel Name"); return; }
            Hostel_NewHostel.insertUpdtHostel(document.getElementById('hdnHostelId').value, document.getElementById('txtHostelName').value,
                document.getElementById('ddlHostelType').value, hostelSaved);
        }
        function hostelSaved(Response) {
            alert(Response.value);
            ResetHostel();
            Hostel_NewHostel.getAllHostels(true, true, getAllHostelsComplete);
        }
        function ResetHostel() {
            document.getElementById('hdnHostelId').value = "0";
            document.getElementById('txtHostelName').value = "";
            document.getElementById('btnSaveHostel').value = "Save";
        }
        function EditHostel(ctl) {
            var cells = ctl.parentNode.parentNode.cells;
            document.getElementById('hdnHostelId').value = cells[0].innerHTML;
            document.getElementById('txtHostelName').value = cells[1].textContent;
            document.getElementById('ddlHostelType').value = cells[2].textContent;
            document.getElementById('btnSaveHostel').value = "Update";
        }
        function DeleteHostel(ctl) {
            if (!confirm("Do you want to delete the Hostel?")) return;
            Hostel_NewHostel.delHostel(ctl.parentNode.parentNode.cells[0].innerHTML, hostelSaved);
        }
        function OnRoomValuesClk() {
            Hostel_NewHostel.getRoomValues(document.getElementById('txtRoomNo').value, function (Response) {
                var v = Response.value.split("~");
                document.getElementById('divRoomValues').innerHTML = v.length < 7 ? Response.value :
                    "Reading Tables: " + v[0] + ", Bed Cots: " + v[1] + ", Fans: " + v[2] + ", Chairs: " + v[3] + ", Lights: " + v[4] + ", Internet: " + v[5] + ", Others: " + v[6];
            });
        }
        function SupplierOnLoad() {
            ctlSuppId = document.getElementById('<%=hdnSupplierId.ClientID %>');
            ctlName = document.getElementById('<%=txtName.ClientID %>');
            ctlContactPerson = document.getElementById('<%=txtContactPerson.ClientID %>');
            ctlContactNo = document.getElementById('<%=txtContactNo.ClientID %>');
            ctlSuppliers = document.getElementById('divSuppliers');
            ctldet = document.getElementById('divDetails');
            Hostel_NewHostel.getSuppliers(getSuppliersComplete);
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

            Hostel_NewHostel.saveSupplier(document.getElementById("<%=hdnSupplierId.ClientID %>").value, document.getElementById("<%=txtName.ClientID %>").value, suppaddress.value, document.getElementById("<%=txtContactNo.ClientID %>").value, document.getElementById("<%=txtContactPerson.ClientID %>").value, saveSuppComplete);
            document.getElementById("ctl00_professionalBackGround").style.display = 'none';
            document.getElementById("OuterData").style.display = 'block';
            document.getElementById("<%=divdecOuterData.ClientID %>").setAttribute("class", "");
        }

        function saveSuppComplete(Response) {
            var result = Response.value;
            alert(result);
            Reset();
            ClosePopupDiv();
            Hostel_NewHostel.getSuppliers(getSuppliersComplete);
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
            Hostel_NewHostel.delSupplier(supcode,delSuppComplete);
        }
        function delSuppComplete(Response)
        {
             var result = Response.value;
            alert(result);
            Reset();
             Hostel_NewHostel.getSuppliers(getSuppliersComplete);
        }
    </script>
    <fieldset class="legend">
        <legend><b>Hostels</b></legend>
        <div id="divHostels"></div>
        <input type="hidden" id="hdnHostelId" value="0" />
        Hostel Name <input type="text" id="txtHostelName" maxlength="50" />
        Type <select id="ddlHostelType"><option>Boys</option><option>Girls</option><option>Staff</option></select>
        <input type="button" id="btnSaveHostel" value="Save" class="buttonStyle" onclick="OnSaveHostelClk()" />
        <input type="button" value="Clear" class="buttonStyle" onclick="ResetHostel()" />
        <br />Room No <input type="text" id="txtRoomNo" maxlength="10" />
        <input type="button" value="Room Details" class="buttonStyle" onclick="OnRoomValuesClk()" />
        <div id="divRoomValues"></div>
    </fieldset>
    <div id="divdecOuterData" runat="server"></div>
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
