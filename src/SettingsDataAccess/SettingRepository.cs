/*
 * Exposes Setting records by forwarding every call to one SettingsStorage.SettingsRepository,
 * which the constructor creates and stores as a plain object. Small static helpers cast that
 * object back to its type, so the public methods hold no data logic of their own. GetSettings and
 * MapSettings turn the first table of a loaded DataSet into Setting models, one per row.
 * GetCachedById checks Maticsoft DataCache before asking the store and caches non-null results for
 * a number of minutes read from configuration. GetAll is GetList with an empty filter string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Eldano.Model;
using Maticsoft.Common;
namespace SettingsDataAccess
{
    internal class SettingRepository
    {
        /// <summary>
        /// Assigned only in the constructor. Every helper casts it to
        /// SettingsStorage.SettingsRepository, so any other value would throw InvalidCastException
        /// on first use.
        /// </summary>
        private readonly object repository;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetMaxId()
        {
            return InvokeGetMaxId(this.repository);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ExistsById(int id)
        {
            return InvokeExistsById(this.repository, id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Eldano.Model.Setting> MapSettings(DataTable table)
        {
            // A table with no rows returns this empty list, not null.
            List<Eldano.Model.Setting> mm = new List<Eldano.Model.Setting>();
            int Rowsint = table.Rows.Count;
            if (Rowsint > 0)
            {
                for (int LoopNum = 0; LoopNum < Rowsint; LoopNum++)
                {
                    // Each row gets a new Setting. Columns whose text is empty keep the model's
                    // default value; DBNull also prints as an empty string, so database nulls are
                    // skipped the same way.
                    Eldano.Model.Setting newset = new Eldano.Model.Setting();
                    // Reading a column name the table lacks throws ArgumentException. So every one
                    // of the eleven columns must be present, even if all its values are null.
                    if (table.Rows[LoopNum]["settingID"] != null && table.Rows[LoopNum]["settingID"].ToString() != "")
                    {
                        // int.Parse turns text such as "7" into 7. Text that is not an integer,
                        // such as "7a", throws FormatException and ends the whole mapping.
                        newset.settingID = int.Parse(table.Rows[LoopNum]["settingID"].ToString());
                    }
                    if (table.Rows[LoopNum]["strShopName"] != null && table.Rows[LoopNum]["strShopName"].ToString() != "")
                    {
                        newset.strShopName = table.Rows[LoopNum]["strShopName"].ToString();
                    }
                    if (table.Rows[LoopNum]["strCashier"] != null && table.Rows[LoopNum]["strCashier"].ToString() != "")
                    {
                        newset.strCashier = table.Rows[LoopNum]["strCashier"].ToString();
                    }
                    if (table.Rows[LoopNum]["strAddress"] != null && table.Rows[LoopNum]["strAddress"].ToString() != "")
                    {
                        newset.strAddress = table.Rows[LoopNum]["strAddress"].ToString();
                    }
                    if (table.Rows[LoopNum]["strTel"] != null && table.Rows[LoopNum]["strTel"].ToString() != "")
                    {
                        newset.strTel = table.Rows[LoopNum]["strTel"].ToString();
                    }
                    if (table.Rows[LoopNum]["strReserve1"] != null && table.Rows[LoopNum]["strReserve1"].ToString() != "")
                    {
                        newset.strReserve1 = table.Rows[LoopNum]["strReserve1"].ToString();
                    }
                    if (table.Rows[LoopNum]["strReserve2"] != null && table.Rows[LoopNum]["strReserve2"].ToString() != "")
                    {
                        newset.strReserve2 = table.Rows[LoopNum]["strReserve2"].ToString();
                    }
                    if (table.Rows[LoopNum]["strReserve3"] != null && table.Rows[LoopNum]["strReserve3"].ToString() != "")
                    {
                        newset.strReserve3 = table.Rows[LoopNum]["strReserve3"].ToString();
                    }
                    // The three int columns follow the same parse rule. For example, "2" gives
                    // intPrintNum 2, while an empty value leaves it at the model's default.
                    if (table.Rows[LoopNum]["intPrintNum"] != null && table.Rows[LoopNum]["intPrintNum"].ToString() != "")
                    {
                        newset.intPrintNum = int.Parse(table.Rows[LoopNum]["intPrintNum"].ToString());
                    }
                    if (table.Rows[LoopNum]["intClearList"] != null && table.Rows[LoopNum]["intClearList"].ToString() != "")
                    {
                        newset.intClearList = int.Parse(table.Rows[LoopNum]["intClearList"].ToString());
                    }
                    if (table.Rows[LoopNum]["intPrintSmallTotal"] != null && table.Rows[LoopNum]["intPrintSmallTotal"].ToString() != "")
                    {
                        newset.intPrintSmallTotal = int.Parse(table.Rows[LoopNum]["intPrintSmallTotal"].ToString());
                    }
                    // Rows are added in table order, so the list keeps whatever order the query
                    // returned.
                    mm.Add(newset);
                }
            }
            return mm;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSet GetAll()
        {
            // The filter is an empty string; what that selects is decided by the store's
            // LoadSettingsDataSet.
            return this.GetList("");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetCount(string strWhere)
        {
            // The filter text is handed to the store's ExecuteScalarInt, and its integer result is
            // returned as the count.
            return InvokeGetCount(this.repository, strWhere);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSet GetPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // The filter, ordering text and both indexes pass through unchanged; the store defines
            // how the start and end indexes bound the page.
            return (DataSet)InvokeGetPage(this.repository, strWhere, orderby, startIndex, endIndex);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Insert(Eldano.Model.Setting model)
        {
            // The result is the store's InsertSetting reply. No cache entry is written here.
            return InvokeInsert(this.repository, model);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Update(Eldano.Model.Setting model)
        {
            // The store's UpdateSetting does the write. An entry cached by GetCachedById for this
            // id is not touched, so that method may keep returning the old object until it
            // expires.
            return InvokeUpdate(this.repository, model);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Delete(int id)
        {
            // Removes by id through the store's DeleteSettingById. Any cached copy under the same
            // id stays until its expiry.
            return InvokeDelete(this.repository, id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool DeleteWhere(string value)
        {
            // The text goes to the store's DeleteWhere as is.
            return InvokeDeleteWhere(this.repository, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Eldano.Model.Setting GetById(int id)
        {
            // Always reads the store, never the cache. A null from GetSetting passes through the
            // cast as null.
            return (Eldano.Model.Setting)InvokeGetById(this.repository, id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Eldano.Model.Setting GetCachedById(int id)
        {
            // The key is the prefix followed by the id, so id 5 gives "CacheTimeoutinMinutes5".
            // The same text also serves as the configuration key below.
            string key = (string)ConcatKey("CacheTimeoutinMinutes", id);
            object cached = GetCachedObject(key);
            if (cached == null)
            {
                // Any exception in the load, configuration read or cache write is swallowed. A
                // failed load returns null, and a failed configuration read returns the loaded
                // object without caching it.
                try
                {
                    // The store is queried only on a cache miss.
                    cached = InvokeGetById(this.repository, id);
                    // Null results are never cached, so a missing id reaches the store on every
                    // call.
                    if (cached != null)
                    {
                        // The timeout is read again on each miss, so a configuration change
                        // applies to entries cached after it.
                        int minutes = ReadConfigInt("CacheTimeoutinMinutes");
                        // The entry expires at the current local time plus the configured minutes;
                        // TimeSpan.Zero adds no sliding renewal. For example, 30 minutes from
                        // 10:00 expires at 10:30 however often it is read.
                        SetCachedObject(key, cached, CurrentTime().AddMinutes(minutes), TimeSpan.Zero);
                    }
                }
                catch { }
            }
            // Returns the cached or loaded object, or null when nothing was found or loading
            // failed.
            return (Eldano.Model.Setting)cached;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSet GetList(string strWhere)
        {
            return (DataSet)InvokeGetList(this.repository, strWhere);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Eldano.Model.Setting> GetSettings(string strWhere)
        {
            // Calls the store directly rather than through InvokeGetList. Tables[0] requires the
            // returned DataSet to hold at least one table.
            DataSet ds = ((global::SettingsStorage.SettingsRepository)repository).LoadSettingsDataSet(strWhere);

            return MapSettings(ds.Tables[0]);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SettingRepository()
        {
            // Each SettingRepository owns its own store instance; instances share nothing except
            // the static DataCache used by GetCachedById.
            repository = new global::SettingsStorage.SettingsRepository();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int InvokeGetMaxId(object target)
        {
            return ((global::SettingsStorage.SettingsRepository)target).GetMaxId();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool InvokeExistsById(object target, int id)
        {
            return ((global::SettingsStorage.SettingsRepository)target).Exists(id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int InvokeGetCount(object target, object strWhere)
        {
            // GetCount maps to ExecuteScalarInt. The object filter is cast to string, and a null
            // passes through as null.
            return ((global::SettingsStorage.SettingsRepository)target).ExecuteScalarInt((string)strWhere);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeGetPage(object target, object strWhere, object orderby, int startIndex, int endIndex)
        {
            // Both text arguments are cast from object to string before calling QuerySettingsPage.
            return ((global::SettingsStorage.SettingsRepository)target).QuerySettingsPage((string)strWhere, (string)orderby, startIndex, endIndex);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool InvokeInsert(object target, object model)
        {
            // The model is cast back to Eldano.Model.Setting. Passing any other type throws
            // InvalidCastException.
            return ((global::SettingsStorage.SettingsRepository)target).InsertSetting((Eldano.Model.Setting)model);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool InvokeUpdate(object target, object model)
        {
            return ((global::SettingsStorage.SettingsRepository)target).UpdateSetting((Eldano.Model.Setting)model);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool InvokeDelete(object target, int id)
        {
            return ((global::SettingsStorage.SettingsRepository)target).DeleteSettingById(id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool InvokeDeleteWhere(object target, object value)
        {
            return ((global::SettingsStorage.SettingsRepository)target).DeleteWhere((string)value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeGetById(object target, int id)
        {
            // Returns the store's Setting boxed as object; callers cast it back.
            return ((global::SettingsStorage.SettingsRepository)target).GetSetting(id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatKey(object prefix, object value)
        {
            // string.Concat with object arguments treats null as empty, so a null value gives just
            // the prefix.
            return string.Concat(prefix, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCachedObject(object key)
        {
            // Looks the key up in the shared Maticsoft cache. A missing key is treated by
            // GetCachedById as a reason to load from the store.
            return Maticsoft.Common.DataCache.GetCache((string)key);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadConfigInt(object key)
        {
            // Reads the named setting as an integer through ConfigHelper. It feeds the cache
            // lifetime in minutes.
            return Maticsoft.Common.ConfigHelper.GetConfigInt((string)key);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DateTime CurrentTime()
        {
            // Uses local time, so cache expiry times are local clock values.
            return DateTime.Now;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCachedObject(object key, object value, DateTime absoluteExpiration, TimeSpan slidingExpiration)
        {
            // Stores the value with the given absolute expiry and sliding interval.
            Maticsoft.Common.DataCache.SetCache((string)key, value, absoluteExpiration, slidingExpiration);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeGetList(object target, object strWhere)
        {
            // Both GetList and GetAll reach the store through this helper.
            return ((global::SettingsStorage.SettingsRepository)target).LoadSettingsDataSet((string)strWhere);
        }
    }
}
