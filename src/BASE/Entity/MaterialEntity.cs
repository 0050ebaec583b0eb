/*
 * Converts material records between the ORM type BASEMaterial, MaterialViewEntity and this plain
 * property class. Each conversion hands EntityPropHelper.CopyProp a dictionary of property names,
 * built from GetColumnMap. GetColumnName and GetTableName expose the same mapping to callers that
 * need column or table names. A new property with no entry in GetColumnMap is left out of every
 * map passed here and out of GetColumnName.
 */
using System.Collections.Generic;
using System.Linq;
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;

namespace evteRia.BASE.Entity
{
    public class MaterialEntity : ICommonEntity<BASEMaterial>
    {
        /// <summary>
        /// Backing fields for the properties below. Only Cost is numeric among the measures:
        /// Weight, Thick, Wide and Length are all held as strings.
        /// </summary>
        private int id;
        private string name;
        private string code;
        private string version;
        private int status;
        private int typeid;
        private string guaranteeperiod;
        private string unit;
        private string remark;
        private string description;
        private decimal cost;
        private string classificationsociety;
        private string serialno;
        private string verticalposition;
        private string weight;
        private string issueprojectno;
        private string procurementprojectno;
        private string cuttingtype;
        private string pageno;
        private string thick;
        private string wide;
        private string length;
        private string markingpen;
        private string laneseparation;

        public int Id { get => id; set => id = value; }
        public string Name { get => name; set => name = value; }
        public string Code { get => code; set => code = value; }
        public string Version { get => version; set => version = value; }
        public int Status { get => status; set => status = value; }
        public int TypeId { get => typeid; set => typeid = value; }
        public string GuaranteePeriod { get => guaranteeperiod; set => guaranteeperiod = value; }
        public string Unit { get => unit; set => unit = value; }
        public string Remark { get => remark; set => remark = value; }
        public string Description { get => description; set => description = value; }
        public decimal Cost { get => cost; set => cost = value; }
        public string ClassificationSociety { get => classificationsociety; set => classificationsociety = value; }
        public string SerialNo { get => serialno; set => serialno = value; }
        public string VerticalPosition { get => verticalposition; set => verticalposition = value; }
        public string Weight { get => weight; set => weight = value; }
        public string IssueProjectNo { get => issueprojectno; set => issueprojectno = value; }
        public string ProcurementProjectNo { get => procurementprojectno; set => procurementprojectno = value; }
        public string CuttingType { get => cuttingtype; set => cuttingtype = value; }
        public string PageNo { get => pageno; set => pageno = value; }
        public string Thick { get => thick; set => thick = value; }
        public string Wide { get => wide; set => wide = value; }
        public string Length { get => length; set => length = value; }
        public string MarkingPen { get => markingpen; set => markingpen = value; }
        public string LaneSeparation { get => laneseparation; set => laneseparation = value; }

        /// <summary>
        /// Empty instance for callers that set properties one by one before calling ToOrm.
        /// </summary>
        public MaterialEntity()
        { }

        /// <summary>
        /// Fills this instance from an ORM row. The property-to-column map from GetColumnMap is
        /// what pairs each property with its column.
        /// </summary>
        public MaterialEntity(BASEMaterial material)
        {
            EntityPropHelper<MaterialEntity, BASEMaterial>.CopyProp(material, this, GetColumnMap());
        }

        /// <summary>
        /// Copies from the view entity, which uses the same property names as this class.
        /// </summary>
        public MaterialEntity(MaterialViewEntity material)
        {
            // Builds an identity map from this class's own keys, for example "Name" to "Name".
            // Only properties this class declares in GetColumnMap are handed over. Any other view
            // properties are not in the map.
            var ownFields = GetColumnMap().Keys.ToList();
            var columnMap = new Dictionary<string, string>();
            ownFields.ForEach(x => columnMap.Add(x, x));
            EntityPropHelper<MaterialEntity, MaterialViewEntity>.CopyProp(material, this, columnMap);
        }

        /// <summary>
        /// Builds a new BASEMaterial from this instance's values. It passes the same map as the ORM
        /// constructor, in the other direction.
        /// </summary>
        public BASEMaterial ToOrm()
        {
            var result = new BASEMaterial();
            EntityPropHelper<MaterialEntity, BASEMaterial>.CopyProp(this, result, GetColumnMap());
            return result;
        }

        /// <summary>
        /// Returns a fresh dictionary on each call, so a caller that edits the result does not
        /// change what later calls get. Keys are property names and values are lowercase column
        /// names.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>
            {
                {"Id","id" },
                {"Name","name" },
                {"Code","code" },
                {"Version","version" },
                {"Status","status" },
                {"TypeId","typeid" },
                {"GuaranteePeriod","guaranteeperiod" },
                {"Unit","unit" },
                {"Remark","remark" },
                {"Description","description" },
                {"Cost","cost" },
                {"ClassificationSociety","classificationsociety" },
                {"SerialNo","serialno" },
                {"VerticalPosition","verticalposition" },
                {"Weight","weight" },
                {"IssueProjectNo","issueprojectno" },
                {"ProcurementProjectNo","procurementprojectno" },
                {"CuttingType","cuttingtype" },
                {"PageNo","pageno" },
                {"Thick","thick" },
                {"Wide","wide" },
                {"Length","length" },
                {"MarkingPen","markingpen" },
                {"LaneSeparation","laneseparation" },
            };
        }

        /// <summary>
        /// Translates a property name to its column. "SerialNo" gives "serialno", while an unknown
        /// name such as "Foo" comes back unchanged. The lookup is case-sensitive, so "serialno" is
        /// not a key and is returned as given.
        /// </summary>
        public static string GetColumnName(string name)
        {
            var columnMap = GetColumnMap();
            return columnMap.ContainsKey(name) ? columnMap[name] : name;
        }

        /// <summary>
        /// Schema-qualified, bracketed table name for building SQL text.
        /// </summary>
        public static string GetTableName()
        {
            return "[dbo].[BASEMaterial]";
        }

    }
}
