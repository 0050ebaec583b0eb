/*
 * Converts RBACMacUser rows to and from a three-field entity with Id, MacAddress and Remark. Both
 * directions copy through the same column map. GetColumnName and GetTableName expose the column
 * and table names that queries need, and they pair with the matching methods on the other RBAC
 * entities.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;

namespace evteRia.RBAC.Entity
{
    public class MacUserEntity : ICommonEntity<RBACMacUser>
    {
        public int Id { get; set; }

        public string MacAddress { get; set; }

        public string Remark { get; set; }

        public MacUserEntity()
        {
        }

        public MacUserEntity(RBACMacUser macUser)
        {
            EntityPropHelper<MacUserEntity, RBACMacUser>.CopyProp(macUser, this, GetColumnMap());
        }

        public RBACMacUser ToOrm()
        {
            RBACMacUser ormObj = new RBACMacUser();
            EntityPropHelper<MacUserEntity, RBACMacUser>.CopyProp(this, ormObj, GetColumnMap());
            return ormObj;
        }

        /// <summary>
        /// Returns a new dictionary each time. Any property left out of this map is not carried by
        /// either the constructor or ToOrm.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                {"Id","id"},
                {"MacAddress","macaddress"},
                {"Remark","remark"}
            };
            return dic;
        }

        /// <summary>
        /// Gives back the input unchanged when it has no mapping. For example, "Remark" maps to
        /// "remark", but "remark" comes back as "remark" only because the lookup misses.
        /// </summary>
        public static string GetColumnName(string name)
        {
            Dictionary<string, string> dic = GetColumnMap();
            return dic.ContainsKey(name) ? dic[name] : name;
        }

        public static string GetTableName()
        {
            return "[dbo].[RBACMacUser]";
        }
    }
}
