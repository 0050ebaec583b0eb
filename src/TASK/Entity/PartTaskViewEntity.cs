/*
 * Converts a row of the ORM type TASKPartTaskView to and from a flat entity, in the same shape as
 * PartTaskEntity. It shares 24 property names with PartTaskEntity and adds PlaceTypeName, IsLock,
 * PlaceStatus and IsExecute, which the task entity lacks. The constructor and ToOrm both call
 * EntityPropHelper.CopyProp with the map from GetColumnMap; they differ only in which object is
 * the source and which is the target.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System;
using System.Collections.Generic;

namespace evteRia.TASK.Entity
{
    public class PartTaskViewEntity : ICommonEntity<TASKPartTaskView>
    {
        public int Id { set; get; }
        public int ExecutionSequence { set; get; }
        public string SourcePlace { set; get; }
        public string ToPlace { set; get; }
        /// <summary>
        /// Declared as int here, not int? as in PartTaskEntity.
        /// </summary>
        public int Status { set; get; }
        public DateTime UpdateTime { set; get; }
        public DateTime CreateTime { set; get; }
        public int IsCurrent { set; get; }
        public int Priority { set; get; }
        public int IsMoveTask { set; get; }
        public int IsHandled { set; get; }
        public int IsReleased { set; get; }
        public int IsFinished { set; get; }
        public string ProcessCardNumber { set; get; }
        public string MaterialCode { set; get; }
        public string PackageNo { set; get; }
        public string EquipName { set; get; }
        public string TaskNo { set; get; }
        public string SysCode { set; get; }
        public int MainTaskType { set; get; }
        public int FinishTimes { set; get; }
        public int HandleTimes { set; get; }
        public int NextNode { set; get; }
        public string PlaceTypeName { set; get; }
        public int IsLock { set; get; }
        public int PlaceStatus { set; get; }
        public int IsExecute { set; get; }
        public int IsLots { set; get; }
        public PartTaskViewEntity()
        {

        }

        /// <summary>
        /// 把ORM的对象转化成Entity对象的构造函数
        /// </summary>
        /// <param name="task"></param>
        public PartTaskViewEntity(TASKPartTaskView task)
        {
            // The view object is the source and this instance is the target; a new map is built
            // for each call.
            EntityPropHelper<PartTaskViewEntity, TASKPartTaskView>.CopyProp(task, this, GetColumnMap());
        }

        /// <summary>
        /// Holds 28 entries, one per property, and each value is the property name in lower case.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>
            {
                { "Id", "id"},

                { "ExecutionSequence", "executionsequence"},

                { "SourcePlace", "sourceplace"},

                { "ToPlace", "toplace"},

                { "Status", "status"},

                { "UpdateTime", "updatetime"},

                { "CreateTime", "createtime"},

                { "IsCurrent", "iscurrent"},

                { "Priority", "priority"},

                { "IsMoveTask", "ismovetask"},

                { "IsHandled", "ishandled"},

                { "IsReleased", "isreleased"},

                { "IsFinished", "isfinished"},

                { "ProcessCardNumber", "processcardnumber"},

                { "MaterialCode", "materialcode"},

                { "PackageNo", "packageno"},

                { "EquipName", "equipname"},

                { "TaskNo", "taskno"},

                { "SysCode", "syscode"},

                { "MainTaskType", "maintasktype"},

                { "FinishTimes", "finishtimes"},

                { "HandleTimes", "handletimes"},

                { "NextNode", "nextnode"},

                { "PlaceTypeName", "placetypename"},

                { "IsLock", "islock"},

                { "PlaceStatus", "placestatus"},

                { "IsExecute", "isexecute"},

                { "IsLots", "islots"},

            };
        }

        /// <summary>
        /// 把当前的Entity对象转换成ORM对象，属性名和数据库字段一一对应
        /// </summary>
        /// <returns></returns>
        public TASKPartTaskView ToOrm()
        {
            var m = new TASKPartTaskView();
            // This instance is the source and the new view object is the target, the reverse of
            // the constructor.
            EntityPropHelper<PartTaskViewEntity, TASKPartTaskView>.CopyProp(this, m, GetColumnMap());
            return m;
        }

        public static string GetColumnName(string name)
        {
            var columnMap = GetColumnMap();
            // The lookup is case-sensitive with a fallback to the input: "IsLock" gives "islock",
            // while an unknown name is returned unchanged. A null name throws.
            return columnMap.ContainsKey(name) ? columnMap[name] : name;
        }

        public static string GetTableName()
        {
            // Returns the bracket-quoted view name with its schema, for direct use in SQL text.
            return @"[dbo].[TASKPartTaskView]";
        }
    }
}
