/*
 * Returns lists of place codes from the BASEPlace table, each filtered by an EPlaceType value and
 * some also by whether the place has rows in BASEPlaceMaterial or by its islock flag. Every method
 * opens its own DbModelCore and, on any exception, logs it and returns an empty list, so an empty
 * result can mean either no matching places or a failed query. Unlike the other services it has no
 * base class and no DAO, and callers reach it through GetInstance.
 */
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;
using evteRia.BASE.EnumType;
using evteRia.ORM;
using tallaViaCommon.Utils;

namespace evteRia.BASE.Service
{
    public class WareHouseService
    {
        #region 构造函数
        private static object Lock = new object();
        private static WareHouseService Instance = null;
        public static WareHouseService GetInstance()
        {
            // Created lazily on the first call; the lock keeps two threads from creating it at
            // once.
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new WareHouseService();
                    }
                }
            }

            return Instance;
        }
        #endregion

               

        /// <summary>
        /// 获取物料不在库位中的库位
        /// </summary>
        /// <returns></returns>
        public List<string> GetALlNoUsePlace()
        {
            using (DbModelCore dbModel = new DbModelCore())
            {
                try
                {
                    // Selects codes whose typeid equals the 不合格缓存位 member of EPlaceType through
                    // LINQ rather than raw SQL, and it does not look at BASEPlaceMaterial at all.
                    return dbModel.BASEPlaces.Where(x => x.typeid.Equals((int)EPlaceType.不合格缓存位)).Select(x => x.code).ToList();
                }
                catch (Exception e)
                {
                    LogTextHelper.WriteLine("WareHouseService", "GetALlPlace",
                        e.ToString());
                    return new List<string>();
                }
            }
        }


        /// <summary>
        /// 获取所有类型为成品库的库位
        /// </summary>
        /// <returns></returns>
        public List<string> GetALlPlace()
        {
            using (DbModelCore dbModel = new DbModelCore())
            {
                try
                {
                    // SqlQuery passes the {0} placeholder as a parameter instead of pasting it
                    // into the text; every place of the 普通库位 type is returned regardless of lock
                    // state or contents.
                    return dbModel.Database.SqlQuery<string>("select code from [dbo].[BASEPlace] where typeid={0} ", (int)EPlaceType.普通库位).ToList();
                }
                catch (Exception e)
                {
                    LogTextHelper.WriteLine("WareHouseService", "GetALlPlace",
                        e.ToString());
                    return new List<string>();
                }
            }
        }

        /// <summary>
        /// 获取所有的已入库库位
        /// </summary>
        /// <returns></returns>
        public List<string> GetItemInPlace()
        {
            using (DbModelCore dbModel = new DbModelCore())
            {
                try
                {
                    // A place counts as occupied if any BASEPlaceMaterial row has its id as
                    // placeid; places with islock = 1 are left out here and are returned by
                    // GetLockedPlace instead.
                    string sql = "SELECT code from BASEPlace "
                        +" where id in (select placeid from BASEPlaceMaterial ) "
                       + " and typeid={0} and islock =0  "
                        ;
                    return dbModel.Database.SqlQuery<string>(sql, (int)EPlaceType.普通库位).ToList();
                }
                catch (Exception e)
                {
                    LogTextHelper.WriteLine("WareHouseService", "GetItemInPlace", e.ToString());
                    return new List<string>();
                }
            }
        }

        /// <summary>
        /// 获取所有的被锁定的库位
        /// </summary>
        /// <returns></returns>
        public List<string> GetLockedPlace()
        {
            using (DbModelCore dbModel = new DbModelCore())
            {
                try
                {

                    return dbModel.Database.SqlQuery<string>("select code from [dbo].[BASEPlace] where islock = 1 and typeid={0}",
                        (int)EPlaceType.普通库位).ToList();
                }
                catch (Exception e)
                {
                    LogTextHelper.WriteLine("WareHouseService", "GetLockedPlace",e.ToString());
                    return new List<string>();
                }
            }
        }

        /// <summary>
        /// 获取所有空闲库位
        /// </summary>
        /// <returns></returns>
        public List<string> GetEmptyInPlace()
        {
            using (DbModelCore dbModel = new DbModelCore())
            {
                try
                {
                    // Empty places are those with no BASEPlaceMaterial row, and the lock flag is
                    // not checked, so a locked empty place appears here as well as in
                    // GetLockedPlace.
                    string sql = " SELECT code from BASEPlace "
                      + " where id not in (select placeid from BASEPlaceMaterial ) "
                         + " and typeid={0}"
                      ;
                    return dbModel.Database.SqlQuery<string>(sql, (int)EPlaceType.普通库位).ToList();
                }
                catch (Exception e)
                {
                    LogTextHelper.WriteLine("WareHouseService", "GetEmptyInPlace", e.ToString());
                    return new List<string>();
                }
            }
        }

    }
}
