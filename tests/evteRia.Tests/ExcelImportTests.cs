/*
 * Tests the four Excel imports (materials, material types, places and input materials) end to end.
 * Each test writes a real .xlsx with EPPlus into a temp folder, builds the WorkBookEntity that
 * maps header text to entity properties, calls ImportExcel on the matching view service and then
 * checks the tables through a new DbModelCore. xUnit builds a new instance of the class for every
 * test, so each test gets its own folder, and Dispose deletes it. Failure cases check both the
 * message and that no row from the refused file was saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using evteRia.BASE.Entity;
using evteRia.BASE.Service;
using evteRia.ORM;
using OfficeOpenXml;
using tallaViaExcel.EXCEL.Entity;
using Xunit;

namespace evteRia.Tests
{
    /// <summary>
    /// The four Excel imports, each fed an .xlsx written here and the WorkBookEntity a caller builds for it.
    /// </summary>
    public class ExcelImportTests : IClassFixture<DatabaseFixture>, IDisposable
    {
        /// <summary>
        /// The Guid keeps each instance's folder apart, and Dispose deletes that folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "evteRia-excel-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Keys are the header text written in row 1 and matched by the import. Values are the
        /// entity property each column fills. Columns are written in key insertion order, so the
        /// row arrays in the tests follow the same order.
        /// </summary>
        private static readonly Dictionary<string, string> MaterialColumns = new Dictionary<string, string>
            { { "物料号", "Code" }, { "名称", "Name" }, { "描述", "Description" }, { "版本", "Version" }, { "类型", "TypeName" }, { "宽", "Wide" }, { "单价", "Cost" } };
        private static readonly Dictionary<string, string> TypeColumns = new Dictionary<string, string>
            { { "名称", "Name" }, { "备注", "Remark" }, { "类型", "Type" } };
        private static readonly Dictionary<string, string> PlaceColumns = new Dictionary<string, string>
            { { "库位编号", "Code" }, { "库位类型", "PlaceTypeName" }, { "排", "Row" }, { "列", "Col" }, { "层", "Layer" }, { "宽", "Width" }, { "最大承重", "MaxWeight" } };
        private static readonly Dictionary<string, string> InputColumns = new Dictionary<string, string>
            { { "物料号", "Code" }, { "名称", "Name" }, { "类型", "TypeName" }, { "单据号", "ListNo" }, { "厚", "Thick" } };

        public void Dispose()
        {
            // Deletes recursively, so every workbook written by the test goes with the folder.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        /// <summary>Writes a sheet "Data" (headers = the map's keys, then the rows) and the workbook a caller passes with it.</summary>
        private string Write(Type type, Dictionary<string, string> columns, out WorkBookEntity book, params object[][] rows)
        {
            Directory.CreateDirectory(dir);
            // Each call gets a new file name, so a test can write several workbooks.
            var path = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".xlsx");
            using (var package = new ExcelPackage(new FileInfo(path)))
            {
                var sheet = package.Workbook.Worksheets.Add("Data");
                var headers = columns.Keys.ToList();
                // EPPlus cells are 1-based, so headers fill row 1 from column 1.
                for (var c = 0; c < headers.Count; c++) sheet.Cells[1, c + 1].Value = headers[c];
                // Data row r goes to sheet row r+2, so the second data row lands on sheet row 3,
                // the row the failure messages name. A short array leaves its trailing cells
                // empty.
                for (var r = 0; r < rows.Length; r++)
                    for (var c = 0; c < rows[r].Length; c++) sheet.Cells[r + 2, c + 1].Value = rows[r][c];
                package.Save();
            }
            // The sheet name must match the worksheet added above; the map and entity type tell
            // the import how to read its rows.
            book = new WorkBookEntity { Sheets = { new SheetEntity { SheetName = "Data", EntityType = type, ColumnMap = columns } } };
            return path;
        }

        private static int AddMaterialType(string name) => Rows.Add(new BASEMaterialType { name = name, remark = "old", type = 1 }).id;

        private static int AddPlaceType(string name) => Rows.Add(new BASEPlaceType { name = name }).id;

        /// <summary>
        /// Existing materials get status 2 and a name "old …", so a row the import skipped can be
        /// told from one it overwrote.
        /// </summary>
        private static void AddMaterial(string code) => Rows.Add(new BASEMaterial { code = code, name = "old " + code, status = 2, typeid = 1 });

        [Fact]
        public void MaterialImportInsertsNewCodesWithDefaultsAndSkipsExistingOnes()
        {
            var plate = AddMaterialType("M-plate");
            AddMaterial("M-old");
            // Row 1 lacks name and version, row 2 names an unknown type, row 3 repeats an existing
            // code, and row 4 repeats M-2 from row 2.
            var path = Write(typeof(MaterialViewEntity), MaterialColumns, out var book,
                new object[] { "M-1", null, "desc 1", null, "M-plate", "100", 12.5 },
                new object[] { "M-2", "name 2", "desc 2", "01", "M-nosuchtype", "200", 3 },
                new object[] { "M-old", "new name", null, null, "M-plate", "300", 1 },
                new object[] { "M-2", "name 2 again", null, null, "M-plate", "400", 4 });

            // msg is passed as the assertion message so a failure shows why the import refused.
            Assert.True(MaterialViewService.GetInstance().ImportExcel(path, book, out var msg), msg);

            using (var db = new DbModelCore())
            {
                var m1 = db.BASEMaterials.Single(x => x.code == "M-1");
                // The empty name takes the description, the empty version becomes "00", status is
                // set to 1, and the double 12.5 is stored as 12.5m.
                Assert.Equal(new object[] { "desc 1", "desc 1", "00", plate, 1, "100", 12.5m }, new object[] { m1.name, m1.description, m1.version, m1.typeid, m1.status, m1.wide, m1.cost });
                var m2 = db.BASEMaterials.Single(x => x.code == "M-2");
                // The unknown type name is expected to give typeid 5. The repeated M-2 row did not
                // overwrite the first one, so name and width are still those of row 2.
                Assert.Equal(new object[] { "name 2", "01", 5, "200", 3m }, new object[] { m2.name, m2.version, m2.typeid, m2.wide, m2.cost });
                var old = db.BASEMaterials.Single(x => x.code == "M-old");
                // An existing code is left alone, not updated.
                Assert.Equal("old M-old", old.name);
            }
        }

        [Fact]
        public void MaterialImportStopsAtRowWithoutCodeOrWidth()
        {
            var service = MaterialViewService.GetInstance();
            var path = Write(typeof(MaterialViewEntity), MaterialColumns, out var book,
                new object[] { "M-ok", "n", null, null, null, "1", 1 }, new object[] { "M-nowide", "n", "d" });
            Assert.False(service.ImportExcel(path, book, out var msg));
            // The width error names row 3 because the header is row 1.
            Assert.Equal("在第3行，宽不能为空，请修改后重新导入", msg);

            // A missing code is reported at row 2, the first data row.
            path = Write(typeof(MaterialViewEntity), MaterialColumns, out book, new object[] { null, "n", "d", null, null, "1" });
            Assert.False(service.ImportExcel(path, book, out msg));
            Assert.Equal("在第2行，物料号不能为空，请修改后重新导入", msg);

            // The whole import is refused, so M-ok from the first file was never saved.
            using (var db = new DbModelCore()) Assert.False(db.BASEMaterials.Any(x => x.code == "M-ok"));
        }

        [Fact]
        public void MaterialTypeImportInsertsNewNamesAndUpdatesExistingOnes()
        {
            var id = AddMaterialType("T-old");
            var path = Write(typeof(MaterialTypeViewEntity), TypeColumns, out var book,
                new object[] { "T-old", "changed", 2 }, new object[] { "T-new", "fresh", 3 });

            Assert.True(MaterialTypeViewService.GetInstance().ImportExcel(path, book, out var msg), msg);

            using (var db = new DbModelCore())
            {
                var old = db.BASEMaterialTypes.Single(x => x.name == "T-old");
                // Updated in place: same id, new remark and type.
                Assert.Equal(new object[] { id, "changed", 2 }, new object[] { old.id, old.remark, old.type });
                var added = db.BASEMaterialTypes.Single(x => x.name == "T-new");
                Assert.Equal((3, "fresh"), (added.type, added.remark));
            }
        }

        [Fact]
        public void MaterialTypeImportRefusesEmptyOrRepeatedName()
        {
            var service = MaterialTypeViewService.GetInstance();
            // The second row has no name, so the message names row 3.
            var path = Write(typeof(MaterialTypeViewEntity), TypeColumns, out var book, new object[] { "T-a", "r", 1 }, new object[] { null, "r", 1 });
            Assert.False(service.ImportExcel(path, book, out var msg));
            Assert.Equal("在第3行，物料名不能为空，请修改后重新导入", msg);

            // The same name twice in one file is refused at its second row.
            path = Write(typeof(MaterialTypeViewEntity), TypeColumns, out book, new object[] { "T-a", "r", 1 }, new object[] { "T-a", "r", 2 });
            Assert.False(service.ImportExcel(path, book, out msg));
            Assert.Equal("在第3行，物料类型T-a已重复出现，请修改后重新导入", msg);

            // Neither refused file saved its valid first row.
            using (var db = new DbModelCore()) Assert.False(db.BASEMaterialTypes.Any(x => x.name == "T-a"));
        }

        [Fact]
        public void PlaceImportInsertsNewCodesWithTheirTypeAndUpdatesExistingOnes()
        {
            var shelf = AddPlaceType("P-shelf");
            var floor = AddPlaceType("P-floor");
            // The existing place starts with type shelf and 9 for row, column and layer, so each
            // replaced value is visible.
            var oldId = Rows.Add(new BASEPlace { code = "P-old", typeid = shelf, row = 9, col = 9, layer = 9, status = 1 }).id;
            var path = Write(typeof(PlaceViewEntity), PlaceColumns, out var book,
                new object[] { "P-old", "P-floor", 1, 1, 2, 1.5, 800 }, new object[] { "P-new", "P-shelf", 1, 2, 1, 2.5, 900 });

            Assert.True(PlaceViewService.GetInstance().ImportExcel(path, book, out var msg), msg);

            using (var db = new DbModelCore())
            {
                var old = db.BASEPlaces.Single(x => x.code == "P-old");
                // Id is kept, every mapped value is replaced, and the type name is resolved to the
                // floor id. The double 1.5 reads back as 1.5m.
                Assert.Equal(new object[] { oldId, floor, 1, 1, 2, 1.5m, 800m }, new object[] { old.id, old.typeid, old.row, old.col, old.layer, old.width, old.maxweight });
                var added = db.BASEPlaces.Single(x => x.code == "P-new");
                Assert.Equal(new object[] { shelf, 1, 2, 1, 2.5m, 900m }, new object[] { added.typeid, added.row, added.col, added.layer, added.width, added.maxweight });
            }
        }

        [Fact]
        public void PlaceImportRefusesEmptyCodeOrTypeUnknownTypeAndRepeatedCodeOrLocation()
        {
            AddPlaceType("P-rack");
            var service = PlaceViewService.GetInstance();
            // Each case is the second row of a file whose first row is a valid P-a at row 1,
            // column 1, layer 1. The cases are: no code, no type, an unknown type, P-a's code
            // again, P-a's position again, and a row value that is not a number.
            var cases = new[]
            {
                (new object[] { null, "P-rack", 1, 1, 1 }, "在第3行，库位编号不能为空，请修改后重新导入"),
                (new object[] { "P-b" }, "在第3行，库位类型不能为空，请修改后重新导入"),
                (new object[] { "P-b", "P-nosuchtype", 1, 1, 1 }, "在第3行，不存在库位类型P-nosuchtype，请修改后重新导入"),
                (new object[] { "P-a", "P-rack", 1, 2, 1 }, "在第3行，库位编号为P-a的库位已重复出现，请修改后重新导入"),
                (new object[] { "P-b", "P-rack", 1, 1, 1 }, "在第3行，第1排第1列第1列的库位已出现过，请修改后重新导入"),
                (new object[] { "P-b", "P-rack", "x", 2, 1 }, "在第3行，排的值x格式不正确，请修改后重新导入"),
            };
            foreach (var (row, expected) in cases)
            {
                // Writes a new file for each case with the same valid first row.
                var path = Write(typeof(PlaceViewEntity), PlaceColumns, out var book, new object[] { "P-a", "P-rack", 1, 1, 1 }, row);
                Assert.False(service.ImportExcel(path, book, out var msg));
                Assert.Equal(expected, msg);
            }
            // P-a was never saved by any of the refused files.
            using (var db = new DbModelCore()) Assert.False(db.BASEPlaces.Any(x => x.code == "P-a"));
        }

        [Fact]
        public void InputMaterialImportInsertsNewCodesAsNotGeneratedAndSkipsExistingOnes()
        {
            AddMaterialType("I-plate");
            AddMaterial("I-1");
            AddMaterial("I-2");
            // I-2 already has an input row, whose listno must survive the import.
            Rows.Add(new BASEInputMaterial { code = "I-2", status = "已生成", listno = "L-old" });
            var path = Write(typeof(InputMaterialEntity), InputColumns, out var book,
                new object[] { "I-1", "name 1", "I-plate", "L-1", "12" }, new object[] { "I-2", "name 2", "I-plate", "L-1", "8" });

            Assert.True(InOutListDetailViewService.GetInstance().ImportExcel(path, book, out var msg), msg);

            using (var db = new DbModelCore())
            {
                var added = db.BASEInputMaterials.Single(x => x.code == "I-1");
                // The new row takes the given name, type, list number and thickness. Its status is
                // set as shown, and wide is the empty string because no width column is mapped.
                Assert.Equal(new[] { "未生成", "name 1", "I-plate", "L-1", "12", "" }, new[] { added.status, added.name, added.typename, added.listno, added.thick, added.wide });
                // The existing input row for I-2 is skipped, not overwritten.
                Assert.Equal("L-old", db.BASEInputMaterials.Single(x => x.code == "I-2").listno);
            }
        }

        [Fact]
        public void InputMaterialImportRefusesEmptyCodeOrTypeUnknownTypeUnknownMaterialAndRepeatedCode()
        {
            AddMaterialType("J-plate");
            AddMaterial("J-1");
            AddMaterial("J-2");
            var service = InOutListDetailViewService.GetInstance();
            // Every case follows a valid J-1 row. The code must exist in the materials table, the
            // type must exist, and J-1 may not appear twice in one file.
            var cases = new[]
            {
                (new object[] { null, "n", "J-plate" }, "在第3行，物料号不能为空，请修改后重新导入"),
                (new object[] { "J-2", "n" }, "在第3行，类型名称不能为空，请修改后重新导入"),
                (new object[] { "J-2", "n", "J-nosuchtype" }, "在第3行，没有找到物料类型J-nosuchtype，请修改后重新导入"),
                (new object[] { "J-nosuchcode", "n", "J-plate" }, "在第3行，没有找到物料号J-nosuchcode，请修改后重新导入"),
                (new object[] { "J-1", "n", "J-plate" }, "在第3行，物料编号为J-1的物料已重复出现，请修改后重新导入"),
            };
            foreach (var (row, expected) in cases)
            {
                var path = Write(typeof(InputMaterialEntity), InputColumns, out var book, new object[] { "J-1", "n", "J-plate" }, row);
                Assert.False(service.ImportExcel(path, book, out var msg));
                Assert.Equal(expected, msg);
            }
            // J-1 is not saved by any refused file.
            using (var db = new DbModelCore()) Assert.False(db.BASEInputMaterials.Any(x => x.code == "J-1"));
        }

        [Fact]
        public void EachImportAnswersRecordCountZeroForEmptySheetAndFalseForMissingFile()
        {
            // Each entry wraps one import so it returns (result, message), alongside the entity
            // type, the column map and the message expected for a sheet with no data rows.
            var imports = new (Func<string, WorkBookEntity, (bool, string)> import, Type type, Dictionary<string, string> columns, string empty)[]
            {
                ((p, b) => (MaterialViewService.GetInstance().ImportExcel(p, b, out var m), m), typeof(MaterialViewEntity), MaterialColumns, "物料记录数为0，请修改后重新导入"),
                ((p, b) => (MaterialTypeViewService.GetInstance().ImportExcel(p, b, out var m), m), typeof(MaterialTypeViewEntity), TypeColumns, "物料类型记录数为0，请修改后重新导入"),
                ((p, b) => (PlaceViewService.GetInstance().ImportExcel(p, b, out var m), m), typeof(PlaceViewEntity), PlaceColumns, "库位记录数为0，请修改后重新导入"),
                ((p, b) => (InOutListDetailViewService.GetInstance().ImportExcel(p, b, out var m), m), typeof(InputMaterialEntity), InputColumns, "物料记录数为0，请修改后重新导入"),
            };
            foreach (var (import, type, columns, empty) in imports)
            {
                // No rows given, so the sheet holds headers only.
                var path = Write(type, columns, out var book);
                Assert.Equal((false, empty), import(path, book));

                // A file that does not exist returns false with a message that names it, rather
                // than throwing.
                var (ok, msg) = import(Path.Combine(dir, "missing.xlsx"), book);
                Assert.False(ok);
                Assert.Contains("missing.xlsx", msg);
            }
        }
    }
}
