/*
 * Holds one place-type record (id, name, remark, PLC IP and point) and converts it to and from the
 * BASEPlaceType ORM object. Both directions call EntityPropHelper.CopyProp with the dictionary
 * from GetColumnMap, so that map is the one list pairing properties between the two objects.
 * GetColumnName and GetTableName let query-building code turn a property name into a column name
 * and find the bracketed table.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;

namespace evteRia.BASE.Entity
{
    /// <summary>
    /// 货位种类实体类
    /// </summary>
    public class PlaceTypeEntity : ICommonEntity<BASEPlaceType>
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
        /// PLC的Ip地址
        /// </summary>
        private string _ip;

        /// <summary>
        /// PLC的点位
        /// </summary>
        private string _point;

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
        /// PLC的Ip地址
        /// </summary>
        public string Ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        /// <summary>
        /// PLC的点位
        /// </summary>
        public string Point
        {
            get { return _point; }
            set { _point = value; }
        }

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public PlaceTypeEntity() { }

        /// <summary>
        /// 有参构造函数
        /// </summary>
        public PlaceTypeEntity(BASEPlaceType type)
        {
            // Fields start at their defaults (0 for Id, null for the strings) and are then filled
            // from the ORM object by the helper, using the same map that ToOrm uses.
            EntityPropHelper<PlaceTypeEntity, BASEPlaceType>.CopyProp(type, this, GetColumnMap());
        }

        /// <summary>
        /// 转换为ORM对象（后续新添加的字段如果需要保存的话，请手动加入GetColumnMap()中）
        /// </summary>
        public BASEPlaceType ToOrm()
        {
            // A fresh ORM object is built on each call, and every property is an int or a string.
            // Setting properties on the returned model therefore leaves this entity's values as
            // they were.
            BASEPlaceType model = new BASEPlaceType();
            EntityPropHelper<PlaceTypeEntity, BASEPlaceType>.CopyProp(this, model, GetColumnMap());
            return model;
        }

        /// <summary>
        /// 获取E与ORM对应的属性名（键为ORM的属性名，值为DataBase字段名）
        /// </summary>
        /// <returns>E与ORM对应的属性名</returns>
        public static Dictionary<string, string> GetColumnMap()
        {
            // Built anew on every call, so a caller that changes the returned dictionary cannot
            // affect later lookups. Each column name is the property name in lower case.
            return new Dictionary<string, string>
                {
                    { "Id", "id" },
                    { "Name", "name" },
                    { "Remark", "remark" },
                    { "Ip", "ip" },
                    { "Point", "point" }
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
            // Falls back to the input when it is not a key. "Ip" gives "ip", but "IP" or "Foo"
            // comes back unchanged because the default lookup is case-sensitive. A null name makes
            // ContainsKey throw ArgumentNullException.
            return dic.ContainsKey(name) ? dic[name] : name;
        }

        /// <summary>
        /// 获取对应数据库表的名称（带架构名）
        /// </summary>
        /// <returns>表名</returns>
        public static string GetTableName()
        {
            return "[dbo].[BASEPlaceType]";
        }
    }
}
