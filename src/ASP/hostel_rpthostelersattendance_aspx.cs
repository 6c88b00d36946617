/*
 * Serves the hostellers' attendance report page inside the CAPMaster master page. The constructor
 * records the page's virtual path and, on first use only, the files whose change marks the page
 * out of date. FrameworkInitialize then builds the control tree, which puts one hostel drop-down
 * into the CapPlaceHolder content area and writes the form and client script around it. In the
 * browser, the Show button reads the drop-down value and text, the From/To boxes and the
 * "Hostellers only" checkbox. It passes them to ShowHostelersCourses on the
 * Hostel_rpthostelersattendance base class through its client proxy and writes the reply into
 * divreport without posting the form.
 */
namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using NsCAPDAL;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class hostel_rpthostelersattendance_aspx : global::Hostel_rpthostelersattendance, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so one flag serves every instance in the application domain. Once it is set,
        /// later constructors skip rebuilding the dependency list.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list built by the first instance. FrameworkInitialize hands
        /// it to every later instance.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public hostel_rpthostelersattendance_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Hostel/rpthostelersattendance.aspx";
            // Only the first construction builds the four-entry list. Every later page object
            // reuses the stored result.
            if ((global::ASP.hostel_rpthostelersattendance_aspx.@__initialized == false)) {
                // Holds the markup, the master page and its code file, and this page's code file.
                // A change to any of them marks the page as out of date.
                dependencies = new string[4];
                dependencies[0] = "~/Hostel/rpthostelersattendance.aspx";
                dependencies[1] = "~/CAPMaster.master";
                dependencies[2] = "~/CAPMaster.master.cs";
                dependencies[3] = "~/Hostel/rpthostelersattendance.aspx.cs";
                global::ASP.hostel_rpthostelersattendance_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.hostel_rpthostelersattendance_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 lets a request run for about 347 days,
            // which leaves long report requests in practice unlimited.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlhostle() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlhostle = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            // The ClientID written into the script is built from this ID and the naming containers
            // above it. That is why the script takes the ClientID instead of the literal
            // "ddlhostle".
            @__ctrl.ID = "ddlhostle";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.WebControls.DropDownList @__ctrl1;
            // The drop-down is the only child added to the content container. RenderContent1
            // reaches it as Controls[0], so adding another child ahead of it would shift that
            // index.
            @__ctrl1 = this.@__BuildControlddlhostle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // The delegate takes over rendering of the container, so all of its markup comes from
            // RenderContent1. The child is output only where that method calls RenderControl.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The script relies on jQuery's $ and on setFromAndToDate and ResizeIFrame being
            // defined on the page when it runs.
            @__w.Write("<script type=\"text/javascript\" >\r\nfunction getParams() {\r\n    return new Array($(\"#");
            // getParams returns [hostel value, from text, to text, hostel display text]. The
            // server control's id is written twice, while txtfrom and txtto are plain inputs read
            // by their fixed ids.
            @__w.Write(this.ddlhostle.ClientID);
            @__w.Write("\").val(), $(\"#txtfrom\").val(), $(\"#txtto\").val(), $(\"#");
            @__w.Write(this.ddlhostle.ClientID);
            // onShowClick passes p[0] to p[3] in order, then the checkbox state as the fifth
            // argument. The callback shows r.error when it is set and r.value otherwise. The date
            // boxes are filled once the document is ready.
            @__w.Write("\").find(\"option:selected\").text())\r\n}\r\nfunction onShowClick() {\r\n    var p = getParams();\r\n" +
                    "    Hostel_rpthostelersattendance.ShowHostelersCourses(p[0], p[1], p[2], p[3], $(\"#chkexclude\").prop(\"checked\"), function (r) {" +
                    " $(\"#divreport\").html(r.error || r.value); ResizeIFrame(); });\r\n}\r\n$(function () { setFromAndToDate(\"txtfrom\", \"txtto\"); });\r\n" +
                    "</script>\r\n\r\n<table width=\"60%\" cellspa" +
                    "cing=\"0\" cellpadding=\"2\">\r\n    <tr>\r\n        <td align=\"right\">Select.School:</td" +
                    ">\r\n        <td>\r\n            ");
            // Places the drop-down inside the "Select.School" cell of the form table.
            parameterContainer.Controls[0].RenderControl(@__w);
            // The Show input is type "button", so clicking it runs onShowClick's asynchronous call
            // and never submits the form.
            @__w.Write("</td></tr>\r\n <tr><td align=\"right\">From:</td><td><input type=\"text\" id=\"txtfrom\" /> To: <input type=\"text\" id=\"txtto\" /></td></tr>\r\n" +
                    " <tr><td></td><td><input type=\"checkbox\" id=\"chkexclude\" />Hostellers only</td></tr>\r\n" +
                    " <tr><td></td><td><input type=\"button\" value=\"Show\" id=\"btnshow\" cl" +
                    "ass=\"buttonStyle\" onclick=\"onShowClick()\" /></td></tr>\r\n</table>\r\n\r\n<div id=\"divreport\" align=\"center\"></div" +
                    ">\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(hostel_rpthostelersattendance_aspx @__ctrl) {
            @__ctrl.Title = "";
            // The content template below is keyed by "CapPlaceHolder", which must match a
            // ContentPlaceHolder ID in this master page.
            @__ctrl.MasterPageFile = "~/CAPMaster.master";
            this.InitializeCulture();
            // The master page invokes this builder when it instantiates the content area, and that
            // call runs BuildControlContent1.
            this.AddContentTemplate("CapPlaceHolder", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base class initialises first. Then the control tree is built and the stored
            // dependencies are attached. ValidateInput then switches on request validation, so
            // reading Form, QueryString or Cookies values that look dangerous throws.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.hostel_rpthostelersattendance_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.hostel_rpthostelersattendance_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // ASP.NET uses this fixed number to identify the page type, for example when checking
            // view state.
            return 1531626620;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
