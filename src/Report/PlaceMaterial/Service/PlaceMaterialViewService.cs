/*
 * Runs two raw SQL reports over place data through one lazily created shared service instance. One
 * groups the material view by typename and counts rows per group. The other counts type-4 places
 * by status and lock flag into a single row. Each query opens its own DbModelCore, maps result
 * columns onto PlaceMaterialHelper, and logs failures instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using tallaViaCommon.Utils;
using evteRia.Report.PlaceMaterial.Helper;
using evteRia.ORM;

namespace evteRia.Report.PlaceMaterial.Service {
    public class PlaceMaterialViewService {
        private static object Lock = new object();
        private static PlaceMaterialViewService   Instance = null;

        /// <summary>
        /// Double-checked creation: the outer test skips the lock once the instance exists, and the
        /// inner test stops two racing threads from both constructing one.
        /// </summary>
        public static PlaceMaterialViewService GetInstance() {
            if (Instance == null) {
                lock (Lock) {
                    if (Instance == null) {
                        Instance = new PlaceMaterialViewService();
                    }
                }
            }
            return Instance;
        }

        public  List<PlaceMaterialHelper>GetMaterialByType() {
            using (DbModelCore db=new DbModelCore ()) {
                    try {
                        string strsql = "SELECT typename,COUNT(id) as quantity FROM BASEPlaceMaterialView  group by typename";
                        return db.Database.SqlQuery<PlaceMaterialHelper>(strsql).ToList();
                    } catch (Exception ex) {
                        LogTextHelper.WriteLine("PlaceMaterialViewService", "GetMaterialByType", ex.ToString());
                        // On failure callers get null rather than an empty list, so they must
                        // check for it.
                        return null;
                    }
                    
                }
        }

        public List<PlaceMaterialHelper> GetPlaceStatusNum(out string msg) {
            msg = "";
            List<PlaceMaterialHelper> list = new List<PlaceMaterialHelper>();
            try {
                using (DbModelCore db = new DbModelCore()) {
                    // Each subquery yields one row with id 1, so the left joins give a single row
                    // holding all three counts; the lock count ignores status.
                    string strsql = @"select A.EmptyPlace,B.FullPlace,C.LockPlace from 
                              (select 1 as id,COUNT(id) as EmptyPlace from BASEPlace where typeid=4 and status=0 )A left join
                              (select 1 as id,COUNT(id) as FullPlace from BASEPlace where typeid=4 and status=2)B on A.id=B.id left join
                              (select 1 as id,COUNT(id) as LockPlace from BASEPlace where typeid=4 and islock=1)C on A.id=C.id";
                    list = db.Database.SqlQuery<PlaceMaterialHelper>(strsql).ToList();
                }
                return list;
            } catch (Exception e) {
                msg = e.ToString();
                LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "GetPlaceStatusNum", e.Message);
                // Returns whatever list was assigned, with the full exception text in msg, while
                // the log receives only the message.
                return list;
            } 
        }
    }
}
