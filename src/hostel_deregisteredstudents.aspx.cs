public partial class Hostel_DeregisteredStudents : System.Web.UI.Page
{

}
