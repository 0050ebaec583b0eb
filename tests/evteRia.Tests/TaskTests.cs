/*
 * Runs main tasks, part tasks, their views and device running modes against the shared test
 * database. TaskRows adds places, materials and stock rows directly with Rows.Add, so tests can
 * set the place types and statuses that the services read. MainTaskTests save through SaveMainTask
 * and check the TASKMainTasks table with Rows.Get. PartTaskTests take a material through store,
 * move and out tasks, each made by SavePartTask and completed by FinishPartTask. They check how
 * the stock row and the place statuses follow each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using evteRia.ORM;
using evteRia.TASK.Entity;
using evteRia.TASK.Service;
using tallaViaCommon.Common.Entity;
using Xunit;

namespace evteRia.Tests
{
    /// <summary>
    /// Rows the task tests need, added straight into the database.
    /// </summary>
    internal static class TaskRows
    {
        /// <summary>
        /// Only code, typeid and status matter to the tests; row, col and layer are fixed. In the
        /// part task tests, a status-0 type 5 place is the store source and type 6 the out target.
        /// Type 4 places hold stock; holding stock gives status 2 and a free place has status 0.
        /// </summary>
        public static int Place(string code, int typeid, int status = 0) =>
            Rows.Add(new BASEPlace { code = code, typeid = typeid, status = status, row = 1, col = 2, layer = 3 }).id;

        /// <summary>
        /// The name is "N" + code, which the main task view test expects as MaterialName, e.g.
        /// "NMV-1".
        /// </summary>
        public static int Material(string code) => Rows.Add(new BASEMaterial { code = code, name = "N" + code, typeid = 1 }).id;

        /// <summary>
        /// This link row is what puts the material in stock at that place.
        /// </summary>
        public static int Stock(int placeId, int materialId) => Rows.Add(new BASEPlaceMaterial { placeid = placeId, materialid = materialId }).id;
    }

    /// <summary>
    /// MainTaskService jobs and the main task view.
    /// </summary>
    public class MainTaskTests : IClassFixture<DatabaseFixture>
    {
        private readonly MainTaskService service = MainTaskService.GetInstance();

        /// <summary>
        /// TaskNo is "T-" + code, which appears in the refusal message of ChnageMainTaskStatus.
        /// </summary>
        private static MainTaskEntity Task(string code, int type, int status = 0, DateTime? sent = null) => new MainTaskEntity
        {
            TaskNo = "T-" + code, SysCode = "1", MaterialCode = code, TaskType = type, Status = status,
            SendTime = sent ?? DateTime.Now, DecompositionTime = DateTime.Now, Quantity = 1
        };

        private static List<TASKMainTask> Tasks(string code) =>
            Rows.Get(db => db.TASKMainTasks.Where(x => x.materialcode == code).ToList());

        /// <summary>
        /// Checks that the returned value is the database id of the one row of that type for the
        /// material.
        /// </summary>
        private int Save(string code, int type, int status = 0, DateTime? sent = null)
        {
            var id = service.SaveMainTask(Task(code, type, status, sent), type, out var msg);
            Assert.Equal("", msg);
            Assert.Equal(Tasks(code).Single(x => x.tasktype == type).id, id);
            return id;
        }

        [Fact]
        public void SaveMainTaskRefusesSecondTaskOfSameTypeForMaterial()
        {
            Save("SM-1", 0);
            // A second task of the same type for a material returns 0, not -1, and adds no row; a
            // different type is still allowed.
            Assert.Equal(0, service.SaveMainTask(Task("SM-1", 0), 0, out var msg));
            Assert.Equal("此物料已生成主任务！", msg);
            Save("SM-1", 1);
            Assert.Equal(new[] { 0, 1 }, Tasks("SM-1").Select(x => x.tasktype).OrderBy(x => x));
        }

        [Fact]
        public void SaveMainTaskListAddsOnlyMaterialsWithoutTaskOfThatType()
        {
            Save("SL-1", 0);
            // Trace: SL-1 type 0 already exists and is skipped. SL-2 type 0 is added, and so is
            // SL-1 type 1. The repeated SL-2 type 0 in the same list is skipped, so n is 2.
            var n = service.SaveMainTaskList(new List<MainTaskEntity> { Task("SL-1", 0), Task("SL-2", 0), Task("SL-1", 1), Task("SL-2", 0) }, out var msg);
            Assert.Equal("", msg);
            Assert.Equal(2, n);
            Assert.Equal(2, Tasks("SL-1").Count);
            Assert.Single(Tasks("SL-2"));
        }

        [Fact]
        public void QueryByCodeReturnsCodesStartingWithTermNewestFirst()
        {
            Save("QC-OLD", 0, sent: DateTime.Now.AddDays(-2));
            Save("QC-NEW", 0, sent: DateTime.Now.AddDays(-1));
            Save("XQC-1", 0);

            // Matching is by prefix: "XQC-1" contains "QC-" but is left out. Results are newest
            // send time first, and the second argument caps the count.
            Assert.Equal(new[] { "QC-NEW", "QC-OLD" }, service.QueryByCode("QC-", 10, out var msg));
            Assert.Equal("", msg);
            Assert.Equal(new[] { "QC-NEW" }, service.QueryByCode("QC-", 1, out _));
            // An empty term returns nothing rather than every code.
            Assert.Empty(service.QueryByCode("", 10, out _));
        }

        [Fact]
        public void ChangePriorityUpdatesTheGivenTasks()
        {
            var a = Save("CP-1", 0);
            var b = Save("CP-2", 0);
            Assert.Equal(2, service.ChangePriority(new List<int> { a, b }, 7, out var msg));
            Assert.Equal("", msg);
            Assert.All(Tasks("CP-1").Concat(Tasks("CP-2")), x => Assert.Equal(7, x.priority));
        }

        [Fact]
        public void ChnageMainTaskStatusCancelsUndecomposedTasksAndRefusesDecomposedOnes()
        {
            var a = Save("CS-1", 0);
            var b = Save("CS-2", 0);
            // Cancelling undecomposed tasks returns the count and sets their status to 2.
            Assert.Equal(2, service.ChnageMainTaskStatus(new List<int> { a, b }, out var msg));
            Assert.Equal("", msg);
            Assert.Equal(2, Tasks("CS-1").Single().status);

            var c = Save("CS-3", 0);
            var d = Save("CS-4", 0, status: 1);
            // If any listed task is decomposed (status 1), the call returns -1 and names that
            // task. CS-3 keeps status 0, so no task in the list changes.
            Assert.Equal(-1, service.ChnageMainTaskStatus(new List<int> { c, d }, out msg));
            Assert.Equal("T-CS-4号任务已分解，只能撤销未分解的任务！", msg);
            Assert.Equal(0, Tasks("CS-3").Single().status);
        }

        [Fact]
        public void SaveOutMainTaskMakesOneOutboundTaskPerStockRowSkippingMaterialsWithOne()
        {
            var place = TaskRows.Place("OUT-P1", 4, 2);
            var m1 = TaskRows.Material("OT-1");
            var s1 = TaskRows.Stock(place, m1);
            var again = TaskRows.Stock(TaskRows.Place("OUT-P3", 4, 2), m1);
            var s2 = TaskRows.Stock(TaskRows.Place("OUT-P2", 4, 2), TaskRows.Material("OT-2"));
            Save("OT-2", 1);

            // Trace: s1 and again both hold OT-1. s1, first in the list, gives the only new task,
            // from OUT-P1. again is skipped because OT-1 now has an outbound task, and s2 is
            // skipped because OT-2 already had one. The result is 1.
            Assert.Equal(1, service.SaveOutMainTask(new List<int> { s1, s2, again }, out var msg));
            Assert.Equal("", msg);
            var task = Tasks("OT-1").Single();
            // The target is the fixed place code "100202" and the new task starts at status 0.
            Assert.Equal((1, "OUT-P1", "100202", 0), (task.tasktype, task.sourceplace, task.toplace, task.status));
            Assert.Single(Tasks("OT-2"));
        }

        [Fact]
        public void MainTaskViewShowsMaterialName()
        {
            TaskRows.Material("MV-1");
            Save("MV-1", 2);

            var row = MainTaskViewService.GetInstance().QueryByParam(new QueryParam(), out var msg).Single(x => x.MaterialCode == "MV-1");
            Assert.Equal("", msg);
            // The view joins the material table, so MaterialName comes from BASEMaterial.name.
            Assert.Equal(("NMV-1", 2), (row.MaterialName, row.TaskType));
        }
    }

    /// <summary>
    /// PartTaskService jobs, the part task view and device running modes.
    /// </summary>
    public class PartTaskTests : IClassFixture<DatabaseFixture>
    {
        private readonly PartTaskService service = PartTaskService.GetInstance();

        /// <summary>
        /// Highest id, i.e. the task added last for that material.
        /// </summary>
        private static TASKPartTask Last(string code) =>
            Rows.Get(db => db.TASKPartTasks.Where(x => x.materialcode == code).OrderByDescending(x => x.id).First());

        private static BASEPlace Place(int id) => Rows.Get(db => db.BASEPlaces.Single(x => x.id == id));

        /// <summary>
        /// The ids of the places where the material currently has a stock row.
        /// </summary>
        private static List<int> StockOf(int materialId) =>
            Rows.Get(db => db.BASEPlaceMaterials.Where(x => x.materialid == materialId).Select(x => x.placeid).ToList());

        /// <summary>An outbound part task as a running one (status 1, released, handled 3 times), added straight.
        /// Its places are conveyor ports (type 7), so SavePartTask never picks them.</summary>
        private static int OutTask(string code, int from, int to) => Rows.Add(new TASKPartTask
        {
            syscode = "1", materialcode = code, maintasktype = 1, sourceplaceid = from, toplaceid = to,
            status = 1, iscurrent = 1, isreleased = 1, handletimes = 3, createtime = DateTime.Now, updatetime = DateTime.Now
        }).id;

        /// <summary>
        /// The type is passed as a string and stored parsed as maintasktype. The row is read before
        /// finishing, so it shows status 0 and isfinished 0, and the caller checks the finished
        /// state with a fresh Last read.
        /// </summary>
        private TASKPartTask SaveAndFinish(string code, string toPlace, string type)
        {
            Assert.True(service.SavePartTask(code, toPlace, type, out var msg), msg);
            var task = Last(code);
            Assert.Equal((int.Parse(type), 0, 0), (task.maintasktype, task.status ?? -1, task.isfinished));
            Assert.True(service.FinishPartTask(task.id, out msg), msg);
            return task;
        }

        [Fact]
        public void StoreMoveAndOutTasksFinishByMovingTheStockRow()
        {
            var gate = TaskRows.Place("PT-IN", 5, 0);
            var exit = TaskRows.Place("PT-OUT", 6, 0);
            var a = TaskRows.Place("PT-A", 4);
            var b = TaskRows.Place("PT-B", 4);
            var c = TaskRows.Place("PT-C", 4);
            var m = TaskRows.Material("PT-M1");

            // Store: an empty target picks the type 5 gate as source and a free type 4 place, here
            // a, as target. Finishing adds a stock row at a and sets a to status 2. It also marks
            // the task finished, status 2 and released.
            var store = SaveAndFinish("PT-M1", "", "0");
            Assert.Equal((gate, a), (store.sourceplaceid, store.toplaceid));
            Assert.Equal(new[] { a }, StockOf(m));
            Assert.Equal(2, Place(a).status);
            var done = Last("PT-M1");
            Assert.Equal((1, 2, 1), (done.isfinished, done.status ?? -1, done.isreleased));

            // Move to PT-C: the stock row goes from a to c, a returns to status 0 and c gets 2.
            var move = SaveAndFinish("PT-M1", "PT-C", "2");
            Assert.Equal((a, c), (move.sourceplaceid, move.toplaceid));
            Assert.Equal(new[] { c }, StockOf(m));
            Assert.Equal((0, 2), (Place(a).status, Place(c).status));

            // Out: from c to the type 6 exit. The stock row is removed, c is freed to 0 and the
            // exit gets status 3.
            var output = SaveAndFinish("PT-M1", "", "1");
            Assert.Equal((c, exit), (output.sourceplaceid, output.toplaceid));
            Assert.Empty(StockOf(m));
            Assert.Equal((0, 3), (Place(c).status, Place(exit).status));
        }

        [Fact]
        public void SavePartTaskRefusesUnknownMaterialMaterialNotInStockAndFullMoveTarget()
        {
            TaskRows.Material("PE-FREE");
            var stocked = TaskRows.Material("PE-STOCKED");
            TaskRows.Stock(TaskRows.Place("PE-FULL1", 4, 2), stocked);
            TaskRows.Place("PE-FULL2", 4, 2);
            var before = Rows.Get(db => db.TASKPartTasks.Count());

            // Cases in order: a code with no material, a free material asked to go out, and a free
            // material asked to move. The stock check comes before the full-target check. The last
            // case is a stocked material whose move target already has status 2.
            Assert.False(service.SavePartTask("PE-NONE", "", "0", out var msg));
            Assert.Equal("您输入的物料系统中找不到！", msg);
            Assert.False(service.SavePartTask("PE-FREE", "", "1", out msg));
            Assert.Equal("您输入的物料不在库中无法出库或移库！", msg);
            Assert.False(service.SavePartTask("PE-FREE", "PE-FULL2", "2", out msg));
            Assert.Equal("您输入的物料不在库中无法出库或移库！", msg);
            Assert.False(service.SavePartTask("PE-STOCKED", "PE-FULL2", "2", out msg));
            Assert.Equal("您输入的目标库位不为空！", msg);
            // The unchanged count shows that no refused request wrote a task row.
            Assert.Equal(before, Rows.Get(db => db.TASKPartTasks.Count()));
        }

        [Fact]
        public void FinishResetAndDeleteRefuseUnknownOrFinishedTasks()
        {
            var id = OutTask("PR-M", TaskRows.Place("PR-A", 7, 2), TaskRows.Place("PR-B", 7, 2));
            // Reset puts status, iscurrent, isreleased and handletimes back to 0.
            Assert.True(service.ResetPartTask(id, out var msg), msg);
            var reset = Last("PR-M");
            Assert.Equal((0, 0, 0, 0), (reset.status ?? -1, reset.iscurrent, reset.isreleased, reset.handletimes));

            Assert.False(service.FinishPartTask(-5, out msg));
            Assert.Equal("未找到指定任务！", msg);
            Assert.True(service.FinishPartTask(id, out msg), msg);
            // Once a task is finished, a second finish and a reset are both refused with their own
            // messages.
            Assert.False(service.FinishPartTask(id, out msg));
            Assert.Equal("已完成的任务，无需强制完成！", msg);
            Assert.False(service.ResetPartTask(id, out msg));
            Assert.Equal("已完成的任务，不可重置！", msg);

            Assert.True(service.DeletePartTask(id, out msg), msg);
            Assert.Equal(0, Rows.Get(db => db.TASKPartTasks.Count(x => x.id == id)));
            // Delete removes the row, so a second delete reports the task as not found.
            Assert.False(service.DeletePartTask(id, out msg));
            Assert.Equal("未找到指定任务！", msg);
        }

        [Fact]
        public void PartTaskViewShowsTargetPlaceStateAndDeviceModesSave()
        {
            OutTask("PV-M", TaskRows.Place("PV-A", 7, 2), TaskRows.Place("PV-B", 7, 3));
            var row = PartTaskViewService.GetInstance().QueryByParam(new QueryParam(), out var msg).Single(x => x.MaterialCode == "PV-M");
            Assert.Equal("", msg);
            // PlaceStatus comes from the target place, PV-B, set to 3, while Status and IsReleased
            // come from the task.
            Assert.Equal((1, 3, 1), (row.Status, row.PlaceStatus, row.IsReleased));

            var modes = DeviceRunningModeService.GetInstance();
            var id = modes.Save(new DeviceRunningModeEntity { Mode = 2, EquipmentId = 1, EquipmentName = "stacker1", UpdateTime = DateTime.Now }, out msg);
            Assert.Equal("", msg);
            // Device running modes save through the common Save and read back by id.
            Assert.Equal(2, modes.QueryByParam(new QueryParam(), out _).Single(x => x.Id == id).Mode);
        }
    }
}
