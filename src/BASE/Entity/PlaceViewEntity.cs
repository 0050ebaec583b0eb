/*
 * Carries one row of the place view: a place's code, its grid position (row, column, layer), size
 * and weight limits, XYZ coordinates, status and lock/execute flags, its void label, PLC IP and
 * point, and the name and remark of its type. It converts to and from BASEPlaceView by passing
 * GetColumnMap to EntityPropHelper.CopyProp, so the map ties each of the 22 properties to its ORM
 * counterpart. GetColumnName and GetTableName give query code the same map and the bracketed view
 * name.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;

namespace evteRia.BASE.Entity
{
    /// <summary>
    /// 货位实体类
    /// </summary>
    public class PlaceViewEntity : ICommonEntity<BASEPlaceView>
    {
        /// <summary>
        /// 货位Id
        /// </summary>
        private int _id;

        /// <summary>
        /// 货位编号
        /// </summary>
        private string _code;

        /// <summary>
        /// 种类名称
        /// </summary>
        private string _placetypename;

        /// <summary>
        /// 种类备注
        /// </summary>
        private string _placetyperemark;

        /// <summary>
        /// 种类Id
        /// </summary>
        private int? _typeId;

        /// <summary>
        /// 行
        /// </summary>
        private int? _row;

        /// <summary>
        /// 列
        /// </summary>
        private int? _col;

        /// <summary>
        /// 层
        /// </summary>
        private int? _layer;

        /// <summary>
        /// 宽度
        /// </summary>
        private decimal? _width;

        /// <summary>
        /// 长度
        /// </summary>
        private decimal? _length;

        /// <summary>
        /// 高度
        /// </summary>
        private decimal? _height;

        /// <summary>
        /// 最大承重
        /// </summary>
        private decimal? _maxweight; 

        /// <summary>
        /// 最大高度层级
        /// </summary>
        private int? _heightlevel;

        /// <summary>
        /// X轴坐标
        /// </summary>
        private int? _posx;

        /// <summary>
        /// Y轴坐标
        /// </summary>
        private int? _posy;

        /// <summary>
        /// Z轴坐标
        /// </summary>
        private int? _posz;

        /// <summary>
        /// 货位状态
        /// </summary>
        private int _status;

        /// <summary>
        /// 是否锁定
        /// </summary>
        private int _islock;

        /// <summary>
        /// 是否执行
        /// </summary>
        private int _isexecute;

        /// <summary>
        /// 空单位号
        /// </summary>
        private int? _voidlabel;

        /// <summary>
        /// PLC的Ip地址
        /// </summary>
        private string _ip;

        /// <summary>
        /// PLC的点位
        /// </summary>
        private string _point;

        /// <summary>
        /// 货位Id
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 货位编号
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// 种类名称
        /// </summary>
        public string PlaceTypeName
        {
            // PlaceTypeName and PlaceTypeRemark are plain strings with their own columns in the
            // map. Nothing in this class ties them to TypeId.
            get { return _placetypename; }
            set { _placetypename = value; }
        }

        /// <summary>
        /// 种类备注
        /// </summary>
        public string PlaceTypeRemark
        {
            get { return _placetyperemark; }
            set { _placetyperemark = value; }
        }

        /// <summary>
        /// 种类Id
        /// </summary>
        public int? TypeId
        {
            // Nullable, unlike Id, so a null from the source stays null here instead of becoming
            // 0. Callers must check HasValue before using it as a key.
            get { return _typeId; }
            set { _typeId = value; }
        }

        /// <summary>
        /// 行
        /// </summary>
        public int? Row
        {
            // Row, Col and Layer are each nullable and independent of one another, so a place can
            // have some grid coordinates set and others null.
            get { return _row; }
            set { _row = value; }
        }

        /// <summary>
        /// 列  
        /// </summary>
        public int? Col
        {
            get { return _col; }
            set { _col = value; }
        }

        /// <summary>
        /// 层
        /// </summary>
        public int? Layer
        {
            get { return _layer; }
            set { _layer = value; }
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public decimal? Width
        {
            // Width, Length, Height and MaxWeight are decimal?, so an unset dimension stays null
            // and can be told apart from a real 0.
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// 长度
        /// </summary>
        public decimal? Length
        {
            get { return _length; }
            set { _length = value; }
        }

        /// <summary>
        /// 高度
        /// </summary>
        public decimal? Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// 最大承重
        /// </summary>
        public decimal? MaxWeight
        {
            get { return _maxweight; }
            set { _maxweight = value; }
        }

        /// <summary>
        /// 最大高度层级
        /// </summary>
        public int? HeightLevel
        {
            // An int? level kept apart from the decimal Height above. No code in this class links
            // the two.
            get { return _heightlevel; }
            set { _heightlevel = value; }
        }

        /// <summary>
        /// X轴坐标
        /// </summary>
        public int? Posx
        {
            // Posx, Posy and Posz are int?, so coordinates are whole numbers, and null means no
            // coordinate was supplied.
            get { return _posx; }
            set { _posx = value; }
        }

        /// <summary>
        /// Y轴坐标
        /// </summary>
        public int? Posy
        {
            get { return _posy; }
            set { _posy = value; }
        }

        /// <summary>
        /// Z轴坐标
        /// </summary>
        public int? Posz
        {
            get { return _posz; }
            set { _posz = value; }
        }

        /// <summary>
        /// 货位状态
        /// </summary>
        public int Status
        {
            // Status, IsLock and IsExecute are plain ints, so a newly constructed entity reports 0
            // for all three until a copy or a setter assigns them.
            // EmptyPlaceViewService.ChangeStatus writes the status column on BASEPlaces rows.
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// 是否锁定
        /// </summary>
        public int IsLock
        {
            // Stored as an int rather than a bool, so values other than 0 and 1 pass through
            // unchecked.
            get { return _islock; }
            set { _islock = value; }
        }

        /// <summary>
        /// 是否执行
        /// </summary>
        public int IsExecute
        {
            get { return _isexecute; }
            set { _isexecute = value; }
        }

        /// <summary>
        /// 空单位号
        /// </summary>
        public int? VoidLabel
        {
            // Nullable here, whereas PlaceVoidLabelEntity.VoidLabel is a plain int. Code that
            // moves values between the two must handle null.
            get { return _voidlabel; }
            set { _voidlabel = value; }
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
        public PlaceViewEntity() { }

        /// <summary>
        /// 有参构造函数
        /// </summary>
        public PlaceViewEntity(BASEPlaceView place)
        {
            // Starts from default field values and lets the helper fill them from the view row
            // using the map below.
            EntityPropHelper<PlaceViewEntity, BASEPlaceView>.CopyProp(place, this, GetColumnMap());
        }

        /// <summary>
        /// 转换为ORM对象（后续新添加的字段如果需要保存的话，请手动加入GetColumnMap()中）
        /// </summary>
        public BASEPlaceView ToOrm()
        {
            BASEPlaceView model = new BASEPlaceView();
            // A new BASEPlaceView is built on each call. Every property is an int, a decimal, a
            // nullable value or a string, so setting properties on the returned model leaves this
            // entity untouched.
            EntityPropHelper<PlaceViewEntity, BASEPlaceView>.CopyProp(this, model, GetColumnMap());
            return model;
        }

        /// <summary>
        /// 获取E与ORM对应的属性名（键为ORM的属性名，值为DataBase字段名）
        /// </summary>
        /// <returns>E与ORM对应的属性名</returns>
        public static Dictionary<string, string> GetColumnMap()
        {
            // Twenty-two entries, one per property. Their order differs from the declaration order
            // (Code follows the type name and remark), but dictionary lookups do not depend on
            // order.
            return new Dictionary<string, string>
                {
                    { "Id", "id" },
                    { "PlaceTypeName", "placetypename" },
                    { "PlaceTypeRemark", "placetyperemark" },
                    { "Code", "code" },
                    { "TypeId", "typeid" },
                    { "Row", "row" },
                    { "Col", "col" },
                    { "Layer", "layer" },
                    { "Width", "width" },
                    { "Length", "length" },
                    { "Height", "height" },
                    { "MaxWeight", "maxweight" },
                    { "HeightLevel", "heightlevel" },
                    { "Posx", "posx" },
                    { "Posy", "posy" },
                    { "Posz", "posz" },
                    { "Status", "status" },
                    { "IsLock", "islock" },
                    { "IsExecute", "isexecute" },
                    { "VoidLabel", "voidlabel" },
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
            // Case-sensitive lookup with pass-through. "TypeId" gives "typeid" and "MaxWeight"
            // gives "maxweight", while an unknown name such as "Weight" is returned unchanged.
            return dic.ContainsKey(name) ? dic[name] : name;
        }

        /// <summary>
        /// 获取对应数据库表的名称（带架构名）
        /// </summary>
        /// <returns>表名</returns>
        public static string GetTableName()
        {
            // Schema-qualified and bracket-quoted, so it can go straight into SQL text as the view
            // name.
            return "[dbo].[BASEPlaceView]";
        }
    }
}
