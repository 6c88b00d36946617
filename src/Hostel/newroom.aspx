<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="newroom.aspx.cs" Inherits="newroom" %>

<asp:Content ContentPlaceHolderID="CapPlaceHolder" runat="server">
    <script language="javascript" type="text/javascript">
        var mode = "I", oldRoomNo = "";
        function IntlzControls() {
            newroom.getHostels(function (Response) { document.getElementById("divHostel").innerHTML = Response.value; });
            newroom.GetHostelRoomTypes(function (Response) {
                var types = JSON.parse(Response.value), ddl = document.getElementById("ddlRoomType");
                for (var i = 0; i < types.length; i++) ddl.options.add(new Option(types[i].roomtype, types[i].roomtypeid));
            });
        }
        function getRoomDetails() {
            OnCntrlsHide();
            var hostelId = document.getElementById("ddlHostel").value;
            if (hostelId == "0") { document.getElementById("divRooms").innerHTML = ""; return; }
            newroom.getAllRooms(hostelId, true, true, function (Response) { document.getElementById("divRooms").innerHTML = Response.value; });
        }
        function OnCntrlsShow() {
            mode = "I"; oldRoomNo = "";
            $("#divRoom input[type=text]").val("");
            $("#divRoom input[type=checkbox]").prop("checked", false);
            document.getElementById("btnSaveRoom").value = "Save";
            document.getElementById("divRoom").style.display = "block";
        }
        function OnCntrlsHide() { document.getElementById("divRoom").style.display = "none"; }
        function EditRoom(ctl) {
            var roomNo = ctl.parentNode.parentNode.cells[0].textContent;
            newroom.getRoomValues(roomNo, document.getElementById("ddlHostel").value, function (Response) {
                var v = Response.value.split("~");
                if (v.length < 9) { alert(Response.value); return; }
                OnCntrlsShow();
                mode = "U"; oldRoomNo = roomNo;
                $("#txtRoomNo").val(roomNo); $("#txtReadingTables").val(v[0]); $("#txtBedCots").val(v[1]); $("#txtFans").val(v[2]);
                $("#txtChairs").val(v[3]); $("#txtLights").val(v[4]); $("#chkInternet").prop("checked", v[5] == "true");
                $("#txtOthers").val(v[6]); $("#txtOccupancy").val(v[7]); $("#ddlRoomType").val(v[8]);
                document.getElementById("btnSaveRoom").value = "Update";
            });
        }
        function OnDelRoom(ctl) {
            if (!confirm("Do you want to delete the Room?")) return;
            newroom.delRoom(ctl.parentNode.parentNode.cells[0].textContent, document.getElementById("ddlHostel").value, roomSaved);
        }
        function num(id) { return Number($("#" + id).val()) || 0; }
        function OnSaveRoomClk() {
            if ($("#txtRoomNo").val() == "") { alert("Enter Room No"); return; }
            if ($("#ddlRoomType").val() == "0") { alert("Select Room Type"); return; }
            newroom.insertUpdtRoom(mode, $("#txtRoomNo").val(), num("txtReadingTables"), num("txtChairs"), num("txtBedCots"), num("txtLights"),
                num("txtFans"), $("#chkInternet").prop("checked"), $("#txtOthers").val(), $("#ddlHostel").val(), $("#ddlRoomType").val(),
                num("txtOccupancy"), oldRoomNo, roomSaved);
        }
        function roomSaved(Response) {
            alert(Response.value);
            getRoomDetails();
        }
    </script>
    <fieldset class="legend">
        <legend><b>Hostel Rooms</b></legend>
        Hostel <span id="divHostel"></span>
        <div id="divRooms"></div>
        <div id="divRoom" style="display: none">
            <table>
                <tr><td class="labelTd">Room No</td><td><input type="text" id="txtRoomNo" maxlength="10" /></td>
                    <td class="labelTd">Room Type</td><td><select id="ddlRoomType"><option value="0">Select</option></select></td></tr>
                <tr><td class="labelTd">Occupancy</td><td><input type="text" id="txtOccupancy" /></td>
                    <td class="labelTd">Reading Tables</td><td><input type="text" id="txtReadingTables" /></td></tr>
                <tr><td class="labelTd">Chairs</td><td><input type="text" id="txtChairs" /></td>
                    <td class="labelTd">Bed Cots</td><td><input type="text" id="txtBedCots" /></td></tr>
                <tr><td class="labelTd">Lights</td><td><input type="text" id="txtLights" /></td>
                    <td class="labelTd">Fans</td><td><input type="text" id="txtFans" /></td></tr>
                <tr><td class="labelTd">Internet</td><td><input type="checkbox" id="chkInternet" /></td>
                    <td class="labelTd">Others</td><td><input type="text" id="txtOthers" maxlength="100" /></td></tr>
                <tr><td colspan="4" align="center">
                    <input type="button" id="btnSaveRoom" value="Save" class="buttonStyle" onclick="OnSaveRoomClk()" />
                    <input type="button" value="Cancel" class="buttonStyle" onclick="OnCntrlsHide()" /></td></tr>
            </table>
        </div>
    </fieldset>
</asp:Content>
