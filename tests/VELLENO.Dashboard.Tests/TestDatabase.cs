using System;

namespace VELLENO.Dashboard.Tests
{
    /// <summary>
    /// The local test database, as .ci/run sets it up; the environment settings point elsewhere.
    /// </summary>
    static class TestDatabase
    {
        public static string MySql
        {
            get { return Environment.GetEnvironmentVariable("VELLENO_TEST_MYSQL") ?? "Server=localhost;Database=velleno_test;Uid=velleno;Pwd=velleno_pw"; }
        }

        public static string Odbc
        {
            get { return Environment.GetEnvironmentVariable("VELLENO_TEST_ODBC") ?? "Dsn=velleno_test"; }
        }
    }
}
