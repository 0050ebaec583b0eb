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
            // Removing the file makes each test class start from an empty database; File.Delete
            // does not throw when the file is absent.
            File.Delete(Path.Combine(AppContext.BaseDirectory, "evteRia.Tests.db"));
            using (var db = new DbModelCore())
            {
                // The whole script is sent as one command.
                db.Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "DbModelCore.sql")));
            }
        }
    }

    /// <summary>
    /// Rows that tests add or read straight in the database.
    /// </summary>
    internal static class Rows
    {
        /// <summary>
        /// Each call uses its own context; SaveChanges fills in the generated id on the returned
        /// row.
        /// </summary>
        public static T Add<T>(T row) where T : class
        {
            using (var db = new DbModelCore())
            {
                db.Set<T>().Add(row);
                db.SaveChanges();
                return row;
            }
        }

        public static T Get<T>(Func<DbModelCore, T> query)
        {
            using (var db = new DbModelCore()) return query(db);
        }
    }
}
