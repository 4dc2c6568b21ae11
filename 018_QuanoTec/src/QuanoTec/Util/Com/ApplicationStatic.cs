/*
 * Holds process-wide state: a static IServiceProvider stored by Configure, and one shared
 * string-keyed dictionary, Application, whose indexer returns null for an absent key instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
namespace QuanoTec.Util.Com
{
    public class ApplicationStatic : Dictionary<string,object>
    {
        public static IServiceProvider ServiceProvider;
        public static void Configure(IServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
        }
       
        public static ApplicationStatic Application = new ApplicationStatic();
        /// <summary>
        /// Hides rather than overrides the base indexer, so a read through a plain Dictionary
        /// reference still throws on a missing key.
        /// </summary>
        public new object this[string key]
        {
            get
            {
                if (ContainsKey(key))
                {
                    return base[key];
                }
                return null;
            }
            set
            {
                base[key] = value;
            }
        }

        public void Lock()
        {
        }

        public void UnLock()
        {
        }
    }
}
