/*
 * Singleton data-access object for MacUserEntity rows, built on CommonDao. GetInstance creates the
 * single instance lazily and hands it out afterwards. The overrides give the base class the table
 * name, column names and name lookups from MacUserEntity's static members, and convert between the
 * entity and the RBACMacUser ORM type in each direction.
 */
using tallaViaCommon.Common.Dao;
using evteRia.RBAC.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.RBAC.Dao
{
    public class MacUserDao : CommonDao<MacUserEntity, RBACMacUser>
    {
        /// <summary>
        /// Private, so every caller must go through GetInstance and share one instance.
        /// </summary>
        private MacUserDao()
        {
        }

        private static object Lock = new object();
        private static MacUserDao Instance = null;

        /// <summary>
        /// The outer null check skips the lock once the instance exists; the inner check under the
        /// lock stops two threads that both saw null from each building an instance.
        /// </summary>
        public static MacUserDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MacUserDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return MacUserEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return MacUserEntity.GetTableName();
        }

        protected override MacUserEntity ToEntity(RBACMacUser macUser)
        {
            return new MacUserEntity(macUser);
        }

        protected override RBACMacUser ToOrm(MacUserEntity macUser)
        {
            return macUser.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            // A new list is built from the map's keys on each call.
            return MacUserEntity.GetColumnMap().Keys.ToList();
        }
    }
}
