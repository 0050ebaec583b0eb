/*
 * Gives a single, lazily created PlaceTypeViewService built on the place type view DAO. It adds
 * nothing to the base CommonService beyond that accessor.
 */
using tallaViaCommon.Common.Service;
using tallaViaCommon.Utils;
using evteRia.BASE.Entity;
using evteRia.ORM;
using System;
using evteRia.BASE.Dao;
using tallaViaExcel.Utils;
using tallaViaExcel.EXCEL.Entity;

namespace evteRia.BASE.Service
{
    public class PlaceTypeViewService : CommonService<PlaceTypeViewEntity, BASEPlaceTypeView, DbModelCore>
    {
        private static object Lock = new Object();

        private static PlaceTypeViewService Instance = null;

        private PlaceTypeViewService(): base(PlaceTypeViewDao.GetInstance())
        {

        }

        public static PlaceTypeViewService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                     // The second check under the lock stops two threads that both saw null from
                     // each building an instance.
                     if(Instance == null)
                    {
                        Instance = new PlaceTypeViewService();
                    }
                }
            }
            return Instance;
        }
    }
}
