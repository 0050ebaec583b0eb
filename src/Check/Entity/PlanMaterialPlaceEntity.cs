/*
 * Represents one row linking a plan, a material and a place with a quantity, and converts it to
 * and from CheckPlanMaterialPlace by property copying driven by GetColumnMap. PlanMaterialPlaceDao
 * forwards its column, column-list and table lookups to the static methods here.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;

namespace evteRia.Check.Entity
{
    public class PlanMaterialPlaceEntity : ICommonEntity<CheckPlanMaterialPlace>
    {
        public int Id { get; set; } //主键

        public int PlaceId { get; set; } //库位Id

        public int MaterialId { get; set; } //物料Id

        public int PlanId { get; set; } //计划Id

        public int Quantity { get; set; } //物料数量

        public int CheckMaterialId { get; set; } //检查Material的Id

        public int CheckPlaceId { get; set; } //检查Place的Id

        public PlanMaterialPlaceEntity()
        {
        }

        public PlanMaterialPlaceEntity(CheckPlanMaterialPlace planMaterialPlace)
        {
            // Copies from the ORM row into this instance according to the seven mapped pairs, all
            // of them int properties.
            EntityPropHelper<PlanMaterialPlaceEntity, CheckPlanMaterialPlace>.CopyProp(planMaterialPlace, this, GetColumnMap());
        }

        public CheckPlanMaterialPlace ToOrm()
        {
            CheckPlanMaterialPlace f = new CheckPlanMaterialPlace();
            EntityPropHelper<PlanMaterialPlaceEntity, CheckPlanMaterialPlace>.CopyProp(this, f, GetColumnMap());
            return f;
        }

        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>()
            {
                {"Id","id"},
                {"PlaceId","placeid"},
                {"MaterialId","materialid"},
                {"PlanId","planid"},
                {"Quantity","quantity"},
                {"CheckMaterialId","checkmaterialid"},
                {"CheckPlaceId","checkplaceid"}
            };
        }

        public static string GetColumnName(string name)
        {
            // The map is rebuilt on every lookup; a name that is not present, for example
            // "Remark", is passed through unchanged.
            Dictionary<string, string> m_columnMap = GetColumnMap();
            return m_columnMap.ContainsKey(name) ? m_columnMap[name] : name;
        }

        public static string GetTableName()
        {
            // Bracketed, schema-qualified name that can be placed directly into SQL text.
            return "[dbo].[CheckPlanMaterialPlace]";
        }
    }
}
