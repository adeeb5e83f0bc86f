/*
 * Gives goods records a typed API over a SqliteGoodsRepository. Most public methods forward to an
 * internal static Call* helper that casts an object store back to SqliteGoodsRepository and calls
 * the matching query or command. ToGoodsList turns DataTable rows into Goods objects, and
 * QueryGoods pairs it with SearchGoods. GetCachedById puts a shared data cache in front of
 * FindById. The constructor calls Bootstrap.Bootstrapper.NLD8WrKzeTwCf before creating the
 * repository, so that call comes before any database access through the instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Data;
using Eldano.Model;

namespace DataAccess
{
    #pragma warning disable
    internal partial class GoodsRepository
    {
        /// <summary>
        /// Created once in the constructor and used by every instance method; being readonly, it
        /// cannot be replaced after construction.
        /// </summary>
        private readonly SqliteGoodsRepository repository;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetCount() => CallGetCount(repository);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CallGetCount(object store) => ((SqliteGoodsRepository)store).CountAll();
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ContainsId(int id) => CallContainsId(repository, id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() => true;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() => false;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallContainsId(object store, int id) => ((SqliteGoodsRepository)store).ExistsById(id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Goods> ToGoodsList(DataTable table)
        {
            // An empty table yields an empty list, never null; the count check below only skips
            // the loop.
            List<Goods> list = new List<Goods>();
            int count = table.Rows.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    Goods goods = new Goods();
                    // A column is copied only when its cell is non-null and its text is not empty;
                    // otherwise the Goods default stays. DBNull renders as an empty string, so
                    // database NULLs are skipped too. Column names come from the string table, and
                    // a name missing from the table makes the row indexer throw.
                    if (table.Rows[i][StringTable.ColumnNameLookup.zeRtRU3Y2L(1448)] != null && table.Rows[i][StringTable.ColumnNameLookup.zeRtRU3Y2L(1448)].ToString() != "")
                    {
                        // int.Parse throws FormatException on non-integer text, and nothing in
                        // this method catches it.
                        goods.goodID = int.Parse(table.Rows[i][StringTable.ColumnNameLookup.zeRtRU3Y2L(1448)].ToString());
                    }

                    if (table.Rows[i][StringTable.ColumnNameLookup.zeRtRU3Y2L(1464)] != null && table.Rows[i][StringTable.ColumnNameLookup.zeRtRU3Y2L(1464)].ToString() != "")
                    {
                        goods.goodName = table.Rows[i][StringTable.ColumnNameLookup.zeRtRU3Y2L(1464)].ToString();
                    }

                    if (table.Rows[i][StringTable.ColumnNameLookup.zeRtRU3Y2L(1484)] != null)
                    {
                        _ = table.Rows[i][StringTable.ColumnNameLookup.zeRtRU3Y2L(1484)].ToString() != "";
                    }

                    if (table.Rows[i][StringTable.ColumnNameLookup.zeRtRU3Y2L(1506)] != null && table.Rows[i][StringTable.ColumnNameLookup.zeRtRU3Y2L(1506)].ToString() != "")
                    {
                        // DateTime.Parse follows the current culture, so stored dates written in
                        // another culture's format can throw or be read with day and month
                        // swapped.
                        goods.createDate = DateTime.Parse(table.Rows[i][StringTable.ColumnNameLookup.zeRtRU3Y2L(1506)].ToString());
                    }

                    if (table.Rows[i][StringTable.ColumnNameLookup.zeRtRU3Y2L(1530)] != null && table.Rows[i][StringTable.ColumnNameLookup.zeRtRU3Y2L(1530)].ToString() != "")
                    {
                        goods.modifyDate = DateTime.Parse(table.Rows[i][StringTable.ColumnNameLookup.zeRtRU3Y2L(1530)].ToString());
                    }

                    list.Add(goods);
                }
            }

            return list;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataSet QueryAll() => QueryDataSet("");
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CountByName(string name) => CallCountByName(repository, name);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CallCountByName(object store, object name) => ((SqliteGoodsRepository)store).CountGoods((string)name);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet QueryPage(string strWhere, string orderBy, int startIndex, int endIndex) => (DataSet)CallQueryPage(repository, strWhere, orderBy, startIndex, endIndex);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallQueryPage(object store, object strWhere, object orderBy, int startIndex, int endIndex) => ((SqliteGoodsRepository)store).GetPagedGoods((string)strWhere, (string)orderBy, startIndex, endIndex);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Add(Goods model) => CallAdd(repository, model);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CallAdd(object store, object model) => ((SqliteGoodsRepository)store).SaveGoods((Goods)model);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Update(Goods model) => CallUpdate(repository, model);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallUpdate(object store, object model) => ((SqliteGoodsRepository)store).UpdateGoods((Goods)model);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Delete(int id) => CallDelete(repository, id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallDelete(object store, int id) => ((SqliteGoodsRepository)store).DeleteById(id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ExistsByName(string name) => CallExistsByName(repository, name);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CallExistsByName(object store, object name) => ((SqliteGoodsRepository)store).ExistsByName((string)name);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Goods GetById(int id) => (Goods)CallGetById(repository, id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetById(object store, int id) => ((SqliteGoodsRepository)store).FindById(id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Goods GetCachedById(int id)
        {
            // string.Concat appends the id's decimal text to the string-table prefix; with prefix
            // P and id 42 the key is P42.
            string cacheKey = (string)ConcatKey(StringTable.ColumnNameLookup.zeRtRU3Y2L(1554), id);
            object cached = GetCache(cacheKey);
            // A missing entry and a stored null look the same here, so an id with no row is looked
            // up in the database on every call.
            if (cached == null)
            {
                // Any exception from the lookup, the config read or the cache write is swallowed.
                // The method then returns whatever cached holds: the row if FindById had already
                // succeeded, otherwise null.
                try
                {
                    cached = CallGetById(repository, id);
                    // Only found rows are cached, so a null is never stored under the key.
                    if (cached != null)
                    {
                        int minutes = GetConfigInt(StringTable.ColumnNameLookup.zeRtRU3Y2L(1580));
                        // The absolute expiry is the current time plus the configured minutes, and
                        // TimeSpan.Zero is passed as the sliding expiry; a setting of 30 read at
                        // 10:00 gives an expiry of 10:30.
                        SetCache(cacheKey, cached, GetNow().AddMinutes(minutes), TimeSpan.Zero);
                    }
                }
                catch
                {
                }
            }

            // This cast runs outside the try, so a non-Goods value cached under the same key would
            // throw InvalidCastException to the caller.
            return (Goods)cached;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatKey(object prefix, object id)
        {
            return string.Concat(prefix, id);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCache(object key)
        {
            return Maticsoft.Common.DataCache.GetCache((string)key);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetConfigInt(object key)
        {
            return Maticsoft.Common.ConfigHelper.GetConfigInt((string)key);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCache(object key, object value, DateTime absoluteExpiration, TimeSpan slidingExpiration)
        {
            Maticsoft.Common.DataCache.SetCache((string)key, value, absoluteExpiration, slidingExpiration);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataSet QueryDataSet(string strWhere) => (DataSet)CallQueryDataSet(repository, strWhere);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallQueryDataSet(object store, object strWhere) => ((SqliteGoodsRepository)store).SearchGoods((string)strWhere);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Goods> QueryGoods(string strWhere)
        {
            // This calls the field directly rather than through a helper. Tables[0] throws if
            // SearchGoods returns a DataSet with no tables, and ToGoodsList can throw on
            // unparsable cells.
            DataSet dataSet = repository.SearchGoods(strWhere);
            return ToGoodsList(dataSet.Tables[0]);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GoodsRepository()
        {
            // The guard call comes first, so if it throws, no SqliteGoodsRepository is created.
            TouchGuard();
            repository = new SqliteGoodsRepository();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TouchGuard()
        {
            Bootstrap.Bootstrapper.NLD8WrKzeTwCf();
        }
    }
}
