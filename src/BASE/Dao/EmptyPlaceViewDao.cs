/*
 * Supplies one shared data-access object for BASEEmptyPlaceView rows, filling the CommonDao base's
 * hooks with the table name, column lookup and conversions that EmptyPlaceViewEntity provides.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class EmptyPlaceViewDao : CommonDao<EmptyPlaceViewEntity, BASEEmptyPlaceView>
    {
        /// <summary>
        /// Kept private so the shared object from GetInstance is the only instance code outside
        /// this class can obtain.
        /// </summary>
        private EmptyPlaceViewDao()
        {
        }

        private static object Lock = new object();
        private static EmptyPlaceViewDao Instance = null;

        public static EmptyPlaceViewDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    // Tested a second time inside the lock because two threads may both see null
                    // at the outer test; only the first one in builds the object, so both get the
                    // same instance.
                    if (Instance == null)
                    {
                        Instance = new EmptyPlaceViewDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return EmptyPlaceViewEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return EmptyPlaceViewEntity.GetTableName();
        }

        protected override EmptyPlaceViewEntity ToEntity(BASEEmptyPlaceView place)
        {
            return new EmptyPlaceViewEntity(place);
        }

        protected override BASEEmptyPlaceView ToOrm(EmptyPlaceViewEntity place)
        {
            return place.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return EmptyPlaceViewEntity.GetColumnMap().Keys.ToList();
        }
    }
}
