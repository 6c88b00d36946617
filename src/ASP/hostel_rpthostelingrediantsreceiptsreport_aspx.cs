/*
 * Serves the hostel ingredient receipts report page inside the CAPMaster master page, and is built
 * in the same order as the attendance page. The constructor stores the page path and the first-use
 * dependency list, and FrameworkInitialize builds the tree with one supplier drop-down in
 * CapPlaceHolder. In the browser, the Show button passes the supplier value and the From/To texts
 * to gethostelingrediantreceiptdetails on the rpthostelingrediantsreceiptsreport base class. It
 * names gethostelingrediantreceiptdetails_cb as the callback, and that callback splits the reply
 * on '@' and shows the part after the first '@' in divreport.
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
    public class hostel_rpthostelingrediantsreceiptsreport_aspx : global::rpthostelingrediantsreceiptsreport, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by all instances. It limits building the dependency list to the first
        /// construction.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// The first instance fills this. FrameworkInitialize attaches it to every instance.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public hostel_rpthostelingrediantsreceiptsreport_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Hostel/rpthostelingrediantsreceiptsreport.aspx";
            // Later constructions skip this block and reuse the stored dependencies.
            if ((global::ASP.hostel_rpthostelingrediantsreceiptsreport_aspx.@__initialized == false)) {
                // Covers the markup, the master page and its code file, and this page's code file.
                // A change to any of them marks the page out of date.
                dependencies = new string[4];
                dependencies[0] = "~/Hostel/rpthostelingrediantsreceiptsreport.aspx";
                dependencies[1] = "~/CAPMaster.master";
                dependencies[2] = "~/CAPMaster.master.cs";
                dependencies[3] = "~/Hostel/rpthostelingrediantsreceiptsreport.aspx.cs";
                global::ASP.hostel_rpthostelingrediantsreceiptsreport_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.hostel_rpthostelingrediantsreceiptsreport_aspx.@__initialized = true;
            }
            // In seconds, so 30000000 allows roughly 347 days per request.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlsupplier() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            // Assigned before configuration, because the render method reads ddlsupplier.ClientID
            // from this field.
            this.ddlsupplier = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlsupplier";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.WebControls.DropDownList @__ctrl1;
            // The supplier list is the container's only child, so RenderContent1 finds it at
            // Controls[0].
            @__ctrl1 = this.@__BuildControlddlsupplier();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // From here on, the container's output comes only from RenderContent1.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The last argument to the proxy call is the callback, and the server reply is handled
            // there. The proxy receives the supplier's selected value and the two date texts in
            // that order.
            @__w.Write("<script type=\"text/javascript\" >\r\nfunction getParams() {\r\n            var response = rpthos" +
                    "telingrediantsreceiptsreport.gethostelingrediantreceiptdetails($(\"#");
            @__w.Write(this.ddlsupplier.ClientID);
            // The callback first clears divreport, then takes element 1 of value.split('@'). For a
            // reply "ok@<table>…", res[1] is "<table>…". That part is hidden, inserted and faded
            // in over 1500 ms. An empty second part triggers the error alert.
            @__w.Write("\").val(), $(\"#txtfrom\").val(), $(\"#txtto\").val(), gethostelingrediantreceiptdetails_cb);\r\n}\r\nfunction gethostelingrediantrecei" +
                    "ptdetails_cb(response) {\r\n    $(\"#divreport\").html(\'\');\r\n    var res = response.val" +
                    "ue.split(\"@\");\r\n    if (res[1] != \"\") {\r\n        $(\"#divreport\").hide();\r\n        $(" +
                    "\"#divreport\").html(res[1]);\r\n        $(\"#divreport\").fadeIn(1500);\r\n    }\r\n    else" +
                    " {\r\n        alert(\"Sorry,error while getting data.\");\r\n    }\r\n}\r\n\r\n</script>\r\n\r\n<tab" +
                    "le  cellspacing=\"0\" cellpadding=\"2\">\r\n    <tr>\r\n        <td align=\"right\">Supplier.Nam" +
                    "e:</td>\r\n        <td>\r\n            ");
            // Renders the supplier drop-down in the "Supplier.Name" cell.
            parameterContainer.Controls[0].RenderControl(@__w);
            // The inline setFromAndToDate call comes after the table. The txtfrom and txtto inputs
            // therefore already exist when it runs, so no document-ready wrapper is needed.
            @__w.Write("</td></tr>\r\n    <tr><td align=\"right\">From:</td><td><input type=\"text\" id=\"txtfrom\" /></td></tr>" +
                    "\r\n    <tr><td align=\"right\">To:</td><td><input type=\"text\" id=\"txtto\" /></td></tr>\r\n" +
                    "\r\n <tr><td></td><td><input type=\"button\" value=\"Show\" id=\"btnshow\" cl" +
                    "ass=\"buttonStyle\" onclick=\"getParams()\" /></td></tr>\r\n</table>\r\n" +
                    "<script type=\"text/javascript\">setFromAndToDate(\"txtfrom\", \"txtto\");</script>\r\n" +
                    "\r\n<div id=\"divreport\" align=\"center\"></div" +
                    ">\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(hostel_rpthostelingrediantsreceiptsreport_aspx @__ctrl) {
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/CAPMaster.master";
            this.InitializeCulture();
            // The key must match a ContentPlaceHolder ID in CAPMaster.master, and
            // BuildControlContent1 runs when the master instantiates that area.
            this.AddContentTemplate("CapPlaceHolder", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Same order as the attendance page: base initialisation, control tree, stored
            // dependencies, then request validation for later reads of form, query and cookie
            // values.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.hostel_rpthostelingrediantsreceiptsreport_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.hostel_rpthostelingrediantsreceiptsreport_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns the same constant as the attendance page.
            return 1531626620;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
