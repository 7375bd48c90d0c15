using System;
using System.Data.SQLite;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>
    /// Each test of a subclass runs on fresh databases made from the shipped schemas
    /// (App_Data/site.sql and HMS.sql), in a new folder that |DataDirectory| names.
    /// </summary>
    public abstract class SiteDatabase
    {
        protected SiteDatabase()
        {
            string folder = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            foreach (string schema in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data"), "*.sql"))
            {
                using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, Path.GetFileNameWithoutExtension(schema) + ".db")))
                using (var command = new SQLiteCommand(File.ReadAllText(schema), connection))
                {
                    connection.Open();
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
