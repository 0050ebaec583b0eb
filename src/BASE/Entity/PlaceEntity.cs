/*
 * Holds one storage place row: its code, type, grid row, column and layer, decimal size and
 * maximum weight, integer coordinates, and status, lock and execute flags. It moves to and from
 * the BASEPlace ORM type through EntityPropHelper.CopyProp with the property-to-column map. It can
 * also be filled from a PlaceViewEntity by pairing equal property names.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Entity
{
    public class PlaceEntity : ICommonEntity<BASEPlace>
    {

        #region 字段定义
        private int id;
        private string code;
        private int typeId;
        private int row;
        private int col;
        private int layer;
        /// <summary>
        /// Length, Width, Height and MaxWeight are decimals here, unlike the string size fields on
        /// the material entities.
        /// </summary>
        private decimal length;


        private decimal width;


        private decimal height;


        private decimal maxWeight;

        private int heightLevel;
        /// <summary>
        /// Posx, Posy and Posz are stored separately from Row, Col and Layer; nothing in this class
        /// derives one set from the other.
        /// </summary>
        private int posx;
        private int posy;
        private int posz;
        private int status;
        private int isLock;
        private int isExecute;
        #endregion

        #region 属性
        public int Id
        {
            get { return this.id; }
            set { id = value; }
        }
        public string Code
        {
            get { return this.code; }
            set { code = value; }
        }
        public int TypeId
        {
            get { return this.typeId; }
            set { typeId = value; }
        }
        public int Row
        {
            get { return this.row; }
            set { row = value; }
        }
        public int Col
        {
            get { return this.col; }
            set { col = value; }
        }
        public int Layer
        {
            get { return this.layer; }
            set { layer = value; }
        }
        public decimal Length
        {
            get { return this.length; }
            set { length = value; }
        }
        public decimal Width
        {
            get { return this.width; }
            set { width = value; }
        }
        public decimal Height
        {
            get { return this.height; }
            set { height = value; }
        }
        public decimal MaxWeight
        {
            get { return this.maxWeight; }
            set { maxWeight = value; }
        }

        public int HeightLevel
        {
            get { return this.heightLevel; }
            set { heightLevel = value; }
        }
        public int Posx
        {
            get { return this.posx; }
            set { posx = value; }
        }
        public int Posy
        {
            get { return this.posy; }
            set { posy = value; }
        }
        public int Posz
        {
            get { return this.posz; }
            set { posz = value; }
        }
        public int Status
        {
            get { return this.status; }
            set { status = value; }
        }
        public int IsLock
        {
            get { return this.isLock; }
            set { isLock = value; }
        }
        public int IsExecute
        {
            get { return this.isExecute; }
            set { isExecute = value; }
        }


        #endregion

        /// <summary>
        /// Leaves every field at its default: 0 for the numbers and null for Code.
        /// </summary>
        public PlaceEntity()
        {
        }

        public PlaceEntity(BASEPlace place)
        {
            EntityPropHelper<PlaceEntity, BASEPlace>.CopyProp(place, this, GetColumnMap());
        }

        public BASEPlace ToOrm()
        {

            BASEPlace m = new BASEPlace();
            EntityPropHelper<PlaceEntity, BASEPlace>.CopyProp(this, m, GetColumnMap());
            return m;
        }

        public PlaceEntity(PlaceViewEntity place)
        {
            // Both types use the same property names, so each key from GetColumnMap is paired with
            // itself, for example 'TypeId' with 'TypeId' rather than with the column 'typeid'. A
            // property that has no map entry gets no pair.
            var list = GetColumnMap().Keys.ToList();
            Dictionary<string, string> columnMap = new Dictionary<string, string>();
            // Add throws on a duplicate key, but the keys come from a dictionary and are therefore
            // unique.
            list.ForEach(x => columnMap.Add(x, x));
            EntityPropHelper<PlaceEntity, PlaceViewEntity>.CopyProp(place, this, columnMap);
        }

        /**
 * 根据属性名称获取数据字段名称映射结构
 **/
        public static Dictionary<string, string> GetColumnMap()
        {
            // Width is listed before Length; the order of entries does not matter for lookups.
            return new Dictionary<string, string> {
			{ "Id","id" },	
{ "Code","code" },	
{ "TypeId","typeid" },	
{ "Row","row" },	
{ "Col","col" },	
{ "Layer","layer" },	
{ "Width","width" },	
{ "Length","length" },	
{ "Height","height" },	
{ "MaxWeight","maxweight" },	
{ "HeightLevel","heightlevel" },	
{ "Posx","posx" },	
{ "Posy","posy" },	
{ "Posz","posz" },	
{ "Status","status" },	
{ "IsLock","islock" },	
{ "IsExecute","isexecute" },
};
        }

        public static string GetColumnName(String name)
        {
            Dictionary<string, string> columnMap = GetColumnMap();
            // 'HeightLevel' gives 'heightlevel'; an unknown or differently cased name comes back
            // as given.
            return columnMap.ContainsKey(name) ? columnMap[name] : name;
        }

        /**
         * 获取数据库表名
        */
        public static string GetTableName()
        {
            // Table name with schema and brackets, ready for SQL text.
            return "[dbo].[BASEPlace]";
        }
      
    }
}
