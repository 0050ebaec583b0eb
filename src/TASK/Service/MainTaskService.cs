/*
 * Provides main-task operations on top of the shared CommonService base: prefix lookup of material
 * codes, bulk priority changes, cancellation, and creation of single, batch and stock-derived
 * outbound tasks. One instance is created lazily through GetInstance and wraps MainTaskDao. Each
 * public method opens its own DbModelCore, does its query and changes, and calls SaveChanges at
 * most once at the end, so calls share no state beyond the singleton. Errors are caught, their
 * message goes back through the msg out parameter, and a sentinel return value (null, 0 or -1)
 * signals failure.
 */
using tallaViaCommon.Common.Service;
using evteRia.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using evteRia.TASK.Entity;
using evteRia.TASK.Dao;
using evteRia.TASK.EnumType;
using evteRia.Properties;
using tallaViaCommon.Utils;

namespace evteRia.TASK.Service
{
    public class MainTaskService : CommonService<MainTaskEntity, TASKMainTask,
           DbModelCore>
    {
        /// <summary>
        /// Guards the first creation of Instance so that concurrent first calls to GetInstance
        /// build only one service.
        /// </summary>
        private static Object Lock = new Object();
        private static MainTaskService Instance = null;
        private MainTaskService()
            : base(MainTaskDao.GetInstance())
        {
        }

        #region<>

        /// <summary>
        /// Uses double-checked lazy creation: the outer null test skips the lock once Instance is
        /// set, and the inner test stops a thread that waited on the lock from building a second
        /// instance.
        /// </summary>
        public static MainTaskService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MainTaskService();
                    }
                }
            }

            return Instance;
        }
        #endregion
        /// <summary>
        /// 根据code查询
        /// </summary>
        /// <param name="term"></param>
        /// <param name="size"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public List<string> QueryByCode(string term, int size, out string msg)
        {
            using (DbModelCore dbModel = new DbModelCore())
            {
                try
                {
                    msg = "";
                    if (string.IsNullOrEmpty(term))
                        return new List<string>();
                    // Keeps rows whose material code starts with term, newest sendtime first, and
                    // returns at most size of them; the same code can appear more than once if
                    // several tasks share it.
                    var list = dbModel.TASKMainTasks.Select(x =>
                              new { x.id, x.materialcode, x.tasktype, x.sendtime }).OrderByDescending(x => x.sendtime).Where(x => x.materialcode.StartsWith(term)).Skip(0).Take(size).ToList();
                    List<string> mList = new List<string>();
                    list.ForEach(x => mList.Add(x.materialcode));
                    return mList;
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    LogTextHelper.WriteLog(Resources.LogDir, ToString(), "QueryByCode", ex.Message);
                    // Null, unlike the empty list returned for an empty term, marks a failure
                    // whose text is in msg.
                    return null;
                }
            }
        }

        /// <summary>
        /// 调整优先级
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="priority"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int ChangePriority(List<int> ids, int priority, out string msg)
        {
            msg = "";
            using (DbModelCore dbModel = new DbModelCore())
            {
                try
                {
                    // Ids with no matching row are skipped and duplicate ids match only once, so
                    // the count returned is rows found, which may be fewer than ids.Count.
                    List<TASKMainTask> list = dbModel.TASKMainTasks.Where(x => ids.Contains(x.id)).ToList();

                    foreach (var item in list)
                    {
                        item.priority = priority;

                    }

                    dbModel.SaveChanges();
                    return list.Count;

                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    LogTextHelper.WriteLog(Resources.LogDir, this.ToString(), "ChangePriority", ex.Message);
                    return -1;
                }
            }
        }


        /// <summary>
        /// 撤销任务
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int ChnageMainTaskStatus(List<int> ids, out string msg)
        {
            msg = "";
            using (DbModelCore dbModel = new DbModelCore())
            {
                try
                {
                    List<TASKMainTask> list = dbModel.TASKMainTasks.Where(x => ids.Contains(x.id)).ToList();

                    // Works all-or-nothing: every selected task must be in EMainTaskStatus.未分解. At
                    // the first one that is not, the loop stops with msg set, SaveChanges is
                    // skipped, and status changes already made to earlier items are dropped along
                    // with the context.
                    foreach (var item in list)
                    {
                        if (item.status != (int)EMainTaskStatus.未分解)
                        {
                            msg = item.taskno + "号任务已分解，只能撤销未分解的任务！";
                            break;
                        }
                        else
                            item.status = (int)EMainTaskStatus.已取消;
                    }

                    if (string.IsNullOrEmpty(msg))
                    {
                        dbModel.SaveChanges();
                        return list.Count;
                    }
                    else
                        return -1;
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    LogTextHelper.WriteLog(Resources.LogDir, this.ToString(), "ChangePriority", ex.Message);
                    return -1;
                }
            }
        }

        public int SaveMainTask(MainTaskEntity t, int type, out string msg)
        {
            msg = "";
            try
            {
                using (DbModelCore dbModel = new DbModelCore())
                {
                    // The duplicate check uses the type argument, not t.TaskType, so a material
                    // may hold one task per type; a match returns 0 with msg set, the same value
                    // an exception returns.
                    TASKMainTask mt = dbModel.TASKMainTasks.FirstOrDefault(x => x.materialcode == t.MaterialCode && x.tasktype == type);

                    if (mt != null)
                    {
                        msg = "此物料已生成主任务！";
                        return 0;
                    }

                    TASKMainTask mainTask = t.ToOrm();
                    dbModel.TASKMainTasks.Add(mainTask);

                    dbModel.SaveChanges();
                    // After SaveChanges the generated key has been written back to mainTask, so
                    // the caller gets the new row id.
                    return mainTask.id;
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return 0;
            }
        }

        public int SaveMainTaskList(List<MainTaskEntity> t, out string msg)
        {
            msg = "";
            try
            {
                using (DbModelCore dbModel = new DbModelCore())
                {
                    t.ForEach(x =>
                    {
                        // The database query does not see rows added earlier in this loop, so the
                        // Local check is what stops two entries in t with the same material code
                        // and type from both being inserted.
                        TASKMainTask mt = dbModel.TASKMainTasks.FirstOrDefault(y => y.materialcode == x.MaterialCode && x.TaskType == y.tasktype);
                        if (mt == null && !dbModel.TASKMainTasks.Local.Any(y => y.materialcode == x.MaterialCode && x.TaskType == y.tasktype))
                        {
                            dbModel.TASKMainTasks.Add(x.ToOrm());
                        }

                    });
                    // Returns rows written; 0 can mean every entry already existed, as well as the
                    // error case below.
                    return dbModel.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// 根据库存生成出库的任务
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int SaveOutMainTask(List<int> ids, out string msg)
        {
            msg = "";
            try
            {
                using (DbModelCore dbModel = new DbModelCore())
                {
                    // The ids are row ids of BASEPlaceMaterialView, not task ids; each matching
                    // row yields at most one outbound task for its material code.
                    List<BASEPlaceMaterialView> placeAndMateriel = dbModel.BASEPlaceMaterialViews.Where(y => ids.Contains(y.id)).ToList();


                    placeAndMateriel.ForEach(x =>
                    {
                        TASKMainTask mt = dbModel.TASKMainTasks.FirstOrDefault(y => y.materialcode == x.materialcode && y.tasktype == (int)EMainTaskType.出库任务);
                        if (mt == null && !dbModel.TASKMainTasks.Local.Any(y => y.materialcode == x.materialcode && y.tasktype == (int)EMainTaskType.出库任务))
                        {
                            // TaskNo is the current file time plus the row's position; for
                            // example, a file time of N gives N, N+1 and N+2 for the first three
                            // rows, so rows handled in the same tick still get different numbers.
                            MainTaskEntity NewTask = new MainTaskEntity()
                            {
                                TaskNo = (DateTime.Now.ToFileTime() + placeAndMateriel.IndexOf(x)).ToString(),
                                TaskType = (int)EMainTaskType.出库任务,
                                MaterialCode = x.materialcode,
                                SysCode = "1",
                                SendTime = DateTime.Now,
                                SourcePlace = x.placecode,
                                ToPlace = "100202",
                                ProcessCardNumber = "",
                                Quantity = 1,
                                Status = (int)EMainTaskStatus.未分解,
                                DecompositionTime = DateTime.Now,
                                WipStatus = 0,
                                DecompositionTimes = 0,
                                PackageNo = "",
                                IsLots = 0,
                                Priority = (int)EMainTaskPriority.一般
                            };
                            dbModel.TASKMainTasks.Add(NewTask.ToOrm());
                        }

                    });
                    // Returns the number of tasks inserted, 0 when every material already had an
                    // outbound task, and -1 on error.
                    return dbModel.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return -1;
            }
        }
    }
}
