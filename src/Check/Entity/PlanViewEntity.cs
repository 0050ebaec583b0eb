/*
 * Carries one row of the CheckPlanView view as a plain object and converts it to and from the ORM
 * type CheckPlanView. Both directions go through EntityPropHelper.CopyProp with the same name map,
 * so a property takes part only if it has an entry there. GetColumnName and GetTableName expose
 * that map and the table name to data-access code that builds queries.
 */
using tallaViaCommon.Common.Entity;
using tallaViaCommon.Utils;
using evteRia.ORM;
using System;
using System.Collections.Generic;

namespace evteRia.Check.Entity
{
    public class PlanViewEntity : ICommonEntity<CheckPlanView>
    {
        public int Id { get; set; }
        public int PlaceId { get; set; }
        public int MaterialId { get; set; }
        public int PlanId { get; set; }
        public int Quantity { get; set; }
        public string PlanNo { get; set; }
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime UpdateTime { get; set; }
        public int PlanStatus { get; set; }
        public string Remark { get; set; }
        public int PlaceStatus { get; set; }
        public int CheckPlaceId { get; set; }
        public int CheckMaterialId { get; set; }
        public string TypeName { get; set; }
        public string MaterialCode { get; set; }
        public string PlaceCode { get; set; }
        public string CheckMaterialCode { get; set; }
        public string CheckPlaceCode { get; set; }
        public string ClassificationSociety { get; set; }
        public string SerialNo { get; set; }
        public string Thick { get; set; }
        public string Wide { get; set; }
        public string Length { get; set; }
        public PlanViewEntity() { }
        public PlanViewEntity(CheckPlanView plan)
        {
            // Fills this instance from the ORM row using the map's property-to-column pairs.
            EntityPropHelper<PlanViewEntity, CheckPlanView>.CopyProp(plan, this, GetColumnMap());
        }

        public CheckPlanView ToOrm()
        {
            CheckPlanView temp = new CheckPlanView();
            // Uses the same map as the constructor, so a round trip carries the same set of
            // properties.
            EntityPropHelper<PlanViewEntity, CheckPlanView>.CopyProp(this, temp, GetColumnMap());
            return temp;
        }

        public static Dictionary<string, string> GetColumnMap()
        {
            // A new dictionary is built on each call, so a caller can change the result without
            // affecting other callers. Each column name is the property name in lower case.
            return new Dictionary<string, string>
            { {"Id","id"},{"PlaceId","placeid"},{"MaterialId","materialid"},
                {"PlanId","planid"},{"Quantity","quantity"},{"PlanNo","planno"},
                {"BeginTime","begintime"},{"EndTime","endtime"},{"UpdateTime","updatetime"},
                {"PlanStatus","planstatus"},{"Remark","remark"},{"PlaceStatus","placestatus"},
                {"CheckPlaceId","checkplaceid"},{"CheckMaterialId","checkmaterialid"},
            {"TypeName","typename"},{"PlaceCode","placecode"},{"MaterialCode","materialcode"},
            {"CheckMaterialCode","checkmaterialcode"},{"CheckPlaceCode","checkplacecode"},
            {"ClassificationSociety","classificationsociety"},{"SerialNo","serialno"},
            {"Thick","thick"},{"Wide","wide"},{"Length","length"}
            };
        }

        public static string GetColumnName(string name)
        {
            Dictionary<string, string> temp = GetColumnMap();
            // The lookup is case-sensitive, and a name not in the map comes back unchanged. For
            // example, "PlanNo" gives "planno", while "Foo" gives "Foo".
            return temp.ContainsKey(name) ? temp[name] : name;
        }

        public static string GetTableName()
        {
            return "[dbo].[CheckPlanView]";
        }
    }
}
