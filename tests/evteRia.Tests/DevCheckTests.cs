/*
 * Tests equipment and stocktaking through their services. Equipment tests save types and
 * equipment, then check updates, status changes, and the views that join type names and count
 * equipment per type. Check-plan tests build stock with TaskRows, create a plan and its detail
 * rows in one call, then update details and read them back through PlanViewService and the
 * database. Each plan number is unique, so plans from other tests in the class don't disturb the
 * lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using evteRia.Check.Entity;
using evteRia.Check.Service;
using evteRia.DEV.Entity;
using evteRia.DEV.Service;
using evteRia.ORM;
using tallaViaCommon.Common.Entity;
using Xunit;

namespace evteRia.Tests
{
    /// <summary>
    /// EquipmentService jobs and the equipment type and view services.
    /// </summary>
    public class EquipmentTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// One shared singleton for all the equipment tests.
        /// </summary>
        private readonly EquipmentService service = EquipmentService.GetInstance();

        private int SaveType(string name)
        {
            // The remark is "r" plus the name, which the view test later expects to read back as
            // "rRFID".
            var id = EquipmentTypeService.GetInstance().Save(new EquipmentTypeEntity { Name = name, Remark = "r" + name }, out var msg);
            Assert.Equal("", msg);
            return id;
        }

        private EquipmentEntity Saved(string equipId, int typeId)
        {
            // Save on this service returns 1 rather than the new id, so the row is read back by
            // EquipId to learn its Id.
            Assert.Equal(1, service.Save(new EquipmentEntity { EquipId = equipId, EquipName = "n" + equipId, TypeId = typeId, Status = 0 }, out var msg));
            Assert.Equal("", msg);
            return service.QueryByParam(new QueryParam(), out _).Single(x => x.EquipId == equipId);
        }

        [Fact]
        public void SaveUpdateAndQueryEquipment()
        {
            var type = SaveType("堆垛机");
            var e = Saved("EQ-1", type);
            Assert.Equal(("nEQ-1", type), (e.EquipName, e.TypeId));

            e.EquipName = "stacker1";
            e.ServerIp = "10.0.0.1";
            // Update on this service returns the entity's Id, not a row count.
            Assert.Equal(e.Id, service.Update(e, out var msg));
            Assert.Equal("", msg);
            var row = service.QueryByParam(new QueryParam(), out _).Single(x => x.Id == e.Id);
            Assert.Equal(("stacker1", "10.0.0.1"), (row.EquipName, row.ServerIp));
        }

        [Fact]
        public void ChangeStatusSetsStatusOfTheGivenEquipment()
        {
            var type = SaveType("输送机");
            var a = Saved("CS-1", type);
            var b = Saved("CS-2", type);
            var c = Saved("CS-3", type);
            // Returns 2 for the two ids given. The third item stays at the status it was saved
            // with, 0.
            Assert.Equal(2, service.ChangeStatus(new List<int> { a.Id, b.Id }, 1, out var msg));
            Assert.Equal("", msg);
            var status = service.QueryByParam(new QueryParam(), out _).ToDictionary(x => x.Id, x => x.Status);
            Assert.Equal((1, 1, 0), (status[a.Id], status[b.Id], status[c.Id]));
        }

        [Fact]
        public void EquipmentViewsShowTypeNameAndEquipmentCountPerType()
        {
            var type = SaveType("RFID");
            Saved("EV-1", type);
            Saved("EV-2", type);

            var view = EquipmentViewService.GetInstance().QueryByParam(new QueryParam(), out var msg).Single(x => x.EquipId == "EV-1");
            Assert.Equal("", msg);
            Assert.Equal(("RFID", "rRFID"), (view.TypeName, view.TypeRemark));
            var typeView = EquipmentTypeViewService.GetInstance().QueryByParam(new QueryParam(), out msg).Single(x => x.Id == type);
            // RefLabel is expected to equal the number of equipment items of this type, here the
            // two just saved.
            Assert.Equal(("RFID", 2), (typeView.Name, typeView.RefLabel));
        }
    }

    /// <summary>
    /// Stocktaking: PlanService, PlanMaterialPlaceService and PlanViewService.
    /// </summary>
    public class CheckPlanTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Looks up details through the CheckPlan navigation by plan number, ordered by id so they
        /// come back in insertion order.
        /// </summary>
        private static List<CheckPlanMaterialPlace> Details(string planNo) =>
            Rows.Get(db => db.CheckPlanMaterialPlaces.Where(x => x.CheckPlan.planno == planNo).OrderBy(x => x.id).ToList());

        /// <summary>A plan (status 1) checking places {planNo}-P1, -P2 holding materials {planNo}-M1, -M2.</summary>
        private static List<(int, int)> CreatePlan(string planNo)
        {
            // Item i pairs place {planNo}-P{i} with material {planNo}-M{i}. The tuple is (place
            // id, material id), which is the order Details is compared in.
            var stock = new[] { 1, 2 }.Select(i => (TaskRows.Place(planNo + "-P" + i, 4, 2), TaskRows.Material(planNo + "-M" + i))).ToList();
            var plan = new PlanEntity
            {
                PlanNo = planNo, BeginTime = DateTime.Today, EndTime = DateTime.Today.AddDays(1), UpdateTime = DateTime.Now,
                TypeName = "全盘", Status = 1,
                PlanMaterialPlace = stock.Select(x => new PlanMaterialPlaceEntity { PlaceId = x.Item1, MaterialId = x.Item2, Quantity = 1 }).ToList()
            };
            // 3 is the count expected for one plan with two detail rows.
            Assert.Equal(3, PlanService.GetInstance().CreateCheckPlanAndDetial(plan, out var msg));
            Assert.Equal("", msg);
            return stock;
        }

        [Fact]
        public void CreateCheckPlanAndDetialSavesPlanWithItsRows()
        {
            var stock = CreatePlan("CP-1");
            Assert.Equal(stock, Details("CP-1").Select(x => (x.placeid, x.materialid)));
            Assert.Equal(1, Rows.Get(db => db.CheckPlans.Single(x => x.planno == "CP-1").status));
        }

        [Fact]
        public void UpdatePlanRecordsCheckedPlaceAndMaterialAndViewShowsTheirCodes()
        {
            CreatePlan("CP-2");
            var (place, material) = (TaskRows.Place("CP-2-P3", 4, 2), TaskRows.Material("CP-2-M3"));
            // The copy constructor takes the stored detail row; only the checked place and
            // material are changed.
            var row = new PlanMaterialPlaceEntity(Details("CP-2")[0]) { CheckPlaceId = place, CheckMaterialId = material };
            Assert.Equal(1, PlanMaterialPlaceService.GetInstance().UpdatePlan(row, out var msg));
            Assert.Equal("", msg);
            var saved = Details("CP-2")[0];
            Assert.Equal((place, material), (saved.checkplaceid, saved.checkmaterialid));

            var view = PlanViewService.GetInstance().GetPlaceMaterialByPlanNo("CP-2", out msg);
            Assert.Equal("", msg);
            // Ordered by Id, the view lists the planned materials M1 and M2, not the checked one.
            Assert.Equal(new[] { "CP-2-M1", "CP-2-M2" }, view.OrderBy(x => x.Id).Select(x => x.MaterialCode));
            var first = view.Single(x => x.Id == saved.id);
            // PlaceCode stays the planned place, while CheckPlaceCode and CheckMaterialCode show
            // the new P3 and M3.
            Assert.Equal(("CP-2-P1", "CP-2-P3", "CP-2-M3", "CP-2"), (first.PlaceCode, first.CheckPlaceCode, first.CheckMaterialCode, first.PlanNo));
        }

        [Fact]
        public void UpdatePlanOfUnknownRowIsRefused()
        {
            // Id -3 matches no detail, so the call returns -1 and sets the expected message.
            Assert.Equal(-1, PlanMaterialPlaceService.GetInstance().UpdatePlan(new PlanMaterialPlaceEntity { Id = -3 }, out var msg));
            Assert.Equal("未找到该盘点明细", msg);
        }

        [Fact]
        public void GetPlanListsEachPlanOnceAndUpdateByPlanNoSetsStatusTwo()
        {
            CreatePlan("CP-3");
            CreatePlan("CP-4");
            // GetPlan(null) is expected to give one entry per plan even though each plan has two
            // detail rows.
            var plans = PlanViewService.GetInstance().GetPlan(null);
            Assert.Single(plans, x => x.PlanNo == "CP-3");
            var p = plans.Single(x => x.PlanNo == "CP-4");
            Assert.Equal((1, DateTime.Today, 1), (p.PlanStatus, p.BeginTime, p.Quantity));

            // UpdateByPlanNo returns 1 and sets status 2 on CP-4 only; CP-3 keeps status 1.
            Assert.Equal(1, PlanViewService.GetInstance().UpdateByPlanNo("CP-4"));
            Assert.Equal(2, Rows.Get(db => db.CheckPlans.Single(x => x.planno == "CP-4").status));
            Assert.Equal(1, Rows.Get(db => db.CheckPlans.Single(x => x.planno == "CP-3").status));
        }
    }
}
