// Stand-in for the third-party Ajax library that the hostel pages use (no registry serves it).
// RegisterTypeForAjax(typeof(T)) writes a script object named T into the page, with one function
// per [AjaxMethod] method of T: it takes the method's arguments and then a callback, posts them to
// AjaxHandler (mapped in Web.config) and hands the callback {value, error}, value being what the
// method returned. Without a callback the call is synchronous and returns that object.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ajax
{
    public enum HttpSessionStateRequirement { None, Read, ReadWrite }

    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
        public AjaxMethodAttribute() { }
        public AjaxMethodAttribute(HttpSessionStateRequirement requirement) { }
    }

    public static class Utility
    {
        /// <summary>The handler's path below the application, as Web.config maps it.</summary>
        public const string HandlerPath = "ajax.ashx";

        const string CoreScript = @"
function __ajaxCall(type, method, args) {
    var cb = args.length && typeof args[args.length - 1] == 'function' ? args[args.length - 1] : null;
    var params = Array.prototype.slice.call(args, 0, cb ? args.length - 1 : args.length);
    var xhr = new XMLHttpRequest();
    xhr.open('POST', __ajaxUrl + '?type=' + encodeURIComponent(type) + '&method=' + encodeURIComponent(method), cb != null);
    xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    function result() {
        var r;
        try { r = JSON.parse(xhr.responseText); } catch (e) { r = { value: null, error: xhr.statusText || 'no answer' }; }
        r.request = xhr;
        return r;
    }
    if (!cb) { xhr.send(JSON.stringify(params)); return result(); }
    xhr.onreadystatechange = function () { if (xhr.readyState == 4) cb(result()); };
    xhr.send(JSON.stringify(params));
}
";

        public static void RegisterTypeForAjax(Type type)
        {
            Page page = HttpContext.Current == null ? null : HttpContext.Current.Handler as Page;
            if (page == null) return;
            ClientScriptManager cs = page.ClientScript;
            if (!cs.IsClientScriptBlockRegistered(typeof(Utility), "core"))
                cs.RegisterClientScriptBlock(typeof(Utility), "core",
                    "var __ajaxUrl = '" + VirtualPathUtility.ToAbsolute("~/" + HandlerPath) + "';" + CoreScript, true);
            StringBuilder sb = new StringBuilder("var " + type.Name + " = {");
            foreach (MethodInfo m in AjaxMethods(type))
                sb.Append(m.Name + ": function() { return __ajaxCall('" + type.FullName + "', '" + m.Name + "', arguments); },");
            sb.Length--;
            sb.Append("};");
            cs.RegisterClientScriptBlock(typeof(Utility), type.FullName, sb.ToString(), true);
        }

        internal static MethodInfo[] AjaxMethods(Type type)
        {
            return type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(m => m.IsDefined(typeof(AjaxMethodAttribute), true)).ToArray();
        }
    }

    /// <summary>Runs the [AjaxMethod] method that a page script names, with its JSON arguments.</summary>
    public class AjaxHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            object value = null;
            string error = null;
            try
            {
                Type type = AppDomain.CurrentDomain.GetAssemblies()
                    .Select(a => a.GetType(context.Request.QueryString["type"], false))
                    .FirstOrDefault(t => t != null);
                MethodInfo method = type == null ? null : Utility.AjaxMethods(type)
                    .FirstOrDefault(m => m.Name == context.Request.QueryString["method"]);
                if (method == null)
                    throw new HttpException(404, "No such Ajax method");
                string body = new System.IO.StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                JArray args = string.IsNullOrEmpty(body) ? new JArray() : JArray.Parse(body);
                ParameterInfo[] ps = method.GetParameters();
                object[] values = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                    values[i] = i < args.Count ? args[i].ToObject(ps[i].ParameterType) : Type.Missing;
                object target = method.IsStatic ? null : Activator.CreateInstance(type);
                value = method.Invoke(target, values);
            }
            catch (TargetInvocationException ex)
            {
                error = ex.InnerException.Message;
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(JsonConvert.SerializeObject(new { value = value, error = error }));
        }
    }
}
