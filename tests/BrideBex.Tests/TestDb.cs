using System;
using System.Data.SqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrideBex.Tests
{
    /// <summary>
    /// Connections to the SQL Server stand-in that scripts/test.sh starts; each database name
    /// is a fresh database made from db/schema.sql on first use.
    /// </summary>
    public static class TestDb
    {
        public static string ConnectionString(string database)
        {
            string port = Environment.GetEnvironmentVariable("SQL_PORT") ?? "14330";
            return "Data Source=127.0.0.1," + port + ";Initial Catalog=" + database + ";User ID=sa;Password=sa";
        }

        public static SqlConnection Open(string database)
        {
            var baglanti = new SqlConnection(ConnectionString(database));
            baglanti.Open();
            return baglanti;
        }
    }
}
