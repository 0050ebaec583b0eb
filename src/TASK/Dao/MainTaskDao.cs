/*
 * Adapts CommonDao to main tasks by naming the table and columns through MainTaskEntity and
 * converting between it and TASKMainTask. Both conversions go through the entity: its constructor
 * builds it from an ORM row, and its ToOrm turns it back. Callers reach the class only through
 * GetInstance.
 */
using tallaViaCommon.Common.Dao;
using evteRia.TASK.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.TASK.Dao
{
    public class MainTaskDao : CommonDao<MainTaskEntity,TASKMainTask>
    {
        private MainTaskDao()
        {
        }

        private static object Lock = new object();
        private static MainTaskDao Instance = null;

        /// <summary>
        /// Double-checked lazy creation; after the first call no lock is taken.
        /// </summary>
        public static MainTaskDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MainTaskDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return MainTaskEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return MainTaskEntity.GetTableName();
        }

        protected override MainTaskEntity ToEntity(TASKMainTask task)
        {
            return new MainTaskEntity(task);
        }

        protected override TASKMainTask ToOrm(MainTaskEntity task)
        {
            return task.ToOrm();
        }

        /// <summary>
        /// Built from the keys of MainTaskEntity's column map.
        /// </summary>
        protected override List<string> GetColumnNames()
        {
            return MainTaskEntity.GetColumnMap().Keys.ToList();
        }
    }
}
