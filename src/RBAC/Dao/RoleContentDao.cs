/*
 * Singleton data-access object for RoleContentEntity rows, built on CommonDao. GetInstance builds
 * the one instance on first use and returns that same object on every later call. The overrides
 * pass RoleContentEntity's table name, column map and per-name lookup to the base class, and
 * convert between RoleContentEntity and the RBACRoleContent ORM type in each direction.
 */
using tallaViaCommon.Common.Dao;
using evteRia.RBAC.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.RBAC.Dao
{
    public class RoleContentDao : CommonDao<RoleContentEntity, RBACRoleContent>
    {
        /// <summary>
        /// Private constructor: the only instance comes from GetInstance.
        /// </summary>
        private RoleContentDao()
        {
        }

        private static object Lock = new object();
        private static RoleContentDao Instance = null;

        /// <summary>
        /// Double-checked locking: the lock is taken only while no instance exists, and the second
        /// check inside it keeps the constructor to a single call.
        /// </summary>
        public static RoleContentDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new RoleContentDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return RoleContentEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return RoleContentEntity.GetTableName();
        }

        protected override RoleContentEntity ToEntity(RBACRoleContent roleContent)
        {
            return new RoleContentEntity(roleContent);
        }

        protected override RBACRoleContent ToOrm(RoleContentEntity roleContent)
        {
            return roleContent.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return RoleContentEntity.GetColumnMap().Keys.ToList();
        }
    }
}
