/*
 * Converts place-material link records between BASEPlaceMaterial and this class. Each link pairs a
 * place id with a material id and has two optional timestamps. Both directions of copying pass
 * GetColumnMap to EntityPropHelper.CopyProp, and GetColumnName and GetTableName reuse that map for
 * query-building callers.
 */
using System.Collections.Generic;
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;

namespace evteRia.BASE.Entity
{
    public class PlaceMaterialEntity : ICommonEntity<BASEPlaceMaterial>
    {
        private int id;
        private int placeid;
        private int materialid;
        /// <summary>
        /// The timestamps are nullable, so a record can exist without a create or update time. Only
        /// the ids default to zero.
        /// </summary>
        private System.DateTime? createtime;
        private System.DateTime? updatetime;

        public int Id { get => id; set => id = value; }
        public int PlaceId { get => placeid; set => placeid = value; }
        public int MaterialId { get => materialid; set => materialid = value; }
        public System.DateTime? CreateTime { get => createtime; set => createtime = value; }
        public System.DateTime? UpdateTime { get => updatetime; set => updatetime = value; }

        public PlaceMaterialEntity()
        { }

        /// <summary>
        /// Fills this instance from an ORM row through the property-to-column map.
        /// </summary>
        public PlaceMaterialEntity(BASEPlaceMaterial place)
        {
            EntityPropHelper<PlaceMaterialEntity, BASEPlaceMaterial>.CopyProp(place, this, GetColumnMap());
        }

        /// <summary>
        /// Creates a new ORM object and fills it from this instance through the same map.
        /// </summary>
        public BASEPlaceMaterial ToOrm()
        {
            var result = new BASEPlaceMaterial();
            EntityPropHelper<PlaceMaterialEntity, BASEPlaceMaterial>.CopyProp(this, result, GetColumnMap());
            return result;
        }

        /// <summary>
        /// Fresh dictionary per call, so caller edits do not leak into later lookups.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>
            {
                {"Id","id" },
                {"PlaceId","placeid" },
                {"MaterialId","materialid" },
                {"CreateTime","createtime" },
                {"UpdateTime","updatetime" },
            };
        }

        /// <summary>
        /// Returns the mapped column, such as "UpdateTime" to "updatetime". Any name not in the map
        /// comes back unchanged.
        /// </summary>
        public static string GetColumnName(string name)
        {
            var columnMap = GetColumnMap();
            return columnMap.ContainsKey(name) ? columnMap[name] : name;
        }

        /// <summary>
        /// Bracketed, schema-qualified table name for SQL text.
        /// </summary>
        public static string GetTableName()
        {
            return "[dbo].[BASEPlaceMaterial]";
        }

    }
}
