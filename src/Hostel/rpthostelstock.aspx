<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="rpthostelstock.aspx.cs" Inherits="Hostel_rpthostelstock" Title="" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<link href="../CAPStyles.css" rel="stylesheet" type="text/css" />
<script language="javascript" type="text/javascript">    var $j = jQuery.noConflict();
    
    function _onBodyLoad()
    {
    FillCategoriesList();
    }
    function FillCategoriesList()
    {
        $j('#divcategories').show();
        if (document.getElementById('tblcategories') == null)
        $j("#divcategories").html("<center><div style='position:relative;top:25%'><img src='../Images/progress.gif' alt='progress'/></div></center>");
        Hostel_rpthostelstock.FillCategoriesCheckedList(onCategoriesResultsComplete)        
    }
    function onCategoriesResultsComplete(response)
    {
        $j("#divcategories").html(response.value);
        ResizeIFrame();
    }
    function OnClickHeaderCheckBox(gridname,checkboxno,chkbox)
    {
     var grid = document.getElementById(gridname);
     var cell;
     if (grid.rows.length > 0)
      {
        for (i=1;i<grid.rows.length;i++)
        {
         cell = grid.rows[i].cells[checkboxno];         
         for (j=0;j<cell.childNodes.length;j++) 
          {
           if (cell.childNodes[j].type =="checkbox")                 
            cell.childNodes[j].checked = chkbox.checked;            
          }
        }
      }
    }
    function OnClickRowCheckBox(gridname,checkboxno)
    {
     //get gridheader row and checkbox object
     var grid = document.getElementById(gridname);
     var cell;
     var gridheaderobj;     
     var tempobj;
     if (grid.rows.length > 0)
     {
        gridheaderobj = grid.rows[0].cells[checkboxno];                     
        for (j=0;j<gridheaderobj.childNodes.length;j++)
          {
           if (gridheaderobj.childNodes[j].type =="checkbox")                 
            tempobj = gridheaderobj.childNodes[j];   // HeaderCheckBox object,store it in a temp var           
          } 
        tempobj.checked = false;
        
        for (i=1;i<grid.rows.length;i++)
        {
         cell = grid.rows[i].cells[checkboxno];                    
         for (j=0;j<cell.childNodes.length;j++)                      
          {
           if (cell.childNodes[j].type =="checkbox")                              
            if (cell.childNodes[j].checked)
            {
             tempobj.checked = true;            
             break;
            }
            else
            {
             tempobj.checked = false;                         
            }
          }
          if (tempobj.checked == false)
            break;          
        }
     }
    }
    function onHostelStockClick()
    {         
        $j('#divstock').show();
        var grid = document.getElementById('tblcategories');
        var cell;
        var i;
        var j;
        var categoryids = '';
        if (grid.rows.length > 0)
        {
            for (i=1;i<grid.rows.length;i++)
            {
            cell = grid.rows[i].cells[0];         
                for (j=0;j<cell.childNodes.length;j++) 
                {
                if (cell.childNodes[j].type =="checkbox")                 
                    if (cell.childNodes[j].checked)
                    {
                    if (categoryids=="")
                    {
                        categoryids = cell.childNodes[j].value;
                    }
                    else
                    {
                        categoryids += ',' + cell.childNodes[j].value;
                    }
                    }
                }
            }
            
            
        }
        if (categoryids!='')
        {
            if (document.getElementById('tblReport') == null)
            $j("#divstock").html("<center><div style='position:relative;top:25%'><img src='../Images/progress.gif' alt='progress'/></div></center>");
            Hostel_rpthostelstock.ShowHostelStockRegister(categoryids,onrpt);        
        }
        else
        {
            alert('Please select atleast one category');
            $j('#divstock').hide();
        }
        
    }
    function onrpt(response)
    {
        $j("#divstock").html(response.value);
        ResizeIFrame();
    }
</script>
<br />
<div id='divcategories' ></div>
<div id='divstock' ></div>
</asp:Content>
