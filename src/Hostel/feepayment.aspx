<%@ Page Title="Fee Payment" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="feepayment.aspx.cs" Inherits="Hostel_feepayment" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
var ctlmonth, ctlyear, ctlrollno, detdiv;
function HostelFeePaymentOnLoad()
{
    ctlmonth = $("#" + '<%= ddlMonth.ClientID %>');
    ctlyear = $("#" + '<%= ddlYear.ClientID %>');
    ctlrollno = $("#txtRollNo");
    detdiv = $("#divDetails");
}
function MonthName()
{
    return ctlmonth.val() + "-" + ctlyear.val();
}
function OnShowClick()
{
    if (ctlrollno.val() == "") { alert("Enter Roll No"); ctlrollno.focus(); return; }
    Hostel_feepayment.GetDetails(ctlrollno.val(), MonthName(), OnGetDetailsComplete);
}
function OnGetDetailsComplete(Response)
{
    detdiv.html(Response.value);
}
function OnSubmitClick()
{
    var caution = $("#txtCautionDeposit").length ? Number($("#txtCautionDeposit").val()) : 0;
    var total = $("#spnTotalAmt").length ? Number($("#spnTotalAmt").text()) : 0;
    var paid = $("#txtTotalAmt").length ? Number($("#txtTotalAmt").val()) : 0;
    if (isNaN(caution) || isNaN(paid) || caution + paid <= 0) { alert("Enter the amount being paid"); return; }
    Hostel_feepayment.InsertFeePayment(ctlrollno.val(), MonthName(), total, paid, caution, OnInsertComplete);
}
function OnInsertComplete(Response)
{
    alert(Response.value);
    OnShowClick();
}
function OnCancelClick()
{
    detdiv.html("");
    ctlrollno.val("");
}
</script>
    <fieldset class="legend">
        <legend><b>Hostel Fee Payment</b></legend>
        Month
        <asp:DropDownList ID="ddlMonth" runat="server">
            <asp:ListItem>Jan</asp:ListItem>
            <asp:ListItem>Feb</asp:ListItem>
            <asp:ListItem>Mar</asp:ListItem>
            <asp:ListItem>Apr</asp:ListItem>
            <asp:ListItem>May</asp:ListItem>
            <asp:ListItem>Jun</asp:ListItem>
            <asp:ListItem>Jul</asp:ListItem>
            <asp:ListItem>Aug</asp:ListItem>
            <asp:ListItem>Sep</asp:ListItem>
            <asp:ListItem>Oct</asp:ListItem>
            <asp:ListItem>Nov</asp:ListItem>
            <asp:ListItem>Dec</asp:ListItem>
        </asp:DropDownList>&nbsp;
        <asp:DropDownList ID="ddlYear" runat="server">
        </asp:DropDownList>&nbsp;
        Roll No <input type="text" id="txtRollNo" />
        <input type="button" id="btnShow" value="Show" class="buttonStyle" onclick="OnShowClick()" />
        <br /><br />
        <div id="divDetails"></div>
    </fieldset>
</asp:Content>
