/*
 * Exposes one shared EquipmentTypeService that inherits all its operations from CommonService for
 * EquipmentTypeEntity and DEVEquipmentType, backed by the EquipmentTypeDao instance. The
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
    /// DEVEquipmentType Service对象
    ///</summary>
    public class EquipmentTypeService:CommonService<EquipmentTypeEntity, DEVEquipmentType, DbModelCore>
    {
        private EquipmentTypeService(): base(EquipmentTypeDao.GetInstance())
        {
        }
        
        private static readonly object Lock = new object();
        private static EquipmentTypeService Instance = null;
        public static EquipmentTypeService GetInstance()
        {
            if (null == Instance)
            {
                lock (Lock)
                {
                    if (null == Instance)
                    {
                        Instance = new EquipmentTypeService();
                    }
                }
            }

            return Instance;
        }
    }
}
