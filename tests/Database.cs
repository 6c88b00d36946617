/*
 * Gives the tests a PostgreSQL database of their own and a made-up web request. DatabaseFixture
 * creates and loads the database once for the db collection and points DataAccess at it.
 * Web.Context builds an HttpContext whose session holds given values.
 */
using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using Npgsql;
using NsCAPDAL;
using Xunit;

/// <summary>A database of this run's own, made from db/schema.sql and db/sample.sql.</summary>
public class DatabaseFixture : IDisposable
{
    /// <summary>
    /// HOSTEL_TEST_PG overrides the server; the database name is appended later.
    /// </summary>
    readonly string server = Environment.GetEnvironmentVariable("HOSTEL_TEST_PG") ?? "Host=127.0.0.1;Port=55432;Username=postgres";
    readonly string name = "hostel_test_" + System.Diagnostics.Process.GetCurrentProcess().Id;

    public DatabaseFixture()
    {
        string dir = Environment.GetEnvironmentVariable("HOSTEL_DB_DIR") ?? Path.Combine("..", "db");
        Admin("DROP DATABASE IF EXISTS " + name);
        Admin("CREATE DATABASE " + name);
        // From here on, every DataAccess call reaches this database. schema.sql runs before
        // sample.sql, and each file is sent whole as one command.
        DataAccess.ConnectionString = server + ";Database=" + name;
        using (NpgsqlConnection con = DataAccess.Open())
            foreach (string file in new[] { "schema.sql", "sample.sql" })
                new NpgsqlCommand(File.ReadAllText(Path.Combine(dir, file)), con).ExecuteNonQuery();
    }

    /// <summary>
    /// CREATE and DROP DATABASE run from the postgres database, since a database cannot be dropped
    /// while connected to it.
    /// </summary>
    void Admin(string sql)
    {
        using (NpgsqlConnection con = new NpgsqlConnection(server + ";Database=postgres"))
        {
            con.Open();
            new NpgsqlCommand(sql, con).ExecuteNonQuery();
        }
    }

    public void Dispose()
    {
        // Pooled connections to the test database stay open, so clearing them lets the drop
        // succeed.
        NpgsqlConnection.ClearAllPools();
        Admin("DROP DATABASE IF EXISTS " + name);
    }
}

/// <summary>
/// Classes marked [Collection("db")] share one fixture, and xUnit runs them one after another.
/// </summary>
[CollectionDefinition("db")]
public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }

/// <summary>
/// An HttpContext with a session holding the given pairs, as the sign-in leaves it. A page object
/// keeps the context it first sees: make a new one after this.
/// </summary>
public static class Web
{
    public static HttpContext Context(params object[] sessionPairs)
    {
        AppDomain.CurrentDomain.SetData(".appVPath", "/");
        AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
        HttpContext context = new HttpContext(new HttpRequest("page.aspx", "http://127.0.0.1/Hostel/page.aspx", ""), new HttpResponse(new StringWriter()));
        SessionStateItemCollection items = new SessionStateItemCollection();
        // Keys and values alternate, and an odd last key is ignored.
        for (int i = 0; i + 1 < sessionPairs.Length; i += 2)
            items[(string)sessionPairs[i]] = sessionPairs[i + 1];
        HttpSessionStateContainer session = new HttpSessionStateContainer("test", items,
            new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
        SessionStateUtility.AddHttpSessionStateToContext(context, session);
        HttpContext.Current = context;
        return context;
    }
}
