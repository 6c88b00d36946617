using System.Data;
using System.Web;
using System.Web.UI;
using NsCAPDAL;

namespace ASP
{
    /// <summary>
    /// The course and branch picker (~/UserControls/wuccoursebranch.ascx): selects ddlCourse and
    /// ddlBranch (value 0: none chosen); the branch list shows the chosen course's branches.
    /// </summary>
    public partial class wuccoursebranch_ascx : UserControl
    {
        /// <summary>Whether semester and section pickers (ddlSemester, ddlSection) follow.</summary>
        protected virtual bool WithSemester { get { return false; } }

        protected override void Render(HtmlTextWriter w)
        {
            w.Write("<span class='coursePicker'>Course " + Select("ddlCourse", DataAccess.Table("SELECT courseid, coursename, 0 FROM courses ORDER BY coursename")));
            w.Write(" Branch " + Select("ddlBranch", DataAccess.Table("SELECT branchid, branchname, courseid FROM branches ORDER BY branchname")));
            if (WithSemester)
            {
                w.Write(" Semester " + Select("ddlSemester", DataAccess.Table("SELECT semesterid, semestername, 0 FROM semesters ORDER BY semesterid")));
                w.Write(" Section " + Select("ddlSection", DataAccess.Table("SELECT sectionid, sectionname, 0 FROM sections ORDER BY sectionname")));
            }
            w.Write("</span><script type='text/javascript'>$(function () { $('#ddlCourse').change(function () { var c = this.value; $('#ddlBranch').val('0')"
                + ".find('option').each(function () { $(this).toggle(this.value == '0' || $(this).attr('data-course') == c); }); }).change(); });</script>");
        }

        /// <summary>A select of the table's rows: value, text and the course a branch belongs to.</summary>
        static string Select(string id, DataTable rows)
        {
            string html = "<select id='" + id + "'><option value='0'>-Select-</option>";
            foreach (DataRow r in rows.Rows)
                html += "<option value='" + r[0] + "' data-course='" + r[2] + "'>" + HttpUtility.HtmlEncode(r[1].ToString()) + "</option>";
            return html + "</select>";
        }
    }
}
