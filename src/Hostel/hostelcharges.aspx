<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="hostelcharges.aspx.cs" Inherits="hostelcharges" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
    <script language="javascript" type="text/javascript">
        function getHostelCharges() {
            document.getElementById("divEdit").style.display = "none";
            hostelcharges.getCharges(true, true, function (Response) { document.getElementById("divCharges").innerHTML = Response.value; });
        }
        function OnNewOrEditClk(ctl, deposit, charge) {
            document.getElementById("txtDeposit").value = deposit == undefined ? "" : deposit;
            document.getElementById("txtCharge").value = charge == undefined ? "" : charge;
            document.getElementById("divEdit").style.display = "block";
        }
        function OnSaveChargesClk() {
            var deposit = document.getElementById("txtDeposit").value, charge = document.getElementById("txtCharge").value;
            if (isNaN(parseInt(deposit)) || isNaN(parseInt(charge))) { alert("Enter the caution deposit and the hostel charges"); return; }
            hostelcharges.saveCharges(parseInt(deposit), parseInt(charge), function (Response) { alert(Response.value); getHostelCharges(); });
        }
    </script>
    <fieldset class="legend">
        <legend><b>Hostel Charges</b></legend>
        <div id="divCharges"></div>
        <div id="divEdit" style="display: none">
            Caution Deposit <input type="text" id="txtDeposit" />
            Hostel Charges <input type="text" id="txtCharge" />
            <input type="button" value="Save" class="buttonStyle" onclick="OnSaveChargesClk()" />
            <input type="button" value="Cancel" class="buttonStyle" onclick="getHostelCharges()" />
        </div>
    </fieldset>
</asp:Content>
