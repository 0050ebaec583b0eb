/*
 * Holds one TASKDeviceRunningMode row as an entity and converts it both ways. The constructor that
 * takes the ORM object and ToOrm both copy through EntityPropHelper with the single name map from
 * GetColumnMap. The same map drives GetColumnName, and GetTableName gives the bracketed table name
 * for raw SQL.
 */
using System;
using System.Collections.Generic;
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;

namespace evteRia.TASK.Entity
{
    /// <summary>
    /// 设备运行模式实体，对应表TASKDeviceRunningMode
    /// </summary>
    public class DeviceRunningModeEntity : ICommonEntity<TASKDeviceRunningMode>
    {
        public int Id { set; get; }
        public int Mode { set; get; }
        /// <summary>
        /// A null is copied to the ORM side only if that property accepts null; EntityPropHelper
        /// leaves a plain int target unchanged.
        /// </summary>
        public int? EquipmentId { set; get; }
        public string EquipmentName { set; get; }
        public DateTime UpdateTime { set; get; }
        public DeviceRunningModeEntity()
        {

        }

        /// <summary>
        /// 把ORM的对象转化成Entity对象的构造函数
        /// </summary>
        /// <param name="mode"></param>
        public DeviceRunningModeEntity(TASKDeviceRunningMode mode)
        {
            // A map name missing from either type is skipped silently, so such a property keeps
            // its default.
            EntityPropHelper<DeviceRunningModeEntity, TASKDeviceRunningMode>.CopyProp(mode, this, GetColumnMap());
        }

        /// <summary>
        /// Keys are this class's property names and values are the ORM column names; a new
        /// dictionary is built on every call, so a caller may change it freely.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>
            {
                { "Id", "id"},

                { "Mode", "mode"},

                { "EquipmentId", "equipmentid"},

                { "EquipmentName", "equipmentname"},

                { "UpdateTime", "updatetime"},

            };
        }

        /// <summary>
        /// 把当前的Entity对象转换成ORM对象，属性名和数据库字段一一对应
        /// </summary>
        /// <returns></returns>
        public TASKDeviceRunningMode ToOrm()
        {
            var m = new TASKDeviceRunningMode();
            EntityPropHelper<DeviceRunningModeEntity, TASKDeviceRunningMode>.CopyProp(this, m, GetColumnMap());
            return m;
        }

        /// <summary>
        /// "Mode" gives "mode", while a name not in the map, such as "Foo", comes back unchanged.
        /// </summary>
        public static string GetColumnName(string name)
        {
            var columnMap = GetColumnMap();
            return columnMap.ContainsKey(name) ? columnMap[name] : name;
        }

        public static string GetTableName()
        {
            return @"[dbo].[TASKDeviceRunningMode]";
        }
    }
}
