/*
 * Provides one shared data-access object for RBACMacAuth rows, routing the CommonDao base's table
 * name, column names and conversions between row and entity to MacAuthEntity.
 */
using tallaViaCommon.Common.Dao;
using evteRia.RBAC.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.RBAC.Dao
{
    public class MacAuthDao : CommonDao<MacAuthEntity, RBACMacAuth>
    {
        private MacAuthDao()
        {
        }

        private static object Lock = new object();
        private static MacAuthDao Instance = null;

        public static MacAuthDao GetInstance()
        {
            // Lets calls after the first skip the lock entirely.
            if (Instance == null)
            {
                lock (Lock)
                {
                    // Rechecked once locked, because the outer test can pass for two threads at
                    // once; only one MacAuthDao is ever built.
                    if (Instance == null)
                    {
                        Instance = new MacAuthDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return MacAuthEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return MacAuthEntity.GetTableName();
        }

        protected override MacAuthEntity ToEntity(RBACMacAuth macAuth)
        {
            return new MacAuthEntity(macAuth);
        }

        protected override RBACMacAuth ToOrm(MacAuthEntity macAuth)
        {
            // A null MacAuthEntity throws NullReferenceException at this call.
            return macAuth.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return MacAuthEntity.GetColumnMap().Keys.ToList();
        }
    }
}
