/*
 * Supplies the generic CommonDao with what it needs for the DEVEquipment table. Every hook
 * forwards to EquipmentEntity's static map and table name or to its conversion methods. One
 * instance is created lazily and shared.
 */
using tallaViaCommon.Common.Dao;
using tallaViaCommon.Utils;
using evteRia.DEV.Entity;
using evteRia.ORM;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.DEV.Dao
{
    public class EquipmentDao : CommonDao<EquipmentEntity,DEVEquipment>
    {
        private static readonly object Lock = new object();
        private static EquipmentDao Instance = null;
        private EquipmentDao() { }

        /// <summary>
        /// Double-checked locking makes concurrent first calls create a single instance.
        /// </summary>
        public static EquipmentDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new EquipmentDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return EquipmentEntity.GetColumnName(name); 
        }

        protected override string GetTableName()
        {
            return EquipmentEntity.GetTableName();
        }

        protected override EquipmentEntity ToEntity(DEVEquipment equip)
        {
            return new EquipmentEntity(equip);
        }

        protected override DEVEquipment ToOrm(EquipmentEntity equip)
        {
            return equip.ToOrm();
        }
        protected override List<string> GetColumnNames()
        {
            // These are the entity's property names, which are the map's keys, not the lowercase
            // column names. For example, the list holds "EquipId" rather than "equipid".
            return EquipmentEntity.GetColumnMap().Keys.ToList();
        }
    }
}
