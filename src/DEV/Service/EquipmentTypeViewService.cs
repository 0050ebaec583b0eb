/*
 * Exposes one shared EquipmentTypeViewService that inherits all its operations from CommonService
 * for EquipmentTypeViewEntity and DEVEquipmentTypeView, backed by the EquipmentTypeViewDao
 * instance. Because the constructor is private, callers must go through GetInstance, which builds
 * the service under a lock the first time it is needed.
 */
using tallaViaCommon.Common.Service;
using evteRia.DEV.Dao;
using evteRia.DEV.Entity;
using evteRia.ORM;

namespace evteRia.DEV.Service
{
    ///<summary>
    /// DEVEquipmentTypeView Service对象
    ///</summary>
    public class EquipmentTypeViewService:CommonService<EquipmentTypeViewEntity, DEVEquipmentTypeView, DbModelCore>
    {
        private EquipmentTypeViewService(): base(EquipmentTypeViewDao.GetInstance())
        {
        }
        
        private static readonly object Lock = new object();
        private static EquipmentTypeViewService Instance = null;
        public static EquipmentTypeViewService GetInstance()
        {
            if (null == Instance)
            {
                lock (Lock)
                {
                    if (null == Instance)
                    {
                        Instance = new EquipmentTypeViewService();
                    }
                }
            }

            return Instance;
        }
    }
}
