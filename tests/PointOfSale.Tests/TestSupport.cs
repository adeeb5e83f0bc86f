using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PointOfSale.Tests
{
    /// <summary>
    /// Each test gets a fresh database in a temporary folder, through |DataDirectory|.
    /// </summary>
    public abstract class FreshDatabase : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        protected FreshDatabase()
        {
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// Reaches the forms' private controls and handlers, and sets settings in memory.
    /// </summary>
    internal static class FormAccess
    {
        internal static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        internal static void Invoke(object target, string method, object[] arguments = null)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments ?? new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Sets or removes an appSettings entry in memory, as a stored setting would read.
        /// </summary>
        internal static void SetAppSetting(string key, string value)
        {
            NameValueCollection settings = ConfigurationManager.AppSettings;
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, false);
            if (value == null)
                settings.Remove(key);
            else
                settings[key] = value;
        }
    }
}
