// Stand-in for Maticsoft.Common.DataCache of a code generator's helper library:
// hands on to System.Web's HttpRuntime.Cache, which keeps each entry with its expiries.
using System;
using System.Web;

namespace Maticsoft.Common
{
    public static class DataCache
    {
        public static object GetCache(string cacheKey)
        {
            return HttpRuntime.Cache[cacheKey];
        }

        public static void SetCache(string cacheKey, object objObject, DateTime absoluteExpiration, TimeSpan slidingExpiration)
        {
            HttpRuntime.Cache.Insert(cacheKey, objObject, null, absoluteExpiration, slidingExpiration);
        }
    }
}
