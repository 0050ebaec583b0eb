/*
 * Represents one void-label record tied to a place: its own id, the id of the owning place, the
 * void label number, a type flag, and creation and update timestamps. Conversion to and from
 * BASEPlaceVoidLabel runs through EntityPropHelper.CopyProp with GetColumnMap. GetColumnName and
 * GetTableName give query code the column names and the bracketed table name.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System;
using System.Collections.Generic;

namespace evteRia.BASE.Entity
{
    /// <summary>
    /// 货位空单位号实体类
    /// </summary>
    public class PlaceVoidLabelEntity : ICommonEntity<BASEPlaceVoidLabel>
    {
        /// <summary>
        /// 明细Id
        /// </summary>
        private int _id;

        /// <summary>
        /// 母本货位Id
        /// </summary>
        private int _placeId;

        /// <summary>
        /// 空单位号
        /// </summary>
        private int _voidLabel;

        /// <summary>
        /// 是否存入货位 0-是空单位号，1-不是空单位号
        /// </summary>
        private int _type;

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createTime;

        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime _updateTime;

        /// <summary>
        /// 明细Id
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 母本货位Id
        /// </summary>
        public int PlaceId
        {
            // A plain int holding a place's id. Nothing in this class checks that such a place
            // exists.
            get { return _placeId; }
            set { _placeId = value; }
        }

        /// <summary>
        /// 空单位号
        /// </summary>
        public int VoidLabel
        {
            // Non-nullable here, while PlaceViewEntity.VoidLabel is int?, so a null coming from
            // that side has no direct representation in this field.
            get { return _voidLabel; }
            set { _voidLabel = value; }
        }

        /// <summary>
        /// 是否存入货位 0-是空单位号，1-不是空单位号 
        /// </summary>
        public int Type
        {
            // Only 0 and 1 are described for this field, but as an int it accepts any value
            // without a check.
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 创建时间  
        /// </summary>
        public DateTime CreateTime
        {
            // DateTime rather than DateTime?, so an entity built with the parameterless
            // constructor holds default(DateTime) in both timestamps until they are assigned.
            get { return _createTime; }
            set { _createTime = value; }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            // Nothing in this class updates this value on change. A caller must assign UpdateTime
            // before ToOrm if the saved record should reflect the edit.
            get { return _updateTime; }
            set { _updateTime = value; }
        }

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public PlaceVoidLabelEntity() { }

        /// <summary>
        /// 有参构造函数
        /// </summary>
        public PlaceVoidLabelEntity(BASEPlaceVoidLabel label)
        {
            EntityPropHelper<PlaceVoidLabelEntity, BASEPlaceVoidLabel>.CopyProp(label, this, GetColumnMap());
        }

        /// <summary>
        /// 获取E与ORM对应的属性名（键为ORM的属性名，值为DataBase字段名）
        /// </summary>
        /// <returns>E与ORM对应的属性名</returns>
        public static Dictionary<string, string> GetColumnMap()
        {
            // Six entries, one per property, built anew on each call so that callers can change
            // the returned dictionary without side effects.
            return new Dictionary<string, string>
                {
                    { "Id", "id" },
                    { "PlaceId", "placeid" },
                    { "VoidLabel", "voidlabel" },
                    { "Type", "type" },
                    { "CreateTime", "createtime" },
                    { "UpdateTime", "updatetime" }
                };
        }

        /// <summary>
        /// 转换为ORM对象（后续新添加的字段如果需要保存的话，请手动加入GetColumnMap()中）
        /// </summary>
        public BASEPlaceVoidLabel ToOrm()
        {
            BASEPlaceVoidLabel model = new BASEPlaceVoidLabel();
            EntityPropHelper<PlaceVoidLabelEntity, BASEPlaceVoidLabel>.CopyProp(this, model, GetColumnMap());
            return model;
        }

        /// <summary>
        /// 根据实体字段名获取数据库对应的列字段名
        /// </summary>
        /// <param name="name">实体字段名</param>
        /// <returns>数据库对应的列字段名</returns>
        public static string GetColumnName(string name)
        {
            var dic = GetColumnMap();
            // "PlaceId" gives "placeid" and "CreateTime" gives "createtime". Any name not in the
            // map, including an already lower-case one, is returned unchanged.
            return dic.ContainsKey(name) ? dic[name] : name;
        }

        /// <summary>
        /// 获取对应数据库表的名称（带架构名）
        /// </summary>
        /// <returns>表名</returns>
        public static string GetTableName()
        {
            return "[dbo].[BASEPlaceVoidLabel]";
        }
    }
}
