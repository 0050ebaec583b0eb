/*
 * Converts one part-task record between the ORM type TASKPartTask and a flat entity that has one
 * public property per column. Both directions go through EntityPropHelper.CopyProp with the same
 * name map from GetColumnMap. The constructor that takes a TASKPartTask passes it as the source
 * and itself as the target, and ToOrm reverses those roles on a new TASKPartTask. GetColumnName
 * and GetTableName give the database names for callers that hold property names.
 */
using System;
using System.Collections.Generic;
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;

namespace evteRia.TASK.Entity
{
    public class PartTaskEntity : ICommonEntity<TASKPartTask>
    {
        public int Id { set; get; }
        public int Type { set; get; }
        public int MainTaskId { set; get; }
        public int ExecutionSequence { set; get; }
        public string SourcePlace { set; get; }
        public string ToPlace { set; get; }
        public int SourcePosx { set; get; }
        public int SourcePosy { set; get; }
        public int SourcePosz { set; get; }
        /// <summary>
        /// Status is the only int? property here; PartTaskViewEntity declares its Status as a plain
        /// int.
        /// </summary>
        public int? Status { set; get; }
        public DateTime UpdateTime { set; get; }
        public DateTime CreateTime { set; get; }
        public int EquipId { set; get; }
        public string EquipNode { set; get; }
        public int IsCurrent { set; get; }
        public int VoidLabel { set; get; }
        public int Priority { set; get; }
        public int IsMoveTask { set; get; }
        public int IsHandled { set; get; }
        public int TaskProcessStatus { set; get; }
        public int IsReleased { set; get; }
        public int IsFinished { set; get; }
        public string ProcessCardNumber { set; get; }
        public string PackageNo { set; get; }
        public string MaterialCode { set; get; }
        public int Quantity { set; get; }
        public int SourcePlaceId { set; get; }
        public int ToPlaceId { set; get; }
        public string FromPort { set; get; }
        public string ToPort { set; get; }
        public string EquipName { set; get; }
        public int ToPosx { set; get; }
        public int ToPosy { set; get; }
        public int ToPosz { set; get; }
        public string SysCode { set; get; }
        public string TaskNo { set; get; }
        public int MainTaskType { set; get; }
        public int TargetPlaceId { set; get; }
        public int FinishTimes { set; get; }
        public int HandleTimes { set; get; }
        public int NextNode { set; get; }
        public int IsLots { set; get; }
        public PartTaskEntity()
        {

        }

        /// <summary>
        /// 把ORM的对象转化成Entity对象的构造函数
        /// </summary>
        /// <param name="task"></param>
        public PartTaskEntity(TASKPartTask task)
        {
            // The ORM object is the source and this instance is the target. GetColumnMap builds a
            // new dictionary on each call, so every conversion gets its own copy of the map.
            EntityPropHelper<PartTaskEntity, TASKPartTask>.CopyProp(task, this, GetColumnMap());
        }

        /// <summary>
        /// Keys are property names and values are column names. Each of the 42 properties has an
        /// entry whose value is the property name in lower case, so a property added to the class
        /// needs a matching entry here to stay in step with the map.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>
            {
                { "Id", "id"},

                { "Type", "type"},

                { "MainTaskId", "maintaskid"},

                { "MainTaskType", "maintasktype"},

                { "SysCode", "syscode"},

                { "TaskNo", "taskno"},

                { "ExecutionSequence", "executionsequence"},

                { "SourcePlace", "sourceplace"},

                { "ToPlace", "toplace"},

                { "SourcePlaceId", "sourceplaceid"},

                { "ToPlaceId", "toplaceid"},

                { "SourcePosx", "sourceposx"},

                { "SourcePosy", "sourceposy"},

                { "SourcePosz", "sourceposz"},

                { "ToPosx", "toposx"},

                { "ToPosy", "toposy"},

                { "ToPosz", "toposz"},

                { "Status", "status"},

                { "UpdateTime", "updatetime"},

                { "CreateTime", "createtime"},

                { "EquipId", "equipid"},

                { "EquipName", "equipname"},

                { "EquipNode", "equipnode"},

                { "IsCurrent", "iscurrent"},

                { "VoidLabel", "voidlabel"},

                { "Priority", "priority"},

                { "IsMoveTask", "ismovetask"},

                { "IsHandled", "ishandled"},

                { "TaskProcessStatus", "taskprocessstatus"},

                { "IsReleased", "isreleased"},

                { "IsFinished", "isfinished"},

                { "ProcessCardNumber", "processcardnumber"},

                { "PackageNo", "packageno"},

                { "MaterialCode", "materialcode"},

                { "Quantity", "quantity"},

                { "FromPort", "fromport"},

                { "ToPort", "toport"},

                { "TargetPlaceId", "targetplaceid"},

                { "FinishTimes", "finishtimes"},

                { "HandleTimes", "handletimes"},

                { "NextNode", "nextnode"},

                { "IsLots", "islots"},

            };
        }

        /// <summary>
        /// 把当前的Entity对象转换成ORM对象，属性名和数据库字段一一对应
        /// </summary>
        /// <returns></returns>
        public TASKPartTask ToOrm()
        {
            var m = new TASKPartTask();
            // Here this instance is the source and m is the target, the reverse of the argument
            // order in the constructor.
            EntityPropHelper<PartTaskEntity, TASKPartTask>.CopyProp(this, m, GetColumnMap());
            return m;
        }

        public static string GetColumnName(string name)
        {
            var columnMap = GetColumnMap();
            // The lookup is case-sensitive and falls back to its input. "PackageNo" gives
            // "packageno", but "packageNo" or a name with no entry comes back exactly as passed. A
            // null name throws, because Dictionary.ContainsKey rejects null keys.
            return columnMap.ContainsKey(name) ? columnMap[name] : name;
        }

        public static string GetTableName()
        {
            // The verbatim string is already bracket-quoted and schema-qualified, so it can be
            // placed into SQL text unchanged.
            return @"[dbo].[TASKPartTask]";
        }
    }
}
