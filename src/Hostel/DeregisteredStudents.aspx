<%@ Page Title="De-registered" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="DeregisteredStudents.aspx.cs" Inherits="Hostel_DeregisteredStudents" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
$(function () { setFromAndToDate('txtFromDate', 'txtToDate'); });
function _onShow()
{
    Hostel_DeregisteredStudents.ShowReport($('#txtFromDate').val(), $('#txtToDate').val(), function (Response) {
        document.getElementById('divReport').innerHTML = Response.value != null ? Response.value : Response.error;
        ResizeIFrame();
    });
}
</script>
<fieldset class="legend">
    <legend><b>De-registered Students and Staff</b></legend>
    From <input type="text" id="txtFromDate" /> To <input type="text" id="txtToDate" />
    <input type="button" value="Show" class="buttonStyle" onclick="_onShow()" />
</fieldset>
<div id="divReport"></div>
</asp:Content>
