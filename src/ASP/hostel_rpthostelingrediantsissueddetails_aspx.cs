/*
 * Sets up the report page for ingredients issued by a hostel, shown inside the CAPMaster master
 * page. The constructor stores the page's file dependencies once, in static fields shared by all
 * instances, and raises the script timeout. FrameworkInitialize then points the page at its string
 * resource, builds the control tree and attaches those dependencies. The control tree fills the
 * CapPlaceHolder content with one category drop-down. That content renders through
 * __RenderContent1, which writes inline script around the drop-down and uses the drop-down's
 * client id.
 */
namespace ASP {
    using System.Drawing.Printing;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class hostel_rpthostelingrediantsissueddetails_aspx : global::rpthostelingrediantsissueddetails, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance, so only the first instance created in the application domain
        /// builds the dependency list below.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public hostel_rpthostelingrediantsissueddetails_aspx() {
            this.AppRelativeVirtualPath = "~/Hostel/rpthostelingrediantsissueddetails.aspx";
            if ((global::ASP.hostel_rpthostelingrediantsissueddetails_aspx.@__initialized == false)) {
                string[] dependencies;
                dependencies = new string[4];
                dependencies[0] = "~/Hostel/rpthostelingrediantsissueddetails.aspx";
                dependencies[1] = "~/CAPMaster.master";
                dependencies[2] = "~/CAPMaster.master.cs";
                dependencies[3] = "~/Hostel/rpthostelingrediantsissueddetails.aspx.cs";
                // Kept static so that FrameworkInitialize on each later instance attaches the same
                // wrapped dependencies without building them again.
                global::ASP.hostel_rpthostelingrediantsissueddetails_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.hostel_rpthostelingrediantsissueddetails_aspx.@__initialized = true;
            }
            // This runs on every instance, outside the one-time block, so each request to this
            // page gets the raised timeout.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlcategory() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            // Stored in the ddlcategory field so that __RenderContent1 can read its ClientID when
            // the content renders.
            this.ddlcategory = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlcategory";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.WebControls.DropDownList ddlcategory1;
            ddlcategory1 = this.@__BuildControlddlcategory();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(ddlcategory1);
            // Once a render delegate is set, the container renders through __RenderContent1
            // instead of walking its children. The drop-down therefore appears only where that
            // method calls RenderControl.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<script type=\"text/javascript\" language=\"javascript\">\r\n    $(document).ready(function() {" +
                    "\r\n        setDatePicker();\r\n        setFromAndToDate(\"txtfrom\",\"txtto\");\r\n        $(\"#");
            // The selector uses the client id, not the plain ID, because the id rendered inside
            // master-page content carries a prefix. With the plain ID, the change handler would
            // bind to nothing.
            @__w.Write(this.ddlcategory.ClientID);
            @__w.Write("\").change(function() {\r\n            fillingrediantsdropdown(\"divingrediants\", \"ddlingrediant" +
                    "s\", \"All\", $(\"#");
            @__w.Write(this.ddlcategory.ClientID);
            this.WriteUTF8ResourceString(@__w, 97345, 1548, true);
            // Controls[0] is the drop-down, the only child added in __BuildControlContent1. Adding
            // another control before it would change what renders at this point.
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 98893, 375, true);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.hostel_rpthostelingrediantsissueddetails_aspx @__ctrl) {
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/CAPMaster.master";
            this.InitializeCulture();
            // The template is only registered here. The master page instantiates it into
            // CapPlaceHolder later, and __BuildControlContent1 runs at that point.
            this.AddContentTemplate("CapPlaceHolder", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // This must come before rendering, because WriteUTF8ResourceString reads its offset
            // and length ranges from this resource.
            this.SetStringResourcePointer(global::ASP.hostel_rpthostelingrediantsissueddetails_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.hostel_rpthostelingrediantsissueddetails_aspx.@__fileDependencies);
            // Turns on request validation, so form, query string and cookie values are checked
            // when they are first read.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1531626620;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
