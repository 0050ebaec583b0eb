/*
 * Holds one DEVEquipment row and converts it both ways through EntityPropHelper.CopyProp, driven
 * by a single property-to-column map. The static map and table name also feed EquipmentDao.
 */
using tallaViaCommon.Common.Entity;
using evteRia.ORM;
using System.Collections.Generic;
using tallaViaCommon.Utils;

namespace evteRia.DEV.Entity
{
    public class EquipmentEntity : ICommonEntity<DEVEquipment>
    {
        public int Id { get; set; }

        public string EquipId { get; set; }

        public string EquipName { get; set; }

        public string ServerIp { get; set; }

        public string ServerPort { get; set; }

        public string LocalIp { get; set; }

        public string LocalPort { get; set; }

        public int TypeId { get; set; }

        public string Area { get; set; }

        public int Status { get; set; }

        public string DisplayName { get; set; }

        public EquipmentEntity() { }

        public EquipmentEntity(DEVEquipment equipment)
        {
            // Fills this instance from the ORM row using the map's property-to-column pairs.
            EntityPropHelper<EquipmentEntity, DEVEquipment>.CopyProp(equipment, this, GetColumnMap());
        }
        /// <summary>
        /// Has eleven entries, one per property, and each column is the property name in lower
        /// case. A fresh dictionary is returned on every call.
        /// </summary>
        public static Dictionary<string, string> GetColumnMap()
        {
            return new Dictionary<string, string>
            { { "Id", "id" }, {"EquipId", "equipid"}, {"EquipName", "equipname"},
                { "ServerIp", "serverip"}, {"ServerPort","serverport" }, {"LocalIp","localip" },
                {"LocalPort", "localport"}, {"TypeId","typeid" }, {"Area", "area" }, {"Status","status" },
            {"DisplayName","displayname" }
            };
        }

        /// <summary>
        /// Uses the same map as the constructor, so both directions cover the same properties.
        /// </summary>
        public DEVEquipment ToOrm()
        {
            DEVEquipment temp = new DEVEquipment();
            EntityPropHelper<EquipmentEntity, DEVEquipment>.CopyProp(this, temp, GetColumnMap());
            return temp;
        }

        public static string GetColumnName(string name)
        {
            Dictionary<string, string> temp = GetColumnMap();
            // The lookup is case-sensitive, and names not in the map are returned as given. For
            // example, "Area" gives "area", while "Foo" stays "Foo".
            return temp.ContainsKey(name) ? temp[name] : name;
        }

        public static string GetTableName()
        {
            // Returns a bracketed, schema-qualified name for use in SQL text.
            return "[dbo].[DEVEquipment]";
        }

    }
}
