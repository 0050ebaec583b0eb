/*
 * Saves and deletes in/out list records together with their detail rows, using one DbModelCore
 * context per call so that a header and its details are written by a single SaveChanges. The class
 * is a lazily created singleton reached through GetInstance, and it hands the InOutListDao
 * singleton to the CommonService base constructor. Both methods report failure through the out
 * message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tallaViaCommon.Common.Service;
using evteRia.BASE.Entity;
using evteRia.ORM;
using evteRia.BASE.Dao;
using tallaViaCommon.Utils;
using evteRia.Properties;


namespace evteRia.BASE.Service
{
    public class InOutListService : CommonService<InOutListEntity, BASEInOutList, DbModelCore>
    {
        #region 构造函数
        /// <summary>
        /// Private so that callers go through GetInstance; the base receives the DAO singleton.
        /// </summary>
        private InOutListService() : base(InOutListDao.GetInstance()) { }
         private static object Lock = new object();
         private static InOutListService Instance = null;
        public static InOutListService GetInstance()
        {
            // The first null check skips the lock once the instance exists; the second, inside the
            // lock, stops two threads that both saw null from each creating an instance.
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new InOutListService();
                    }
                }
            }

            return Instance;
        }
        #endregion

        /// <summary>
        /// 新增入库单
        /// </summary>
        /// <param name="iol"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int CreateListAndDetial(InOutListEntity iol,out string msg)
        {
            try
            {
                using (DbModelCore dbmodel = new DbModelCore())
                {
                    msg = "";
                    List<BASEInOutListDetail> details = new List<BASEInOutListDetail>();
                    // Each detail entity is converted to its ORM row and attached to the header's
                    // BASEInOutListDetails collection, so adding the header also adds the details
                    // and one SaveChanges writes them all; one header with three details returns
                    // 4.
                    iol.InOutListDetail.ForEach((x => details.Add(x.ToOrm())));
                    BASEInOutList s = new BASEInOutList();
                    s = iol.ToOrm();
                    s.BASEInOutListDetails = details;
                    dbmodel.BASEInOutLists.Add(s);
                    return dbmodel.SaveChanges();                    
                }
            }
            catch (Exception e)
            {
                // Any exception, including a null InOutListDetail list, yields -1 with the
                // exception message in msg; nothing is logged here.
                msg = e.Message;
                return -1;
            }
        }


        public override int Delete(int id, out string msg)
        {
            msg = "";
            try
            {
        
                using (DbModelCore dbModel = new DbModelCore())
                {           
                    // Header and detail rows matching the id are both removed in the same
                    // SaveChanges, whose count is returned; an id that matches nothing removes
                    // nothing and returns 0.
                    List<BASEInOutList> InOutLists = dbModel.BASEInOutLists.Where(x => id == x.id).ToList();
                   
                    List<BASEInOutListDetail> InOutListDetails = dbModel.BASEInOutListDetails.Where(x => id == x.inoutlistid).ToList();
                    InOutListDetails.ForEach(x => dbModel.BASEInOutListDetails.Remove(x));
                    InOutLists.ForEach(x =>dbModel.BASEInOutLists.Remove(x));

                    return dbModel.SaveChanges();
                }
            }
            catch (Exception e)
            {
                // Failure is logged and returns 0, the same value as deleting an id that does not
                // exist, so callers must check msg to tell the two apart.
                msg = e.Message;
                LogTextHelper.WriteLog(Resources.LogDir, ToString(), "Delete", e.Message);
                return 0;
            }
        }
    }
}
