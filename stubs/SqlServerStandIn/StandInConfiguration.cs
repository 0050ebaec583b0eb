// SQL Server stand-in: replaces SQL Server (which can't be had here) for Entity Framework 6; runs EF6's T-SQL on a SQLite file.
// This file: the EF6 code configuration that registers the provider invariant name "SqlServerStandIn", and its DbProviderFactory.
using System.Data.Common;
using System.Data.Entity;

namespace SqlServerStandIn
{
    /// <summary>
    /// Selected by app.config: &lt;entityFramework codeConfigurationType="SqlServerStandIn.StandInConfiguration, SqlServerStandIn"&gt;,
    /// or in code by DbConfiguration.SetConfiguration(new StandInConfiguration()) before the first DbContext is used.
    /// </summary>
    public class StandInConfiguration : DbConfiguration
    {
        public const string InvariantName = "SqlServerStandIn";

        public StandInConfiguration()
        {
            Register();
            SetProviderFactory(InvariantName, StandInFactory.Instance);
            SetProviderServices(InvariantName, StandInProviderServices.Instance);
        }

        /// <summary>Registers the factory with System.Data.Common.DbProviderFactories (done by the constructor too).</summary>
        public static void Register() => DbProviderFactories.RegisterFactory(InvariantName, StandInFactory.Instance);
    }

    /// <summary>The ADO.NET factory of the stand-in.</summary>
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        private StandInFactory()
        {
        }

        /// <summary>
        /// Other members keep DbProviderFactory defaults: CreateCommandBuilder gives null here,
        /// unlike SqlClientFactory.
        /// </summary>
        public override DbConnection CreateConnection() => new StandInConnection();

        public override DbCommand CreateCommand() => new StandInCommand();

        public override DbParameter CreateParameter() => new StandInParameter();
    }
}
