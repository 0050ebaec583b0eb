/*
 * Holds one plan record and converts it to and from the CheckPlan ORM type by copying properties
 * through EntityPropHelper, using the name map from GetColumnMap. The same map and GetTableName
 * feed PlanDao's column and table lookups.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System;
using System.Collections.Generic;

namespace evteRia.Check.Entity
{
    public class PlanEntity : ICommonEntity<CheckPlan>
    {
        public int Id { get; set; } //主键
        public string PlanNo { get; set; } //计划单号
        public DateTime BeginTime { get; set; } //开始时间
        public DateTime EndTime { get; set; } //结束时间
        public DateTime UpdateTime { get; set; } //更新时间
        public string TypeName { get; set; } //任务种类
        public int Status { get; set; } //审批状态
        public string Remark { get; set; } //备注   
        /// <summary>
        /// PlanMaterialPlace has no entry in GetColumnMap, and neither constructor assigns it
        /// directly.
        /// </summary>
        public List<PlanMaterialPlaceEntity> PlanMaterialPlace { get; set; }

        public PlanEntity()
        {
        }

        public PlanEntity(CheckPlan plan)
        {
            EntityPropHelper<PlanEntity, CheckPlan>.CopyProp(plan, this, GetColumnMap());
        }

        public CheckPlan ToOrm()
        {
            CheckPlan f = new CheckPlan();
            EntityPropHelper<PlanEntity, CheckPlan>.CopyProp(this, f, GetColumnMap());
            return f;
        }

        /// <summary>
        /// A new dictionary is built on each call, so callers can change the result without
        /// affecting later lookups; keys are property names and values are the lowercase column
        /// names.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>()
            {
                {"Id","id"},
                {"PlanNo","planno"},
                {"BeginTime","begintime"},
                {"EndTime","endtime"},
                {"UpdateTime","updatetime"},
                {"TypeName","typename"},
                {"Status","status"},
                {"Remark","remark"}     
            };
        }

        public static string GetColumnName(string name)
        {
            Dictionary<string, string> m_columnMap = GetColumnMap();
            return m_columnMap.ContainsKey(name) ? m_columnMap[name] : name;
        }

        public static string GetTableName()
        {
            return "[dbo].[CheckPlan]";
        }
    }
}
