/*
 * Converts between the BASEMaterialTypeView ORM type and this class. It follows the material type
 * mapping and adds a RefLabel property. GetColumnMap drives both directions of copying through
 * EntityPropHelper.CopyProp and also backs GetColumnName.
 */
using System.Collections.Generic;
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;

namespace evteRia.BASE.Entity
{
    public class MaterialTypeViewEntity: ICommonEntity<BASEMaterialTypeView>
    {
        private int id;
        private string name;
        private string remark;
        private int type;
        /// <summary>
        /// Holds RefLabel, the one value this view has beyond MaterialTypeEntity.
        /// MaterialTypeEntity's constructor does not copy it.
        /// </summary>
        private int reflabel;

        public int Id { get => id; set => id = value; }
        public string Name { get => name; set => name = value; }
        public string Remark { get => remark; set => remark = value; }
        public int Type { get => type; set => type = value; }
        public int RefLabel { get => reflabel; set => reflabel = value; }

        public MaterialTypeViewEntity() { }

        /// <summary>
        /// Fills this instance from a view row through the column map.
        /// </summary>
        public MaterialTypeViewEntity(BASEMaterialTypeView type)
        {
            EntityPropHelper<MaterialTypeViewEntity, BASEMaterialTypeView>.CopyProp(type, this, GetColumnMap());
        }

        /// <summary>
        /// Builds a new view ORM object from this instance through the same map.
        /// </summary>
        public BASEMaterialTypeView ToOrm()
        {
            var result = new BASEMaterialTypeView();
            EntityPropHelper<MaterialTypeViewEntity, BASEMaterialTypeView>.CopyProp(this, result, GetColumnMap());
            return result;
        }

        /// <summary>
        /// Fresh dictionary per call. Its "RefLabel" key must stay in step with the property of
        /// that name.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>
            {
                {"Id","id" },
                {"Name","name" },
                {"Remark","remark" },
                { "Type","type" },
                { "RefLabel","reflabel" },
            };
        }

        /// <summary>
        /// Maps a property name to its column, for example "RefLabel" to "reflabel". Any name not
        /// in the map, including a differently cased one, is returned as given.
        /// </summary>
        public static string GetColumnName(string name)
        {
            var columnMap = GetColumnMap();
            return columnMap.ContainsKey(name) ? columnMap[name] : name;
        }

        public static string GetTableName()
        {
            // Bracketed, schema-qualified name for building SQL text.
            return "[dbo].[BASEMaterialTypeView]";
        }
    }

}
