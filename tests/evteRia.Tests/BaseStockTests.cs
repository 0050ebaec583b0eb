/*
 * xUnit tests for stock binding, place reports and in/out lists against a shared DatabaseFixture
 * database. Each test inserts rows through BaseRows or Rows under its own code prefix, then
 * filters results by that prefix or counts changes from a baseline, because rows left by other
 * tests are also present. The aliases separate the report-side PlaceMaterialViewService from the
 * BASE one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using evteRia.BASE.Entity;
using evteRia.BASE.Service;
using tallaViaCommon.Common.Entity;
using Xunit;
using ReportService = evteRia.Report.PlaceMaterial.Service.PlaceMaterialViewService;
using StockViewService = evteRia.BASE.Service.PlaceMaterialViewService;

namespace evteRia.Tests
{
    /// <summary>Stock: materials bound to places, and empty places.</summary>
    public class BaseStockTests : IClassFixture<DatabaseFixture>
    {
        private readonly PlaceMaterialService service = PlaceMaterialService.GetInstance();

        [Fact]
        public void SaveInfoBindsMaterialToPlaceAndMarksPlaceFull()
        {
            // The place starts locked; the check below shows that a successful SaveInfo leaves
            // status 2, islock 0 and isexecute 0.
            var place = BaseRows.Place("SI-P", isLock: 1);
            var material = BaseRows.Material("SI-M");

            // On success SaveInfo returns the new binding id and sets msg to an empty string.
            var id = service.SaveInfo("SI-P", "SI-M", out var msg);
            Assert.Equal("", msg);
            Assert.Contains(service.QueryByParam(new QueryParam(), out _), x => (x.Id, x.PlaceId, x.MaterialId) == (id, place, material));
            var p = BaseRows.GetPlace("SI-P");
            Assert.Equal((2, 0, 0), (p.status, p.islock, p.isexecute));
            // Looks up the place code by material code; an unknown code gives an empty string, not
            // null.
            Assert.Equal("SI-P", StockViewService.GetInstance().GetPlaceMaterialViews("SI-M"));
            Assert.Equal("", StockViewService.GetInstance().GetPlaceMaterialViews("NO-SUCH"));
        }

        [Fact]
        public void SaveInfoRefusesUnknownPlaceOrMaterialAndWhatIsAlreadyInStock()
        {
            foreach (var code in new[] { "SR-P1", "SR-P2" }) BaseRows.Place(code);
            foreach (var code in new[] { "SR-M1", "SR-M2" }) BaseRows.Material(code);
            // SR-P1 and SR-M1 are now in stock, which sets up the two "already exists" cases
            // below.
            Assert.True(service.SaveInfo("SR-P1", "SR-M1", out var msg) > 0);

            Assert.Equal(0, service.SaveInfo("SR-NONE", "SR-M2", out msg));
            Assert.StartsWith("库位不存在", msg);
            Assert.Equal(0, service.SaveInfo("SR-P2", "SR-NONE", out msg));
            Assert.StartsWith("物料不存在", msg);
            Assert.Equal(0, service.SaveInfo("SR-P1", "SR-M2", out msg));
            Assert.StartsWith("所输入的库位或物料在库存中已存在", msg);
            // A material already in stock gets the same message as a place already in stock, and a
            // refused save leaves SR-P2 at status 0.
            Assert.Equal(0, service.SaveInfo("SR-P2", "SR-M1", out var msg2));
            Assert.Equal(msg, msg2);
            Assert.Equal(0, BaseRows.GetPlace("SR-P2").status);
        }

        [Fact]
        public void DeletePlaceMaterialRemovesBindingsAndFreesPlaces()
        {
            var p1 = BaseRows.Place("DP-P1");
            BaseRows.Place("DP-P2");
            BaseRows.Material("DP-M1");
            BaseRows.Material("DP-M2");
            var ids = new List<int> { service.SaveInfo("DP-P1", "DP-M1", out _), service.SaveInfo("DP-P2", "DP-M2", out _) };
            // Locking P1 first shows that the delete also clears islock.
            PlaceService.GetInstance().PlaceLock(new List<int> { p1 }, out _);

            // Two bindings give 4, matching one binding delete plus one place reset each.
            Assert.Equal(4, service.DeletePlaveMateial(ids, out _));
            Assert.DoesNotContain(service.QueryByParam(new QueryParam(), out _), x => ids.Contains(x.Id));
            Assert.All(new[] { "DP-P1", "DP-P2" }.Select(BaseRows.GetPlace), p => Assert.Equal((0, 0, 0), (p.status, p.islock, p.isexecute)));
        }

        [Fact]
        public void EmptyPlacesAreFreeStoragePlacesAndChangeStatusSetsTheirStatus()
        {
            // Only EP-empty should count as empty: the other places are full (status 2), locked,
            // or of type 5.
            var empty = BaseRows.Place("EP-empty");
            BaseRows.Place("EP-full", status: 2);
            BaseRows.Place("EP-locked", isLock: 1);
            BaseRows.Place("EP-gate", typeId: 5);
            var views = EmptyPlaceViewService.GetInstance();
            // Inserted directly so the void label can be checked through both view services.
            Rows.Add(new evteRia.ORM.BASEPlaceVoidLabel { placeid = empty, voidlabel = 6, createtime = DateTime.Now, updatetime = DateTime.Now });

            Assert.Equal(new[] { "EP-empty" }, views.QueryByParam(new QueryParam(), out _).Select(x => x.Code).Where(x => x.StartsWith("EP-")));
            Assert.Equal(6, views.QueryByParam(new QueryParam(), out _).Single(x => x.Id == empty).VoidLabel);
            Assert.Equal(6, PlaceViewService.GetInstance().QueryByParam(new QueryParam(), out _).Single(x => x.Id == empty).VoidLabel);
            // Returns 1 for the one place changed and sets its status to the given value.
            Assert.Equal(1, views.ChangeStatus(new List<int> { empty }, 1, out _));
            Assert.Equal(1, BaseRows.GetPlace("EP-empty").status);
        }
    }

    /// <summary>Warehouse reports.</summary>
    public class BaseReportTests : IClassFixture<DatabaseFixture>
    {
        [Fact]
        public void PlaceStatusNumCountsEmptyFullAndLockedStoragePlaces()
        {
            // The counts are taken as a baseline first, because the shared database already holds
            // places.
            Func<(int, int, int)> counts = () => { var n = StockViewService.GetInstance().GetPlaceStatusNum(out _).Single(); return (n.EmptyPlace, n.FullPlace, n.LockPlace); };
            var (empty, full, locked) = counts();
            // Expected changes: empty +2 from SN-1 and SN-2, full +2 from SN-3 and SN-4, locked +2
            // from SN-2 and SN-4; SN-5, of type 17, changes no count, so locked places are also
            // counted as empty or full.
            BaseRows.Place("SN-1");
            BaseRows.Place("SN-2", isLock: 1);
            BaseRows.Place("SN-3", status: 2);
            BaseRows.Place("SN-4", status: 2, isLock: 1);
            BaseRows.Place("SN-5", typeId: 17, isLock: 1);

            Assert.Equal((empty + 2, full + 2, locked + 2), counts());
            var report = ReportService.GetInstance().GetPlaceStatusNum(out var msg).Single();
            Assert.Equal("", msg);
            // The report service must give the same three numbers in its lower-case fields.
            Assert.Equal(counts(), (report.emptyplace, report.fullplace, report.lockplace));
        }

        [Fact]
        public void PlacePreviewByLayerDescColumnAscAndMaterialByTypeShowTheStock()
        {
            var typeId = MaterialTypeService.GetInstance().Save(new MaterialTypeEntity { Name = "PV-type", Type = 1 }, out _);
            BaseRows.Place("PV-L1C2", layer: 1, col: 2);
            BaseRows.Place("PV-L2C1", layer: 2, col: 1);
            BaseRows.Place("PV-L1C1", typeId: 17, layer: 1, col: 1);
            // Type 5 places are left out of the preview, while the type 17 place PV-L1C1 is
            // included.
            BaseRows.Place("PV-gate", typeId: 5);
            var material = BaseRows.Material("PV-M", typeId);
            PlaceMaterialService.GetInstance().SaveInfo("PV-L2C1", "PV-M", out _);
            // RT-M shares PV-type but lies outside the PV- filter, so only the by-type count sees
            // it.
            BaseRows.Place("RT-2");
            BaseRows.Material("RT-M", typeId);
            PlaceMaterialService.GetInstance().SaveInfo("RT-2", "RT-M", out _);

            var preview = StockViewService.GetInstance().GetPlacePreview(out _).Where(x => x.PlaceCode.StartsWith("PV-")).ToList();
            // Sorted by layer descending, then column ascending: layer 2 comes first, then the
            // layer 1 places in column order.
            Assert.Equal(new[] { "PV-L2C1", "PV-L1C1", "PV-L1C2" }, preview.Select(x => x.PlaceCode));
            Assert.Equal(("PV-M", material, 2, "PV-type"), (preview[0].MaterialCode, preview[0].MaterialId, preview[0].Status, preview[0].TypeName));
            // A place without stock shows a null material code, material id 0 and a fixed default
            // CreateTime.
            Assert.Equal((null, 0, 17, new DateTime(1990, 1, 1)), (preview[1].MaterialCode, preview[1].MaterialId, preview[1].PlaceTypeId, preview[1].CreateTime));

            var byType = ReportService.GetInstance().GetMaterialByType().Single(x => x.typename == "PV-type");
            // 2 is PV-M plus RT-M, both of PV-type.
            Assert.Equal(2, byType.quantity);
        }

        [Fact]
        public void WareHousePlaceListsFollowTypeStockAndLock()
        {
            BaseRows.Place("WH-empty");
            BaseRows.Place("WH-locked", isLock: 1);
            BaseRows.Place("WH-buffer", typeId: 17);
            foreach (var code in new[] { "WH-stock", "WH-stocklocked" })
            {
                BaseRows.Place(code);
                BaseRows.Material(code);
                PlaceMaterialService.GetInstance().SaveInfo(code, code, out _);
            }
            PlaceService.GetInstance().PlaceLock(new List<int> { BaseRows.GetPlace("WH-stocklocked").id }, out _);
            var service = WareHouseService.GetInstance();
            // Keeps only this test's rows and sorts them, so the order returned by the service
            // does not matter.
            Func<List<string>, IEnumerable<string>> mine = list => list.Where(x => x.StartsWith("WH-")).OrderBy(x => x);

            // The type 17 buffer is the only WH- place left out of the full list; it shows up only
            // in the no-use list.
            Assert.Equal(new[] { "WH-empty", "WH-locked", "WH-stock", "WH-stocklocked" }, mine(service.GetALlPlace()));
            // Only unlocked stocked places count as items in place.
            Assert.Equal(new[] { "WH-stock" }, mine(service.GetItemInPlace()));
            Assert.Equal(new[] { "WH-locked", "WH-stocklocked" }, mine(service.GetLockedPlace()));
            // Empty places include locked ones, and places with stock are left out.
            Assert.Equal(new[] { "WH-empty", "WH-locked" }, mine(service.GetEmptyInPlace()));
            Assert.Equal(new[] { "WH-buffer" }, mine(service.GetALlNoUsePlace()));
        }
    }

    /// <summary>In/out lists with their details, and input materials.</summary>
    public class BaseInOutListTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Creates a list with one detail per tuple and returns its id, found by ListNo because the
        /// create call returns a row count.
        /// </summary>
        private static int CreateList(string listNo, params (int place, int material)[] details)
        {
            var list = new InOutListEntity
            {
                ListNo = listNo, TypeName = "入库",
                InOutListDetail = details.Select(d => new InOutListDetailEntity { PlaceId = d.place, MaterialId = d.material }).ToList()
            };
            // The count is one list row plus one row per detail.
            Assert.Equal(1 + details.Length, InOutListService.GetInstance().CreateListAndDetial(list, out var msg));
            Assert.Equal("", msg);
            return InOutListService.GetInstance().QueryByParam(new QueryParam(), out _).Single(x => x.ListNo == listNo).Id;
        }

        [Fact]
        public void CreateListAndDetailSavesListWithDetailRowsReadByListNo()
        {
            // Place id 0 stands for no place, so that detail's PlaceCode reads back as null.
            var id = CreateList("CL-1", (BaseRows.Place("CL-P1"), BaseRows.Material("CL-M1")), (0, BaseRows.Material("CL-M2")));

            var rows = InOutListDetailViewService.GetInstance().GetListDetailByListNo("CL-1", out _).OrderBy(x => x.MaterialCode).ToList();
            Assert.Equal(new[] { ("CL-M1", "CL-P1"), ("CL-M2", null) }, rows.Select(x => (x.MaterialCode, x.PlaceCode)));
            // Every detail starts with Status 0 and IsFinish 0 and takes the list's id and
            // TypeName.
            Assert.All(rows, x => Assert.Equal((id, "入库", 0, 0), (x.InOutListId, x.TypeName, x.Status, x.IsFinish)));
        }

        [Fact]
        public void DeleteRemovesListWithItsDetails()
        {
            var m = BaseRows.Material("DL-M");
            var id = CreateList("DL-1", (0, m), (0, m));
            var other = CreateList("DL-2", (0, m));

            // 3 is the list plus its two details; a list with no details gives 1.
            Assert.Equal(3, InOutListService.GetInstance().Delete(id, out _));
            Assert.Equal(1, InOutListService.GetInstance().Delete(CreateList("DL-3"), out _));
            Assert.DoesNotContain(InOutListService.GetInstance().QueryByParam(new QueryParam(), out _), x => x.Id == id);
            var left = InOutListDetailService.GetInstance().QueryByParam(new QueryParam(), out _).Where(x => x.InOutListId == id || x.InOutListId == other);
            // Only DL-2's detail remains, so the delete stays within the given list.
            Assert.Equal(new[] { other }, left.Select(x => x.InOutListId));
        }

        [Fact]
        public void UpdateByListNoFinishesListAndDetailsAndGivesMinusOneForUnknownList()
        {
            var m = BaseRows.Material("UL-M");
            CreateList("UL-1", (0, m), (0, m));
            var service = InOutListDetailViewService.GetInstance();

            // 3 counts the list and its two details; Status, IsLots and IsFinish all become 1.
            Assert.Equal(3, service.UpdateByListNo("UL-1", 1));
            Assert.All(service.GetListDetailByListNo("UL-1", out _), x => Assert.Equal((1, 1, 1), (x.Status, x.IsLots, x.IsFinish)));
            Assert.Equal(-1, service.UpdateByListNo("UL-NONE", 1));
        }

        [Fact]
        public void InputMaterialGetIdsFindsMaterialsByCodeAndDeleteAllEmptiesTheTable()
        {
            var a = BaseRows.Material("IM-A");
            BaseRows.Material("IM-B");
            var c = BaseRows.Material("IM-C");
            var service = InputMaterialService.GetInstance();
            // Unknown codes such as IM-X are dropped; the ids are sorted because the result order
            // is not fixed.
            Assert.Equal(new[] { a, c }, service.GetIds(new List<string> { "IM-A", "IM-C", "IM-X" }).Select(x => x.id).OrderBy(x => x));

            service.Save(new InputMaterialEntity { Code = "IN-1" }, out _);
            service.Save(new InputMaterialEntity { Code = "IN-2" }, out var msg);
            Assert.Equal("", msg);
            // Two rows give 1 and an empty table gives 0, so the result is not the number of rows
            // removed.
            Assert.Equal(1, service.DeleteAll());
            Assert.Empty(service.QueryByParam(new QueryParam(), out _));
            Assert.Equal(0, service.DeleteAll());
        }
    }
}
