/*
 * Turns host values into schema hashes that describe their shape rather than their data.
 * SerializeEntry is the dispatcher: it picks a branch by runtime type and recurses through
 * SerializeAll for hashes, and through SerializeObject and SerializeFields for script class
 * objects. Lists of either kind are described by their first element only, and primitives get a
 * type name. Each entry carries a name and a kind and is added to the target under its name.
 */
using DallaRen.Native;

namespace DataAccess2
{
    internal class HashSerializer
    {
        /// <summary>
        /// Serializes into a throwaway hash under a fixed root key and returns only the entry
        /// stored there, so the caller gets the description without the wrapper.
        /// </summary>
        internal static com.jalvanix.ixritec.appcom.common.framework.ZmHash Serialize(object value)
        {
            com.jalvanix.ixritec.appcom.common.framework.ZmHash result =
                new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            string rootKey = Core2.ResourceKeys.aqbs();
            string kind = Core2.ResourceKeys.ajdw();
            SerializeEntry(rootKey, value, kind, result);
            return result.GetHashValue(rootKey);
        }

        /// <summary>
        /// Each key in source becomes an entry of the same name in target, all with the same fixed
        /// kind.
        /// </summary>
        internal static void SerializeAll(com.jalvanix.ixritec.appcom.common.framework.ZmHash source,
            com.jalvanix.ixritec.appcom.common.framework.ZmHash target)
        {
            foreach (string key in source.Keys)
            {
                object item = source.GetVal(key);
                SerializeEntry(key, item, Core2.ResourceKeys.ajay(), target);
            }
        }

        /// <summary>
        /// Checks run in order, so a class object is described as such even if it also implements
        /// ISchemaWriter, and int is matched before the general IsPrimitive test.
        /// </summary>
        internal static void SerializeEntry(string name, object value, string kind,
            com.jalvanix.ixritec.appcom.common.framework.ZmHash target)
        {
            com.jalvanix.ixritec.appcom.common.framework.ZmHash entry =
                new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            entry.Add(Core2.ResourceKeys.ajsv(), name);
            entry.Add(Core2.ResourceKeys.aknn(), kind);
            if (value is DallaRen.Native.ClassObject)
            {
                DallaRen.Native.ClassObject classObject = value as DallaRen.Native.ClassObject;
                if (classObject != null)
                {
                    SerializeObject(classObject, entry);
                    target.Add(name, entry);
                    return;
                }
            }
            else if (value is Containers.ListInstance)
            {
                // Type and item start as the list marker. If the list has an item, SerializeObject
                // overwrites type with the first element's class key and item with the object
                // marker, and the item marker is then put back. An empty list keeps both markers
                // and gets no children. A first element that is not a ClassObject makes the cast
                // throw.
                entry.Add(Core2.ResourceKeys.aitm(), Core2.ResourceKeys.aknq());
                entry.Add(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.aknq());
                foreach (object item in (value as Containers.ListInstance).GetItems())
                {
                    SerializeObject((DallaRen.Native.ClassObject)item, entry);
                    entry.Set(Core2.ResourceKeys.aitm(), Core2.ResourceKeys.aknq());
                    break;
                }

                target.Add(name, entry);
                return;
            }
            else if (value is com.jalvanix.ixritec.appcom.common.framework.ZmHash ||
                     value is com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg)
            {
                com.jalvanix.ixritec.appcom.common.framework.ZmHash hash =
                    value as com.jalvanix.ixritec.appcom.common.framework.ZmHash;
                // Keys are serialized recursively into a children hash, so nested hashes produce
                // nested entries.
                entry.Set(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.ajay());
                entry.Set(Core2.ResourceKeys.aitm(), Core2.ResourceKeys.ajay());
                com.jalvanix.ixritec.appcom.common.framework.ZmHash children =
                    new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                entry.Set(Core2.ResourceKeys.aknp(), children);
                SerializeAll(hash, children);
                target.Add(name, entry);
                return;
            }
            else if (value is com.jalvanix.ixritec.appcom.common.framework.ZmHashList)
            {
                com.jalvanix.ixritec.appcom.common.framework.ZmHashList hashList =
                    value as com.jalvanix.ixritec.appcom.common.framework.ZmHashList;
                entry.Set(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.apvw());
                entry.Set(Core2.ResourceKeys.aitm(), Core2.ResourceKeys.apvw());
                // Only the first hash in the list supplies the children, standing for every row;
                // an empty list gets no children entry.
                foreach (com.jalvanix.ixritec.appcom.common.framework.ZmHash first in hashList)
                {
                    com.jalvanix.ixritec.appcom.common.framework.ZmHash children =
                        new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                    entry.Set(Core2.ResourceKeys.aknp(), children);
                    SerializeAll(first, children);
                    break;
                }

                target.Add(name, entry);
                return;
            }
            else if (value is Storage.ISchemaWriter)
            {
                (value as Storage.ISchemaWriter).toSchema(entry);
                // The value has already written its own schema into the entry, on top of the name
                // and kind.
                target.Add(name, entry);
                return;
            }
            else if (value != null)
            {
                // Example: a string gets the string type key, an int the int key, and a double the
                // CLR name "Double". A decimal, any other object and null get no type at all.
                System.Type valueType = value.GetType();
                if (valueType == typeof(string))
                {
                    entry.Set(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.aipx());
                }
                else if (valueType == typeof(int))
                {
                    entry.Set(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.ajad());
                }
                else if (valueType.IsPrimitive)
                {
                    entry.Set(Core2.ResourceKeys.ahqd(), valueType.Name);
                }
            }

            target.Add(name, entry);
        }

