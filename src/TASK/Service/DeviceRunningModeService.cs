/*
 * Gives the process one shared DeviceRunningModeService, a CommonService over
 * DeviceRunningModeEntity and TASKDeviceRunningMode that is wired to the DeviceRunningModeDao
 * instance.
 */
using tallaViaCommon.Common.Dao;
using tallaViaCommon.Common.Service;
using evteRia.ORM;
using evteRia.TASK.Dao;
using evteRia.TASK.Entity;

namespace evteRia.TASK.Service
{
    public class DeviceRunningModeService : CommonService<DeviceRunningModeEntity, TASKDeviceRunningMode, DbModelCore>
    {
        /// <summary>
        /// The constructor is private, so GetInstance is the only way to get an instance.
        /// </summary>
        private DeviceRunningModeService() : base(DeviceRunningModeDao.GetInstance())
        {
        }

        //線程安全
        private static object Lock = new object();
        private static DeviceRunningModeService Instance = null;
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists. The
        /// inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static DeviceRunningModeService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new DeviceRunningModeService();
                    }
                }
            }
            return Instance;
        }
    }
}
