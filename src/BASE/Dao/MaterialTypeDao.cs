/*
 * Supplies one shared data-access object for BASEMaterialType rows, connecting the CommonDao base
 * to MaterialTypeEntity for the table name, column lookup and conversions between row and entity.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class MaterialTypeDao : CommonDao<MaterialTypeEntity, BASEMaterialType>
    {
        private MaterialTypeDao()
        {
        }

        private static object Lock = new object();
        private static MaterialTypeDao Instance = null;

        public static MaterialTypeDao GetInstance()
        {
            // Fast path: once the instance is set, this test fails and the lock is never taken
            // again.
            if (Instance == null)
            {
                lock (Lock)
                {
                    // Repeated inside the lock because another thread may have finished creating
                    // the instance between the outer test and acquiring the lock.
                    if (Instance == null)
                    {
                        Instance = new MaterialTypeDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return MaterialTypeEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return MaterialTypeEntity.GetTableName();
        }

        protected override MaterialTypeEntity ToEntity(BASEMaterialType type)
        {
            return new MaterialTypeEntity(type);
        }

        protected override BASEMaterialType ToOrm(MaterialTypeEntity type)
        {
            return type.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return MaterialTypeEntity.GetColumnMap().Keys.ToList();
        }
    }
}
