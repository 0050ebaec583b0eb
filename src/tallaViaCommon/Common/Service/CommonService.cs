/*
 * Wraps a DAO so that each public call opens its own TContext, runs one DAO method in it and
 * disposes it. Any exception becomes a message: write methods then return -1 and queries return an
 * empty list. The failure is logged to the LogDir resource through LogTextHelper. Because every
 * call has a fresh context, no entity stays tracked from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;
using tallaViaCommon.Common.Dao;
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;

namespace tallaViaCommon.Common.Service
{
    /// <summary>
    /// 服务基类：每个方法打开一个新的数据库上下文并调用DAO，失败时返回-1(查询返回空列表)并给出消息
    /// </summary>
    public abstract class CommonService<TEntity, TOrm, TContext>
        where TEntity : ICommonEntity<TOrm>
        where TOrm : class
        where TContext : DbContext, new()
    {
        private readonly CommonDao<TEntity, TOrm> dao;

        protected CommonService(CommonDao<TEntity, TOrm> dao)
        {
            this.dao = dao;
        }

        /// <summary>
        /// Returns the new Id, or -1 with msg set.
        /// </summary>
        public virtual int Save(TEntity t, out string msg)
        {
            return Run("Save", db => dao.Save(t, db), -1, out msg);
        }

        public virtual int Update(TEntity t, out string msg)
        {
            return Run("Update", db => dao.Update(t, db), -1, out msg);
        }

        public virtual int Delete(int id, out string msg)
        {
            return Run("Delete", db => dao.Delete(id, db), -1, out msg);
        }

        public virtual int Delete(List<int> ids, out string msg)
        {
            return Run("Delete", db => dao.Delete(ids, db), -1, out msg);
        }

        public virtual List<TEntity> QueryByParam(QueryParam param, out string msg)
        {
            return Run("QueryByParam", db => dao.QueryByParam(param, db), new List<TEntity>(), out msg);
        }

        /// <summary>
        /// total and page are locals because a lambda cannot use out parameters; on failure they
        /// keep 0 and 1.
        /// </summary>
        public virtual List<TEntity> QueryByParam(QueryParam param, out string msg, out int totalNum, out int currentPage)
        {
            var total = 0;
            var page = 1;
            var result = Run("QueryByParam", db => dao.QueryByParam(param, db, ref total, ref page), new List<TEntity>(), out msg);
            totalNum = total;
            currentPage = page;
            return result;
        }

        private R Run<R>(string method, Func<TContext, R> action, R failure, out string msg)
        {
            // Starts empty, so an empty msg signals success to the caller.
            msg = "";
            // The using block disposes the context both on the return inside try and on the
            // failure return.
            using (var db = new TContext())
            {
                try
                {
                    return action(db);
                }
                catch (DbEntityValidationException ex)
                {
                    // All validation messages are joined into one line; two failed StringLength
                    // checks give "first message, second message".
                    msg = string.Join(", ", ex.EntityValidationErrors
                        .SelectMany(validationResult => validationResult.ValidationErrors)
                        .Select(m => m.ErrorMessage));
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                }
                // Reached only after a catch, because the try returns on success; ToString() puts
                // the service's type name into the log line unless a subclass overrides it.
                LogTextHelper.WriteLog(evteRia.Properties.Resources.LogDir, ToString(), method, msg);
                return failure;
            }
        }
    }
}
