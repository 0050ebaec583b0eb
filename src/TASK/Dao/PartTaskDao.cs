/*
 * Connects CommonDao to part tasks, pairing PartTaskEntity with TASKPartTask. Table name, column
 * names and single-column mapping all come from PartTaskEntity's static members. Rows convert into
 * the entity through its constructor and back through its ToOrm. The constructor is private, so
 * GetInstance is the only way to obtain the instance.
 */
using tallaViaCommon.Common.Dao;
using evteRia.TASK.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.TASK.Dao
{
    public class PartTaskDao : CommonDao<PartTaskEntity, TASKPartTask>
    {
        private PartTaskDao()
        {
        }

        private static object Lock = new object();
        private static PartTaskDao Instance = null;

        /// <summary>
        /// Double-checked lazy creation; after the first call no lock is taken.
        /// </summary>
        public static PartTaskDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PartTaskDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return PartTaskEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return PartTaskEntity.GetTableName();
        }

        protected override PartTaskEntity ToEntity(TASKPartTask task)
        {
            return new PartTaskEntity(task);
        }

        protected override TASKPartTask ToOrm(PartTaskEntity task)
        {
            return task.ToOrm();
        }

        /// <summary>
        /// Built from the keys of PartTaskEntity's column map.
        /// </summary>
        protected override List<string> GetColumnNames()
        {
            return PartTaskEntity.GetColumnMap().Keys.ToList();
        }
    }
}
