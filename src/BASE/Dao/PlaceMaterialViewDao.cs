/*
 * Provides a single shared data-access object for BASEPlaceMaterialView rows, with
 * PlaceMaterialViewEntity supplying the CommonDao base's table name, column names and the
 * conversions between view rows and entities.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class PlaceMaterialViewDao : CommonDao<PlaceMaterialViewEntity, BASEPlaceMaterialView>
    {
        /// <summary>
        /// Private to force use of GetInstance, which hands every caller the same
        /// PlaceMaterialViewDao.
        /// </summary>
        private PlaceMaterialViewDao()
        {
        }

        private static object Lock = new object();
        private static PlaceMaterialViewDao Instance = null;

        public static PlaceMaterialViewDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    // Checked again once the lock is held, because a thread waiting on the lock
                    // may find the instance already created by the one ahead of it.
                    if (Instance == null)
                    {
                        Instance = new PlaceMaterialViewDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return PlaceMaterialViewEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return PlaceMaterialViewEntity.GetTableName();
        }

        protected override PlaceMaterialViewEntity ToEntity(BASEPlaceMaterialView material)
        {
            return new PlaceMaterialViewEntity(material);
        }

        protected override BASEPlaceMaterialView ToOrm(PlaceMaterialViewEntity material)
        {
            return material.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return PlaceMaterialViewEntity.GetColumnMap().Keys.ToList();
        }
    }
}
