/*
 * Gives the program a single data-access object for BASEMaterial rows, handing the CommonDao base
 * the MaterialEntity table name, column names and conversions between rows and entities.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class MaterialDao : CommonDao<MaterialEntity, BASEMaterial>
    {
        /// <summary>
        /// Private constructor: outside the class the only way to get a MaterialDao is GetInstance,
        /// which keeps a single shared one.
        /// </summary>
        private MaterialDao()
        {
        }

        private static object Lock = new object();
        private static MaterialDao Instance = null;

        public static MaterialDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MaterialDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            // Column lookup is delegated to MaterialEntity, so the mapping from names to columns
            // lives with the entity, not here.
            return MaterialEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return MaterialEntity.GetTableName();
        }

        protected override MaterialEntity ToEntity(BASEMaterial material)
        {
            return new MaterialEntity(material);
        }

        protected override BASEMaterial ToOrm(MaterialEntity material)
        {
            return material.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return MaterialEntity.GetColumnMap().Keys.ToList();
        }
    }
}
