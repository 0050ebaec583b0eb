/*
 * Manages part (scattered) warehouse tasks stored in TASKPartTasks: creating them for out-stock,
 * move and receiving-to-store work, forcing them to completion, resetting them to waiting, and
 * deleting them. Each public operation opens its own DbModelCore context, does its lookups and
 * edits in memory, and writes them with one SaveChanges call before returning. All four operations
 * report through a bool result plus an out message: empty on success, a fixed text when the task
 * or material is missing or the task's state forbids the action, or the exception's message when
 * anything throws. One shared instance, built over the DAO from PartTaskDao.GetInstance, is handed
 * out by GetInstance.
 */
using tallaViaCommon.Common.Service;
using System;
using evteRia.ORM;
using System.Collections.Generic;
using System.Linq;
using evteRia.TASK.Entity;
using evteRia.TASK.Dao;

namespace evteRia.TASK.Service
{
    /// <summary>
    /// 零散任务服务
    /// 2020-12-24
    /// </summary>
    public class PartTaskService : CommonService<PartTaskEntity, TASKPartTask, DbModelCore>
    {
        /// <summary>
        /// Guards the first construction of Instance when several threads call GetInstance at once.
        /// </summary>
        private static object Lock = new object();
        private static PartTaskService Instance = null;

        /// <summary>
        /// Private, so the only way to get an instance is through GetInstance.
        /// </summary>
        private PartTaskService()
            : base(PartTaskDao.GetInstance())
        {
        }

