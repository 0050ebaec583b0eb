/*
 * Holds one row of the BASEEmptyPlaceView view as a plain object and converts it to and from the
 * ORM class BASEEmptyPlaceView. Both directions call EntityPropHelper.CopyProp with the
 * property-to-column map from GetColumnMap. The constructor that takes the ORM object passes that
 * object first and this second, and ToOrm passes them the other way round. GetColumnName and
 * GetTableName are static lookups for query building, and Materials has no entry in the map.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;

namespace evteRia.BASE.Entity
{
    /// <summary>
    /// Most location and size values are nullable, so a row can leave row/col/layer, dimensions or
    /// position unset, while Id, Status, IsLock and IsExecute always hold an int, which is 0 when
    /// never assigned.
    /// </summary>
    public class EmptyPlaceViewEntity : ICommonEntity<BASEEmptyPlaceView>
    {

        private int _id;
        private string _code;
        private string _placetypename;
        private string _placetyperemark;
        private int? _typeid;
        private int? _row;
        private int? _col;
        private int? _layer;
        private decimal? _width;
        private decimal? _length;
        private decimal? _height;
        private decimal? _maxweight;
        private int? _heightlevel;
        private int? _posx;
        private int? _posy;
        private int? _posz;
        private int _status;
        private int _islock;
        private int _isexecute;
        private int? _voidlabel;
        /// <summary>
        /// Filled by callers, not by the column map; both constructors start it as an empty list.
        /// </summary>
        private List<MaterialViewEntity> _materials;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string PlaceTypeName
        {
            get { return _placetypename; }
            set { _placetypename = value; }
        }

        public string PlaceTypeRemark
        {
            get { return _placetyperemark; }
            set { _placetyperemark = value; }
        }

        public int? TypeId
        {
            get { return _typeid; }
            set { _typeid = value; }
        }

        public int? Row
        {
            get { return _row; }
            set { _row = value; }
        }

        public int? Col
        {
            get { return _col; }
            set { _col = value; }
        }

        public int? Layer
        {
            get { return _layer; }
            set { _layer = value; }
        }

        public decimal? Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public decimal? Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public decimal? Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public decimal? MaxWeight
        {
            get { return _maxweight; }
            set { _maxweight = value; }
        }

        public int? HeightLevel
        {
            get { return _heightlevel; }
            set { _heightlevel = value; }
        }

        public int? Posx
        {
            get { return _posx; }
            set { _posx = value; }
        }

        public int? Posy
        {
            get { return _posy; }
            set { _posy = value; }
        }

        public int? Posz
        {
            get { return _posz; }
            set { _posz = value; }
        }

        public int Status
        {
            get { return _status; }
            set { _status = value; }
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

        public int? VoidLabel
        {
            get { return _voidlabel; }
            set { _voidlabel = value; }
        }

        public List<MaterialViewEntity> Materials
        {
            get { return _materials; }
            set { _materials = value; }
        }

        /// <summary>
        /// Sets up an empty Materials list so callers can add items without a null check.
        /// </summary>
        public EmptyPlaceViewEntity()
        {
            Materials = new List<MaterialViewEntity>();
        }

        /// <summary>
        /// The copy runs first and Materials is assigned afterwards, so whatever Materials held
        /// after CopyProp is replaced by a new empty list.
        /// </summary>
        public EmptyPlaceViewEntity(BASEEmptyPlaceView place)
        {
            EntityPropHelper<EmptyPlaceViewEntity, BASEEmptyPlaceView>.CopyProp(place, this, GetColumnMap());
            Materials = new List<MaterialViewEntity>();
        }

        /// <summary>
        /// Builds a fresh ORM object and hands this entity to CopyProp as the source, reversing the
        /// argument order used by the ORM-taking constructor.
        /// </summary>
        public BASEEmptyPlaceView ToOrm()
        {
            var place = new BASEEmptyPlaceView();
            EntityPropHelper<EmptyPlaceViewEntity, BASEEmptyPlaceView>.CopyProp(this, place, GetColumnMap());

            return place;
        }

        /// <summary>
        /// A new dictionary is built on every call, so a caller that changes the returned map does
        /// not affect later calls; keys are the property names of this class and values are the
        /// lowercase column names.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>()
            {
                { "Id","id"},
                { "PlaceTypeName","placetypename"},
                { "PlaceTypeRemark","placetyperemark"},
                { "Code","code"},
                { "TypeId","typeid"},
                { "Row","row"},
                { "Col","col"},
                { "Layer","layer"},
                { "Width","width"},
                { "Length","length"},
                { "Height","height"},
                { "MaxWeight","maxweight"},
                { "HeightLevel","heightlevel"},
                { "Posx","posx"},
                { "Posy","posy"},
                { "Posz","posz"},
                { "Status","status"},
                { "IsLock","islock"},
                { "IsExecute","isexecute"},
                { "VoidLabel","voidlabel"}
            };

        }
        /// <summary>
        /// Returns the mapped column for a known property name and the input unchanged otherwise,
        /// e.g. "MaxWeight" gives "maxweight" but "Materials" gives "Materials". The Dictionary
        /// lookup is case-sensitive, so "maxWeight" also comes back unchanged, and a null name
        /// makes ContainsKey throw ArgumentNullException. Each call rebuilds the map.
        /// </summary>
        public static string GetColumnName(string name)
        {
            var dic = GetColumnMap();
            return dic.ContainsKey(name) ? dic[name] : name;
        }
        /// <summary>
        /// Schema-qualified name in square brackets, in the form SQL Server uses for identifiers.
        /// </summary>
        public static string GetTableName()
        {
            return "[dbo].[BASEEmptyPlaceView]";
        }
    }
}
