/*
 * Manages mac user records and overrides the inherited deletes so that each user's RBACMacAuth
 * permission rows are removed along with it. The single-id Delete forwards to the list version and
 * turns the message it gets back into a return value. The list version marks the auth rows and the
 * user rows for removal in one context and commits them with one SaveChanges, reporting any
 * failure through msg.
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
    public class MacUserService : CommonService<MacUserEntity, RBACMacUser, DbModelCore>
    {
        private static object Lock = new object();
        private static MacUserService Instance = null;

        private MacUserService() : base(MacUserDao.GetInstance()) { }

        /// <summary>
        /// Uses the same double-checked lazy creation as the other services: the check inside the
        /// lock stops a second instance from being built.
        /// </summary>
        public static MacUserService GetInstance() {

            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MacUserService();
                    }
                }
            }
            return Instance;
        }

        public override int Delete(int id, out string msg)
        {
            // The removed count is discarded, and success is judged only by msg. Delete(7) returns
            // 7 whenever no error occurred, even if no user with id 7 existed, and returns -1 on
            // any error.
            Delete(new List<int> { id }, out msg);
            return String.IsNullOrEmpty(msg) ? id : -1;
        }

        public override int Delete(List<int> ids, out string msg)
        {
            msg = "";
            var context = new DbModelCore();
            try
            {
                // Auth rows that point at these users are removed first, so no permission row is
                // left referring to a removed user. Both sets of removals commit in the single
                // SaveChanges below.
                var macAuths = context.RBACMacAuths.Where(x => ids.Contains(x.macuserid)).ToList();
                foreach (var item in macAuths)
                {
                    context.RBACMacAuths.Remove(item);
                }
                var macUsers = context.RBACMacUsers.Where(x => ids.Contains(x.id)).ToList();
                foreach (var item in macUsers)
                {
                    context.RBACMacUsers.Remove(item);
                }
                context.SaveChanges();
                // Only removed users are counted, not auth rows. An empty ids list returns 0 with
                // msg left empty.
                return macUsers.Count;
            }
            catch (DbEntityValidationException entityEx)
            {
                // Joins every validation message with ", " and logs the result before returning 0.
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
