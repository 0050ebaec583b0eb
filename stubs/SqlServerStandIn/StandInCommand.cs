// SQL Server stand-in: replaces SQL Server (which can't be had here) for Entity Framework 6; runs EF6's T-SQL on a SQLite file.
// This file: the command (rewrites the T-SQL and runs it as a SqliteCommand), its parameter and parameter collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class StandInCommand : DbCommand, ICloneable
    {
        private readonly StandInParameterCollection parameters = new StandInParameterCollection();
        private StandInConnection connection;
        private StandInTransaction transaction;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (StandInConnection)value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (StandInTransaction)value; }
        }

        protected override DbParameterCollection DbParameterCollection => parameters;

        public object Clone()
        {
            StandInCommand copy = new StandInCommand();
            copy.CommandText = CommandText;
            copy.CommandTimeout = CommandTimeout;
            copy.CommandType = CommandType;
            copy.connection = connection;
            copy.transaction = transaction;
            foreach (DbParameter p in parameters)
            {
                copy.parameters.Add(StandInParameter.CopyOf(p));
            }
            return copy;
        }

        /// <summary>
        /// Does nothing in this stub, whereas SqlCommand.Cancel tries to cancel a command that is
        /// running on the server.
        /// </summary>
        public override void Cancel()
        {
        }

        /// <summary>
        /// A no-op in this stub; SqlCommand.Prepare creates a prepared version of the command on
        /// the server.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter() => new StandInParameter();

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand command = ToSqlite())
            {
                return command.ExecuteNonQuery();
            }
        }

        public override object ExecuteScalar()
        {
            using (SqliteCommand command = ToSqlite())
            {
                return command.ExecuteScalar();
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            // The SqliteCommand stays alive with its reader; disposing the reader is enough.
            return new StandInDataReader(ToSqlite().ExecuteReader(behavior & ~CommandBehavior.CloseConnection));
        }

        /// <summary>The rewritten text with the bound values, as a SqliteCommand on the inner connection and transaction.</summary>
        private SqliteCommand ToSqlite()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("The command has no connection.");
            }
            // Only text commands run here, while SqlCommand also runs CommandType.StoredProcedure,
            // which this stub rejects with NotSupportedException.
            if (CommandType != CommandType.Text)
            {
                throw new NotSupportedException("The SQL Server stand-in runs only text commands.");
            }
            SqliteCommand command = connection.Inner.CreateCommand();
            command.CommandText = TSqlRewriter.Rewrite(CommandText);
            command.CommandTimeout = CommandTimeout;
            StandInTransaction tx = transaction ?? connection.CurrentTransaction;
            if (tx != null && tx.Connection == connection)
            {
                command.Transaction = tx.Inner;
            }
            foreach (DbParameter p in parameters)
            {
                string name = p.ParameterName ?? "";
                if (name.Length == 0 || (name[0] != '@' && name[0] != '$' && name[0] != ':'))
                {
                    name = "@" + name;
                }
                // SQLite keeps a decimal bound as text; bound as REAL it compares as a number everywhere.
                object value = p.Value ?? DBNull.Value;
                // A decimal value reaches SQLite as a double, so digits beyond double precision
                // are rounded, whereas SqlCommand sends a decimal parameter as an exact decimal.
                command.Parameters.AddWithValue(name, value is decimal ? (object)(double)(decimal)value : value);
            }
            return command;
        }
    }

    /// <summary>A plain DbParameter.</summary>
    public sealed class StandInParameter : DbParameter
    {
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }

        public override void ResetDbType() => DbType = DbType.String;

        internal static StandInParameter CopyOf(DbParameter p)
        {
            StandInParameter copy = new StandInParameter();
            copy.ParameterName = p.ParameterName;
            copy.DbType = p.DbType;
            copy.Direction = p.Direction;
            copy.IsNullable = p.IsNullable;
            copy.Size = p.Size;
            copy.Precision = p.Precision;
            copy.Scale = p.Scale;
            copy.Value = p.Value;
            return copy;
        }
    }

    /// <summary>A parameter list that takes any DbParameter (SqlParameter included).</summary>
    public sealed class StandInParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> items = new List<DbParameter>();

        public override int Count => items.Count;

        public override object SyncRoot => ((ICollection)items).SyncRoot;

        public override int Add(object value)
        {
            items.Add((DbParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear() => items.Clear();

        public override bool Contains(object value) => items.Contains(value as DbParameter);

        public override bool Contains(string value) => IndexOf(value) >= 0;

        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);

        public override IEnumerator GetEnumerator() => items.GetEnumerator();

        public override int IndexOf(object value) => items.IndexOf(value as DbParameter);

        public override int IndexOf(string parameterName)
        {
            string wanted = (parameterName ?? "").TrimStart('@');
            return items.FindIndex(p => string.Equals((p.ParameterName ?? "").TrimStart('@'), wanted, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value) => items.Insert(index, (DbParameter)value);

        public override void Remove(object value) => items.Remove(value as DbParameter);

        public override void RemoveAt(int index) => items.RemoveAt(index);

        public override void RemoveAt(string parameterName) => RemoveAt(CheckedIndexOf(parameterName));

        protected override DbParameter GetParameter(int index) => items[index];

        protected override DbParameter GetParameter(string parameterName) => items[CheckedIndexOf(parameterName)];

        protected override void SetParameter(int index, DbParameter value) => items[index] = value;

        protected override void SetParameter(string parameterName, DbParameter value) => items[CheckedIndexOf(parameterName)] = value;

        private int CheckedIndexOf(string parameterName)
        {
            int index = IndexOf(parameterName);
            if (index < 0)
            {
                throw new IndexOutOfRangeException("No parameter named " + parameterName + ".");
            }
            return index;
        }
    }
}
