/*
 * Connects CommonDao to DEVEquipmentView by forwarding the table name, column names and
 * conversions to EquipmentViewEntity. It exposes one lazily created shared instance.
 */
using tallaViaCommon.Common.Dao;
using tallaViaCommon.Utils;
using evteRia.DEV.Entity;
using evteRia.ORM;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.DEV.Dao
{
     public class EquipmentViewDao : CommonDao<EquipmentViewEntity, DEVEquipmentView>
    {
        private static readonly object Lock = new object();
        private static EquipmentViewDao Instance = null;
        private EquipmentViewDao() { }

        /// <summary>
        /// Uses the same double-checked pattern, so after the first call the lock is no longer
        /// taken.
        /// </summary>
        public static EquipmentViewDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new EquipmentViewDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            // The result for any name depends entirely on how EquipmentViewEntity handles it,
            // including names it does not map.
            return EquipmentViewEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return EquipmentViewEntity.GetTableName();
        }

        protected override EquipmentViewEntity ToEntity(DEVEquipmentView equip)
        {
            return new EquipmentViewEntity(equip);
        }

        protected override DEVEquipmentView ToOrm(EquipmentViewEntity equip)
        {
            return equip.ToOrm();
        }
        protected override List<string> GetColumnNames()
        {
            // The list holds property names, which are the map's keys.
            return EquipmentViewEntity.GetColumnMap().Keys.ToList();
        }
    }
}
