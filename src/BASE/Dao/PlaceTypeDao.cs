/*
 * Keeps one shared data-access object for BASEPlaceType rows, routing the CommonDao base's table
 * name, column lookup and conversions between rows and entities to PlaceTypeEntity.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class PlaceTypeDao : CommonDao<PlaceTypeEntity, BASEPlaceType>
    {
        private PlaceTypeDao()
        {
        }

        /// <summary>
        /// Guards creation only; once Instance is set, GetInstance no longer locks on it.
        /// </summary>
        private static object Lock = new object();
        private static PlaceTypeDao Instance = null;

        public static PlaceTypeDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PlaceTypeDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return PlaceTypeEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return PlaceTypeEntity.GetTableName();
        }

        protected override PlaceTypeEntity ToEntity(BASEPlaceType type)
        {
            // Builds a new PlaceTypeEntity for each row through the entity's constructor.
            return new PlaceTypeEntity(type);
        }

        protected override BASEPlaceType ToOrm(PlaceTypeEntity type)
        {
            return type.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            // A new list of the column map's keys on each call; the caller may change it freely
            // without altering PlaceTypeEntity's map.
            return PlaceTypeEntity.GetColumnMap().Keys.ToList();
        }
    }
}