        /// <summary>
        /// Sets type to the class key and item to the object marker, then attaches a fresh children
        /// hash for the fields; any existing values under those keys are replaced.
        /// </summary>
        internal static void SerializeObject(DallaRen.Native.ClassObject source,
            com.jalvanix.ixritec.appcom.common.framework.ZmHash target)
        {
            target.Set(Core2.ResourceKeys.ahqd(), BuildObjectKey(source));
            target.Set(Core2.ResourceKeys.aitm(), Core2.ResourceKeys.akno());
            com.jalvanix.ixritec.appcom.common.framework.ZmHash fields =
                new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            target.Set(Core2.ResourceKeys.aknp(), fields);
            SerializeFields(source, fields);
        }

        /// <summary>
        /// Example: a class Order declared in namespace Shop gives "Shop", then the separator key,
        /// then "Order", concatenated.
        /// </summary>
        internal static string BuildObjectKey(DallaRen.Native.ClassObject source)
        {
            return string.Concat(source.GetClassConstructor().SourceUnit.GetNamespace(), Core2.ResourceKeys.aige(),
                source.GetClassConstructor().Declaration.GetName());
        }

        /// <summary>
        /// Columns come from the class metadata, and each field is keyed by its resolved name.
        /// Required columns get the fixed kind. When their descriptor is an accessor whose current
        /// value is a ClassObject, they are described recursively from that live value. Other
        /// columns take their type text from the column's description.
        /// </summary>
        internal static void SerializeFields(DallaRen.Native.ClassObject source,
            com.jalvanix.ixritec.appcom.common.framework.ZmHash target)
        {
            foreach (Utilities.ColumnDefinition column in source.GetClassConstructor().CollectMetadata().Columns)
            {
                if (column.IsRequired)
                {
                    com.jalvanix.ixritec.appcom.common.framework.ZmHash field =
                        new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                    field.Add(Core2.ResourceKeys.aknn(), Core2.ResourceKeys.ajdw());
                    field.Add(Core2.ResourceKeys.ajsv(), column.ResolveName(false));
                    DallaRen.Native.Descriptor descriptor = source.GetClassConstructor()
                        .GetDescriptor(column.Declaration.Name);
                    if (descriptor is Binding.AccessorDescriptor)
                    {
                        DallaRen.Native.ClassObject nested =
                            descriptor.ReadValue(source) as DallaRen.Native.ClassObject;
                        if (nested != null)
                        {
                            SerializeObject(nested, field);
                        }
                    }

                    target.Add(column.ResolveName(false), field);
                }
                else
                {
                    com.jalvanix.ixritec.appcom.common.framework.ZmHash field =
                        new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                    field.Add(Core2.ResourceKeys.ajsv(), column.ResolveName(false));
                    field.Add(Core2.ResourceKeys.aknn(), Core2.ResourceKeys.ajdw());
                    field.Add(Core2.ResourceKeys.ahqd(), column.Description);
                    target.Add(column.ResolveName(false), field);
                }
            }
        }


        public HashSerializer()
        {
        }
    }
}
