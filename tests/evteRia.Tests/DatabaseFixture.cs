using System;
using System.IO;
using evteRia.ORM;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace evteRia.Tests
{
    /// <summary>
    /// Gives each test class a fresh database made from DbModelCore.sql.
    /// </summary>
    public class DatabaseFixture
    {
        public DatabaseFixture()
        {
            File.Delete(Path.Combine(AppContext.BaseDirectory, "evteRia.Tests.db"));
            using (var db = new DbModelCore())
            {
                db.Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "DbModelCore.sql")));
            }
        }
    }
}
