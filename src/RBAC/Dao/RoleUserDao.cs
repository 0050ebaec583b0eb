/*
 * Singleton CommonDao for RoleUserEntity, paired with the RBACRoleUser ORM type. GetInstance
 * lazily builds and then reuses one instance. The overrides feed the base class RoleUserEntity's
 * table name, column map and name lookup, and convert an ORM row into an entity through the
 * entity's constructor and back through its ToOrm.
 */
using tallaViaCommon.Common.Dao;
using evteRia.RBAC.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.RBAC.Dao
{
    public class RoleUserDao : CommonDao<RoleUserEntity, RBACRoleUser>
    {
        /// <summary>
        /// Private constructor: GetInstance is the only way to get an instance.
        /// </summary>
        private RoleUserDao()
        {
        }

        private static object Lock = new object();
        private static RoleUserDao Instance = null;

        /// <summary>
        /// The first null test avoids locking after creation; the second, under the lock, ensures
        /// only one thread constructs the instance.
        /// </summary>
        public static RoleUserDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new RoleUserDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return RoleUserEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return RoleUserEntity.GetTableName();
        }

        protected override RoleUserEntity ToEntity(RBACRoleUser roleUser)
        {
            return new RoleUserEntity(roleUser);
        }

        protected override RBACRoleUser ToOrm(RoleUserEntity roleUser)
        {
            return roleUser.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return RoleUserEntity.GetColumnMap().Keys.ToList();
        }
    }
}
