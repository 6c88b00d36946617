/*
 * Imports hostel allocations from an uploaded Excel sheet. The upload is saved to a temporary
 * file, and the named sheet is read through the Jet OLE DB provider. Each row's roll number,
 * hostel name and room number are matched against the student, hostel and room tables fetched from
 * CAPStoresDAL. Matched rows become allocation rows in one table and receipt rows in another, and
 * both tables go to ExportHostelData in one call only if no row raised a stopping error. Messages
 * from every stage collect in one StringBuilder shown in lblError, and the temporary file is
 * deleted afterwards.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using NsCAPDAL;

public partial class Hostel_hostelstudentsoffline : System.Web.UI.Page
{
    /// <summary>
    /// Controls the page markup binds to; btnExport_Click reads the upload and the sheet name and
    /// writes all results into lblError.
    /// </summary>
    protected Label lblError;
    protected FileUpload fileHostelData;
    protected TextBox txtSheet;
    protected Button btnExport;

    protected void Page_Load(object sender, EventArgs e)
    {
      
    }
    /// <summary>
    /// The whole import runs in this one handler. Session["UserId"] must be set, or building the
    /// temporary file name throws and the error ends up in the outer catch.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e)
    {
        lblError.Text = string.Empty;
        string filePath = string.Empty;
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        string _roll = string.Empty;
        try
        {
            filePath = fileHostelData.PostedFile.FileName;
            filePath = Path.GetFileName(filePath);
            // The saved name is prefixed with "HS" and the user id, which keeps uploads of
            // different users apart; for example, user 12 uploading "students.xls" writes
            // "HS12_students.xls" into the TempPhotos folder one level up.
            filePath = Server.MapPath("..\\TempPhotos") + "\\HS" + Session["UserId"].ToString() + "_" + filePath;
            fileHostelData.PostedFile.SaveAs(filePath);

            #region readexcel
            CAPStoresDAL storesDAL = new CAPStoresDAL();
            // Excel 8.0 means the .xls format. HDR=YES makes the first sheet row supply the column
            // names read below (RollNo, HostelName, RoomNo, JoinDate, CommitedAmount, PaidAmount,
            // ReceiptNo, ReceiptDate), and IMEX=1 with ImportMixedTypes=Text reads mixed-type
            // columns as text.
            string excelConnectionString = "Provider=Microsoft.Jet.OlEDB.4.0;data source=" + filePath
                + ";Extended Properties='Excel 8.0;HDR=YES;ImportMixedTypes=Text;imex=1'";
            DataTable dtexcel = new DataTable();
            using (OleDbConnection connection = new OleDbConnection(excelConnectionString))
            {
                connection.Open();
                OleDbCommand command = new OleDbCommand();
                command.Connection = connection;
                // Jet addresses a worksheet as [Name$], so a typed sheet name of "Sheet1" gives
                // "Select * From [Sheet1$]". Closing brackets are stripped from the typed name so
                // it cannot end the bracketed identifier early.
                command.CommandText = "Select * From [" + txtSheet.Text.Trim().Replace("]", string.Empty) + "$]";
                OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(command);
                adapter.Fill(dtexcel);
            }
            #endregion

            if (dtexcel != null)
            {
                // An empty sheet skips the lookups and the save, and only reports that it is
                // empty.
                if (dtexcel.Rows.Count > 0)
                {
                    //GetDataToExportHostelStudents returns hosteldetails,hostelrooms,studentdetails
                    DataSet ds = storesDAL.GetDataToExportHostelStudents();
                    if (ds != null)
                    {
                        // Holds one row per student to allocate. CautionDeposit,
                        // PaidCautionDeposit and HostelDueAmount start at 0, MenuType at 'V' and
                        // OutingWith at 'P' for every imported student.
                        DataTable dtSave = new DataTable();
                        dtSave.Columns.Add("StudentId", typeof(int));
                        dtSave.Columns.Add("CautionDeposit", typeof(int));
                        dtSave.Columns.Add("RoomNo", typeof(string));
                        dtSave.Columns.Add("PaidCautionDeposit", typeof(int));
                        dtSave.Columns.Add("MenuType", typeof(char));
                        dtSave.Columns.Add("HostelDueAmount", typeof(int));
                        dtSave.Columns.Add("DateOfJoin", typeof(DateTime));
                        dtSave.Columns.Add("OutingWith", typeof(char));
                        dtSave.Columns.Add("HostelId", typeof(Int16));

                        // Holds one row per receipt entry of a sheet row. Each row carries the
                        // student's course, year and batch from the student table, plus the
                        // session key and the user id.
                        DataTable dtSaveComm = new DataTable();
                        dtSaveComm.Columns.Add("StudentId", typeof(int));
                        dtSaveComm.Columns.Add("RollNo", typeof(string));
                        dtSaveComm.Columns.Add("CommitAmount", typeof(double));
                        dtSaveComm.Columns.Add("ReceiptNo", typeof(string));
                        dtSaveComm.Columns.Add("ReceiptDate", typeof(string));
                        dtSaveComm.Columns.Add("PaidAmount", typeof(double));
                        dtSaveComm.Columns.Add("CourseId", typeof(byte));
                        dtSaveComm.Columns.Add("YearId", typeof(byte));
                        dtSaveComm.Columns.Add("Batch", typeof(Int16));
                        dtSaveComm.Columns.Add("SId", typeof(string));
                        dtSaveComm.Columns.Add("UserId", typeof(int));

                        DataTable dtHostelDetails = ds.Tables[0];
                        DataTable dtHostelRooms = ds.Tables[1];
                        DataTable dtStudentDetails = ds.Tables[2];
                        Boolean _canproceed = true;
                        int _userid = Convert.ToInt32(Session["UserId"]);
                        // The key joins the ASP.NET session id and the user id, for example
                        // "abc_12". It is written into every receipt row and is also passed to
                        // ExportHostelData.
                        string _sessionid = Session.SessionID + "_" + _userid;
                        foreach (DataRow dr in dtexcel.Rows)
                        {
                            // Rows with a blank roll number are skipped without any message.
                            _roll = dr["RollNo"].ToString().Trim();
                            if (_roll != string.Empty)
                            {

                                try
                                {
                                    // Single quotes are doubled to fit the DataTable filter
                                    // syntax, so a roll number O'1 is searched for as 'O''1'.
                                    DataRow[] _row = dtStudentDetails.Select("RollNo='" + dr["RollNo"].ToString().Trim().Replace("'", "''") + "'");
                                    if (_row.Length > 0)
                                    {
                                        int _studentid = Convert.ToInt32(_row[0]["StudentId"]);
                                        byte _cid = Convert.ToByte(_row[0]["CId"]);
                                        byte _yearid = Convert.ToByte(_row[0]["YearId"]);
                                        Int16 _batch = Convert.ToInt16(_row[0]["Batch"]);
                                        // A non-empty RoomNo on the student record counts as
                                        // already staying in a hostel, and this stops the whole
                                        // import.
                                        if (_row[0]["RoomNo"].ToString() == string.Empty)
                                        {
                                            // The hostel is looked up by its exact name, and the
                                            // room is searched only within that hostel's id, so
                                            // the same room number in another hostel does not
                                            // match.
                                            _row = dtHostelDetails.Select("HostelName='" + dr["HostelName"].ToString().Trim().Replace("'", "''") + "'");
                                            if (_row.Length > 0)
                                            {
                                                Int16 _hostelid = Convert.ToInt16(_row[0]["HostelId"]);
                                                _row = dtHostelRooms.Select("RoomNo='" + dr["RoomNo"].ToString().Replace("'", "''") + "' And HostelId=" + _hostelid);
                                                if (_row.Length > 0)
                                                {
                                                    DataRow _drNew=null;
                                                    
                                                    // A student listed on several sheet rows gets only
                                                    // one allocation row, built from the first of those
                                                    // rows. The receipt entries of every such row are
                                                    // still added below.
                                                    DataRow[] _findres = dtSave.Select("StudentId=" + _studentid);
                                                    if (_findres.Length == 0)
                                                    {
                                                        _drNew = dtSave.NewRow();
                                                        _drNew["StudentId"] = _studentid;
                                                        _drNew["CautionDeposit"] = 0;
                                                        _drNew["RoomNo"] = _row[0]["RoomNo"].ToString();
                                                        _drNew["PaidCautionDeposit"] = 0;
                                                        _drNew["MenuType"] = 'V';
                                                        _drNew["HostelDueAmount"] = 0;

                                                        // An empty JoinDate leaves DateOfJoin as DBNull. A
                                                        // value that DateTime.TryParse accepts under the
                                                        // current culture is rewritten as dd-MMM-yyyy;
                                                        // anything else goes through General.DateConversion
                                                        // before the string is stored in the DateTime
                                                        // column.
                                                        string _joindate = dr["JoinDate"].ToString();
                                                        if (_joindate != string.Empty)
                                                        {
                                                            DateTime _tstDate = new DateTime();
                                                            if (DateTime.TryParse(_joindate, out _tstDate))
                                                            {
                                                                _joindate = _tstDate.ToString("dd-MMM-yyyy");
                                                            }
                                                            else
                                                            {
                                                                _joindate = General.DateConversion(_joindate);
                                                            }
                                                            _drNew["DateOfJoin"] = _joindate;
                                                        }
                                                        _drNew["OutingWith"] = 'P';
                                                        _drNew["HostelId"] = _hostelid;
                                                        dtSave.Rows.Add(_drNew);
                                                    }                                                    
                                                    
                                                    // Receipt rows are built only when CommitedAmount is
                                                    // filled in.
                                                    if (dr["CommitedAmount"].ToString() != string.Empty)
                                                    {
                                                        // The three cells hold comma-separated lists matched
                                                        // by position, and the paid-amount list sets how
                                                        // many rows are made. PaidAmount "500,300" with
                                                        // ReceiptNo "R1" gives two rows, the second with an
                                                        // empty receipt number. An empty PaidAmount still
                                                        // splits into one empty entry and so yields one row
                                                        // with amount 0.
                                                        string[] _iPaidAmount = dr["PaidAmount"].ToString().Split(new char[] { ',' });
                                                        string[] _iReceiptNo = dr["ReceiptNo"].ToString().Split(new char[] { ',' });
                                                        string[] _iReceiptDate = dr["ReceiptDate"].ToString().Split(new char[] { ',' });
                                                        for (int _i = 0; _i < _iPaidAmount.Length; _i++)
                                                        {
                                                            _drNew = dtSaveComm.NewRow();
                                                            _drNew["StudentId"] = _studentid;
                                                            _drNew["RollNo"] = dr["RollNo"].ToString().Trim();
                                                            // The full committed amount is repeated on each
                                                            // receipt row made from the same sheet row.
                                                            _drNew["CommitAmount"] = dr["CommitedAmount"];
                                                            _drNew["ReceiptNo"] = _i < _iReceiptNo.Length ? _iReceiptNo[_i] : string.Empty;
                                                            string _receiptdate = _i < _iReceiptDate.Length ? _iReceiptDate[_i] : string.Empty;
                                                            // A missing date entry leaves ReceiptDate as DBNull.
                                                            // A present entry gets the same
                                                            // TryParse-or-DateConversion handling as the join
                                                            // date.
                                                            if (_receiptdate != string.Empty)
                                                            {
                                                                DateTime _tstDate = new DateTime();
                                                                if (DateTime.TryParse(_receiptdate, out _tstDate))
                                                                {
                                                                    _receiptdate = _tstDate.ToString("dd-MMM-yyyy");
                                                                }
                                                                else
                                                                {
                                                                    _receiptdate = General.DateConversion(_receiptdate);
                                                                }
                                                                _drNew["ReceiptDate"] = _receiptdate;
                                                            }
                                                            if (_iPaidAmount[_i] != null && _iPaidAmount[_i] != string.Empty)
                                                            {
                                                                // The text is left for the double column to convert.
                                                                // Text that is not a number throws, and the per-row
                                                                // catch reports it.
                                                                _drNew["PaidAmount"] = _iPaidAmount[_i];
                                                            }
                                                            else
                                                            {
                                                                _drNew["PaidAmount"] = 0;
                                                            }
                                                            _drNew["CourseId"] = _cid;
                                                            _drNew["YearId"] = _yearid;
                                                            _drNew["Batch"] = _batch;
                                                            _drNew["SId"] = _sessionid;
                                                            _drNew["UserId"] = _userid;
                                                            dtSaveComm.Rows.Add(_drNew);
                                                        }
                                                    }

                                                }
                                                else
                                                {
                                                    // This failure and the two below stop the loop at
                                                    // the current row and block the save. The save
                                                    // therefore happens only when every row with a known
                                                    // roll number passes its checks.
                                                    stringBuilder.Append("RollNo:" + _roll + ", Room.No " + dr["RoomNo"].ToString() + " doesn't exist in hostel " + dr["HostelName"].ToString() + "\r\n");
                                                    _canproceed = false;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                stringBuilder.Append("RollNo:" + _roll + ", Hostel " + dr["HostelName"].ToString() + " doesn't exist in ECAP\r\n");
                                                _canproceed = false;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            stringBuilder.Append(_roll + " already subscribed in hostel\r\n");
                                            _canproceed = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // An unknown roll number is only reported; it does not
                                        // block saving the other rows.
                                        stringBuilder.Append(_roll + " doesn't exist</br>");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any exception inside a row stops the loop, blocks the save
                                    // and names the roll number. This includes a failed conversion
                                    // of a student-table or sheet value.
                                    stringBuilder.Append("Error :&nbsp;" + _roll + ":&nbsp;" + ex.Message + "\r\n");
                                    _canproceed = false;
                                    break;
                                }
                            }
                        }
                        // Reached whether the loop ended normally or by break. When saving is
                        // allowed, both tables go to the data layer in one call, and its returned
                        // message is shown.
                        if (_canproceed)
                        {
                            string _result = storesDAL.ExportHostelData(dtSave, dtSaveComm, _sessionid, _userid);
                            stringBuilder.Append(_result + "\r\n");
                        }
                    }
                    else
                    {
                        stringBuilder.Append("Error while getting data\r\n");
                    }
                }
                else
                {
                    stringBuilder.Append("No data in excel sheet\r\n");
                }


            }
            else
            {
                stringBuilder.Append("Error when excel data loading\r\n");
            }
        }
        catch (Exception ex)
        {
            // Errors outside the row loop land here. _roll holds the last roll number read, or is
            // empty if the failure came before the loop.
            stringBuilder.Append(_roll + ":" + ex.Message + "\r\n");
        }
        finally
        {
            // Runs after both success and failure, so the uploaded copy is removed from
            // TempPhotos. File.Exists avoids a delete call when the file was never saved.
            if (File.Exists(filePath))
                File.Delete(filePath);
        }
        lblError.Text = stringBuilder.ToString();
    }
}
