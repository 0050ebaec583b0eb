/*
 * Generic base for data access. A subclass supplies the table name, the property-to-column
 * mapping, the property names allowed in sorting and the two conversions. The base builds raw SQL
 * for reads and uses the EF DbSet for writes. Every method takes its DbContext from the caller,
 * who owns its lifetime; reads go through Database.SqlQuery into TOrm and then ToEntity, and
 * writes convert with ToOrm and call SaveChanges once per call.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using tallaViaCommon.Common.Entity;

namespace tallaViaCommon.Common.Dao
{
    /// <summary>
    /// 数据访问基类
    /// </summary>
    /// <typeparam name="TEntity">实体类型</typeparam>
    /// <typeparam name="TOrm">ORM类型</typeparam>
    public abstract class CommonDao<TEntity, TOrm>
        where TEntity : ICommonEntity<TOrm>
        where TOrm : class
    {
        protected CommonDao()
        {
        }

        /// <summary>
        /// 实体属性名对应的列名
        /// </summary>
        protected abstract string GetColumnName(string name);

        /// <summary>
        /// 表名
        /// </summary>
        protected abstract string GetTableName();

        protected abstract TEntity ToEntity(TOrm s);

        protected abstract TOrm ToOrm(TEntity t);

        /// <summary>
        /// 实体的属性名
        /// </summary>
        protected abstract List<string> GetColumnNames();

        /// <summary>
        /// 按条件查询全部记录
        /// </summary>
        public List<TEntity> QueryByParam(QueryParam param, DbContext db)
        {
            // Only the ORDER BY comes from param; no WHERE clause is built, so every row of the
            // table is returned.
            var sql = "SELECT * FROM " + GetTableName() + GetOrderBy(param, false);
            return db.Database.SqlQuery<TOrm>(sql).ToList().Select(ToEntity).ToList();
        }

        /// <summary>
        /// 按条件分页查询，页码取自param.PageIndex，超出范围时取最近的一页
        /// </summary>
        public List<TEntity> QueryByParam(QueryParam param, DbContext db, ref int totalNum, ref int currentPage)
        {
            // A PageSize of zero or less is treated as 1, which also keeps the page count below
            // from dividing by zero.
            var pageSize = param.PageSize > 0 ? param.PageSize : 1;
            // Counts the whole table, which matches the unfiltered page query below.
            totalNum = db.Database.SqlQuery<int>("SELECT COUNT(*) FROM " + GetTableName()).First();
            // Rounds up, with at least one page: 0 rows gives 1 page, and 25 rows at PageSize 10
            // gives (25+9)/10 = 3.
            var pageCount = Math.Max(1, (totalNum + pageSize - 1) / pageSize);
            // PageIndex is clamped into 1..pageCount, so 7 with 3 pages reads page 3 and 0 reads
            // page 1; currentPage reports the page actually read.
            currentPage = Math.Min(Math.Max(param.PageIndex, 1), pageCount);
            // T-SQL accepts OFFSET only after an ORDER BY, which is why GetOrderBy is called with
            // paged true. Page 3 at size 10 skips 20 rows.
            var sql = "SELECT * FROM " + GetTableName() + GetOrderBy(param, true)
                + " OFFSET " + (currentPage - 1) * pageSize + " ROWS FETCH NEXT " + pageSize + " ROWS ONLY";
            return db.Database.SqlQuery<TOrm>(sql).ToList().Select(ToEntity).ToList();
        }

        /// <summary>
        /// 新增一条记录，返回新记录的Id
        /// </summary>
        public int Save(TEntity t, DbContext db)
        {
            // EF writes the generated key back into orm during SaveChanges, so converting orm back
            // yields the new Id.
            var orm = ToOrm(t);
            db.Set<TOrm>().Add(orm);
            db.SaveChanges();
            return ToEntity(orm).Id;
        }

        /// <summary>
        /// 按主键修改一条记录，返回保存的记录数
        /// </summary>
        public int Update(TEntity t, DbContext db)
        {
            return Update(new List<TEntity> { t }, db);
        }

        /// <summary>
        /// 按主键修改多条记录，返回保存的记录数
        /// </summary>
        public int Update(List<TEntity> ts, DbContext db)
        {
            foreach (var t in ts)
            {
                // Find returns the tracked row or loads it. SetValues copies every scalar of the
                // converted entity onto it, so EF updates only the columns whose values differ. An
                // Id with no row is skipped without error.
                var orm = db.Set<TOrm>().Find(t.Id);
                if (orm != null)
                {
                    db.Entry(orm).CurrentValues.SetValues(ToOrm(t));
                }
            }
            // One SaveChanges for the whole list, which EF6 runs in a transaction; the result
            // counts the rows written.
            return db.SaveChanges();
        }

        /// <summary>
        /// 按主键删除一条记录，返回其Id
        /// </summary>
        public int Delete(int id, DbContext db)
        {
            // Returns the requested id even when no row had it.
            Delete(new List<int> { id }, db);
            return id;
        }

        /// <summary>
        /// 按主键删除多条记录，返回删除的记录数
        /// </summary>
        public int Delete(List<int> ids, DbContext db)
        {
            foreach (var id in ids)
            {
                var orm = db.Set<TOrm>().Find(id);
                if (orm != null)
                {
                    db.Set<TOrm>().Remove(orm);
                }
            }
            return db.SaveChanges();
        }

        /// <summary>
        /// Only keys named by GetColumnNames reach the SQL, so other text in param.Order is
        /// dropped. A value equal to "DESC" in any case sorts descending, and any other value sorts
        /// ascending. For example, {Name: "desc", Bogus: "asc"} gives " ORDER BY [name-column]
        /// DESC".
        /// </summary>
        private string GetOrderBy(QueryParam param, bool paged)
        {
            var columns = GetColumnNames();
            var orders = new List<string>();
            if (param != null && param.Order != null)
            {
                foreach (var item in param.Order)
                {
                    if (columns.Contains(item.Key))
                    {
                        var desc = "DESC".Equals(Convert.ToString(item.Value), StringComparison.OrdinalIgnoreCase);
                        orders.Add("[" + GetColumnName(item.Key) + "]" + (desc ? " DESC" : " ASC"));
                    }
                }
            }
            if (orders.Count == 0 && paged)
            {
                // Used only for paging: the Id column in the default ascending order.
                orders.Add("[" + GetColumnName("Id") + "]");
            }
            // Empty when no order applies, so the query gets no ORDER BY clause.
            return orders.Count == 0 ? "" : " ORDER BY " + string.Join(", ", orders);
        }
    }
}
