using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>Each test of a subclass runs on a fresh site database made from the shipped schema.</summary>
    public abstract class SiteDatabase
    {
        protected SiteDatabase()
        {
            string folder = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            WebProvider.Database.Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "site.sql")));
        }
    }
}
