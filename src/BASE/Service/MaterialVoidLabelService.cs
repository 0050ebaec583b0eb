/*
 * Gives one lazily created service instance over MaterialVoidLabelDao, with all data operations
 * inherited from CommonService.
 */
using tallaViaCommon.Common.Service;
using evteRia.BASE.Dao;
using evteRia.BASE.Entity;
using evteRia.ORM;

namespace evteRia.BASE.Service
{
    public class MaterialVoidLabelService : CommonService<MaterialVoidLabelEntity, BASEMaterialVoidLabel, DbModelCore>
    {
        private static readonly object Lock = new object();
        private static MaterialVoidLabelService Instance = null;

        private MaterialVoidLabelService()
            : base(MaterialVoidLabelDao.GetInstance())
        { }

        public static MaterialVoidLabelService GetInstance()
        {
            // Double-checked locking on Lock makes sure only one instance is built, even when the
            // first calls race.
            if (Instance == null)
            {
                lock (Lock)
                {
                    if (Instance == null)
                    {
                        Instance = new MaterialVoidLabelService();
                    }
                }
            }

            return Instance;
        }
    }
}
