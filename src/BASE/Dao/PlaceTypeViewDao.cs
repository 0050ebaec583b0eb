/*
 * Offers one shared data-access object for BASEPlaceTypeView rows and gives the CommonDao base the
 * PlaceTypeViewEntity table name, column names and conversions between view rows and entities.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class PlaceTypeViewDao : CommonDao<PlaceTypeViewEntity, BASEPlaceTypeView>
    {
        private PlaceTypeViewDao()
        {
        }

        private static object Lock = new object();
        private static PlaceTypeViewDao Instance = null;

        public static PlaceTypeViewDao GetInstance()
        {
            // Unlocked test first, so callers after creation get the object without waiting on the
            // lock.
            if (Instance == null)
            {
                lock (Lock)
                {
                    // The inner test stops a thread that was blocked on the lock from replacing
                    // the instance another thread just created.
                    if (Instance == null)
                    {
                        Instance = new PlaceTypeViewDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return PlaceTypeViewEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            // The table name comes from PlaceTypeViewEntity, alongside its column map.
            return PlaceTypeViewEntity.GetTableName();
        }

        protected override PlaceTypeViewEntity ToEntity(BASEPlaceTypeView type)
        {
            return new PlaceTypeViewEntity(type);
        }

        protected override BASEPlaceTypeView ToOrm(PlaceTypeViewEntity type)
        {
            return type.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return PlaceTypeViewEntity.GetColumnMap().Keys.ToList();
        }
    }
}
