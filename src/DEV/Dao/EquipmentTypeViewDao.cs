/*
 * Adapts the generic CommonDao to DEVEquipmentTypeView rows. Each override forwards to
 * EquipmentTypeViewEntity, so changing that entity's map or table name changes what this DAO reads
 * and writes. One shared instance is created on first use.
 */
using tallaViaCommon.Common.Dao;
using tallaViaCommon.Utils;
using evteRia.DEV.Entity;
using evteRia.ORM;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.DEV.Dao
{
    public class EquipmentTypeViewDao : CommonDao<EquipmentTypeViewEntity, DEVEquipmentTypeView>
    {
        private static readonly object Lock = new object();
        private static EquipmentTypeViewDao Instance = null;
        private EquipmentTypeViewDao() { }

        /// <summary>
        /// Checks for null both before and after taking the lock, so only the first caller inside
        /// the lock creates the instance.
        /// </summary>
        public static EquipmentTypeViewDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new EquipmentTypeViewDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return EquipmentTypeViewEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return EquipmentTypeViewEntity.GetTableName();
        }

        protected override EquipmentTypeViewEntity ToEntity(DEVEquipmentTypeView equip)
        {
            // Conversion between entity and ORM runs through the entity's own constructor and its
            // ToOrm method.
            return new EquipmentTypeViewEntity(equip);
        }

        protected override DEVEquipmentTypeView ToOrm(EquipmentTypeViewEntity equip)
        {
            return equip.ToOrm();
        }
        protected override List<string> GetColumnNames()
        {
            // Returns property names from the map's keys, not column names.
            return EquipmentTypeViewEntity.GetColumnMap().Keys.ToList();
        }
    }
}
