/*
 * Gives CommonDao the metadata and conversions it needs for the main task view, MainTaskViewEntity
 * paired with TASKMainTaskView. Table name, column names and the mapping of a single name are all
 * answered by the entity's static members. Rows convert through the entity's constructor and its
 * ToOrm. One instance is shared, created on first use.
 */
using tallaViaCommon.Common.Dao;
using evteRia.TASK.Entity;
using evteRia.ORM;

using System.Collections.Generic;
using System.Linq;

namespace evteRia.TASK.Dao
{
    public class MainTaskViewDao : CommonDao<MainTaskViewEntity, TASKMainTaskView>
    {
        private MainTaskViewDao()
        {
        }

        private static object Lock = new object();
        private static MainTaskViewDao Instance = null;

        /// <summary>
        /// The inner null check under the lock guards against two threads passing the outer check
        /// together.
        /// </summary>
        public static MainTaskViewDao GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MainTaskViewDao();
                    }
                }
            }
            return Instance;
        }

        protected override string GetColumnName(string name)
        {
            return MainTaskViewEntity.GetColumnName(name);
        }

        protected override string GetTableName()
        {
            return MainTaskViewEntity.GetTableName();
        }

        protected override MainTaskViewEntity ToEntity(TASKMainTaskView task)
        {
            return new MainTaskViewEntity(task);
        }

        protected override TASKMainTaskView ToOrm(MainTaskViewEntity task)
        {
            return task.ToOrm();
        }

        /// <summary>
        /// Keys of the entity's column map form the column list.
        /// </summary>
        protected override List<string> GetColumnNames()
        {
            return MainTaskViewEntity.GetColumnMap().Keys.ToList();
        }
    }
}
