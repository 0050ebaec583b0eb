/*
 * Converts rows of the DEVEquipmentTypeView ORM type to and from a business model that holds the
 * equipment type fields plus RefLabel. Both conversion directions hand the map from GetColumnMap
 * to EntityPropHelper.CopyProp, so the four map entries decide which members are carried over.
 * GetColumnName answers single-property lookups against that same map. GetTableName gives the
 * bracketed view name that serves as the table name.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;
using System.Data.Entity;

namespace evteRia.DEV.Entity
{
    ///<summary>
    /// DEVEquipmentTypeView业务模型
    ///</summary>
    public class EquipmentTypeViewEntity:ICommonEntity<DEVEquipmentTypeView>
    {
        private int id;
        private string name;
        private string remark;
        /// <summary>
        /// Being an int, it reads 0 on an instance made with the parameterless constructor until it
        /// is set or copied in.
        /// </summary>
        private int reflabel;

        public int Id { get => id; set => id = value; }
        public string Name { get => name; set => name = value; }
        public string Remark { get => remark; set => remark = value; }
        public int RefLabel { get => reflabel; set => reflabel = value; }

        #region 领域模型构造
        ///<summary>
        /// DEVEquipmentTypeView领域模型构造
        ///</summary>
        public EquipmentTypeViewEntity()
        {
        }
        
        ///<summary>
        /// DEVEquipmentTypeView Orm模型转换成业务模型
        ///</summary>
        public EquipmentTypeViewEntity(DEVEquipmentTypeView type)
        {
            // The ORM view row is the source and this instance the target, using the same map that
            // ToOrm uses in reverse.
            EntityPropHelper<EquipmentTypeViewEntity, DEVEquipmentTypeView>.CopyProp(type, this, GetColumnMap());
        }
        
        /// <summary>
        /// 将业务模型转换成Orm模型
        /// </summary>
        /// <returns></returns>
        public DEVEquipmentTypeView ToOrm()
        {
            var model = new DEVEquipmentTypeView();
            // A fresh ORM object is filled on every call, so later edits to the returned object do
            // not flow back into this instance.
            EntityPropHelper<EquipmentTypeViewEntity, DEVEquipmentTypeView>.CopyProp(this, model, GetColumnMap());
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
            // A new dictionary is built per call; each key is a property here and each value is
            // the lower-case ORM member it pairs with.
            return new Dictionary<string, string>()
            {
                  {"Id", "id"}
                , {"Name", "name"}
                , {"Remark", "remark"}
                , {"RefLabel", "reflabel"}
            };
        }

        ///<summary>
        /// 根据业务属性名，获取orm对象列名
        ///</summary>
        public static string GetColumnName(string name)
        {
            var m = GetColumnMap();
            // "RefLabel" maps to "reflabel", while a name outside the four keys, such as
            // "RefLabel2", is returned unchanged.
            return m.ContainsKey(name) ? m[name] : name;
        }
        
        #endregion
        
        #region 获取对应的Orm表名称
        ///<summary>
        /// 获取对应的Orm表名称
        ///</summary>
        public static string GetTableName()
        {
            return "[dbo].[DEVEquipmentTypeView]";
        }
        #endregion
        
    }
}
