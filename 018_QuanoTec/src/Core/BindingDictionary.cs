/*
 * Stores binding entries by name and converts the whole set to and from one JSON object, with one
 * child object per key. Each entry's own fields are written and read by BindingEntry, using the
 * same PreCompileWrapper.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Core
{
    
    /// <summary>
    /// 数据源绑定项的集合
    /// </summary>
    internal class BindingDictionary : Dictionary<string, BindingEntry>
    {
        internal virtual void SaveEntriesJson(Newtonsoft.Json.Linq.JObject the_JObject, PreCompileWrapper converter)
        {
            // Each key becomes a property holding a new object that the entry fills. JObject.Add
            // throws if that property already exists, so the_JObject should arrive empty.
            foreach (string key in this.Keys)
            {
                BindingEntry item = this[key];
                Newtonsoft.Json.Linq.JObject jObj = new Newtonsoft.Json.Linq.JObject();
                item.SaveToJson(jObj, converter);
                the_JObject.Add(key, jObj);
            }
        }


        internal virtual void LoadEntriesJson(Newtonsoft.Json.Linq.JObject the_JObject, PreCompileWrapper converter)
        {
           
            if (the_JObject != null)
            {
                // A null object loads nothing, and properties whose value isn't an object are
                // skipped. The dictionary key is the property name, not the key stored inside the
                // entry. Add throws if this dictionary already holds that name.
                foreach (Newtonsoft.Json.Linq.JProperty jprop in the_JObject.Properties())
                {
                    Newtonsoft.Json.Linq.JToken jToken = the_JObject.GetValue(jprop.Name);

                    if (jToken != null && jToken.Type == Newtonsoft.Json.Linq.JTokenType.Object)
                    {
                        Newtonsoft.Json.Linq.JObject jObj = jToken as Newtonsoft.Json.Linq.JObject;
                        if (jObj != null)
                        {
                            BindingEntry item = new BindingEntry();
                            item.LoadFromJson(jObj, converter);
                            this.Add(jprop.Name, item);
                        }
                    }
                }

               
            }
        }



    }
}
