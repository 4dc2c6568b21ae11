/*
 * Keeps a lazily built table from layout keys to factory delegates and builds a layout calculator
 * for a key on request. The first call to GetEntries creates the dictionary and fills it through
 * RegisterAll, which calls Register once per layout. Create then looks the key up and invokes the
 * stored factory, or returns null when the key is absent.
 */
using App.Layouts;
using Nodes;

namespace App.Export
{
    internal class RegistryEntry
    {
        [global::System.Runtime.CompilerServices.SpecialName]
        internal string GetKey()
        {
            return this.key;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal void SetKey(string value)
        {
            this.key = value;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal ObjectMapper GetFactory()
        {
            return this.factory;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal void SetFactory(ObjectMapper value)
        {
            this.factory = value;
        }

        private string key;
        private ObjectMapper factory;
    }

    internal class ViewFactoryRegistry
    {
        /// <summary>
        /// Null until GetEntries first runs, and never reset by the code here.
        /// </summary>
        private static global::System.Collections.Generic.Dictionary<string, RegistryEntry> entries;

        [global::System.Runtime.CompilerServices.SpecialName]
        public static global::System.Collections.Generic.Dictionary<string, RegistryEntry> GetEntries()
        {
            if (entries == null)
            {
                // The dictionary has to exist before RegisterAll runs, because Register adds
                // straight into this field and would hit a null reference otherwise.
                entries = new global::System.Collections.Generic.Dictionary<string, RegistryEntry>();
                RegisterAll();
            }

            return entries;
        }

        internal static PageLayoutCalculator Create(string key)
        {
            if (GetEntries().ContainsKey(key))
            {
                // The factory receives the key it was found under, but every lambda registered
                // below ignores its argument and builds a new instance on each call.
                return GetEntries()[key].GetFactory().Invoke(key);
            }

            return null;
        }

        private static void RegisterAll()
        {
            Register(Core2.FlowKeys.bcrw(), (c) => new IndexCardLayout());
            Register(Core2.FlowKeys.bcrx(), (c) => new IconTextButtonRenderer());
            Register(Core2.FlowKeys.bcry(), (c) => new ArticleLayoutBuilder());
            Register(Core2.FlowKeys.bcrz(), (c) => new SmallIconTextLayout());
            Register(Core2.FlowKeys.bcsa(), (c) => new AvatarLayoutBuilder());
            Register(Core2.FlowKeys.ahpc(), (c) => new BannerTitleRenderer());
            Register(Core2.FlowKeys.bcsb(), (c) => new LayoutContainerBuilder());
        }

        private static void Register(string key, ObjectMapper factory)
        {
            RegistryEntry entry = new RegistryEntry();
            entry.SetKey(key);
            entry.SetFactory(factory);
            // Dictionary.Add throws ArgumentException if two registrations produce the same key.
            entries.Add(key, entry);
        }
    }
}
