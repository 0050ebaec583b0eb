/*
 * Keeps one shared data-access object for BASEMaterialView rows, letting the CommonDao base
 * resolve the table name, column names and conversions through MaterialViewEntity.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class MaterialViewDao : CommonDao<MaterialViewEntity, BASEMaterialView>
    {
        private MaterialViewDao()
        {
        }

        private static object Lock = new object();
        private static MaterialViewDao Instance = null;

        public static MaterialViewDao GetInstance()
        {
            // Skips the lock once the object exists, so only the earliest calls ever contend for
            // it.
            if (Instance == null)
            {
                lock (Lock)
                {
                    // Rechecked after the lock is held; without it, two threads racing past the
                    // outer test would each create a MaterialViewDao and one would overwrite the
                    // other.
                    if (Instance == null)
                    {
                        Instance = new MaterialViewDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return MaterialViewEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return MaterialViewEntity.GetTableName();
        }

        protected override MaterialViewEntity ToEntity(BASEMaterialView material)
        {
            return new MaterialViewEntity(material);
        }

        protected override BASEMaterialView ToOrm(MaterialViewEntity material)
        {
            return material.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return MaterialViewEntity.GetColumnMap().Keys.ToList();
        }
    }
}
