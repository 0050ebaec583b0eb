/*
 * Converts material type records between BASEMaterialType, MaterialTypeViewEntity and this class,
 * using the same pattern as the other entities. Every conversion passes EntityPropHelper.CopyProp
 * a property-name map derived from GetColumnMap. GetColumnName and GetTableName expose that
 * mapping for callers that build queries.
 */
using System.Collections.Generic;
using System.Linq;
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;

namespace evteRia.BASE.Entity
{
    public class MaterialTypeEntity: ICommonEntity<BASEMaterialType>
    {
        private int id;
        private string name;
        private string remark;
        private int type;

        public int Id { get => id; set => id = value; }
        public string Name { get => name;set => name = value; }
        public string Remark { get => remark;set => remark = value; }
        public int Type { get => type;set => type = value; }

        public MaterialTypeEntity() { }

        /// <summary>
        /// Fills this instance from an ORM row through the property-to-column map.
        /// </summary>
        public MaterialTypeEntity(BASEMaterialType type)
        {
            EntityPropHelper<MaterialTypeEntity, BASEMaterialType>.CopyProp(type, this, GetColumnMap());
        }

        /// <summary>
        /// Copies from the view entity using an identity map of this class's own four keys. The
        /// view's extra RefLabel value is not in that map and is not carried over.
        /// </summary>
        public MaterialTypeEntity(MaterialTypeViewEntity type)
        {
            var ownFields = GetColumnMap().Keys.ToList();
            var columnMap = new Dictionary<string, string>();
            ownFields.ForEach(x => columnMap.Add(x, x));
            EntityPropHelper<MaterialTypeEntity, MaterialTypeViewEntity>.CopyProp(type, this, columnMap);
        }

        /// <summary>
        /// Creates a new BASEMaterialType and fills it from this instance through the same map.
        /// </summary>
        public BASEMaterialType ToOrm()
        {
            var result = new BASEMaterialType();
            EntityPropHelper<MaterialTypeEntity, BASEMaterialType>.CopyProp(this, result, GetColumnMap());
            return result;
        }

        /// <summary>
        /// A new dictionary is built per call, so callers may change it freely.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>
            {
                {"Id","id" },
                {"Name","name" },
                {"Remark","remark" },
                { "Type","type" },
            };
        }

        /// <summary>
        /// Returns the mapped column, such as "Type" to "type". An unknown name is returned
        /// unchanged, and the match is case-sensitive.
        /// </summary>
        public static string GetColumnName(string name)
        {
            var columnMap = GetColumnMap();
            return columnMap.ContainsKey(name) ? columnMap[name] : name;
        }

        public static string GetTableName()
        {
            return "[dbo].[BASEMaterialType]";
        }
    }

}
