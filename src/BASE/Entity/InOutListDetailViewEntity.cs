/*
 * Flattens one in/out list detail row together with fields of its list, its material and its
 * place, as read from the BASEInOutListDetailView view. It converts to and from
 * BASEInOutListDetailView through EntityPropHelper.CopyProp with GetColumnMap, and it also offers
 * a PlaceViewEntity constructor that uses an identity map. GetColumnName and GetTableName give
 * static lookups for building queries against the view.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Entity
{
    /// <summary>
    /// Fields follow the view's mixed sources: detail keys first, then list header fields, then
    /// material and place fields.
    /// </summary>
    public class InOutListDetailViewEntity : ICommonEntity<BASEInOutListDetailView>
    {

        private int _id;
        private int _inoutlistid;
        private int _placeid;
        private int _materialid;
        private int _isfinish;
        private string _listno;
        /// <summary>
        /// DateTime is a value type, so this holds DateTime.MinValue until it is set or copied.
        /// </summary>
        private DateTime _createtime;
        private string _typename;
        /// <summary>
        /// Status and PlaceStatus are separate so the list-level status and the place's status can
        /// be carried side by side.
        /// </summary>
        private int _status;
        private string _remark;
        private string _materialcode;
        private string _placecode;
        private int _placestatus;
        private int _islock;
        private int _isexecute;
        private string _classificationsociety;
        private string _serialno;
        /// <summary>
        /// Thick, Wide and Length are strings here, unlike the nullable decimal sizes of
        /// EmptyPlaceViewEntity, so no numeric parsing happens in this class.
        /// </summary>
        private string _thick;
        private string _wide;
        private string _length;
        private int _islots;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int InOutListId
        {
            get { return _inoutlistid; }
            set { _inoutlistid = value; }
        }

        public int PlaceId
        {
            get { return _placeid; }
            set { _placeid = value; }
        }

        public int MaterialId
        {
            get { return _materialid; }
            set { _materialid = value; }
        }

        public int IsFinish
        {
            get { return _isfinish; }
            set { _isfinish = value; }
        }

        public string ListNo
        {
            get { return _listno; }
            set { _listno = value; }
        }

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

        public string MaterialCode
        {
            get { return _materialcode; }
            set { _materialcode = value; }
        }

        public string PlaceCode
        {
            get { return _placecode; }
            set { _placecode = value; }
        }

        public int PlaceStatus
        {
            get { return _placestatus; }
            set { _placestatus = value; }
        }

        public int IsLock
        {
            get { return _islock; }
            set { _islock = value; }
        }

        public int IsExecute
        {
            get { return _isexecute; }
            set { _isexecute = value; }
        }

        public string ClassificationSociety
        {
            get { return _classificationsociety; }
            set { _classificationsociety = value; }
        }

        public string SerialNo
        {
            get { return _serialno; }
            set { _serialno = value; }
        }

        public string Thick
        {
            get { return _thick; }
            set { _thick = value; }
        }

        public string Wide
        {
            get { return _wide; }
            set { _wide = value; }
        }

        public string Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public int IsLots
        {
            get { return _islots; }
            set { _islots = value; }
        }

        public InOutListDetailViewEntity() {}

        /// <summary>
        /// The view object is the first argument to CopyProp and this the second; ToOrm reverses
        /// them.
        /// </summary>
        public InOutListDetailViewEntity(BASEInOutListDetailView place)
        {
            EntityPropHelper<InOutListDetailViewEntity, BASEInOutListDetailView>.CopyProp(place, this, GetColumnMap());
        }

        /// <summary>
        /// Builds a fresh ORM view object and uses this entity as the copy source.
        /// </summary>
        public BASEInOutListDetailView ToOrm()
        {
            var place = new BASEInOutListDetailView();
            EntityPropHelper<InOutListDetailViewEntity, BASEInOutListDetailView>.CopyProp(this, place, GetColumnMap());

            return place;
        }

        /// <summary>
        /// Uses an identity map built from GetColumnMap's keys, e.g. "PlaceCode" to "PlaceCode", so
        /// CopyProp gets property names on both sides rather than the lowercase column names.
        /// </summary>
        public InOutListDetailViewEntity(PlaceViewEntity place)
        {
            var fields = GetColumnMap().Keys.ToList();
            var columnMap = new Dictionary<string, string>();
            fields.ForEach(x => columnMap.Add(x, x));

            EntityPropHelper<InOutListDetailViewEntity, PlaceViewEntity>.CopyProp(place, this, columnMap);
        }

        /// <summary>
        /// A new dictionary is built on every call; the trailing comma after the last entry is
        /// allowed by C# collection initializers.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>()
            {
                { "Id","id"},
                { "InOutListId","inoutlistid"},
                { "PlaceId","placeid"},
                { "MaterialId","materialid"},
                { "IsFinish","isfinish"},
                { "ListNo","listno"},
                { "CreateTime","createtime"},
                { "TypeName","typename"},
                { "Status","status"},
                { "Remark","remark"},
                { "MaterialCode","materialcode"},
                { "PlaceCode","placecode"},
                { "PlaceStatus","placestatus"},
                { "IsLock","islock"},
                { "IsExecute","isexecute"},
                { "ClassificationSociety", "classificationsociety" },
                { "SerialNo", "serialno" },
                { "Thick", "thick" },
                { "Wide", "wide" },
                { "Length", "length" },
                { "IsLots","islots"},
            };

        }
        /// <summary>
        /// Returns the mapped column for a known property and the input unchanged otherwise, e.g.
        /// "SerialNo" gives "serialno" and "Materials" gives "Materials"; the lookup is
        /// case-sensitive.
        /// </summary>
        public static string GetColumnName(string name)
        {
            var dic = GetColumnMap();
            return dic.ContainsKey(name) ? dic[name] : name;
        }
        public static string GetTableName()
        {
            return "[dbo].[BASEInOutListDetailView]";
        }
    }
}
