/*
 * Singleton CommonDao for UserEntity, paired with the RBACUser ORM type. GetInstance lazily
 * creates one shared instance. The overrides take the table name, column names and name lookups
 * from UserEntity's static members, and convert between UserEntity and RBACUser through the
 * entity's constructor and its ToOrm method.
 */
using tallaViaCommon.Common.Dao;
using evteRia.RBAC.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.RBAC.Dao
{
    public class UserDao : CommonDao<UserEntity, RBACUser>
    {
        /// <summary>
        /// Private constructor: all callers share the object from GetInstance.
        /// </summary>
        private UserDao()
        {
        }

        private static object Lock = new object();
        private static UserDao Instance = null;

        /// <summary>
        /// The lock is entered only before creation; the inner null check keeps construction to one
        /// thread.
        /// </summary>
        public static UserDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new UserDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return UserEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return UserEntity.GetTableName();
        }

        protected override UserEntity ToEntity(RBACUser user)
        {
            return new UserEntity(user);
        }

        protected override RBACUser ToOrm(UserEntity user)
        {
            return user.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return UserEntity.GetColumnMap().Keys.ToList();
        }
    }
}
