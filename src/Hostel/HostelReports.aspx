<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="HostelReports.aspx.cs" Inherits="Hostel_HostelesListReport" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
    <script language="javascript" type="text/javascript">
        function _onBodyLoad() { ShowList(); }
        function ShowList() { Hostel_HostelesListReport.getResults(true, onResultsComplete); }
        function ShowOccupancy() { Hostel_HostelesListReport.getNewResults(true, onResultsComplete); }
        function onResultsComplete(response) {
            document.getElementById("divresults").innerHTML = response.value;
            ResizeIFrame();
        }
    </script>
    <input type="button" value="Hostel Names" class="buttonStyle" onclick="ShowList()" />
    <input type="button" value="Capacity and Vacancy" class="buttonStyle" onclick="ShowOccupancy()" />
    <div id="divresults"></div>
</asp:Content>
