/*
 * Gives CommonDao the table name, column mapping and conversions for DEVEquipmentType by
 * forwarding each hook to EquipmentTypeEntity. It hands out one lazily created shared instance.
 */
using tallaViaCommon.Common.Dao;
using tallaViaCommon.Utils;
using evteRia.DEV.Entity;
using evteRia.ORM;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.DEV.Dao
{
    public class EquipmentTypeDao : CommonDao<EquipmentTypeEntity, DEVEquipmentType>
    {
        private static readonly object Lock = new object();
        private static EquipmentTypeDao Instance = null;
        private EquipmentTypeDao() { }

        /// <summary>
        /// The second null test inside the lock stops two threads that both saw null from creating
        /// two instances.
        /// </summary>
        public static EquipmentTypeDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new EquipmentTypeDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            // Translating a property name to a column name is left entirely to
            // EquipmentTypeEntity.
            return EquipmentTypeEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return EquipmentTypeEntity.GetTableName();
        }

        protected override EquipmentTypeEntity ToEntity(DEVEquipmentType equip)
        {
            return new EquipmentTypeEntity(equip);
        }

        protected override DEVEquipmentType ToOrm(EquipmentTypeEntity equip)
        {
            return equip.ToOrm();
        }
        protected override List<string> GetColumnNames()
        {
            // Returns the map's keys, which are the property names, rather than its values.
            return EquipmentTypeEntity.GetColumnMap().Keys.ToList();
        }
    }
}
