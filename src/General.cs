/*
 * Builds the HTML fragments and values the hostel pages share: report headings and button rows,
 * date text in and out, a room list box, a student's photo URL and a class attendance table.
 * College details are read from appSettings each time they are used. ShowHostlersClassAtendance
 * passes its dates through DateConversion before binding them. Data values are HTML-encoded as
 * they go into the markup.
 */
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web;
using NsCAPDAL;

/// <summary>Helpers the hostel pages share: report headings and buttons, dates, the college's details.</summary>
public class General
{
    /// <summary>
    /// Each read goes to appSettings; a missing key gives null, which shows as an empty cell in the
    /// heading.
    /// </summary>
    public static string CollegeName { get { return ConfigurationManager.AppSettings["CollegeName"]; } }
    public static string CollegeAddress { get { return ConfigurationManager.AppSettings["CollegeAddress"]; } }
    public static string CollegePhoneNo { get { return ConfigurationManager.AppSettings["CollegePhoneNo"]; } }

    /// <summary>The college's name and address above a report's title.</summary>
    public static string ReportHead(string title)
    {
        // Name and address are HTML-encoded, but the title goes in unchanged, so a caller may pass
        // markup in it.
        return "<table width='100%' cellpadding='2' cellspacing='0'>"
            + "<tr><td align='center' class='reportMainHeading'>" + HttpUtility.HtmlEncode(CollegeName) + "</td></tr>"
            + "<tr><td align='center' class='reportHeading2'>" + HttpUtility.HtmlEncode(CollegeAddress) + "</td></tr>"
            + "<tr><td align='center' class='reportHeading1'>" + title + "</td></tr></table>";
    }

    /// <summary>Print and Close buttons under a report; Close runs closeScript, or closes the popup.</summary>
    public static string AppendUtilityButtons(bool allowPrint, string closeScript)
    {
        // Print stays in the markup when not allowed and is only hidden by display:none. A null or
        // empty closeScript falls back to ClosePopupDiv(), and either script is attribute-encoded
        // inside the double-quoted onclick.
        return "<div class='utilityButtons' align='center'>"
            + "<input type='button' class='buttonStyle' value='Print' onclick='PrintReport(this)' style='display:" + (allowPrint ? "inline" : "none") + "'/>&nbsp;"
            + "<input type='button' class='buttonStyle' value='Close' onclick=\"" + HttpUtility.HtmlAttributeEncode(string.IsNullOrEmpty(closeScript) ? "ClosePopupDiv();" : closeScript) + "\"/></div>";
    }

    /// <summary>dd/mm/yyyy as the dd-MMM-yyyy text the data layer takes.</summary>
    public static string DateConversion(string date)
    {
        // Day and month may have one or two digits, so "5/1/2001" and "05/01/2001" both become
        // "05-Jan-2001". Invariant culture keeps the month abbreviation English, and text in any
        // other layout throws FormatException.
        return DateTime.ParseExact(date.Trim(), "d/M/yyyy", CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
    }

    public static DateTime ConvertUTCTimeToIndianTime()
    {
        // Adds a fixed five and a half hours to UTC, with no time-zone lookup.
        return DateTime.UtcNow.AddHours(5.5);
    }

    public static string IndianDateFormat(DateTime date)
    {
        return date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
    }

    /// <summary>A list box of the hostel's rooms, headed by firstText (value 0).</summary>
    public string FillHostelRooms(int hostelId, string firstText, string onChange, int size)
    {
        // The first option's value is 0, and a hostel id of 0 or less leaves it as the only
        // option.
        StringBuilder sb = new StringBuilder("<select id='ddlRoom' size='" + size + "' onchange=" + onChange + "><option value='0'>" + HttpUtility.HtmlEncode(firstText) + "</option>");
        if (hostelId > 0)
        {
            foreach (DataRow dr in new CAPStoresDAL().GetHostelRooms(hostelId).Rows)
                sb.Append("<option value='" + HttpUtility.HtmlAttributeEncode(dr["RoomNo"].ToString()) + "'>" + HttpUtility.HtmlEncode(dr["RoomNo"].ToString()) + "</option>");
        }
        sb.Append("</select>");
        return sb.ToString();
    }

    /// <summary>The student's photo under ~/StudentPhotos, named by roll number.</summary>
    public string RetunStudentPhotoPath(string rollNo, string studentId)
    {
        // Built from the roll number alone and rooted at the application, for example
        // /StudentPhotos/AF001.jpg when the application sits at /. Whether the file exists is not
        // checked.
        return VirtualPathUtility.ToAbsolute("~/StudentPhotos/") + HttpUtility.UrlPathEncode(rollNo) + ".jpg";
    }

    public string ShowHostlersClassAtendance(short courseId, short branchId, short semesterId, short sectionId, int subjectId,
        string fromDate, string toDate, bool showSubjects, bool showPeriods, string courseText, string subjectText, string facultyText,
        string periodText, bool showAbsentees, bool excludeOther, bool showSummary, int hostelId)
    {
        // Gives one row per student of the class. Held counts the student's attendance rows in the
        // date range, and attended counts those marked present. With excludeOther true, only
        // students with an active registration remain, in hostelId's hostel, or in any hostel when
        // hostelId is 0.
        DataTable dt = DataAccess.Table(@"SELECT s.rollno, s.studentname, h.hostelname, g.roomno,
                COUNT(a.periodno) AS held, COUNT(a.periodno) FILTER (WHERE a.ispresent) AS attended
            FROM students s
            LEFT JOIN hostelregistrations g ON g.studentid = s.studentid AND g.isactive
            LEFT JOIN hostels h ON h.hostelid = g.hostelid
            LEFT JOIN classattendance a ON a.studentid = s.studentid AND a.attendancedate BETWEEN @p4::date AND @p5::date
            WHERE s.courseid = @p0 AND s.branchid = @p1 AND s.semesterid = @p2 AND s.sectionid = @p3
                AND (NOT @p6 OR (g.studentid IS NOT NULL AND (@p7 = 0 OR g.hostelid = @p7)))
            GROUP BY s.studentid, s.rollno, s.studentname, h.hostelname, g.roomno
            ORDER BY s.rollno", (int)courseId, (int)branchId, (int)semesterId, (int)sectionId, DateConversion(fromDate), DateConversion(toDate), excludeOther, hostelId);
        StringBuilder sb = new StringBuilder();
        int slno = 1;
        foreach (DataRow dr in dt.Rows)
        {
            int held = Convert.ToInt32(dr["held"]), attended = Convert.ToInt32(dr["attended"]);
            sb.Append("<tr><td class='cellBorder'>" + slno++ + "</td>");
            sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["rollno"].ToString()) + "</td>");
            sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["studentname"].ToString()) + "</td>");
            sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(courseText) + "</td>");
            // A student without an active registration has no room and gets a blank cell.
            sb.Append("<td class='cellBorder' align='left'>" + (dr["roomno"] == DBNull.Value ? "&nbsp;" : HttpUtility.HtmlEncode(dr["hostelname"] + " / " + dr["roomno"])) + "</td>");
            sb.Append("<td class='cellBorder' align='center'>" + attended + "/" + held + "</td>");
            // Rounds to two places: 18 attended of 24 held gives 75.00, and no periods held gives
            // 0.00 rather than a division by zero.
            sb.Append("<td class='cellBorder' align='center'>" + (held > 0 ? Math.Round(attended * 100.0 / held, 2) : 0).ToString("0.00", CultureInfo.InvariantCulture) + "</td></tr>");
        }
        return sb.ToString();
    }
}
