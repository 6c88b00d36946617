// Stand-in for the college system's sign-in, which is not part of the hostel module. A session
// that has no Session["UserId"] / Session["LevelId"] gets them from the appSettings
// "SignIn.UserId" and "SignIn.LevelId"; with a setting absent, that value stays unset.
using System;
using System.Configuration;
using System.Web;

namespace SignIn
{
    public class SignInModule : IHttpModule
    {
        public void Init(HttpApplication app)
        {
            app.PostAcquireRequestState += delegate
            {
                var session = app.Context.Session;
                if (session == null) return;
                foreach (string key in new[] { "UserId", "LevelId" })
                    if (session[key] == null && ConfigurationManager.AppSettings["SignIn." + key] != null)
                        session[key] = ConfigurationManager.AppSettings["SignIn." + key];
            };
        }

        public void Dispose() { }
    }
}
