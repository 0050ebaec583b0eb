/*
 * Manages roles and overrides the inherited deletes so that a role's links are removed with it.
 * The list Delete marks for removal the RBACRoleUsers and RBACRoleContents rows that reference the
 * given roles, then the roles themselves, and commits everything with one SaveChanges. The
 * single-id Delete forwards to it and turns the resulting msg into a return value. Failures are
 * caught, logged and reported through msg with a count of 0.
 */
using tallaViaCommon.Utils;
using evteRia.ORM;
using evteRia.Properties;
using evteRia.RBAC.Dao;
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Linq;
using tallaViaCommon.Common.Service;
using evteRia.RBAC.Entity;

namespace evteRia.RBAC.Service
{
    public class RoleService : CommonService<RoleEntity, RBACRole, DbModelCore>
    {
        private static object Lock = new object();
        private static RoleService Instance = null;

        private RoleService() : base(RoleDao.GetInstance()) { }

        /// <summary>
        /// Lazily creates the single RoleService; the re-check under Lock stops a second instance
        /// being built when threads race.
        /// </summary>
        public static RoleService GetInstance() {

            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new RoleService();
                    }
                }
            }
            return Instance;
        }


        public override int Delete(int id, out string msg)
        {
            // The count is ignored, so Delete(3) returns 3 whenever msg stays empty, even if no
            // role 3 existed, and returns -1 on any error.
            Delete(new List<int> { id }, out msg);
            return String.IsNullOrEmpty(msg) ? id : -1;
        }

        public override int Delete(List<int> ids, out string msg)
        {
            msg = "";
            var context = new DbModelCore();
            try
            {
                // Links from users and contents to these roles are marked for removal before the
                // roles themselves. All three sets commit in the single SaveChanges below, so no
                // link is left naming a deleted role.
                var roleUsers = context.RBACRoleUsers.Where(x => ids.Contains(x.roleid)).ToList();
                foreach (var item in roleUsers)
                {
                    context.RBACRoleUsers.Remove(item);
                }
                var contents = context.RBACRoleContents.Where(x => ids.Contains(x.roleid)).ToList();
                foreach (var item in contents)
                {
                    context.RBACRoleContents.Remove(item);
                }
                var roles = context.RBACRoles.Where(x => ids.Contains(x.id)).ToList();
                foreach (var item in roles)
                {
                    context.RBACRoles.Remove(item);
                }
                context.SaveChanges();
                // Only removed roles are counted; removed user and content links are not. An empty
                // ids list gives 0.
                return roles.Count;
            }
            catch (DbEntityValidationException entityEx)
            {
                // Joins every entity's validation messages with ", " to form msg.
                var errorMessages = entityEx.EntityValidationErrors
                    .SelectMany(validationResult => validationResult.ValidationErrors)
                    .Select(m => m.ErrorMessage);
                msg = String.Join(", ", errorMessages);
                LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Delete", msg);
                return 0;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Delete", ex.Message);
                return 0;
            }
            finally
            {
                context?.Dispose();
            }
        }

    }
}
