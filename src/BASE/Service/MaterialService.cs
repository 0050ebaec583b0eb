/*
 * Provides a single, lazily created MaterialService that adds two operations on material rows to
 * the inherited CommonService: a bulk status update and a search for material codes by prefix.
 * Each method opens its own DbModelCore and disposes it in finally. Failures do not throw; they
 * are reported through the out msg and a log line.
 */
using tallaViaCommon.Common.Dao;
using evteRia.BASE.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using tallaViaCommon.Utils;

namespace evteRia.BASE.Service
{
    public class MaterialService : tallaViaCommon.Common.Service.CommonService<MaterialEntity, BASEMaterial, DbModelCore>
    {
        private static object Lock = new object();
        private static MaterialService Instance = null;

        private MaterialService() : base(MaterialDao.GetInstance()){ }

        /// <summary>
        /// 实例化对象 线程安全
        /// </summary>
        /// <returns></returns>
        public static MaterialService GetInstance()
        {
            // The outer null check skips the lock once the instance exists. The inner check, made
            // while holding Lock, stops a thread that waited on the lock from building a second
            // instance.
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MaterialService();
                    }
                }
            }
            return Instance;
        }

        /// <summary>
        /// 修改状态
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="status"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int ChangeStatus(List<int> ids, int status, out string msg)
        {
            msg = "";
            DbModelCore cx = new DbModelCore();
            try
            {
                // ids.Contains becomes a set filter in the query, so ids with no row are ignored
                // and an empty list matches nothing.
                List<BASEMaterial> nodes = cx.BASEMaterials.Where(x => ids.Contains(x.id)).ToList();
                foreach (BASEMaterial node in nodes)
                {
                    node.status = status;
                }
                cx.SaveChanges();

                // The count is the number of rows matched, whether or not their status changed;
                // for example, ids {1,2,9} where only 1 and 2 exist gives 2. Any exception,
                // including a null ids, gives -1 with its message in msg.
                return nodes.Count;
            }
            catch (Exception e)
            {
                msg = e.Message;
                LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "ChangeStatus", e.Message);
                return -1;
            }
            finally
            {
                if (cx != null)
                    cx.Dispose();
            }
        }

        
        /// <summary>
        /// 获取物料编码列表
        /// </summary>
        /// <param name="term"></param>
        /// <param name="size"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public List<string> GetCodes(string term, int size, out string msg)
        {
            msg = "";
            if (string.IsNullOrEmpty(term))
                return new List<string>();
            DbModelCore cx = new DbModelCore();
            try
            {
                // Newest rows come first: the query sorts by id descending, keeps codes that start
                // with term and fetches at most size rows. Distinct then runs in memory on that
                // page, so repeated codes can leave fewer than size results.
                var list = cx.BASEMaterials.Select(x => new{ x.id, x.code }).OrderByDescending(x => x.id).Where(x => x.code.StartsWith(term)).Skip(0).Take(size).ToList();
                return list.Select(x => x.code).Distinct().ToList(); 
            }
            catch (Exception e)
            {
                msg = e.Message;
                LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "GetCodes", e.Message);
                return new List<string>();
            }
            finally
            {
                if (cx != null)
                    cx.Dispose();
            }
        }
    }
}
