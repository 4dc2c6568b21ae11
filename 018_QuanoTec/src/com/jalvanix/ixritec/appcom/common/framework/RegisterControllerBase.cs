/*
 * Maps string keys to request handlers: a lookup of an unknown key returns null, and adding a key
 * that already exists keeps the first handler and ignores the new one.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Reflection.Emit;
using QuanoTec.Util;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    /// <summary>
    /// 注册Controller基类
    /// </summary>
    public class RegisterControllerBase
    {
        internal Dictionary<string, Storage.RequestHandler> entries = new Dictionary<string, Storage.RequestHandler>();
        internal RegisterControllerBase()
        {
        }

        internal virtual Storage.RequestHandler GetEntry(string key)
        {
            if (entries.ContainsKey(key))
            {
                return entries[key];
            }
            return null;
        }

        internal virtual void AddEntry(string key, Storage.RequestHandler handler)
        {
            // For example, AddEntry("a", h1) then AddEntry("a", h2) leaves h1 registered.
            if (!entries.ContainsKey(key))
            {
                entries[key] = handler;
            }
        }
    }
}
