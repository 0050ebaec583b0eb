/*
 * Represents the header of an in/out list, with list number, creation time, type name, status,
 * remark and a lots flag, and converts it to and from BASEInOutList through
 * EntityPropHelper.CopyProp with GetColumnMap. A PlaceViewEntity constructor uses an identity map
 * instead. The InOutListDetail collection has no entry in the map, and no constructor initializes
 * it.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Entity
{
    public class InOutListEntity : ICommonEntity<BASEInOutList>
    {

        private int _id;
        private string _listno;
        private DateTime _createtime;
        private string _typename;
        private int _status;
        private string _remark;
        private int _islots;
        /// <summary>
        /// Stays null until a caller assigns it, because no constructor creates the list.
        /// </summary>
        private List<InOutListDetailEntity> _inoutlistdetail;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string ListNo
        {
            get { return _listno; }
            set { _listno = value; }
        }

        /// <summary>
        /// Holds DateTime.MinValue until it is set or copied, since DateTime cannot be null.
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        public string TypeName
        {
            get { return _typename; }
            set { _typename = value; }
        }

        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 是否堆垛
        /// </summary>
        public int IsLots
        {
            get { return _islots; }
            set { _islots = value; }
        }

        public List<InOutListDetailEntity> InOutListDetail
        {
            get { return _inoutlistdetail; }
            set { _inoutlistdetail = value; }
        }

        public InOutListEntity() {}

        /// <summary>
        /// The ORM object is the first argument to CopyProp and this the second; ToOrm uses the
        /// opposite order.
        /// </summary>
        public InOutListEntity(BASEInOutList place)
        {
            EntityPropHelper<InOutListEntity, BASEInOutList>.CopyProp(place, this, GetColumnMap());
        }

        public BASEInOutList ToOrm()
        {
            var place = new BASEInOutList();
            EntityPropHelper<InOutListEntity, BASEInOutList>.CopyProp(this, place, GetColumnMap());

            return place;
        }

        /// <summary>
        /// Maps each property name to itself, e.g. "ListNo" to "ListNo", so CopyProp receives
        /// property names on both sides rather than columns; the keys are distinct, so Add cannot
        /// throw for a duplicate.
        /// </summary>
        public InOutListEntity(PlaceViewEntity place)
        {
            var fields = GetColumnMap().Keys.ToList();
            var columnMap = new Dictionary<string, string>();
            fields.ForEach(x => columnMap.Add(x, x));

            EntityPropHelper<InOutListEntity, PlaceViewEntity>.CopyProp(place, this, columnMap);
        }

        /// <summary>
        /// Built anew on every call; it has seven entries, and InOutListDetail is left out.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>()
            {
                { "Id","id"},
                { "ListNo","listno"},
                { "CreateTime","createtime"},
                { "TypeName","typename"},
                { "Status","status"},
                { "Remark","remark"},
                {"IsLots","islots"}
            };

        }
        /// <summary>
        /// Unknown names pass through unchanged, e.g. "IsLots" gives "islots" while
        /// "InOutListDetail" gives "InOutListDetail"; matching is case-sensitive.
        /// </summary>
        public static string GetColumnName(string name)
        {
            var dic = GetColumnMap();
            return dic.ContainsKey(name) ? dic[name] : name;
        }
        public static string GetTableName()
        {
            return "[dbo].[BASEInOutList]";
        }
    }
}
