using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace NsCAPDAL
{
    /// <summary>
    /// The one way the data layer reaches PostgreSQL. Values are always bound as parameters:
    /// the n-th argument after the SQL text is @p0, @p1, ... in that text.
    /// </summary>
    public static class DataAccess
    {
        /// <summary>Web.config's "CAPConnection" unless set before first use.</summary>
        public static string ConnectionString = ConfigurationManager.ConnectionStrings["CAPConnection"] != null
            ? ConfigurationManager.ConnectionStrings["CAPConnection"].ConnectionString : null;

        public static NpgsqlConnection Open()
        {
            NpgsqlConnection con = new NpgsqlConnection(ConnectionString);
            con.Open();
            return con;
        }

        public static NpgsqlCommand Command(NpgsqlConnection con, string sql, params object[] args)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>A command that runs inside the transaction, on its connection.</summary>
        public static NpgsqlCommand Command(NpgsqlTransaction tran, string sql, params object[] args)
        {
            NpgsqlCommand cmd = Command(tran.Connection, sql, args);
            cmd.Transaction = tran;
            return cmd;
        }

        /// <summary>Every result set of the SQL, one table each.</summary>
        public static DataSet Tables(string sql, params object[] args)
        {
            using (NpgsqlConnection con = Open())
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(Command(con, sql, args)))
            {
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
        }

        public static DataTable Table(string sql, params object[] args)
        {
            return Tables(sql, args).Tables[0];
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (NpgsqlConnection con = Open())
                return Command(con, sql, args).ExecuteScalar();
        }

        public static int Execute(string sql, params object[] args)
        {
            using (NpgsqlConnection con = Open())
                return Command(con, sql, args).ExecuteNonQuery();
        }
    }
}
