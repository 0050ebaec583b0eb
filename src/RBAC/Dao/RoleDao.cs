/*
 * Singleton CommonDao for RoleEntity, mapped to the RBACRole ORM type. One shared instance is
 * created on demand by GetInstance. The table name, column names and name lookups all come from
 * RoleEntity's static members, and the two conversion overrides move data between entity and ORM
 * object.
 */
using tallaViaCommon.Common.Dao;
using evteRia.RBAC.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.RBAC.Dao
{
    public class RoleDao : CommonDao<RoleEntity, RBACRole>
    {
        /// <summary>
        /// Private constructor, so every use of this class shares the GetInstance object.
        /// </summary>
        private RoleDao()
        {
        }

        private static object Lock = new object();
        private static RoleDao Instance = null;

        /// <summary>
        /// Locks only while the instance is still null; the second check keeps two racing threads
        /// from both constructing one.
        /// </summary>
        public static RoleDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new RoleDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return RoleEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return RoleEntity.GetTableName();
        }

        protected override RoleEntity ToEntity(RBACRole role)
        {
            return new RoleEntity(role);
        }

        protected override RBACRole ToOrm(RoleEntity role)
        {
            return role.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return RoleEntity.GetColumnMap().Keys.ToList();
        }
    }
}
