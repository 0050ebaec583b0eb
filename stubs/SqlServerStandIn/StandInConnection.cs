// SQL Server stand-in: replaces SQL Server (which can't be had here) for Entity Framework 6; runs EF6's T-SQL on a SQLite file.
// This file: the connection (over a SqliteConnection, "Data Source=<sqlite file>") and the transaction.
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class StandInConnection : DbConnection
    {
        private readonly SqliteConnection inner = new SqliteConnection();

        public StandInConnection()
        {
            // EF6 tracks the state through StateChange ("Unexpected connection state" otherwise).
            inner.StateChange += (sender, e) => OnStateChange(e);
        }

        public StandInConnection(string connectionString) : this()
        {
            ConnectionString = connectionString;
        }

        internal SqliteConnection Inner => inner;

        internal StandInTransaction CurrentTransaction { get; set; }

        public override string ConnectionString
        {
            get { return inner.ConnectionString; }
            // |DataDirectory| as SQL Server connection strings take it: the app's DataDirectory, else its base folder.
            set { inner.ConnectionString = value?.Replace("|DataDirectory|", (AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppContext.BaseDirectory).TrimEnd('/', '\\') + "/"); }
        }

        public override string Database => inner.Database;

        public override string DataSource => inner.DataSource;

        /// <summary>
        /// This is a fixed version string, where SqlConnection reports the version of the connected
        /// server.
        /// </summary>
        public override string ServerVersion => "11.00.0000";

        public override ConnectionState State => inner.State;

        protected override DbProviderFactory DbProviderFactory => StandInFactory.Instance;

        public override void Open() => inner.Open();

        public override void Close()
        {
            CurrentTransaction = null;
            inner.Close();
        }

        public override void ChangeDatabase(string databaseName) => inner.ChangeDatabase(databaseName);

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // Every level except ReadUncommitted opens a Serializable SQLite transaction, unlike
            // SqlConnection, which uses the level asked for; IsolationLevel still reports the
            // requested level.
            IsolationLevel level = isolationLevel == IsolationLevel.ReadUncommitted ? IsolationLevel.ReadUncommitted : IsolationLevel.Serializable;
            CurrentTransaction = new StandInTransaction(this, inner.BeginTransaction(level), isolationLevel);
            return CurrentTransaction;
        }

        protected override DbCommand CreateDbCommand()
        {
            StandInCommand command = new StandInCommand();
            command.Connection = this;
            return command;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CurrentTransaction = null;
                inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public sealed class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection connection;
        private readonly IsolationLevel isolationLevel;

        internal StandInTransaction(StandInConnection connection, SqliteTransaction inner, IsolationLevel isolationLevel)
        {
            this.connection = connection;
            this.isolationLevel = isolationLevel;
            Inner = inner;
        }

        internal SqliteTransaction Inner { get; private set; }

        protected override DbConnection DbConnection => connection;

        public override IsolationLevel IsolationLevel => isolationLevel;

        public override void Commit()
        {
            Inner.Commit();
            Done();
        }

        public override void Rollback()
        {
            Inner.Rollback();
            Done();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
                Done();
            }
            base.Dispose(disposing);
        }

        private void Done()
        {
            if (connection.CurrentTransaction == this)
            {
                connection.CurrentTransaction = null;
            }
        }
    }
}
