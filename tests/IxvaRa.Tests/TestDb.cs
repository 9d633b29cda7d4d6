/*
 * Each test's constructor gets a new temp folder set as the app domain's DataDirectory, the
 * shipped Schema.sql run against it, and an emptied HttpRuntime.Cache. Both settings are
 * process-wide, which is why the assembly disables parallel test runs.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Web;
using IxvaRa.Data.Profile;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxvaRa.Tests
{
    /// <summary>
    /// A fresh system database from the shipped schema, and an empty cache, for each test.
    /// </summary>
    public abstract class TestDb
    {
        protected TestDb()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ixvara-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir + Path.DirectorySeparatorChar);
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql")));
            // Cached reads from an earlier test would otherwise be served over the new database.
            foreach (DictionaryEntry e in HttpRuntime.Cache)
                HttpRuntime.Cache.Remove((string)e.Key);
        }

        protected static void Sql(string sql)
        {
            // Runs raw SQL text through the CMS helper. Tests pass several statements at once,
            // separated by semicolons.
            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, sql);
        }
    }
}
