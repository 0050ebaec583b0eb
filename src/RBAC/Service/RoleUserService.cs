/*
 * Exposes the inherited generic operations for role-user links through one lazily created instance
 * backed by RoleUserDao, and adds no behaviour of its own.
 */
using tallaViaCommon.Common.Service;
using evteRia.ORM;
using evteRia.RBAC.Dao;
using evteRia.RBAC.Entity;

namespace evteRia.RBAC.Service
{
    public class RoleUserService : CommonService<RoleUserEntity, RBACRoleUser, DbModelCore>
    {
        private static object Lock = new object();
        private static RoleUserService Instance = null;

        private RoleUserService() : base(RoleUserDao.GetInstance()) { }

        /// <summary>
        /// The double null test around the lock lets only the first caller construct the instance.
        /// </summary>
        public static RoleUserService GetInstance() {

            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new RoleUserService();
                    }
                }
            }
            return Instance;
        }

    }
}
