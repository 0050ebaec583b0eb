/*
 * Exposes one shared data-access object for BASEPlaceMaterial rows and fills the CommonDao base's
 * hooks with the PlaceMaterialEntity table name, column lookup and conversions between rows and
 * entities.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Dao
{
    public class PlaceMaterialDao : CommonDao<PlaceMaterialEntity, BASEPlaceMaterial>
    {
        private PlaceMaterialDao()
        {
        }

        private static object Lock = new object();
        /// <summary>
        /// Null until the first GetInstance call completes; from then on it always holds the same
        /// object.
        /// </summary>
        private static PlaceMaterialDao Instance = null;

        public static PlaceMaterialDao GetInstance()
        {
            if (Instance == null)
            {
                // Serialises first-time creation: threads that find Instance null queue here, and
                // only the first inside builds it.
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PlaceMaterialDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return PlaceMaterialEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return PlaceMaterialEntity.GetTableName();
        }

        protected override PlaceMaterialEntity ToEntity(BASEPlaceMaterial place)
        {
            // Each BASEPlaceMaterial row becomes a fresh PlaceMaterialEntity built by the entity's
            // constructor.
            return new PlaceMaterialEntity(place);
        }

        protected override BASEPlaceMaterial ToOrm(PlaceMaterialEntity place)
        {
            return place.ToOrm();
        }

        protected override List<string> GetColumnNames()
        {
            return PlaceMaterialEntity.GetColumnMap().Keys.ToList();
        }
    }
}
