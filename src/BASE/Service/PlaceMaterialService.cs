/*
 * Binds materials to storage places and removes those bindings, keeping each place's status, lock
 * flag and isexecute value in step with whether it holds a material. SaveInfo refuses a binding
 * when either the place or the material is already bound; otherwise it adds the link and marks the
 * place as 有货. DeletePlaveMateial deletes the chosen links and marks their places as 空库位. Both
 * methods open and dispose their own context, report errors through msg and return -1 after
 * logging an exception.
 */
using System;
using tallaViaCommon.Common.Service;
using tallaViaCommon.Utils;
using evteRia.BASE.Dao;
using evteRia.BASE.Entity;
using evteRia.BASE.EnumType;
using evteRia.ORM;
using System.Collections.Generic;
using System.Linq;

namespace evteRia.BASE.Service
{
    public class PlaceMaterialService : CommonService<PlaceMaterialEntity, BASEPlaceMaterial, DbModelCore>
    {
        private static readonly object Lock = new object();
        private static PlaceMaterialService Instance = null;

        private PlaceMaterialService()
            : base(PlaceMaterialDao.GetInstance())
        { }

        public static PlaceMaterialService GetInstance()
        {
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new PlaceMaterialService();
                    }
                }
            }

            return Instance;
        }

        /// <summary>
        /// Returns the new binding id. It returns 0 with msg set when the place or material is
        /// already bound or either code is unknown.
        /// </summary>
        public int SaveInfo(string placeno, string materialno, out string msg)
        {
            msg = "";
            DbModelCore dbContext = new DbModelCore();
            try
            {
                BASEPlace place = dbContext.BASEPlaces.Where(x => x.code == placeno).FirstOrDefault();
                BASEMaterial material = dbContext.BASEMaterials.Where(x => x.code == materialno).FirstOrDefault();

                // Matching on either code keeps one material per place and one place per material.
                // This check runs before the existence checks, so a code that is already bound is
                // reported as a conflict.
                BASEPlaceMaterialView existingBinding = dbContext.BASEPlaceMaterialViews.Where(x => x.placecode == placeno||x.materialcode==materialno).FirstOrDefault();
                if (existingBinding != null)
                {
                    msg = "所输入的库位或物料在库存中已存在，请检查！";
                    return 0;
                }

                if (place != null)
                {
                    if (material != null)
                    {
                        BASEPlaceMaterial placemat = new BASEPlaceMaterial
                        {
                            materialid = material.id,
                            placeid = place.id,

                            createtime = DateTime.Now,
                            updatetime = DateTime.Now
                        };
                        // The new binding and the place changes are written by one SaveChanges
                        // call, after which placemat.id holds the key assigned on insert.
                        dbContext.BASEPlaceMaterials.Add(placemat);
                        place.status = (int)EPlaceStatus.有货;
                        place.isexecute = 0;
                        place.islock = (int)EIsLocked.不锁定;
                        dbContext.SaveChanges();
                        return placemat.id;
                    }
                    else
                    {
                        msg = "物料不存在，请检查输入是否正确！";
                        return 0;
                    }
                }
                else
                {
                    msg = "库位不存在，请检查输入是否正确！";
                    return 0;
                }
                
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "SaveInfo", ex.Message);
                return -1;
            }
            finally
            {
                if (dbContext != null)
                    dbContext.Dispose();
            }
        }
        /// <summary>
        /// Ids with no matching row are ignored, and an empty list saves nothing and returns 0.
        /// Each bound place is reset and unlocked before its binding is removed. The returned count
        /// comes from SaveChanges, so it includes both the deleted bindings and the places that
        /// changed.
        /// </summary>
        public int DeletePlaveMateial(List<int> ids, out string msg)
        {
            msg = "";
            DbModelCore dbContext = new DbModelCore();
            try
            {
                List<BASEPlaceMaterial> placematerialList = dbContext.BASEPlaceMaterials.Where(x => ids.Contains(x.id)).ToList();
                foreach(BASEPlaceMaterial bindentity in placematerialList)
                {
                    int placeid = bindentity.placeid;
                    BASEPlace place= dbContext.BASEPlaces.Where(x => x.id == placeid).FirstOrDefault();
                    if (place != null)
                    {
                        place.status = (int)EPlaceStatus.空库位;
                        place.isexecute = 0;
                        place.islock = (int)EIsLocked.不锁定;
                    }
                    
                }
                dbContext.BASEPlaceMaterials.RemoveRange(placematerialList);
                return dbContext.SaveChanges();
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                LogTextHelper.WriteLog(Properties.Resources.LogDir, this.ToString(), "ChangePriority", ex.Message);
                return -1;
            }
            finally
            {
                if (dbContext != null)
                    dbContext.Dispose();
            }
        }
    }
}
