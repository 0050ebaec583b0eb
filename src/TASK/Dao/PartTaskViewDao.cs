/*
 * Supplies CommonDao with what it needs for the part task view, pairing PartTaskViewEntity with
 * TASKPartTaskView. Table and column names come from the entity's static members. Rows convert
 * through its constructor, and back through its ToOrm. A single shared instance is created on
 * first use through GetInstance.
 */
using tallaViaCommon.Common.Dao;
using evteRia.TASK.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.TASK.Dao
{
    public class PartTaskViewDao : CommonDao<PartTaskViewEntity, TASKPartTaskView>
    {
        private PartTaskViewDao()
        {
        }

        private static object Lock = new object();
        private static PartTaskViewDao Instance = null;

        /// <summary>
        /// The inner null check under the lock guards against two threads passing the outer check
        /// together.
        /// </summary>
        public static PartTaskViewDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PartTaskViewDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return PartTaskViewEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return PartTaskViewEntity.GetTableName();
        }

        protected override PartTaskViewEntity ToEntity(TASKPartTaskView task)
        {
            return new PartTaskViewEntity(task);
        }

        protected override TASKPartTaskView ToOrm(PartTaskViewEntity task)
        {
            return task.ToOrm();
        }

        /// <summary>
        /// Keys of the entity's column map form the column list.
        /// </summary>
        protected override List<string> GetColumnNames()
        {
            return PartTaskViewEntity.GetColumnMap().Keys.ToList();
        }
    }
}
