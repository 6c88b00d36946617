<%@ Page Title="Application Form" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="Hostel_applicationform.aspx.cs" Inherits="Hostel_applicationform" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
var divApplication;
function OnShowApplicationClick()
{
    divApplication = document.getElementById("divApplication");
    var rollno = document.getElementById("txtRollNo");
    if (rollno.value == "") { alert("Enter Roll No"); rollno.focus(); return; }
    Hostel_applicationform.ShowApplication(rollno.value, OnShowApplicationComplete);
}
function OnShowApplicationComplete(Response)
{
    divApplication.innerHTML = Response.value;
    ResizeIFrame();
}
</script>
    <fieldset class="legend">
        <legend><b>Hostel Application Form</b></legend>
        Roll No <input type="text" id="txtRollNo" />
        <input type="button" value="Show" class="buttonStyle" onclick="OnShowApplicationClick()" />
    </fieldset>
    <div id="divApplication"></div>
</asp:Content>
