using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using NsCAPDAL;

public partial class Hostel_hostelstudentsoffline : System.Web.UI.Page
{

    protected void btnExport_Click(object sender, EventArgs e)
    {
        if (fileHostelData.HasFile)
        {
            string path = Server.MapPath("~/temp/");
            string fileName = Path.GetFileName(fileHostelData.FileName);
            if (!Path.GetExtension(fileName).StartsWith(".xls", StringComparison.OrdinalIgnoreCase))
            {
                fileName = Path.GetFileNameWithoutExtension(fileName) + ".xlsx";
            }
            string fullPath = path + fileName;
            if (File.Exists(fullPath))
            {
                File.Delete(fullPath);
            }
            fileHostelData.SaveAs(fullPath);
            DataTable dtImport = new DataTable();
            string strConn;
            if (fileName.EndsWith(".xls"))
            {
                strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fullPath + ";Extended Properties=Excel 8.0;";
            }
            else
            {
                strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fullPath + ";Extended Properties=Excel 12.0;";
            }
            OleDbDataAdapter daImport = new OleDbDataAdapter("select * from [Students$]", strConn);
            daImport.Fill(dtImport);
            CAPStoresDAL stdDal = new CAPStoresDAL();
            lblError.CssClass = "errorStyle";
            lblError.Text = stdDal.InsertStudentFeePayments(dtImport);
        }
        else
        {
            lblError.CssClass = "errorStyle";
            lblError.Text = "Please select the file";
        }
    }
}
