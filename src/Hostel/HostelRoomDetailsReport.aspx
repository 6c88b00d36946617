<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="HostelRoomDetailsReport.aspx.cs" Inherits="Hostel_HostelReports" %>


<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<link href="../CAPStyles.css" rel="stylesheet" type="text/css" />
<script type="text/javascript">
var $j = jQuery.noConflict();

function _onBodyLoad()
{
 getResults();
 Hostel_HostelReports.getDropDownData(onresults);
}
function ShowReport()
{
      var resobj = document.getElementById("divresults");
      if(resobj != null)
      resobj.innerHTML = "";
      
    getResults();
}
function onresults(response)
{
        var resobj = document.getElementById("divresults");
        if(resobj != null)
        resobj.innerHTML = "";
                
        document.getElementById("ddlsection").innerHTML = response.value;
}
function getResults()
{
    if(document.getElementById("ddlHostel") == null)
    {
      getHostels();
      return;
    }

    document.getElementById("divresults").innerHTML = "<center><div style='position:relative;top:25%'><img src='../Images/progress.gif' alt='progress'/></div></center>";
    var _RoomType = document.getElementById("ddlRoomType");
    var _Hostel = document.getElementById("ddlHostel");
    var _HostelId = _Hostel.options[_Hostel.selectedIndex].value;
    var _HostelName = _Hostel.options[_Hostel.selectedIndex].text;
    
    
    Hostel_HostelReports.getResults(_HostelId,_HostelName,_RoomType.value,false,onResultsComplete);
}
function onResultsComplete(response)
{
 var resobj = document.getElementById("divresults");
 if(resobj != null)
 {
    resobj.innerHTML = response.value;
    // Resizing the iframe...
    ResizeIFrame();
 }
}
function getHostels()
{
 document.getElementById("divresults").innerHTML = "<center><div style='position:relative;top:25%'><img src='../Images/progress.gif' alt='progress'/></div></center>";
 Hostel_HostelReports.getHostels(onHostelsResultsComplete);
}
function onHostelsResultsComplete(response)
{
 document.getElementById("divresults").innerHTML = "";
 var resobj = document.getElementById("divHostel");
 if(resobj != null)
 {
    resobj.innerHTML = response.value;
    // Resizing the iframe...
    ResizeIFrame();
 }
}
</script>
<table  cellpadding="2" cellspacing="0" width="90%" id="tblHeader" class="popupTable">
    <tr class="popupHeading">
      <td colspan="6" align="left" nowrap="nowrap" valign="top">
      &nbsp;Filters
      </td>
    </tr>
    <tr>
      <td align="left" nowrap="nowrap"><b>Hostel: </b></td>
      <td align="left"><div id="divHostel"></div></td>
    </tr>
    <tr>
      
      <td align="left" nowrap="nowrap">
      <b>Room Type: </b>
      </td>
      <td align="left">
      <div id="ddlsection"></div>
      </td>
    </tr>
    <tr>
     <td colspan="2">
     &nbsp;
     </td>
    </tr>
    <tr>
    <td colspan="2">
    <input type="button" value="Show Report" class="buttonStyle" onclick="ShowReport()"/>
    </td>
    </tr>
</table>
<div id="divresults">
</div>
</asp:Content>
