/*
 * Represents one detail row of an in/out list, linking the list id to a place id and a material id
 * with a finish flag. It converts to and from the ORM class BASEInOutListDetail through
 * EntityPropHelper.CopyProp using GetColumnMap. A third constructor takes a PlaceViewEntity and
 * uses an identity map built from the same keys.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Entity
{
    public class InOutListDetailEntity : ICommonEntity<BASEInOutListDetail>
    {

        private int _id;
        private int _inoutlistid;
        private int _placeid;
        private int _materialid;
        private int _isfinish;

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

        public InOutListDetailEntity() {}

        /// <summary>
        /// The ORM object is the first argument to CopyProp and this the second; ToOrm swaps them.
        /// </summary>
        public InOutListDetailEntity(BASEInOutListDetail place)
        {
            EntityPropHelper<InOutListDetailEntity, BASEInOutListDetail>.CopyProp(place, this, GetColumnMap());
        }

        public BASEInOutListDetail ToOrm()
        {
            var place = new BASEInOutListDetail();
            EntityPropHelper<InOutListDetailEntity, BASEInOutListDetail>.CopyProp(this, place, GetColumnMap());

            return place;
        }

        /// <summary>
        /// Pairs each property name with itself, e.g. "PlaceId" with "PlaceId" rather than
        /// "placeid", so the map passed to CopyProp names properties on both sides instead of
        /// columns. Keys come from a dictionary, so Add never meets a duplicate.
        /// </summary>
        public InOutListDetailEntity(PlaceViewEntity place)
        {
            var fields = GetColumnMap().Keys.ToList();
            var columnMap = new Dictionary<string, string>();
            fields.ForEach(x => columnMap.Add(x, x));

            EntityPropHelper<InOutListDetailEntity, PlaceViewEntity>.CopyProp(place, this, columnMap);
        }

        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>()
            {
                { "Id","id"},
                { "InOutListId","inoutlistid"},
                { "PlaceId","placeid"},
                { "MaterialId","materialid"},
                { "IsFinish","isfinish"}
            };

        }
        /// <summary>
        /// Falls back to the given name when it is not a mapped property, e.g. "IsFinish" gives
        /// "isfinish" and "Foo" gives "Foo"; matching is case-sensitive and the map is rebuilt on
        /// each call.
        /// </summary>
        public static string GetColumnName(string name)
        {
            var dic = GetColumnMap();
            return dic.ContainsKey(name) ? dic[name] : name;
        }
        public static string GetTableName()
        {
            return "[dbo].[BASEInOutListDetail]";
        }
    }
}
