<%@ Page Title="Bill Generation" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="billgeneration.aspx.cs" Inherits="Hostel_billgeneration" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
<script language="javascript" type="text/javascript">
var ctlmonth,ctlyear;
var detdiv,ctlhdn;
function BillGenerateOnLoad()
{
    detdiv=document.getElementById("divDetails"); 
    ctlmonth=$("#" + '<%= ddlMonth.ClientID %>');
    ctlyear=$("#" + '<%= ddlYear.ClientID %>');
    ctlhdn=$("#" + '<%= hdnMonth.ClientID %>');
  
 }
     

function OnBillGenerateClk1()
{
    ctlhdn=$("#"+'<%=hdnMonth.ClientID %>');
    if (ctlyear.val()== 0 )
    {alert("Select year");ctlyear.focus();return; }
      var month=Number(ctlmonth.val());
      var year=Number(ctlyear.val());
  
    AjaxGeneral.GenerateBalance( 1,ctlyear.val(),ctlmonth.val(),OnBillgeneratecomplete); 
   detdiv.style.display="block";
   window.scroll(0,0);
   detdiv.innerHTML="<center><div style='align:center;background-color:White; width:50%;top:60%;height:50px;'><img alt='' src='../Images/loading.gif' />&nbsp;&nbsp;<b>Generating Bill Please Wait.......</b></div></center>";
}
function OnBillgeneratecomplete(Response)
{
    detdiv.style.display="block";
    detdiv.innerHTML= Response.value ; window.scroll(0,0); 
    document.getElementById("tdBalanceConformationDiv").style.display="block"; 
}
   
    </script> 
    <fieldset class="legend">
        <legend><b>Bill Generation</b> </legend>

        <div id="divDetails" style="width: 100%;height:500px" ></div>
        <div id="tdBalanceConformationDiv" style="display:none"></div>
        <div onclick="OnBillGenerateClk1();" class="divPanel"
            style="float: left; padding-left: 5px; width: 45px; height: 30px; text-align: center;">
            Generate</div>
            <asp:DropDownList ID="ddlMonth" runat="server" Width="25%">
                <asp:ListItem Value="01">Jan</asp:ListItem>
                <asp:ListItem Value="02">Feb</asp:ListItem>
                <asp:ListItem Value="03">Mar</asp:ListItem>
                <asp:ListItem Value="04">Apr</asp:ListItem>
                <asp:ListItem Value="05">May</asp:ListItem>
                <asp:ListItem Value="06">Jun</asp:ListItem>
                <asp:ListItem Value="07">Jul</asp:ListItem>
                <asp:ListItem Value="08">Aug</asp:ListItem>
                <asp:ListItem Value="09">Sep</asp:ListItem>
                <asp:ListItem Value="10">Oct</asp:ListItem>
                <asp:ListItem Value="11">Nov</asp:ListItem>
                <asp:ListItem Value="12">Dec</asp:ListItem>
            </asp:DropDownList>&nbsp;
                            <asp:DropDownList ID="ddlYear" runat="server" Width="25%">
            </asp:DropDownList>
         <asp:HiddenField ID="hdnMonth" runat="server" />
        </fieldset>

</asp:Content>
