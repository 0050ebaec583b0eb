/*
 * Adapts RBACMacAuth rows to a plain entity and back, using one property-to-column map for both
 * directions. Both the row-based constructor and ToOrm pass GetColumnMap to
 * EntityPropHelper.CopyProp, so a property becomes persistable only once it has an entry in that
 * map. GetColumnName and GetTableName supply the SQL Server names, which let callers build queries
 * against the RBACMacAuth table.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;

namespace evteRia.RBAC.Entity
{
    public class MacAuthEntity : ICommonEntity<RBACMacAuth>
    {
        public int Id { get; set; }

        public string MacAddress { get; set; }

        public string ContentCode { get; set; }

        public string ContentName { get; set; }

        public int AuthValue { get; set; }

        public int ContentId { get; set; }

        public int MacUserId { get; set; }

        public MacAuthEntity()
        {
        }

        public MacAuthEntity(RBACMacAuth macAuth)
        {
            EntityPropHelper<MacAuthEntity, RBACMacAuth>.CopyProp(macAuth, this, GetColumnMap());
        }

        public RBACMacAuth ToOrm()
        {
            RBACMacAuth ormObj = new RBACMacAuth();
            EntityPropHelper<MacAuthEntity, RBACMacAuth>.CopyProp(this, ormObj, GetColumnMap());
            return ormObj;
        }

        /// <summary>
        /// Builds a new dictionary on every call, so a caller can change the result without
        /// affecting other callers. Keys are the property names and values are the lowercase column
        /// names.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                {"Id","id"},
                {"MacAddress","macaddress"},
                {"ContentCode","contentcode"},
                {"ContentName","contentname"},
                {"AuthValue","authvalue"},
                {"ContentId","contentid"},
                {"MacUserId","macuserid"}
            };
            return dic;
        }

        /// <summary>
        /// Falls back to the name that was passed in when there is no mapping. For example,
        /// "AuthValue" gives "authvalue", and an unmapped "Foo" is returned as "Foo".
        /// </summary>
        public static string GetColumnName(string name)
        {
            Dictionary<string, string> dic = GetColumnMap();
            return dic.ContainsKey(name) ? dic[name] : name;
        }

        public static string GetTableName()
        {
            return "[dbo].[RBACMacAuth]";
        }
    }
}
