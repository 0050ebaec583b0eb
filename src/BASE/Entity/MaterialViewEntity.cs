/*
 * Two data holders mirror database views for materials: the first pairs place fields with material
 * fields, and the second holds material fields only. Each converts to and from its ORM type by
 * passing itself, the ORM object and the property-to-column pairs from GetColumnMap to
 * EntityPropHelper.CopyProp. GetColumnName and GetTableName give query-building code the lowercase
 * column names and the bracketed view name. The material-only holder also carries a Quantity that
 * has no column pair, which is why its Clone copies that value separately after the shared copy.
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
    /// Flat row of the place-and-material view: place data (code, type, grid position, status, lock
    /// and execute flags) sits beside material data (code, description, type, size and project
    /// fields). Both PlaceId and MaterialId are kept so a row can be traced back to either side.
    /// </summary>
    public class PlaceMaterialViewEntity : ICommonEntity<BASEPlaceMaterialView>
    {

        #region 字段定义
        private int id;

        /// <summary>
        /// A DateTime field holds DateTime.MinValue until it is set or filled from the ORM row,
        /// since DateTime is a value type.
        /// </summary>
        private DateTime createTime;


        private DateTime updateTime;


        private string placeCode;


        private int status;


        /// <summary>
        /// IsLock and IsExecute are held as int rather than bool, so any integer can be stored;
        /// nothing in this class limits the range.
        /// </summary>
        private int isLock;


        private int isExecute;


        private string placeTypeName;


        private string placeTypeRemark;


        private string name;


        private string materialCode;


        private string description;


        private string typeRemark;


        private string typeName;


        private int materialStatus;


        private int placeId;


        private int materialId;


        private string remark;


        private int layer;


        private int col;


        private int row;


        private int placeTypeId;


        private string ip;


        private string point;


        private string version;


        private string classificationSociety;


        private string serialNo;


        private string verticalPosition;


        /// <summary>
        /// Weight and the size fields below are strings in this class, unlike the decimal sizes on
        /// PlaceEntity, so no numeric parsing or checking happens here.
        /// </summary>
        private string weight;


        /// <summary>
        /// The lowercase 'p' is part of the property name, and the map key must match it exactly:
        /// 'IssueprojectNo' here, but 'IssueProjectNo' on MaterialViewEntity, with both pointing at
        /// the column issueprojectno.
        /// </summary>
        private string issueprojectNo;


        private string procurementProjectNo;


        private string cuttingType;


        private string pageNo;


        private string thick;


        private string wide;


        private string length;


        private string markingPen;


        private string laneseparation;


        /// <summary>
        /// Kept as an int code; its allowed values are not defined in this class.
        /// </summary>
        private int materialType;
        #endregion

        #region 属性
        public int Id
        {
            get { return this.id; }
            set { id = value; }
        }


        public DateTime CreateTime
        {
            get { return this.createTime; }
            set { createTime = value; }
        }

        public DateTime UpdateTime
        {
            get { return this.updateTime; }
            set { updateTime = value; }
        }

        public string PlaceCode
        {
            get { return this.placeCode; }
            set { placeCode = value; }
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

        public string PlaceTypeName
        {
            get { return this.placeTypeName; }
            set { placeTypeName = value; }
        }

        public string PlaceTypeRemark
        {
            get { return this.placeTypeRemark; }
            set { placeTypeRemark = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { name = value; }
        }

        public string MaterialCode
        {
            get { return this.materialCode; }
            set { materialCode = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { description = value; }
        }

        public string TypeRemark
        {
            get { return this.typeRemark; }
            set { typeRemark = value; }
        }

        public string TypeName
        {
            get { return this.typeName; }
            set { typeName = value; }
        }

        public int MaterialStatus
        {
            get { return this.materialStatus; }
            set { materialStatus = value; }
        }

        public int PlaceId
        {
            get { return this.placeId; }
            set { placeId = value; }
        }

        public int MaterialId
        {
            get { return this.materialId; }
            set { materialId = value; }
        }

        public string Remark
        {
            get { return this.remark; }
            set { remark = value; }
        }

        public int Layer
        {
            get { return this.layer; }
            set { layer = value; }
        }


        public int Col
        {
            get { return this.col; }
            set { col = value; }
        }

        public int Row
        {
            get { return this.row; }
            set { row = value; }
        }

        public int PlaceTypeId
        {
            get { return this.placeTypeId; }
            set { placeTypeId = value; }
        }

        public string Ip
        {
            get { return this.ip; }
            set { ip = value; }
        }

        public string Point
        {
            get { return this.point; }
            set { point = value; }
        }

        public string Version
        {
            get { return this.version; }
            set { version = value; }
        }

        public string ClassificationSociety
        {
            get { return this.classificationSociety; }
            set { classificationSociety = value; }
        }

        public string SerialNo
        {
            get { return this.serialNo; }
            set { serialNo = value; }
        }

        public string VerticalPosition
        {
            get { return this.verticalPosition; }
            set { verticalPosition = value; }
        }

        public string Weight
        {
            get { return this.weight; }
            set { weight = value; }
        }

        public string IssueprojectNo
        {
            get { return this.issueprojectNo; }
            set { issueprojectNo = value; }
        }

        public string ProcurementProjectNo
        {
            get { return this.procurementProjectNo; }
            set { procurementProjectNo = value; }
        }

        public string CuttingType
        {
            get { return this.cuttingType; }
            set { cuttingType = value; }
        }

        public string PageNo
        {
            get { return this.pageNo; }
            set { pageNo = value; }
        }

        public string Thick
        {
            get { return this.thick; }
            set { thick = value; }
        }

        public string Wide
        {
            get { return this.wide; }
            set { wide = value; }
        }

        public string Length
        {
            get { return this.length; }
            set { length = value; }
        }

        public string MarkingPen
        {
            get { return this.markingPen; }
            set { markingPen = value; }
        }

        public string Laneseparation
        {
            get { return this.laneseparation; }
            set { laneseparation = value; }
        }

        public int MaterialType
        {
            get { return this.materialType; }
            set { materialType = value; }
        }
        #endregion

        /// <summary>
        /// Leaves every field at its default: 0 for ints, null for strings and DateTime.MinValue
        /// for the two timestamps.
        /// </summary>
        public PlaceMaterialViewEntity()
        {
        }

        public PlaceMaterialViewEntity(BASEPlaceMaterialView material)
        {
            // The pairs handed to CopyProp come from GetColumnMap, so a property added to this
            // class also needs an entry there to take part in this copy and in ToOrm.
            EntityPropHelper<PlaceMaterialViewEntity, BASEPlaceMaterialView>.CopyProp(material, this, GetColumnMap());
        }

        /// <summary>
        /// Reverse of the constructor above: the same map is passed, with this entity as the source
        /// and a new ORM object as the target.
        /// </summary>
        public BASEPlaceMaterialView ToOrm()
        {

            BASEPlaceMaterialView m = new BASEPlaceMaterialView();
            EntityPropHelper<PlaceMaterialViewEntity, BASEPlaceMaterialView>.CopyProp(this, m, GetColumnMap());
            return m;
        }

        /**
         * 根据属性名称获取数据字段名称映射结构
         **/
        public static Dictionary<string, string> GetColumnMap()
        {
            // A new dictionary is built on every call, so a caller may add or remove pairs without
            // affecting later calls. Keys are C# property names and values are the lowercase
            // column names.
            return new Dictionary<string, string> {
			{ "Id","id" },	
{ "CreateTime","createtime" },	
{ "PlaceCode","placecode" },	
{ "UpdateTime","updatetime" },	
{ "Status","status" },	
{ "IsLock","islock" },	
{ "IsExecute","isexecute" },	
{ "PlaceTypeName","placetypename" },	
{ "PlaceTypeRemark","placetyperemark" },	
{ "Name","name" },	
{ "MaterialCode","materialcode" },	
{ "Description","description" },	
{ "TypeRemark","typeremark" },	
{ "TypeName","typename" },	
{ "MaterialStatus","materialstatus" },	
{ "PlaceId","placeid" },	
{ "MaterialId","materialid" },	
{ "Remark","remark" },	
{ "Layer","layer" },	
{ "Col","col" },	
{ "Row","row" },	
{ "PlaceTypeId","placetypeid" },	
{ "Ip","ip" },	
{ "Point","point" },	
{ "Version","version" },	
{ "ClassificationSociety","classificationsociety" },	
{ "SerialNo","serialno" },	
{ "VerticalPosition","verticalposition" },	
{ "Weight","weight" },	
{ "IssueprojectNo","issueprojectno" },	
{ "ProcurementProjectNo","procurementprojectno" },	
{ "CuttingType","cuttingtype" },	
{ "PageNo","pageno" },	
{ "Thick","thick" },	
{ "Wide","wide" },	
{ "Length","length" },	
{ "MarkingPen","markingpen" },	
{ "Laneseparation","laneseparation" },	
{ "MaterialType","materialtype" },
};
        }

        public static string GetColumnName(String name)
        {
            Dictionary<string, string> columnMap = GetColumnMap();
            // Lookup uses the default case-sensitive comparer. 'MaterialCode' gives
            // 'materialcode', while 'materialCode' or any name not in the map comes back
            // unchanged. A null name makes ContainsKey throw ArgumentNullException.
            return columnMap.ContainsKey(name) ? columnMap[name] : name;
        }

        /**
 * 获取数据库表名
*/
        public static string GetTableName()
        {
            // Schema and square brackets are already included, so the result is a complete SQL
            // Server identifier that can be placed into query text as is.
            return "[dbo].[BASEPlaceMaterialView]";
        }
    }
    /// <summary>
    /// Row of the material-only view. It overlaps the material half of PlaceMaterialViewEntity and
    /// adds GuaranteePeriod, Unit, Cost and Code. It also carries Quantity, which has no column
    /// pair.
    /// </summary>
    public class MaterialViewEntity : ICommonEntity<BASEMaterialView>
    {

        #region 字段定义
        private int id;

        private string name;

        private string code;

        private string version;

        private int status;

        private string guaranteePeriod;

        private string unit;

        private string remark;

        private string description;

        /// <summary>
        /// Cost is the only decimal field in this class; weight and the size fields stay strings.
        /// </summary>
        private decimal cost;


        private string classificationSociety;

        private string serialNo;

        private string verticalPosition;


        private string weight;


        /// <summary>
        /// Spelled with a capital P, so its map key is 'IssueProjectNo'; the column is still
        /// issueprojectno, the same as PlaceMaterialViewEntity's differently cased property.
        /// </summary>
        private string issueProjectNo;


        private string procurementProjectNo;


        private string cuttingType;


        private string pageNo;


        private string thick;


        private string wide;


        private string length;


        private string markingPen;


        private string laneseparation;


        private string typeRemark;


        private string typeName;

        private int materialType;
        /// <summary>
        /// Quantity is the one property with no entry in GetColumnMap, so the map-driven
        /// constructor and ToOrm pass no pair for it; Clone copies it explicitly.
        /// </summary>
        private int quantity;


        #endregion

        #region 属性
        public int Id
        {
            get { return this.id; }
            set { id = value; }
        }
        public string Name
        {
            get { return this.name; }
            set { name = value; }
        }
        public string Code
        {
            get { return this.code; }
            set { code = value; }
        }
        public string Version
        {
            get { return this.version; }
            set { version = value; }
        }
        public int Status
        {
            get { return this.status; }
            set { status = value; }
        }
        public string GuaranteePeriod
        {
            get { return this.guaranteePeriod; }
            set { guaranteePeriod = value; }
        }
        public string Unit
        {
            get { return this.unit; }
            set { unit = value; }
        }
        public string Remark
        {
            get { return this.remark; }
            set { remark = value; }
        }
        public string Description
        {
            get { return this.description; }
            set { description = value; }
        }
        public decimal Cost
        {
            get { return this.cost; }
            set { cost = value; }
        }

        public string ClassificationSociety
        {
            get { return this.classificationSociety; }
            set { classificationSociety = value; }
        }

        public string SerialNo
        {
            get { return this.serialNo; }
            set { serialNo = value; }
        }

        public string VerticalPosition
        {
            get { return this.verticalPosition; }
            set { verticalPosition = value; }
        }
        public string Weight
        {
            get { return this.weight; }
            set { weight = value; }
        }

        public string IssueProjectNo
        {
            get { return this.issueProjectNo; }
            set { issueProjectNo = value; }
        }

        public string ProcurementProjectNo
        {
            get { return this.procurementProjectNo; }
            set { procurementProjectNo = value; }
        }

        public string CuttingType
        {
            get { return this.cuttingType; }
            set { cuttingType = value; }
        }

        public string PageNo
        {
            get { return this.pageNo; }
            set { pageNo = value; }
        }
        public string Thick
        {
            get { return this.thick; }
            set { thick = value; }
        }

        public string Wide
        {
            get { return this.wide; }
            set { wide = value; }
        }

        public string Length
        {
            get { return this.length; }
            set { length = value; }
        }

        public string MarkingPen
        {
            get { return this.markingPen; }
            set { markingPen = value; }
        }
        public string Laneseparation
        {
            get { return this.laneseparation; }
            set { laneseparation = value; }
        }

        public string TypeRemark
        {
            get { return this.typeRemark; }
            set { typeRemark = value; }
        }

        public string TypeName
        {
            get { return this.typeName; }
            set { typeName = value; }
        }
        public int MaterialType
        {
            get { return this.materialType; }
            set { materialType = value; }
        }

        public int Quantity
        {
            get { return this.quantity; }
            set { quantity = value; }
        }
        #endregion

        public MaterialViewEntity()
        {
        }

        public MaterialViewEntity(BASEMaterialView material)
        {
            // Same map-driven copy as PlaceMaterialViewEntity's constructor. Quantity has no pair
            // in the map handed over, so set it separately when a value is needed.
            EntityPropHelper<MaterialViewEntity, BASEMaterialView>.CopyProp(material, this, GetColumnMap());
        }

        public BASEMaterialView ToOrm()
        {

            // A fresh ORM object is created on each call and handed to the caller.
            BASEMaterialView m = new BASEMaterialView();
            EntityPropHelper<MaterialViewEntity, BASEMaterialView>.CopyProp(this, m, GetColumnMap());
            return m;
        }

        /**
         * 根据属性名称获取数据字段名称映射结构
         **/
        public static Dictionary<string, string> GetColumnMap()
        {
            // Every property of this class except Quantity appears here, which is 26 pairs.
            return new Dictionary<string, string> {
			{ "Id","id" },	
{ "Name","name" },	
{ "Code","code" },	
{ "Version","version" },	
{ "Status","status" },	
{ "GuaranteePeriod","guaranteeperiod" },	
{ "Unit","unit" },	
{ "Remark","remark" },	
{ "Description","description" },	
{ "Cost","cost" },	
{ "ClassificationSociety","classificationsociety" },	
{ "SerialNo","serialno" },	
{ "VerticalPosition","verticalposition" },	
{ "Weight","weight" },	
{ "IssueProjectNo","issueprojectno" },	
{ "ProcurementProjectNo","procurementprojectno" },	
{ "CuttingType","cuttingtype" },	
{ "PageNo","pageno" },	
{ "Thick","thick" },	
{ "Wide","wide" },	
{ "Length","length" },	
{ "MarkingPen","markingpen" },	
{ "Laneseparation","laneseparation" },	
{ "TypeRemark","typeremark" },	
{ "TypeName","typename" },	
{ "MaterialType","materialtype" },
};
        }

        public static string GetColumnName(String name)
        {
            Dictionary<string, string> columnMap = GetColumnMap();
            // Same fallback as PlaceMaterialViewEntity.GetColumnName. 'Cost' gives 'cost', but
            // 'Quantity' is not a key, so it comes back as 'Quantity' unchanged.
            return columnMap.ContainsKey(name) ? columnMap[name] : name;
        }

        /**
         * 获取数据库表名
        */
        public static string GetTableName()
        {
            // View name with schema and brackets, ready for SQL text.
            return "[dbo].[BASEMaterialView]";
        }
        public MaterialViewEntity Clone()
        {
            MaterialViewEntity entity = new MaterialViewEntity();
            // Source and target are the same type, so only property names are passed, using the
            // map's keys as a list instead of the property-to-column dictionary. That list leaves
            // Quantity out.
            EntityPropHelper<MaterialViewEntity, MaterialViewEntity>.CopyProp(this, entity, GetColumnMap().Keys.ToList());
            // Quantity is not among the names passed above, so it is copied here directly.
            entity.Quantity = this.Quantity;
            return entity;
        }
    }
}