        public static PartTaskService GetInstance()
        {
            // This first check lets calls after initialisation return without taking the lock.
            if (Instance == null)
            {
                lock (Lock)
                {
                    // Checked again inside the lock, so a thread that waited on the lock does not
                    // build a second instance after another thread has already set it.
                    if (Instance == null)
                    {
                        Instance = new PartTaskService();
                    }
                }
            }
            return Instance;
        }
        /// <summary>
        /// 完成零散任务
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <param name="msg">反馈的信息</param>
        /// <returns></returns>
        public bool FinishPartTask(int taskId, out String msg)
        {
            try
            {
                // A fresh context per call, disposed on exit; the early returns below leave every
                // tracked edit unsaved because only the SaveChanges near the end writes anything.
                using (DbModelCore dbContext = new DbModelCore())
                {
                    var parttask = dbContext.TASKPartTasks.FirstOrDefault(x => x.id == taskId);
                    if (parttask != null)
                    {
                        // Finished tasks are rejected, so a repeated call cannot free the places
                        // or move or delete the material record a second time.
                        if (parttask.isfinished == 1)
                        {
                            msg = "已完成的任务，无需强制完成！";
                            return false;
                        }
                        // The task is closed out: finished, completed status, no longer current,
                        // and flagged as released.
                        parttask.isfinished = 1;
                        parttask.status = (int)LIB.EnumType.EnumTaskStatus.COMPLETED;
                        parttask.updatetime = DateTime.Now;
                        parttask.iscurrent = 0;
                        parttask.isreleased = 1;
                        // Looks for the stock row that ties the task's source place to its
                        // material code; null means the material is not recorded at the source.
                        var placeMaterialView = dbContext.BASEPlaceMaterialViews.FirstOrDefault(
                            y => y.placeid == parttask.sourceplaceid
                            && y.materialcode == parttask.materialcode);
                        var sourceplace = dbContext.BASEPlaces.FirstOrDefault(x => x.id == parttask.sourceplaceid);
                        var toplace = dbContext.BASEPlaces.FirstOrDefault(x => x.id == parttask.toplaceid);
                        // Both places lose their assignment and lock; only the source is marked
                        // empty here, and the destination's status is set by the branch below.
                        sourceplace.isexecute = (int)LIB.EnumType.EnumAssginStatus.UNASSIGN;
                        sourceplace.status= (int)LIB.EnumType.EnumPlaceStatus.EMPTY;
                        sourceplace.islock = (int)LIB.EnumType.EnumLockStatus.UNLOCKSTATUS;
                        toplace.isexecute = (int)LIB.EnumType.EnumAssginStatus.UNASSIGN;
                        toplace.islock = (int)LIB.EnumType.EnumLockStatus.UNLOCKSTATUS;
                        // This default object is replaced or left unused in every branch below.
                        BASEPlaceMaterial placeMaterial = new BASEPlaceMaterial();
                        // Out-stock tasks take the material out of stock; every other task type
                        // relocates the stock row or creates one.
                        if (parttask.maintasktype == (int)LIB.EnumType.EnumTaskMainType.PLACEOUTSTOCK)
                        {
                            toplace.status = ((int)LIB.EnumType.EnumPlaceStatus.OUBOUND);
                            if (placeMaterialView != null)
                            {
                                 // The real table row is found by the place and material ids taken
                                 // from the view row and is then deleted.
                                 placeMaterial = dbContext.BASEPlaceMaterials.FirstOrDefault(x => x.placeid == placeMaterialView.placeid
                                && x.materialid == placeMaterialView.materialid);
                                dbContext.BASEPlaceMaterials.Remove(placeMaterial);
                            }

                        }
                        else
                        {
                            // For move and receiving tasks the destination ends up full.
                            toplace.status = ((int)LIB.EnumType.EnumPlaceStatus.FULL);
                            if (placeMaterialView != null)
                            {
                                 placeMaterial = dbContext.BASEPlaceMaterials.FirstOrDefault(x => x.placeid == placeMaterialView.placeid
                                && x.materialid == placeMaterialView.materialid);
                                // The material is relocated by rewriting placeid on the existing
                                // row rather than deleting it and adding a new one.
                                placeMaterial.placeid = parttask.toplaceid;
                                placeMaterial.updatetime = DateTime.Now;
                            }
                            else
                            {
                                // With no stock row at the source, the material is found by code
                                // in the material view and a new stock row is created at the
                                // destination.
                                var material = dbContext.BASEMaterialViews.FirstOrDefault(y => y.code == parttask.materialcode);
                                placeMaterial = new BASEPlaceMaterial()
                                {
                                    placeid = parttask.toplaceid,
                                    materialid = material.id,
                                    createtime = DateTime.Now,
                                    updatetime = DateTime.Now
                                };
                                dbContext.BASEPlaceMaterials.Add(placeMaterial);
                            }
                        }
                        msg = "";
                        // One save writes the task, both places and the material change.
                        dbContext.SaveChanges();
                        return true;
                    }
                    msg = "未找到指定任务！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including from SaveChanges, ends as false with its message.
                msg = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 重置所选零散任务
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <param name="msg">反馈的信息</param>
        /// <returns></returns>
        public bool ResetPartTask(int taskId, out String msg)
        {
            try
            {
                using (DbModelCore dbContext = new DbModelCore())
                {
                    // Set up front so the success path returns an empty message.
                    msg = "";
                    var parttask = dbContext.TASKPartTasks.FirstOrDefault(x => x.id == taskId);
                    if (parttask != null)
                    {
                        // A finished task cannot go back to waiting.
                        if (parttask.isfinished == 1)
                        {
                            msg = "已完成的任务，不可重置！";
                            return false;
                        }
                        // Returns the task to waiting and clears the current, released, void-label
                        // and handling-count values; unlike FinishPartTask, places and material
                        // records are left untouched.
                        parttask.status = (int)LIB.EnumType.EnumTaskStatus.WAITING;
                        parttask.updatetime = DateTime.Now;
                        parttask.iscurrent = 0;
                        parttask.isreleased = 0;
                        parttask.voidlabel = 0;
                        parttask.handletimes = 0;
                        dbContext.SaveChanges();
                        return true;
                    }
                    msg = "未找到指定任务！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 删除零散任务
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <param name="msg">反馈的信息</param>
        /// <returns></returns>
        public bool DeletePartTask(int taskId, out String msg)
        {
            try
            {
                using (DbModelCore dbContext = new DbModelCore())
                {
                    // Deletion has no status check, so finished and unfinished tasks alike are
                    // removed, and places and material records are not changed.
                    var parttask = dbContext.TASKPartTasks.FirstOrDefault(x => x.id == taskId);
                    if (parttask != null)
                    {
                        msg = "";
                        dbContext.TASKPartTasks.Remove(parttask);
                        dbContext.SaveChanges();
                        return true;
                    }
                    msg = "未找到指定任务！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 生成零散任务（出库、移库作业）
        /// </summary>
        /// <param name="materialcode">物料条码</param>
        /// <param name="toplace">目标库位码</param>
        /// <param name="tasktype">任务类型</param>
        /// <param name="msg">反馈的信息</param>
        /// <returns></returns>
        public bool SavePartTask(string materialcode, string toplace, string tasktype,out String msg)
        {
            try
            {
                using (DbModelCore dbContext = new DbModelCore())
                {
                    // All three lookups run before any validation; only the ones the chosen task
                    // type needs are checked later.
                    var material = dbContext.BASEMaterials.FirstOrDefault(x => x.code == materialcode);
                    // The first stock row for this material code gives the place the material
                    // currently sits in.
                    var placematerial = dbContext.BASEPlaceMaterialViews.FirstOrDefault(x => x.materialcode == materialcode);
                    // The target code must appear in the empty-place view; a null here means the
                    // target place is not listed as empty.
                    var emptyplace = dbContext.BASEEmptyPlaceViews.FirstOrDefault(x => x.code == toplace);
                    // If tasktype matches none of the three types handled below, these default
                    // objects supply the place fields of the new task.
                    BASEPlace sourceplace = new BASEPlace();
                    BASEPlace toplaces = new BASEPlace();
                    if (material == null)
                    {
                        msg = "您输入的物料系统中找不到！";
                        return false;
                    }
                    // Out-stock and move both need the material to be in stock; a tasktype that is
                    // not a number makes int.Parse throw, which ends in the catch with the parse
                    // error's message.
                    if (int.Parse(tasktype) == (int)LIB.EnumType.EnumTaskMainType.PLACEOUTSTOCK|| int.Parse(tasktype) == (int)LIB.EnumType.EnumTaskMainType.PLACEMOVE)
                    {
                        if (placematerial==null)
                        {
                            msg = "您输入的物料不在库中无法出库或移库！";
                            return false;
                        }
                     }
                    if (int.Parse(tasktype) == (int)LIB.EnumType.EnumTaskMainType.PLACEOUTSTOCK)
                    {
                      
                        // Out-stock goes from the material's current place to the first place
                        // whose type is OUTPLACE.
                        sourceplace = dbContext.BASEPlaces.FirstOrDefault(x => x.id == placematerial.placeid);
                        toplaces = dbContext.BASEPlaces.FirstOrDefault(x => x.typeid == (int)LIB.EnumType.EnumPlaceType.OUTPLACE);
                    }
                    if (int.Parse(tasktype) == (int)LIB.EnumType.EnumTaskMainType.PLACEMOVE)
                    {
                        // A move needs the target taken from the empty-place view; the target code
                        // passed in is only used for this check.
                        if (emptyplace == null)
                        {
                            msg = "您输入的目标库位不为空！";
                            return false;
                        }
                        sourceplace = dbContext.BASEPlaces.FirstOrDefault(x => x.id == placematerial.placeid);
                        toplaces = dbContext.BASEPlaces.FirstOrDefault(x => x.id == emptyplace.id);
                    }
                    if (int.Parse(tasktype) == (int)LIB.EnumType.EnumTaskMainType.RECEIVINGAGVTOSTORE)
                    {
                        // Receiving ignores the passed target and goes from the first INPLACE
                        // place to whichever empty place the view returns first.
                        sourceplace = dbContext.BASEPlaces.FirstOrDefault(x => x.typeid == (int)LIB.EnumType.EnumPlaceType.INPLACE);
                        var selectEmptyPlace = dbContext.BASEEmptyPlaceViews.FirstOrDefault();
                        toplaces = dbContext.BASEPlaces.FirstOrDefault(x => x.id == selectEmptyPlace.id);
                    }
                    // Builds a waiting part task with no main task (id -1), a task number from the
                    // current time as UTC file-time ticks, place positions mapped row to x, layer
                    // to y and col to z, and a fixed equipment id and stacker1 name.
                    PartTaskEntity entity = new PartTaskEntity()
                    {
                        Type = (int)LIB.EnumType.EnumTaskType.PART,
                        MainTaskId = -1,
                        MainTaskType = int.Parse(tasktype),
                        TaskNo = DateTime.Now.ToFileTimeUtc().ToString(),
                        SysCode = ((int)LIB.EnumType.ESyscode.WMS).ToString(),
                        ExecutionSequence = 1,
                        SourcePlace = sourceplace.code,
                        SourcePlaceId = sourceplace.id,
                        SourcePosx = sourceplace.row,
                        SourcePosy = sourceplace.layer,
                        SourcePosz = sourceplace.col,
                        ToPlace = toplaces.code,
                        ToPlaceId = toplaces.id,
                        ToPosx = toplaces.row,
                        ToPosy = toplaces.layer,
                        ToPosz = toplaces.col,
                        Status = (int)LIB.EnumType.EnumTaskStatus.WAITING,
                        CreateTime = DateTime.Now,
                        UpdateTime = DateTime.Now,
                        EquipId = 1,
                        EquipName = Enum.GetName(typeof(DEV.EnumType.EEquipmentCnName), DEV.EnumType.EEquipmentCnName.stacker1),
                        TaskProcessStatus = 0,
                        VoidLabel = 0,
                        Priority = 100,
                        IsMoveTask = 0,
                        ProcessCardNumber = "",
                        PackageNo = "",
                        MaterialCode = materialcode,
                        Quantity = 1
                    };
                    // The entity is converted to its ORM row before being added to the context.
                    dbContext.TASKPartTasks.Add(entity.ToOrm());
                    // Success requires SaveChanges to report at least one row written; zero rows
                    // gives the failure message.
                    if (dbContext.SaveChanges() > 0)
                    {
                        msg = "";
                        return true;
                    }
                    msg = "添加任务失败！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }
    }
}
