/*
 * Holds one row of the place-type view (id, name, remark and the integer RefLabel) and maps it to
 * and from BASEPlaceTypeView. Both directions run through EntityPropHelper.CopyProp using
 * GetColumnMap. GetColumnName and GetTableName expose the same map and the bracketed view name to
 * query code. Unlike PlaceTypeEntity, it carries no PLC IP or point.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;

namespace evteRia.BASE.Entity
{
    /// <summary>
    /// 货位种类视图实体类
    /// </summary>
    public class PlaceTypeViewEntity : ICommonEntity<BASEPlaceTypeView>
    {
        /// <summary>
        /// 种类Id
        /// </summary>
        private int _id;

        /// <summary>
        ///  种类名称
        /// </summary>
        private string _name;

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 货位数量
        /// </summary>
        private int _reflabel;

        /// <summary>
        /// 种类Id
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        ///  种类名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 货位数量
        /// </summary>
        public int RefLabel
        {
            // Non-nullable, so an instance that was never filled reports 0 here rather than a
            // missing value.
            get { return _reflabel; }
            set { _reflabel = value; }
        }

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public PlaceTypeViewEntity() { }

        /// <summary>
        /// 有参构造函数
        /// </summary>
        public PlaceTypeViewEntity(BASEPlaceTypeView type)
        {
            // Fills this instance from the view row through the same four-entry map that ToOrm
            // uses, so both directions pair the same properties.
            EntityPropHelper<PlaceTypeViewEntity, BASEPlaceTypeView>.CopyProp(type, this, GetColumnMap());
        }

        /// <summary>
        /// 转换为ORM对象（后续新添加的字段如果需要保存的话，请手动加入GetColumnMap()中）
        /// </summary>
        public BASEPlaceTypeView ToOrm()
        {
            BASEPlaceTypeView model = new BASEPlaceTypeView();
            EntityPropHelper<PlaceTypeViewEntity, BASEPlaceTypeView>.CopyProp(this, model, GetColumnMap());
            return model;
        }

        /// <summary>
        /// 获取E与ORM对应的属性名（键为ORM的属性名，值为DataBase字段名）
        /// </summary>
        /// <returns>E与ORM对应的属性名</returns>
        public static Dictionary<string, string> GetColumnMap()
        {
            // Four entries, one per property declared here, each mapped to its lower-case column.
            // A new dictionary is returned on every call.
            return new Dictionary<string, string>
                {
                    { "Id", "id" },
                    { "Name", "name" },
                    { "Remark", "remark" },
                    { "RefLabel", "reflabel" }
                };
        }

        /// <summary>
        /// 根据实体字段名获取数据库对应的列字段名
        /// </summary>
        /// <param name="name">实体字段名</param>
        /// <returns>数据库对应的列字段名</returns>
        public static string GetColumnName(string name)
        {
            var dic = GetColumnMap();
            // Unmapped names pass through unchanged. "RefLabel" gives "reflabel", while "reflabel"
            // itself is not a key and is returned as it is.
            return dic.ContainsKey(name) ? dic[name] : name;
        }

        /// <summary>
        /// 获取对应数据库表的名称（带架构名）
        /// </summary>
        /// <returns>表名</returns>
        public static string GetTableName()
        {
            return "[dbo].[BASEPlaceTypeView]";
        }
    }
}
