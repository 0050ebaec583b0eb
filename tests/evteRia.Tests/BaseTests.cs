/*
 * Tests for the material and place services, each run against a database that DatabaseFixture
 * rebuilds for the test class. BaseRows puts rows straight into the tables with Rows.Add, skipping
 * the services, and reads them back through a new DbModelCore, so assertions see what the services
 * committed. Tests in one class share that database, so each test uses its own code prefix and
 * filters or looks up by it. Test parallelization is turned off for the assembly in
 * DatabaseFixture.cs, so no other test writes rows while a test runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using evteRia.BASE.Entity;
using evteRia.BASE.EnumType;
using evteRia.BASE.Service;
using evteRia.ORM;
using tallaViaCommon.Common.Entity;
using Xunit;

namespace evteRia.Tests
{
    /// <summary>Rows that the BASE tests add straight into the database.</summary>
    internal static class BaseRows
    {
        /// <summary>
        /// Name and code are both set to the given code. The returned id is the one assigned when
        /// SaveChanges ran. Status is left at its default, and the status test expects an untouched
        /// material to read 0.
        /// </summary>
        public static int Material(string code, int typeId = 1) => Rows.Add(new BASEMaterial { name = code, code = code, typeid = typeId }).id;

        public static int PlaceType(string name) => Rows.Add(new BASEPlaceType { name = name }).id;

        /// <summary>
        /// Every place starts with isexecute 1 and row 1. The lock test relies on isexecute
        /// starting at 1 so that it can see unlock clear it.
        /// </summary>
        public static int Place(string code, int typeId = 4, int status = 0, int isLock = 0, int layer = 1, int col = 1) =>
            Rows.Add(new BASEPlace { code = code, typeid = typeId, status = status, islock = isLock, isexecute = 1, row = 1, col = col, layer = layer }).id;

        public static BASEPlace GetPlace(string code)
        {
            // Single throws unless exactly one place has the code, so callers must pass unique
            // codes.
            using (var db = new DbModelCore()) return db.BASEPlaces.Single(x => x.code == code);
        }

        public static int MaterialStatus(int id)
        {
            // A new context each call, so the value is the committed status and not an entity
            // tracked by another context.
            using (var db = new DbModelCore()) return db.BASEMaterials.Single(x => x.id == id).status;
        }
    }

    /// <summary>Materials and material types.</summary>
    public class BaseMaterialTests : IClassFixture<DatabaseFixture>
    {
        [Fact]
        public void ChangeStatusOfMaterialAndMaterialTypeServicesSetsStatusOfGivenMaterialsOnly()
        {
            var ids = new[] { BaseRows.Material("CS-A"), BaseRows.Material("CS-B"), BaseRows.Material("CS-C") };

            // ChangeStatus returns the number of materials changed: two ids passed, two changed.
            Assert.Equal(2, MaterialService.GetInstance().ChangeStatus(ids.Take(2).ToList(), 3, out var msg));
            // MaterialTypeService.ChangeStatus is given a material id here, and the final
            // assertion expects that material's status to change. Both services therefore write
            // the material row.
            Assert.Equal(1, MaterialTypeService.GetInstance().ChangeStatus(new List<int> { ids[1] }, 5, out var msg2));
            Assert.Equal(("", ""), (msg, msg2));
            // Worked through: ids[0] is set to 3, ids[1] goes from 3 to 5, and ids[2] is never
            // passed so it keeps 0.
            Assert.Equal(new[] { 3, 5, 0 }, ids.Select(BaseRows.MaterialStatus));
        }

        [Fact]
        public void MaterialGetCodesGivesDistinctCodesStartingWithTermNewestFirst()
        {
            // GC-2 is inserted twice. XGC-3 contains the term but does not start with it.
            foreach (var code in new[] { "GC-1", "GC-2", "GC-2", "XGC-3" }) BaseRows.Material(code);
            var service = MaterialService.GetInstance();

            // The duplicate GC-2 appears once and comes first because its rows are newer than
            // GC-1.
            Assert.Equal(new[] { "GC-2", "GC-1" }, service.GetCodes("GC-", 10, out _));
            // The limit applies to matching rows before duplicates are removed. The two newest
            // matches are both GC-2, so only one code comes back.
            Assert.Equal(new[] { "GC-2" }, service.GetCodes("GC-", 2, out _));
            // An empty term gives no codes at all, not every code.
            Assert.Empty(service.GetCodes("", 10, out _));
        }

        [Fact]
        public void MaterialsWithTypesViewsAndVoidLabelsGoThroughCommonService()
        {
            var typeId = MaterialTypeService.GetInstance().Save(new MaterialTypeEntity { Name = "Plate", Remark = "steel", Type = 1 }, out var msg);
            var id = MaterialService.GetInstance().Save(new MaterialEntity { Name = "Plate 1", Code = "CM-1", TypeId = typeId, Thick = "12" }, out msg);
            Assert.Equal("", msg);
            // The view joins each material with its type, so TypeName and TypeRemark come from the
            // saved type and MaterialType holds the type id.
            var view = MaterialViewService.GetInstance().QueryByParam(new QueryParam(), out msg).Single(x => x.Id == id);
            Assert.Equal(("CM-1", "12", "Plate", "steel", typeId), (view.Code, view.Thick, view.TypeName, view.TypeRemark, view.MaterialType));
            view.Quantity = 4;
            // Quantity was set on the in-memory view after the query, so this checks that Clone
            // copies the object's current values.
            Assert.Equal((4, "CM-1"), (view.Clone().Quantity, view.Clone().Code));

            var labels = MaterialVoidLabelService.GetInstance();
            var labelId = labels.Save(new MaterialVoidLabelEntity { MaterialId = id, Voidlabel = 7, Quantity = 3, Type = 1, OrderId = 9 }, out _);
            var label = labels.QueryByParam(new QueryParam(), out _).Single(x => x.Id == labelId);
            Assert.Equal((id, 7, 3, 1, 9), (label.MaterialId, label.Voidlabel, label.Quantity, label.Type, label.OrderId));
        }
    }

    /// <summary>Places and place types.</summary>
    public class BasePlaceTests : IClassFixture<DatabaseFixture>
    {
        [Fact]
        public void PlaceCodesStartingWithTermByCodeAndByNewestPlace()
        {
            // Inserted out of code order on purpose, so code order and insertion order differ.
            foreach (var code in new[] { "PC-02", "PC-01", "PC-03", "XPC-04" }) BaseRows.Place(code);

            // PlaceService.GetCodes sorts by code ascending and then takes 2, giving PC-01 and
            // PC-02 even though PC-02 was inserted first.
            Assert.Equal(new[] { "PC-01", "PC-02" }, PlaceService.GetInstance().GetCodes("PC-", 2, out _));
            Assert.Empty(PlaceService.GetInstance().GetCodes("", 5, out _));
            // PlaceViewService.GetPlaceCodes instead lists newest first: PC-03, then PC-01, then
            // PC-02. XPC-04 is excluded because it does not start with PC-.
            Assert.Equal(new[] { "PC-03", "PC-01", "PC-02" }, PlaceViewService.GetInstance().GetPlaceCodes("PC-", 5, out _));
            Assert.Empty(PlaceViewService.GetInstance().GetPlaceCodes(null, 5, out _));
        }

        [Fact]
        public void EmptyAndInOutGateGivesEmptyStoragePlacesAndGates()
        {
            // The storage type is named after the enum member's name, which is the text
            // GetEmptyAndInOutGate is expected to match.
            var storage = BaseRows.PlaceType(EPlaceType.普通库位.ToString());
            BaseRows.Place("EG-empty", storage);
            BaseRows.Place("EG-full", storage, status: 2);
            BaseRows.Place("EG-gate", BaseRows.PlaceType("gate11"), status: 2);
            BaseRows.Place("EG-other", BaseRows.PlaceType("conveyor"));

            // Other tests add places to the same database, so only this test's EG- codes are
            // compared.
            var codes = PlaceService.GetInstance().GetEmptyAndInOutGate().Select(x => x.Code).Where(x => x.StartsWith("EG-")).OrderBy(x => x);
            // Expected: the storage place with status 0, and the gate11 place even though its
            // status is 2. The full storage place and the conveyor place are left out.
            Assert.Equal(new[] { "EG-empty", "EG-gate" }, codes);
        }

        [Fact]
        public void PlaceLockUnlockAndResetSetFlags()
        {
            // Starts with status 2, islock 0 and isexecute 1, so each call below changes something
            // visible.
            var ids = new List<int> { BaseRows.Place("LK-1", status: 2) };
            var service = PlaceService.GetInstance();
            // Reads the place again each time, so every check sees the committed flags.
            Func<(int, int, int)> flags = () => { var p = BaseRows.GetPlace("LK-1"); return (p.status, p.islock, p.isexecute); };

            // Lock sets islock only; status and isexecute stay as they were.
            Assert.Equal(1, service.PlaceLock(ids, out var msg));
            Assert.Equal((2, 1, 1), flags());
            // Unlock clears both islock and isexecute.
            Assert.Equal(1, service.PlaceUnLock(ids, out msg));
            Assert.Equal((2, 0, 0), flags());
            service.PlaceLock(ids, out _);
            // Reset after relocking also brings status back to 0.
            Assert.Equal(1, service.PlaceReset(ids, out msg));
            Assert.Equal((0, 0, 0), flags());
            Assert.Equal("", msg);
        }

        [Fact]
        public void PlaceTypeDeleteByIdReturnsIdAndByIdsReturnsCount()
        {
            var service = PlaceTypeService.GetInstance();
            // Save returns the new id, which is used for the single-id Delete.
            var a = service.Save(new PlaceTypeEntity { Name = "DT-A" }, out _);

            // Deleting one id returns that id, not a row count.
            Assert.Equal(a, service.Delete(a, out _));
            // Deleting a list returns how many rows went. The -1 matches nothing, so three ids
            // give 2.
            Assert.Equal(2, service.Delete(new List<int> { BaseRows.PlaceType("DT-B"), BaseRows.PlaceType("DT-C"), -1 }, out _));
            Assert.DoesNotContain(service.QueryByParam(new QueryParam(), out _), x => x.Name.StartsWith("DT-"));
        }

        [Fact]
        public void PlacesWithTypesViewsAndVoidLabelsGoThroughCommonService()
        {
            // The type's Ip is expected to show up on the place view.
            var typeId = PlaceTypeService.GetInstance().Save(new PlaceTypeEntity { Name = "Rack", Ip = "10.0.0.1" }, out var msg);
            var id = PlaceService.GetInstance().Save(new PlaceEntity { Code = "CP-1", TypeId = typeId, Layer = 3 }, out msg);
            Assert.Equal("", msg);
            var view = PlaceViewService.GetInstance().QueryByParam(new QueryParam(), out msg).Single(x => x.Id == id);
            // Layer is cast so that it compares with an int in the tuple.
            Assert.Equal(("CP-1", "Rack", "10.0.0.1", 3), (view.Code, view.PlaceTypeName, view.Ip, (int)view.Layer));

            var labels = PlaceVoidLabelService.GetInstance();
            var labelId = labels.Save(new PlaceVoidLabelEntity { PlaceId = id, VoidLabel = 4, Type = 2 }, out _);
            var label = labels.QueryByParam(new QueryParam(), out _).Single(x => x.Id == labelId);
            Assert.Equal((id, 4, 2), (label.PlaceId, label.VoidLabel, label.Type));
        }
    }
}
