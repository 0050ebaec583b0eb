/*
 * Gives the program one shared data-access object for BASEPlaceView rows, pointing the CommonDao
 * base at PlaceViewEntity for the table name, column lookup and conversions both ways.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class PlaceViewDao : CommonDao<PlaceViewEntity, BASEPlaceView>
    {
        /// <summary>
        /// Private, so callers cannot create a second PlaceViewDao and must use GetInstance.
        /// </summary>
        private PlaceViewDao()
        {
        }

        private static object Lock = new object();
        private static PlaceViewDao Instance = null;

        public static PlaceViewDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    // Repeated under the lock: two threads passing the outer test together would
                    // otherwise both construct a PlaceViewDao.
                    if (Instance == null)
                    {
                        Instance = new PlaceViewDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return PlaceViewEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return PlaceViewEntity.GetTableName();
        }

        protected override PlaceViewEntity ToEntity(BASEPlaceView place)
        {
            return new PlaceViewEntity(place);
        }

        protected override BASEPlaceView ToOrm(PlaceViewEntity place)
        {
            // A null PlaceViewEntity throws NullReferenceException at this call.
            return place.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return PlaceViewEntity.GetColumnMap().Keys.ToList();
        }
    }
}
