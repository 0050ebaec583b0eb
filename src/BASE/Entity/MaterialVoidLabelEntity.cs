/*
 * Converts material void-label records between BASEMaterialVoidLabel and this class. The
 * constructor and ToOrm both pass the GetColumnMap dictionary to EntityPropHelper.CopyProp, one
 * for each direction. GetColumnName and GetTableName expose the same names to query-building
 * callers.
 */
using System.Collections.Generic;
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;

namespace evteRia.BASE.Entity
{
    public class MaterialVoidLabelEntity : ICommonEntity<BASEMaterialVoidLabel>
    {
        /// <summary>
        /// All fields are integers, so a new instance holds zero for each until it is filled.
        /// </summary>
        private int id;
        private int materialid;
        private int voidlabel;
        private int quantity;
        private int type;
        private int orderid;

        public int Id { get => id; set => id = value; }
        public int MaterialId { get => materialid; set => materialid = value; }
        public int Voidlabel { get => voidlabel; set => voidlabel = value; }
        public int Quantity { get => quantity; set => quantity = value; }
        public int Type { get => type; set => type = value; }
        public int OrderId { get => orderid; set => orderid = value; }

        public MaterialVoidLabelEntity()
        { }

        /// <summary>
        /// Fills this instance from an ORM row through GetColumnMap.
        /// </summary>
        public MaterialVoidLabelEntity(BASEMaterialVoidLabel material)
        {
            EntityPropHelper<MaterialVoidLabelEntity, BASEMaterialVoidLabel>.CopyProp(material, this, GetColumnMap());
        }

        /// <summary>
        /// Builds a new ORM object from this instance's values through the same map.
        /// </summary>
        public BASEMaterialVoidLabel ToOrm()
        {
            var result = new BASEMaterialVoidLabel();
            EntityPropHelper<MaterialVoidLabelEntity, BASEMaterialVoidLabel>.CopyProp(this, result, GetColumnMap());
            return result;
        }

        /// <summary>
        /// Returns a new dictionary per call, keyed by property name with lowercase column names as
        /// values.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>
            {
                {"Id","id" },
                {"MaterialId","materialid" },
                {"Voidlabel","voidlabel" },
                {"Quantity","quantity" },
                { "Type","type"},
                {"Remark","remark" },
                { "OrderId","orderid"},
            };
        }

        /// <summary>
        /// Looks up the column for a property name, for example "MaterialId" to "materialid".
        /// Unknown or differently cased names pass through unchanged.
        /// </summary>
        public static string GetColumnName(string name)
        {
            var columnMap = GetColumnMap();
            return columnMap.ContainsKey(name) ? columnMap[name] : name;
        }

        public static string GetTableName()
        {
            return "[dbo].[BASEMaterialVoidLabel]";
        }

    }
}
