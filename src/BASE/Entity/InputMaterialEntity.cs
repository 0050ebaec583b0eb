/*
 * Represents one material row with its code, name, type, cutting type, list number and plate data,
 * and converts it to and from the ORM class BASEInputMaterial. Both directions use
 * EntityPropHelper.CopyProp with the map from GetColumnMap, with the argument order reversed
 * between the constructor and ToOrm. GetColumnName and GetTableName give static lookups for query
 * building.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System.Collections.Generic;

namespace evteRia.BASE.Entity
{
    /// <summary>
    /// Unlike the other entities, Status here is a string, so the codes described on it are held as
    /// text such as "0" rather than as int values.
    /// </summary>
    public class InputMaterialEntity : ICommonEntity<BASEInputMaterial>
    {

        private int _id;
        private string _status;
        private string _code;
        private string _name;
        private string _typename;
        private string _cuttingtype;
        private string _listno;
        private string _classificationsociety;
        private string _serialno;
        /// <summary>
        /// Thick, Wide and Length are kept as strings, so no unit or numeric conversion happens in
        /// this class.
        /// </summary>
        private string _thick;
        private string _wide;
        private string _length;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 0：初始值  1：执行-发出 2：执行-接收
        /// </summary>
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string TypeName
        {
            get { return _typename; }
            set { _typename = value; }
        }

        public string CuttingType
        {
            get { return _cuttingtype; }
            set { _cuttingtype = value; }
        }

        public string ListNo
        {
            get { return _listno; }
            set { _listno = value; }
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

        public InputMaterialEntity() {}

        /// <summary>
        /// The ORM object is passed to CopyProp as the first argument and this as the second.
        /// </summary>
        public InputMaterialEntity(BASEInputMaterial material)
        {
            EntityPropHelper<InputMaterialEntity, BASEInputMaterial>.CopyProp(material, this, GetColumnMap());
        }

        /// <summary>
        /// Creates a new ORM object and copies into it with this entity as the source, the reverse
        /// of the constructor above.
        /// </summary>
        public BASEInputMaterial ToOrm()
        {
            var material = new BASEInputMaterial();
            EntityPropHelper<InputMaterialEntity, BASEInputMaterial>.CopyProp(this, material, GetColumnMap());

            return material;
        }

        /// <summary>
        /// Twelve entries, one for each property; a new dictionary is returned on each call, so
        /// edits by a caller are not shared.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>()
            {
                { "Id","id"},
                { "Status","status"},
                { "Code","code"},
                { "Name","name"},
                { "TypeName","typename"},
                { "CuttingType","cuttingtype"},
                { "ListNo","listno"},
                { "ClassificationSociety", "classificationsociety" },
                { "SerialNo", "serialno" },
                { "Thick", "thick" },
                { "Wide", "wide" },
                { "Length", "length" }

            };

        }
        /// <summary>
        /// Returns the mapped column for a known property and the input unchanged otherwise, e.g.
        /// "CuttingType" gives "cuttingtype" and "Foo" gives "Foo"; the lookup is case-sensitive,
        /// and a null name makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public static string GetColumnName(string name)
        {
            var dic = GetColumnMap();
            return dic.ContainsKey(name) ? dic[name] : name;
        }
        /// <summary>
        /// Schema-qualified table name in square brackets, in the form SQL Server uses for
        /// identifiers.
        /// </summary>
        public static string GetTableName()
        {
            return "[dbo].[BASEInputMaterial]";
        }
    }
}
