/*
 * Links a content item to a role with an integer Value, and converts these links to and from
 * RBACRoleContent rows through one shared column map. ContentService.Delete removes these rows
 * directly before it deletes a content item.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;

namespace evteRia.RBAC.Entity
{
    public class RoleContentEntity : ICommonEntity<RBACRoleContent>
    {
        public int Id { get; set; }

        public int ContentId { get; set; }

        public int RoleId { get; set; }

        public int Value { get; set; }

        public RoleContentEntity()
        {
        }

        public RoleContentEntity(RBACRoleContent roleContent)
        {
            EntityPropHelper<RoleContentEntity, RBACRoleContent>.CopyProp(roleContent, this, GetColumnMap());
        }

        public RBACRoleContent ToOrm()
        {
            RBACRoleContent ormObj = new RBACRoleContent();
            EntityPropHelper<RoleContentEntity, RBACRoleContent>.CopyProp(this, ormObj, GetColumnMap());
            return ormObj;
        }

        /// <summary>
        /// The map is rebuilt on every call. The property names it uses as keys must match the
        /// entity's property names exactly, or CopyProp will not match them.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                {"Id","id"},
                {"ContentId","contentid"},
                {"RoleId","roleid"},
                {"Value","value"}
            };
            return dic;
        }

        /// <summary>
        /// The lookup is case-sensitive because the dictionary uses default comparison. For
        /// example, "RoleId" maps to "roleid", while "roleId" misses and is returned as it was
        /// given.
        /// </summary>
        public static string GetColumnName(string name)
        {
            Dictionary<string, string> dic = GetColumnMap();
            return dic.ContainsKey(name) ? dic[name] : name;
        }

        public static string GetTableName()
        {
            return "[dbo].[RBACRoleContent]";
        }
    }
}
