/*
 * Binds the generic CommonDao to the DeviceRunningModeEntity and TASKDeviceRunningMode pair. It
 * supplies the table name, column mapping and the conversions in both directions, each delegated
 * to the entity's static members, its constructor or its ToOrm. The private constructor and
 * GetInstance keep a single shared instance per process.
 */
using tallaViaCommon.Common.Dao;
using evteRia.TASK.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.TASK.Dao
{
    public class DeviceRunningModeDao : CommonDao<DeviceRunningModeEntity, TASKDeviceRunningMode>
    {
        private DeviceRunningModeDao()
        {
        }

        private static object Lock = new object();
        private static DeviceRunningModeDao Instance = null;

        /// <summary>
        /// The lock is taken only while the instance is still null; the second check inside it
        /// stops two threads from both creating one.
        /// </summary>
        public static DeviceRunningModeDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new DeviceRunningModeDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return DeviceRunningModeEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return DeviceRunningModeEntity.GetTableName();
        }

        protected override DeviceRunningModeEntity ToEntity(TASKDeviceRunningMode task)
        {
            return new DeviceRunningModeEntity(task);
        }

        protected override TASKDeviceRunningMode ToOrm(DeviceRunningModeEntity task)
        {
            return task.ToOrm();
        }

        /// <summary>
        /// Column names are the keys of the entity's column map, so a new column has to be added to
        /// that map to appear here.
        /// </summary>
        protected override List<string> GetColumnNames()
        {
            return DeviceRunningModeEntity.GetColumnMap().Keys.ToList();
        }
    }
}
