/*
 * Exposes one shared EquipmentViewService that inherits all its operations from CommonService for
 * EquipmentViewEntity and DEVEquipmentView, backed by the EquipmentViewDao instance. The
 * constructor is private, so GetInstance is the only way to obtain the service; it creates the
 * service under a lock on first use.
 */
using tallaViaCommon.Common.Service;
using evteRia.DEV.Dao;
using evteRia.DEV.Entity;
using evteRia.ORM;

namespace evteRia.DEV.Service
{
    ///<summary>
    /// DEVEquipmentView Service对象
    ///</summary>
    public class EquipmentViewService:CommonService<EquipmentViewEntity, DEVEquipmentView, DbModelCore>
    {
        private EquipmentViewService(): base(EquipmentViewDao.GetInstance())
        {
        }
        
        private static readonly object Lock = new object();
        private static EquipmentViewService Instance = null;
        public static EquipmentViewService GetInstance()
        {
            if (null == Instance)
            {
                lock (Lock)
                {
                    if (null == Instance)
                    {
                        Instance = new EquipmentViewService();
                    }
                }
            }

            return Instance;
        }
    }
}
