/*
 * Writes one key/value pair into two stores: the executable's own configuration, through
 * System.Configuration, and a separate XML file in the startup folder, through XmlDocument.
 * UpdateAppSetting drives the whole sequence, and each other ConfigXmlUpdater method is a thin
 * wrapper that casts its object arguments to the concrete type and makes a single framework call.
 * RuntimeState holds three shared static counters and two fixed flags. Both constructors do
 * nothing but call the bootstrap routine.
 */
using System.Configuration;
using System.Windows.Forms;
using System.Xml;

namespace ConfigEditor
{
    internal partial class ConfigXmlUpdater
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, so it stays a
        /// separate frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateAppSetting(object key, object value)
        {
            // ConfigurationUserLevel.None opens the configuration file that belongs to the
            // executable itself, not a per-user file.
            Configuration configuration = (Configuration)OpenExeConfiguration(ConfigurationUserLevel.None);
            // Removing the key first means the Add below starts with no entry for it, so the key
            // ends up holding only the new value.
            RemoveSetting(GetSettings(GetAppSettings(configuration)), key);
            AddSetting(GetSettings(GetAppSettings(configuration)), key, value);
            // Modified mode writes back only the properties that changed, which here is the
            // appSettings entry.
            SaveConfiguration(configuration, ConfigurationSaveMode.Modified);
            // Without this refresh, later reads through ConfigurationManager.AppSettings could
            // still return the cached values from before the save.
            RefreshSection("appSettings");

            // XmlDocument.Load throws if the file is missing or is not well-formed XML, and in
            // that case the XML half of the update never runs.
            XmlDocument document = new XmlDocument();
            // The file sits in the executable's folder. The same path is used again when saving.
            LoadXml(document, ConcatStrings(GetStartupPath(), "\\nLocalConfig.config"));
            // The file must contain the node this lookup selects. SelectSingleNode returns null
            // when nothing matches, and the next step then has no node to search.
            XmlNode settingsNode = (XmlNode)SelectNode(document, StringTable.ColumnNameLookup.zeRtRU3Y2L(980));
            // The key is spliced between the quotes of a relative XPath. For example, key "Port"
            // gives add[@key='Port'], which matches only direct add children of settingsNode.
            XmlElement existing = (XmlElement)SelectNode(settingsNode, BuildKeyPath("add[@key='", key, "']"));
            if (existing != null)
            {
                // When several elements match, only the first one found is updated, and its
                // existing value attribute is overwritten.
                SetAttribute(existing, "value", value);
            }
            else
            {
                // New entries are appended as the last child of settingsNode.
                XmlElement added = (XmlElement)CreateElement(document, "add");
                SetAttribute(added, StringTable.ColumnNameLookup.zeRtRU3Y2L(1070), key);
                SetAttribute(added, "value", value);
                AppendNode(settingsNode, added);
            }
            // Save rewrites the whole document at the same path it was loaded from.
            SaveXml(document, ConcatStrings(GetStartupPath(), "\\nLocalConfig.config"));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConfigXmlUpdater()
        {
            // Because UpdateAppSetting is static, calling it never runs this constructor.
            InitializeRuntime();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object OpenExeConfiguration(ConfigurationUserLevel level)
        {
            return ConfigurationManager.OpenExeConfiguration(level);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAppSettings(object configuration) => ((Configuration)configuration).AppSettings;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSettings(object section) => ((AppSettingsSection)section).Settings;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RemoveSetting(object settings, object key) => ((KeyValueConfigurationCollection)settings).Remove((string)key);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddSetting(object settings, object key, object value) => ((KeyValueConfigurationCollection)settings).Add((string)key, (string)value);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SaveConfiguration(object configuration, ConfigurationSaveMode mode) => ((Configuration)configuration).Save(mode);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RefreshSection(object sectionName)
        {
            ConfigurationManager.RefreshSection((string)sectionName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStartupPath() => Application.StartupPath;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second) => string.Concat((string)first, (string)second);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadXml(object document, object path) => ((XmlDocument)document).Load((string)path);

        /// <summary>
        /// This returns the first node that matches in document order, or null if none does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SelectNode(object node, object xpath) => ((XmlNode)node).SelectSingleNode((string)xpath);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BuildKeyPath(object prefix, object key, object suffix) => string.Concat((string)prefix, (string)key, (string)suffix);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAttribute(object element, object name, object value) => ((XmlElement)element).SetAttribute((string)name, (string)value);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateElement(object document, object name) => ((XmlDocument)document).CreateElement((string)name);

        /// <summary>
        /// AppendChild returns the appended node, and UpdateAppSetting ignores that result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AppendNode(object parent, object child) => ((XmlNode)parent).AppendChild((XmlNode)child);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SaveXml(object document, object path) => ((XmlDocument)document).Save((string)path);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            Bootstrap.Bootstrapper.NLD8WrKzeTwCf();
        }
    }
}

namespace StateSupport
{
    internal partial class RuntimeState
    {
        /// <summary>
        /// The three counters are static, so every RuntimeState instance shares them, and each
        /// starts at zero.
        /// </summary>
        internal static long FirstCounter;

        internal static long SecondCounter;

        internal static long ThirdCounter;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RuntimeState()
        {
            InitializeState();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeState()
        {
            Bootstrap.Bootstrapper.NLD8WrKzeTwCf();
        }

        /// <summary>
        /// This always returns true, whatever the state of the counters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsReady() => true;

        /// <summary>
        /// This always returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsDisabled() => false;
    }
}
