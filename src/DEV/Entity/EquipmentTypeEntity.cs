/*
 * Converts equipment type records between a business model and the DEVEquipmentType ORM type. The
 * constructor that takes an ORM object and ToOrm both pass the same property-to-column map from
 * GetColumnMap to EntityPropHelper.CopyProp, with source and target reversed. A property added to
 * the class therefore also needs an entry in that map to take part in either direction.
 * GetColumnName and GetTableName offer the same map and the bracketed table name as static
 * lookups.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;
using System.Data.Entity;

namespace evteRia.DEV.Entity
{
    ///<summary>
    /// DEVEquipmentType业务模型
    ///</summary>
    public class EquipmentTypeEntity:ICommonEntity<DEVEquipmentType>
    {
        private int id;
        private string name;
        private string remark;

        public int Id { get => id; set => id = value; }
        public string Name { get => name; set => name = value; }
        public string Remark { get => remark; set => remark = value; }

        #region 领域模型构造
        ///<summary>
        /// DEVEquipmentType领域模型构造
        ///</summary>
        public EquipmentTypeEntity()
        {
        }
        
        ///<summary>
        /// DEVEquipmentType Orm模型转换成业务模型
        ///</summary>
        public EquipmentTypeEntity(DEVEquipmentType type)
        {
            // The ORM object is the copy source and this new instance is the target; ToOrm uses
            // the opposite order with the same map.
            EntityPropHelper<EquipmentTypeEntity, DEVEquipmentType>.CopyProp(type, this, GetColumnMap());
        }
        
        /// <summary>
        /// 将业务模型转换成Orm模型
        /// </summary>
        /// <returns></returns>
        public DEVEquipmentType ToOrm()
        {
            var model = new DEVEquipmentType();
            EntityPropHelper<EquipmentTypeEntity, DEVEquipmentType>.CopyProp(this, model, GetColumnMap());
            return model;
        }
        #endregion
        
        #region 列名映射
        /// <summary>
        /// 获取业务模型属性与Orm对象属性之间的映射关系
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetColumnMap()
        {
            // A new dictionary is built on each call, so a caller that edits the returned map does
            // not change later results.
            return new Dictionary<string, string>()
            {
                  {"Id", "id"}
                , {"Name", "name"}
                , {"Remark", "remark"}
            };
        }

        ///<summary>
        /// 根据业务属性名，获取orm对象列名
        ///</summary>
        public static string GetColumnName(string name)
        {
            var m = GetColumnMap();
            // Unmapped names pass through unchanged, so "Name" gives "name" and "Foo" gives "Foo".
            // The default key lookup is case-sensitive, so "name" is also returned as is.
            return m.ContainsKey(name) ? m[name] : name;
        }
        
        #endregion
        
        #region 获取对应的Orm表名称
        ///<summary>
        /// 获取对应的Orm表名称
        ///</summary>
        public static string GetTableName()
        {
            return "[dbo].[DEVEquipmentType]";
        }
        #endregion
        
    }
}
