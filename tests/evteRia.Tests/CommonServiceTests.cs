/*
 * Tests the CRUD every service gets from CommonService, run through the MaterialTypeService
 * singleton: save, query with ordering and paging, update, delete and validation, plus the
 * PlaceEntity copy from a PlaceViewEntity. Rows from other tests in the class stay in the
 * database, so counts are taken relative to what already exists.
 */
using System.Collections.Generic;
using System.Linq;
using evteRia.BASE.Entity;
using evteRia.BASE.Service;
using tallaViaCommon.Common.Entity;
using Xunit;

namespace evteRia.Tests
{
    /// <summary>
    /// The CRUD that every service inherits from CommonService, run through MaterialTypeService.
    /// </summary>
    public class CommonServiceTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// GetInstance hands out one shared instance, so every test here works through the same
        /// service object.
        /// </summary>
        private readonly MaterialTypeService service = MaterialTypeService.GetInstance();

        private int Save(string name)
        {
            // Checking the message here makes a failed insert fail at the insert, not later in a
            // query.
            var id = service.Save(new MaterialTypeEntity { Name = name, Remark = "r", Type = 1 }, out var msg);
            Assert.Equal("", msg);
            return id;
        }

        [Fact]
        public void SaveReturnsNewIdAndQueryOrdersByEntityPropertyIgnoringUnknownKeys()
        {
            var first = Save("B-type");
            var second = Save("A-type");
            // Ids grow with each insert, and a real insert never returns 0 or less.
            Assert.True(second > first && first > 0);

            // The unknown key must be ignored rather than fail the query. Name DESC is then the
            // order that is applied.
            var param = new QueryParam { Order = new Dictionary<string, object> { { "NoSuchColumn", "ASC" }, { "Name", "DESC" } } };
            var names = service.QueryByParam(param, out var msg).Select(x => x.Name).ToList();

            Assert.Equal("", msg);
            // The list must equal its own ordinal descending sort, so the service must already
            // have returned names in that order.
            Assert.Equal(names.OrderByDescending(x => x, System.StringComparer.Ordinal).ToList(), names);
            Assert.Contains("A-type", names);
        }

        [Fact]
        public void PagedQueryReturnsPageAndTotalAndClampsPagePastTheEnd()
        {
            // Rows saved by earlier tests in this class are counted first, so the expected total
            // stays right.
            var existing = service.QueryByParam(new QueryParam(), out _).Count;
            for (var i = 0; i < 5; i++) Save("P" + i);
            var total = existing + 5;
            var order = new Dictionary<string, object> { { "Id", "ASC" } };

            // PageIndex 2 with PageSize 2 should be the 3rd and 4th rows by id. totalNum is the
            // count of all rows and currentPage is the page actually returned.
            var page2 = service.QueryByParam(new QueryParam { Order = order, PageIndex = 2, PageSize = 2 }, out var msg, out var totalNum, out var currentPage);
            Assert.Equal("", msg);
            Assert.Equal(total, totalNum);
            Assert.Equal(2, currentPage);
            var all = service.QueryByParam(new QueryParam { Order = order }, out _).Select(x => x.Id).ToList();
            Assert.Equal(all.Skip(2).Take(2), page2.Select(x => x.Id));

            // A page past the end is clamped to the last page, which is total/2 rounded up. For
            // example, 7 rows make 4 pages, and (7+1)/2 = 4.
            var last = service.QueryByParam(new QueryParam { Order = order, PageIndex = 99, PageSize = 2 }, out _, out _, out currentPage);
            Assert.Equal((total + 1) / 2, currentPage);
            // The clamped page still ends with the highest id.
            Assert.Equal(all.Last(), last.Last().Id);
        }

        [Fact]
        public void UpdateAndDeleteListChangeAndRemoveRows()
        {
            var id = Save("Old");
            var other = Save("Other");
            // Update on this service returns 1 for the changed row, while EquipmentService.Update
            // is expected to return the id.
            Assert.Equal(1, service.Update(new MaterialTypeEntity { Id = id, Name = "New", Remark = "changed", Type = 2 }, out var msg));
            Assert.Equal("", msg);
            var row = service.QueryByParam(new QueryParam(), out _).Single(x => x.Id == id);
            Assert.Equal("New", row.Name);
            Assert.Equal(2, row.Type);

            // Deleting a list returns the count removed.
            Assert.Equal(2, service.Delete(new List<int> { id, other }, out msg));
            Assert.DoesNotContain(service.QueryByParam(new QueryParam(), out _), x => x.Id == id || x.Id == other);
        }

        [Fact]
        public void SaveFailingValidationReturnsMinusOneWithMessage()
        {
            // A null Name fails validation: -1 comes back instead of an id, and the message
            // mentions the field.
            var id = service.Save(new MaterialTypeEntity { Name = null, Type = 1 }, out var msg);
            Assert.Equal(-1, id);
            Assert.Contains("name", msg);
        }

        [Fact]
        public void PlaceEntityCopiedFromPlaceViewEntityKeepsValues()
        {
            // Length is not set on the view, so the copy is expected to hold 0m for it.
            var view = new PlaceViewEntity { Id = 7, Code = "01-02-03", TypeId = 4, Row = 1, Col = 2, Layer = 3, Width = 1.25m, MaxWeight = 500m, Status = 2, PlaceTypeName = "普通库位" };
            var place = new PlaceEntity(view);
            Assert.Equal(7, place.Id);
            Assert.Equal("01-02-03", place.Code);
            Assert.Equal(4, place.TypeId);
            Assert.Equal(3, place.Layer);
            Assert.Equal(1.25m, place.Width);
            Assert.Equal(500m, place.MaxWeight);
            Assert.Equal(0m, place.Length);
            Assert.Equal(2, place.Status);
        }
    }
}
