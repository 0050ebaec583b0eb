/*
 * Provides a single shared service for place void label records, built on the CommonService base
 * with the PlaceVoidLabelDao singleton; it adds no members beyond the lazily created instance
 * returned by GetInstance.
 */
using tallaViaCommon.Common.Service;
using evteRia.BASE.Entity;
using evteRia.BASE.Dao;
using evteRia.ORM;
using tallaViaCommon.Utils;

namespace evteRia.BASE.Service
{
    public class PlaceVoidLabelService : CommonService<PlaceVoidLabelEntity, BASEPlaceVoidLabel, DbModelCore>
    {
        #region 构造函数
        private PlaceVoidLabelService() : base(PlaceVoidLabelDao.GetInstance()) { }
        private static object Lock = new object();
        private static PlaceVoidLabelService Instance = null;
        public static PlaceVoidLabelService GetInstance()
        {
            // Double-checked: the lock is taken only while no instance exists yet.
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PlaceVoidLabelService();
                    }
                }
            }

            return Instance;
        }
        #endregion
    }
}
