/*
 * Manages content (menu) records through a lazily created singleton that runs on ContentDao.
 * Delete and Update each open their own DbModelCore, do their checks, and turn every failure into
 * -1 with a message. Delete first removes the role-content links, then refuses the deletion if
 * child menus exist. Update calls CanMove on the same context to load the whole menu tree and stop
 * a node from being moved under itself or one of its descendants, before it hands off to the DAO.
 */
using tallaViaCommon.Utils;
using evteRia.Properties;
using evteRia.RBAC.Dao;
using evteRia.RBAC.Entity;
using evteRia.ORM;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity.Validation;

using tallaViaCommon.Common.Dao;
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Common.Service;
using System.Data.Entity;

namespace evteRia.RBAC.Service
{
    public class ContentService : CommonService<ContentEntity, RBACContent, DbModelCore>
    {
        /// <summary>
        /// Shared by every caller; it guards only the first creation of Instance.
        /// </summary>
        private static object Lock = new object();
        private static ContentService Instance = null;

        private ContentService() : base(ContentDao.GetInstance())
        {

        }

        public static ContentService GetInstance()
        {
            // Double-checked locking: the outer test avoids taking the lock once the instance
            // exists, and the inner test stops two threads that both passed the outer test from
            // creating two instances.
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new ContentService();
                    }
                }
            }
            return Instance;
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="id">记录Id</param>
        /// <param name="msg">消息</param>
        /// <returns>返回-1表示删除失败，否则删除成功</returns>
        public override int Delete(int id, out string msg)
        {
            msg = "";
            using (DbModelCore dbModel = new DbModelCore())
            {
                try
                {
                    // These removals are only marked on the context. If the child-menu check below
                    // returns early, SaveChanges is never called, so the links survive when the
                    // context is disposed.
                    List<RBACRoleContent> roleContents = dbModel.RBACRoleContents.Where(x => x.contentid == id).ToList();
                    foreach(RBACRoleContent roleContent in roleContents)
                    {
                        dbModel.RBACRoleContents.Remove(roleContent);
                    }
                    // First throws when no row has this id. That exception reaches the general
                    // catch, which returns -1 with the exception message.
                    RBACContent content = dbModel.RBACContents.First(x => x.id == id);
                    // Any row whose parentid equals this id blocks the deletion. The caller has to
                    // delete the children first, working from the leaves upward.
                    int count = dbModel.RBACContents.Where(x => x.parentid == id).ToList().Count;
                    if (count > 0)
                    {
                        msg = "该菜单有子菜单，请先删除子菜单！";
                        return -1;
                    }
                    dbModel.RBACContents.Remove(content);
                    // A single SaveChanges commits the link removals and the content removal
                    // together.
                    dbModel.SaveChanges();
                    return id;
                }
                catch (DbEntityValidationException dbEx)
                {
                    // Flattens every validation error into one comma-separated string, so the
                    // caller sees all the errors at once.
                    msg = String.Join(", ", dbEx.EntityValidationErrors.SelectMany(validationResult => validationResult.ValidationErrors).Select(m => m.ErrorMessage));
                    LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Delete", msg);
                    return -1;
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Delete", ex.Message);
                    return -1;
                }
            }
        }

        /// <summary>
        /// 判断源菜单是否可以移动到目标菜单下
        /// </summary>
        /// <param name="sourceId">源菜单Id</param>
        /// <param name="targetId">目标菜单Id</param>
        /// <param name="dbModel">MODEL数据库</param>
        /// <param name="msg">错误消息</param>
        /// <returns>返回True表示可以移动，False则表示不可移动</returns>
        private bool CanMove(int sourceId, int targetId, DbModelCore dbModel, out String msg)
        {
            msg = "";
            // Sorting by ContentIndex ascending keeps the children in display order inside the
            // dictionary that TreeHelper builds.
            QueryParam qp = new QueryParam()
            {
                Order = new Dictionary<string, object>
                    {
                        {"ContentIndex","ASC"}
                    }
            };
            // Queries through the caller's context, so the check sees the same data that Update
            // then writes with.
            List<ContentEntity> allList = ContentDao.GetInstance().QueryByParam(qp, dbModel);
            //没有菜单包括根菜单
            if (allList == null)
                return false;
            //菜单Id序列
            List<int> allIdList = new List<int>();
            // The list of ids is used only to check that the source and target menus exist.
            foreach (ContentEntity item in allList)
            {
                allIdList.Add(item.Id);
            }
            Dictionary<int, List<ContentEntity>> dic = TreeHelper<ContentEntity>.GetChildrenDictionary(allList);

            //源菜单不存在
            if (!allIdList.Contains(sourceId) && !sourceId.Equals(-1))
            {
                msg = "起始菜单不存在";
                return false;
            }
            //目标菜单不存在
            if (!allIdList.Contains(targetId) && !targetId.Equals(-1))
            {
                msg = "目标菜单不存在";
                return false;
            }
            // The argument order is target first, then source. For example, with menu 1 having
            // child 2, moving 1 under 2 gives true and the move is rejected, and moving 1 under 1
            // is rejected too.
            bool IsChildOrEq = TreeHelper<ContentEntity>.IsChildOrEq(targetId, sourceId, dic);
            //源菜单与目标菜单都存在，且目标菜单是源菜单或其下属菜单
            if (IsChildOrEq)
            {
                msg = "不能将菜单移动到本身或其子菜单下";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="t">将要修改的记录实体</param>
        /// <param name="msg">消息</param>
        /// <returns>返回-1表示修改失败，否则成功</returns>
        public override int Update(ContentEntity t, out string msg)
        {
            using (DbModelCore dbModel = new DbModelCore())
            {
                try
                {
                    // The entity's own Id is the source and its ParentId is the target. Every
                    // update goes through this check, even one that does not change the parent.
                    if (!CanMove(t.Id, t.ParentId, dbModel, out msg))
                    {
                        return -1;
                    }

                    // The DAO returns the result that becomes Update's return value. It receives
                    // the same context that CanMove used.
                    return ContentDao.GetInstance().Update(t, dbModel);
                }
                //验证异常
                catch (DbEntityValidationException dbEx)
                {
                    msg = String.Join(", ", dbEx.EntityValidationErrors.SelectMany(validationResult => validationResult.ValidationErrors).Select(m => m.ErrorMessage));
                    LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Update", msg);
                    return -1;
                }
                //普通异常
                catch (Exception ex)
                {
                    // A database exception whose HResult matches the unique-key error code is
                    // reported as "record already exists". Any other exception passes its own
                    // message through.
                    msg = ex.HResult.Equals((int)tallaViaCommon.Common.EnumType.EDbError.DBError_UniqueKey) ? "此纪录已存在" : ex.Message;
                    LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Update", msg);
                    return -1;
                }
            }
        }
    }
}
