/*
 * Replaces the whole set of content assignments for one role. Save removes every existing
 * RBACRoleContent row with the given role id, adds the supplied entities converted to ORM rows,
 * and commits both steps with a single SaveChanges. It uses a context it creates and disposes
 * itself. Any failure is caught and reported through msg, together with an empty list.
 */
using tallaViaCommon.Utils;
using evteRia.ORM;
using evteRia.Properties;
using evteRia.RBAC.Dao;
using System;
using System.Collections.Generic;
using System.Linq;
using tallaViaCommon.Common.EnumType;
using tallaViaCommon.Common.Service;
using evteRia.RBAC.Entity;

namespace evteRia.RBAC.Service
{
    public class RoleContentService : CommonService<RoleContentEntity, RBACRoleContent, DbModelCore>
    {
        private static object Lock = new object();
        private static RoleContentService Instance = null;

        private RoleContentService() : base(RoleContentDao.GetInstance()) { }

        /// <summary>
        /// Creates the single instance lazily; the second null test inside the lock stops two
        /// racing threads from each building one.
        /// </summary>
        public static RoleContentService GetInstance() {

            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new RoleContentService();
                    }
                }
            }
            return Instance;
        }

        #region ================================管理员角色内容================================
        /// <summary>
        /// 保存管理员权限
        /// </summary>
        /// <param name="roleId">角色Id</param>
        /// <param name="roleContents">配置信息</param>
        public List<RoleContentEntity> Save(int roleId, List<RoleContentEntity> roleContents, out string msg)
        {
            msg = "";
            var context = new DbModelCore();
            try
            {
                // 清空原有信息
                var orms = context.RBACRoleContents.Where(x => x.roleid == roleId).ToList();
                foreach (var item in orms)
                {
                    context.RBACRoleContents.Remove(item);
                }

                // 存储
                var listOrm = new List<RBACRoleContent>();
                // An empty roleContents list leaves the role with no contents once the commit
                // runs.
                foreach (var item in roleContents)
                {
                    listOrm.Add(item.ToOrm());
                }
                foreach (var item in listOrm)
                {
                    context.RBACRoleContents.Add(item);
                }
                // Removals and inserts commit together. If this call throws, the catch below
                // reports the error and returns an empty list.
                context.SaveChanges();
                var list = new List<RoleContentEntity>();
                foreach (var item in listOrm)
                {
                    // The result is built from the saved ORM objects rather than from the caller's
                    // input entities.
                    list.Add(new RoleContentEntity(item));
                }
                return list;
            }
            catch (Exception ex)
            {
                // An exception whose HResult equals ExistForeignKey is reported by the enum's
                // name; any other exception is reported by its own message.
                msg = ex.HResult == (int)EDbError.ExistForeignKey ? EDbError.ExistForeignKey.ToString() : ex.Message;
                LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Save", msg);
                return new List<RoleContentEntity>();
            }
            finally
            {
                context?.Dispose();
            }
        }
        #endregion
    }
}
