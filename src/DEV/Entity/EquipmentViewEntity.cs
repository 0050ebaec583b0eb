/*
 * Holds a flattened equipment record that places TypeId, TypeName and TypeRemark beside the
 * equipment's own fields. It converts that record to and from the DEVEquipmentView ORM type. Both
 * directions hand the thirteen-entry map from GetColumnMap to EntityPropHelper.CopyProp with
 * source and target swapped, so any new property needs a matching map entry. GetColumnName and
 * GetTableName give static access to the same map and to the bracketed view name.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;
using System.Data.Entity;

namespace evteRia.DEV.Entity
{
    ///<summary>
    /// DEVEquipmentView业务模型
    ///</summary>
    public class EquipmentViewEntity:ICommonEntity<DEVEquipmentView>
    {
        private int id;
        private string equipid;
        private string equipname;
        private string serverip;
        /// <summary>
        /// Ports, like the IP fields, are kept as strings, so this class enforces no numeric range
        /// or address format on them.
        /// </summary>
        private string serverport;
        private string localip;
        private string localport;
        private int typeid;
        private string area;
        /// <summary>
        /// Plain int with no range check here; EquipmentService.ChangeStatus sets the same-named
        /// column in bulk on DEVEquipment rows.
        /// </summary>
        private int status;
        private string displayname;
        private string typeremark;
        private string typename;

        public int Id { get => id; set => id = value; }
        public string EquipId { get => equipid; set => equipid = value; }
        public string EquipName { get => equipname; set => equipname = value; }
        public string ServerIp { get => serverip; set => serverip = value; }
        public string ServerPort { get => serverport; set => serverport = value; }
        public string LocalIp { get => localip; set => localip = value; }
        public string LocalPort { get => localport; set => localport = value; }
        public int TypeId { get => typeid; set => typeid = value; }
        public string Area { get => area; set => area = value; }
        public int Status { get => status; set => status = value; }
        public string DisplayName { get => displayname; set => displayname = value; }
        public string TypeRemark { get => typeremark; set => typeremark = value; }
        public string TypeName { get => typename; set => typename = value; }

        #region 领域模型构造
        ///<summary>
        /// DEVEquipmentView领域模型构造
        ///</summary>
        public EquipmentViewEntity()
        {
        }
        
        ///<summary>
        /// DEVEquipmentView Orm模型转换成业务模型
        ///</summary>
        public EquipmentViewEntity(DEVEquipmentView equipment)
        {
            // The ORM row is the copy source and this instance the target, driven by the same map
            // that ToOrm uses.
            EntityPropHelper<EquipmentViewEntity, DEVEquipmentView>.CopyProp(equipment, this, GetColumnMap());
        }
        
        /// <summary>
        /// 将业务模型转换成Orm模型
        /// </summary>
        /// <returns></returns>
        public DEVEquipmentView ToOrm()
        {
            var model = new DEVEquipmentView();
            EntityPropHelper<EquipmentViewEntity, DEVEquipmentView>.CopyProp(this, model, GetColumnMap());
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
            // Keys are the PascalCase properties of this class and values the lower-case ORM
            // members they pair with; a new map is built on every call.
            return new Dictionary<string, string>()
            {
                  {"Id", "id"}
                , {"EquipId", "equipid"}
                , {"EquipName", "equipname"}
                , {"ServerIp", "serverip"}
                , {"ServerPort", "serverport"}
                , {"LocalIp", "localip"}
                , {"LocalPort", "localport"}
                , {"TypeId", "typeid"}
                , {"Area", "area"}
                , {"Status", "status"}
                , {"DisplayName", "displayname"}
                , {"TypeRemark", "typeremark"}
                , {"TypeName", "typename"}
            };
        }

        ///<summary>
        /// 根据业务属性名，获取orm对象列名
        ///</summary>
        public static string GetColumnName(string name)
        {
            var m = GetColumnMap();
            // "ServerIp" gives "serverip", whereas a name outside the thirteen keys, or one
            // differing only in case, is returned unchanged.
            return m.ContainsKey(name) ? m[name] : name;
        }
        
        #endregion
        
        #region 获取对应的Orm表名称
        ///<summary>
        /// 获取对应的Orm表名称
        ///</summary>
        public static string GetTableName()
        {
            // The schema and view name are both bracketed, so the string can go straight into SQL
            // text.
            return "[dbo].[DEVEquipmentView]";
        }
        #endregion
        
    }
}
