/*
 * Holds one TASKMainTask row as an entity and implements ICommonEntity, so it can serve as the
 * entity type of CommonDao. The constructor from the ORM object and ToOrm copy the same seventeen
 * property pairs listed in GetColumnMap through EntityPropHelper. GetColumnName and GetTableName
 * give column and table names for hand-written SQL.
 */
using System;
using System.Collections.Generic;
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;

namespace evteRia.TASK.Entity
{
    /// <summary>
    /// 主任务实体，对应表TASKMainTask
    /// </summary>
    public class MainTaskEntity : ICommonEntity<TASKMainTask>
    {
        public int Id { set; get; }
        public string SysCode { set; get; }
        public string TaskNo { set; get; }
        /// <summary>
        /// SendTime and DecompositionTime are non-nullable, so an entity made with the
        /// parameterless constructor carries DateTime.MinValue in both until they are set.
        /// </summary>
        public DateTime SendTime { set; get; }
        public string SourcePlace { set; get; }
        public string ToPlace { set; get; }
        public string ProcessCardNumber { set; get; }
        public string MaterialCode { set; get; }
        public int Quantity { set; get; }
        /// <summary>
        /// 任务类型  0:入库;1:出库
        /// </summary>
        public int TaskType { set; get; }
        public int Status { set; get; }
        public DateTime DecompositionTime { set; get; }
        public int WipStatus { set; get; }
        public int DecompositionTimes { set; get; }
        public string PackageNo { set; get; }
        public int IsLots { set; get; }
        public int Priority { set; get; }
        public MainTaskEntity()
        {

        }

        /// <summary>
        /// 把ORM的对象转化成Entity对象的构造函数
        /// </summary>
        /// <param name="task"></param>
        public MainTaskEntity(TASKMainTask task)
        {
            // Map keys are read as properties of this class and values as properties of
            // TASKMainTask, copying from the ORM object into this one.
            EntityPropHelper<MainTaskEntity, TASKMainTask>.CopyProp(task, this, GetColumnMap());
        }

        /// <summary>
        /// Every property declared above has exactly one entry here, so a property added later must
        /// also be added to this map, or both conversions ignore it.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>
            {
                { "Id", "id"},

                { "SysCode", "syscode"},

                { "TaskNo", "taskno"},

                { "SendTime", "sendtime"},

                { "SourcePlace", "sourceplace"},

                { "ToPlace", "toplace"},

                { "ProcessCardNumber", "processcardnumber"},

                { "MaterialCode", "materialcode"},

                { "Quantity", "quantity"},

                { "TaskType", "tasktype"},

                { "Status", "status"},

                { "DecompositionTime", "decompositiontime"},

                { "WipStatus", "wipstatus"},

                { "DecompositionTimes", "decompositiontimes"},

                { "PackageNo", "packageno"},

                { "IsLots", "islots"},

                { "Priority", "priority"},

            };
        }

        /// <summary>
        /// 把当前的Entity对象转换成ORM对象，属性名和数据库字段一一对应
        /// </summary>
        /// <returns></returns>
        public TASKMainTask ToOrm()
        {
            // Starts from a new ORM object, so any TASKMainTask property outside the map keeps its
            // default value.
            var m = new TASKMainTask();
            EntityPropHelper<MainTaskEntity, TASKMainTask>.CopyProp(this, m, GetColumnMap());
            return m;
        }

        /// <summary>
        /// "TaskNo" gives "taskno"; a name not in the map comes back as it was passed.
        /// </summary>
        public static string GetColumnName(string name)
        {
            var columnMap = GetColumnMap();
            return columnMap.ContainsKey(name) ? columnMap[name] : name;
        }

        public static string GetTableName()
        {
            // Schema-qualified and bracketed, so it can be placed directly after FROM.
            return @"[dbo].[TASKMainTask]";
        }
    }
}
