/*
 * Holds one shared data-access object for BASEPlaceVoidLabel rows, through which the CommonDao
 * base gets the PlaceVoidLabelEntity table name, column names and conversions between row and
 * entity.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class PlaceVoidLabelDao : CommonDao<PlaceVoidLabelEntity, BASEPlaceVoidLabel>
    {
        private PlaceVoidLabelDao()
        {
        }

        private static object Lock = new object();
        private static PlaceVoidLabelDao Instance = null;

        public static PlaceVoidLabelDao GetInstance()
        {
            // Lock-free path for every call after the instance exists.
            if (Instance == null)
            {
                lock (Lock)
                {
                    // Checked again inside the lock so that, when two threads race past the first
                    // test, the second reuses what the first built instead of creating another.
                    if (Instance == null)
                    {
                        Instance = new PlaceVoidLabelDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return PlaceVoidLabelEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return PlaceVoidLabelEntity.GetTableName();
        }

        protected override PlaceVoidLabelEntity ToEntity(BASEPlaceVoidLabel label)
        {
            return new PlaceVoidLabelEntity(label);
        }

        protected override BASEPlaceVoidLabel ToOrm(PlaceVoidLabelEntity label)
        {
            return label.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            // Copies the keys into a new list on each call.
            return PlaceVoidLabelEntity.GetColumnMap().Keys.ToList();
        }
    }
}
