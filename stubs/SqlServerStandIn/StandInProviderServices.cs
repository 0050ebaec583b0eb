// SQL Server stand-in: replaces SQL Server (which can't be had here) for Entity Framework 6; runs EF6's T-SQL on a SQLite file.
// This file: the EF6 provider services; EF6's own SQL Server generator makes the T-SQL, the stand-in command runs it.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.SqlServer;

namespace SqlServerStandIn
{
    /// <summary>
    /// Has EF6's SqlProviderServices build the manifest and the T-SQL, then copies them into a
    /// StandInCommand prototype.
    /// </summary>
    public sealed class StandInProviderServices : DbProviderServices
    {
        public static readonly StandInProviderServices Instance = new StandInProviderServices();

        private StandInProviderServices()
        {
        }

        /// <summary>
        /// The token is fixed, where SqlProviderServices derives it from the server version.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => "2012";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => SqlProviderServices.Instance.GetProviderManifest(manifestToken);

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand sqlCommand = SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            StandInCommand prototype = new StandInCommand();
            prototype.CommandText = sqlCommand.CommandText;
            prototype.CommandType = sqlCommand.CommandType;
            foreach (DbParameter p in sqlCommand.Parameters)
            {
                prototype.Parameters.Add(StandInParameter.CopyOf(p));
            }
            return CreateCommandDefinition(prototype);
        }

        /// <summary>
        /// Always true, where SqlProviderServices checks the server.
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection) => true;

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection) => throw new NotSupportedException("The SQL Server stand-in cannot create a database; create the tables with a script.");

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection) => throw new NotSupportedException("The SQL Server stand-in cannot delete a database.");
    }
}
