<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="hostelstudentsoffline.aspx.cs" Inherits="Hostel_hostelstudentsoffline" Title="Untitled Page" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<table width="100%" class="gvStyle">
<tr><td align="left" class="MainHead" colspan="2">Hostel Students Offline</td></tr>
<tr><td colspan="2"><asp:Label ID="lblError" runat="server"></asp:Label></td></tr>
<tr><td align="right" style="width:40%">Select File</td>
    <td align="left"><asp:FileUpload ID="fileHostelData" runat="server" /></td>
</tr>
<tr>
<td align="right">Sheet</td>
<td align="left"><asp:TextBox ID="txtSheet" runat="server"></asp:TextBox></td>
</tr>
<tr>
    <td></td>
    <td align="left">
        Click&nbsp;<a class="spanLink" target="_blank" href="../SampleSheets/HostelOffline.xls">here</a>&nbsp;to sample sheet
    </td>
</tr>
<tr><td colspan="2" align="center"><asp:Button ID="btnExport" runat="server" Text="Export" CssClass="buttonStyle" OnClick="btnExport_Click" /></td></tr>
</table>
</asp:Content>
