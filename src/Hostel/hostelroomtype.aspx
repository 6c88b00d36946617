<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="Hostel_hostelroomtype.cs" Inherits="Hostel_hostelroomtype" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
    <script language="javascript" type="text/javascript">
        $(function () { ShowRoomTypes(); });
        function ShowRoomTypes() {
            Hostel_hostelroomtype.ShowRoomTypes(function (Response) {
                if (Response.value == "SE") { document.getElementById("divRoomTypes").innerHTML = "Session expired; sign in again."; return; }
                var types = JSON.parse(Response.value);
                var html = "<table class='popupTable'><tr class='gvHeaderStyle'><td>Room Type</td><td>Amount</td><td></td></tr>";
                for (var i = 0; i < types.length; i++)
                    html += "<tr><td>" + $("<div/>").text(types[i].roomtype).html() + "</td><td>" + types[i].amount + "</td><td><div class='editimage' onclick='EditRoomType("
                        + types[i].roomtypeid + ", this)'></div></td></tr>";
                document.getElementById("divRoomTypes").innerHTML = html + "</table>";
            });
        }
        function EditRoomType(id, ctl) {
            var cells = ctl.parentNode.parentNode.cells;
            $("#hdnTypeId").val(id); $("#txtRoomType").val(cells[0].textContent); $("#txtAmount").val(cells[1].textContent);
            $("#btnSaveType").val("Update");
        }
        function OnSaveTypeClk() {
            if ($("#txtRoomType").val() == "") { alert("Enter Room Type"); return; }
            var id = $("#hdnTypeId").val();
            Hostel_hostelroomtype.SaveRoomType(id, $("#txtRoomType").val(), $("#txtAmount").val(), id == "0" ? "I" : "U", function (Response) {
                alert(Response.value == "SE" ? "Session expired; sign in again." : Response.value);
                $("#hdnTypeId").val("0"); $("#txtRoomType").val(""); $("#txtAmount").val(""); $("#btnSaveType").val("Save");
                ShowRoomTypes();
            });
        }
    </script>
    <fieldset class="legend">
        <legend><b>Room Types</b></legend>
        <div id="divRoomTypes"></div>
        <input type="hidden" id="hdnTypeId" value="0" />
        Room Type <input type="text" id="txtRoomType" maxlength="30" />
        Amount <input type="text" id="txtAmount" />
        <input type="button" id="btnSaveType" value="Save" class="buttonStyle" onclick="OnSaveTypeClk()" />
    </fieldset>
</asp:Content>
