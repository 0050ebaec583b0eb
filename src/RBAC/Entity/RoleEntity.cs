/*
 * Carries a role record, including who created it and when, and converts it to and from RBACRole
 * through the column map. The constructor and ToOrm mirror each other, so a round trip preserves
 * every mapped field. UserEntity holds a list of these for the user's roles.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;

namespace evteRia.RBAC.Entity
{
    public class RoleEntity : ICommonEntity<RBACRole>
    {
        public int Id { get; set; }

        public string RoleName { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// CreateTime is a non-nullable DateTime. A RoleEntity built with the parameterless
        /// constructor therefore has DateTime.MinValue here until it is assigned.
        /// </summary>
        public System.DateTime CreateTime { get; set; }

        public string CreatePerson { get; set; }

        public RoleEntity()
        {
        }

        public RoleEntity(RBACRole role)
        {
            EntityPropHelper<RoleEntity, RBACRole>.CopyProp(role, this, GetColumnMap());
        }

        public RBACRole ToOrm()
        {
            RBACRole ormObj = new RBACRole();
            EntityPropHelper<RoleEntity, RBACRole>.CopyProp(this, ormObj, GetColumnMap());
            return ormObj;
        }

        /// <summary>
        /// All five properties of the entity appear in this map, so the constructor and ToOrm copy
        /// the whole entity.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                {"Id","id"},
                {"RoleName","rolename"},
                {"Remark","remark"},
                {"CreateTime","createtime"},
                {"CreatePerson","createperson"}
            };
            return dic;
        }

        /// <summary>
        /// Callers can pass property names and get back column names. Any name the map does not
        /// know, including one that is already a column name, is returned unchanged.
        /// </summary>
        public static string GetColumnName(string name)
        {
            Dictionary<string, string> dic = GetColumnMap();
            return dic.ContainsKey(name) ? dic[name] : name;
        }

        public static string GetTableName()
        {
            return "[dbo].[RBACRole]";
        }
    }
}
