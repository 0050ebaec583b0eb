/*
 * Represents the join between a user and a role, and converts it to and from RBACRoleUser. It
 * follows the same pattern as the other RBAC entities: copy through a column map in both
 * directions, plus static helpers for the column and table names.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;

namespace evteRia.RBAC.Entity
{
    public class RoleUserEntity : ICommonEntity<RBACRoleUser>
    {
        public int Id { get; set; }

        public int UserId { get; set; }

        public int RoleId { get; set; }

        public RoleUserEntity()
        {
        }

        public RoleUserEntity(RBACRoleUser roleUser)
        {
            EntityPropHelper<RoleUserEntity, RBACRoleUser>.CopyProp(roleUser, this, GetColumnMap());
        }

        public RBACRoleUser ToOrm()
        {
            RBACRoleUser ormObj = new RBACRoleUser();
            EntityPropHelper<RoleUserEntity, RBACRoleUser>.CopyProp(this, ormObj, GetColumnMap());
            return ormObj;
        }

        /// <summary>
        /// Every call builds a fresh map. With three entries, every property of the entity is
        /// covered.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                {"Id","id"},
                {"UserId","userid"},
                {"RoleId","roleid"}
            };
            return dic;
        }

        /// <summary>
        /// For example, "UserId" becomes "userid", while an unknown name is returned as it was
        /// given.
        /// </summary>
        public static string GetColumnName(string name)
        {
            Dictionary<string, string> dic = GetColumnMap();
            return dic.ContainsKey(name) ? dic[name] : name;
        }

        public static string GetTableName()
        {
            return "[dbo].[RBACRoleUser]";
        }
    }
}
