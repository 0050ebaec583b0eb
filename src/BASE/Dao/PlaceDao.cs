/*
 * Gives one shared data-access object for BASEPlace rows, supplying the CommonDao base with the
 * PlaceEntity table name, column names and the conversions between row and entity.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class PlaceDao : CommonDao<PlaceEntity, BASEPlace>
    {
        private PlaceDao()
        {
        }

        private static object Lock = new object();
        private static PlaceDao Instance = null;

        public static PlaceDao GetInstance()
        {
            // Cheap check outside the lock; after creation every call returns here without
            // locking.
            if (Instance == null)
            {
                lock (Lock)
                {
                    // The second check under the lock stops a thread that waited from building
                    // another PlaceDao after the first thread already did.
                    if (Instance == null)
                    {
                        Instance = new PlaceDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return PlaceEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return PlaceEntity.GetTableName();
        }

        protected override PlaceEntity ToEntity(BASEPlace place)
        {
            return new PlaceEntity(place);
        }

        protected override BASEPlace ToOrm(PlaceEntity place)
        {
            return place.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return PlaceEntity.GetColumnMap().Keys.ToList();
        }
    }
}
