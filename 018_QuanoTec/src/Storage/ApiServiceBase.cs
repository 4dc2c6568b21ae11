/*
 * Shared base for actions and views that combines three kinds of help. It handles text content
 * kept either as a file under the web root or as a record from overridable hash factories. It
 * holds per-instance hashes (settings, headers, groups, options, fields, extras, defaults) that
 * are built lazily by virtual Create methods. It also runs lookups through the request's
 * SystemDataCache to its PickListCache. SaveContent writes the identifier under
 * ResourceKeys.akhd() and the bytes under ResourceKeys.akjg(), the same keys ReadContent checks. A
 * CreateHashFromKey override that returns such records therefore lets ReadContent read back what
 * SaveContent stored. The base factories return empty hashes or null, so real data comes from
 * subclass overrides.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Web;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.db;

using Core2;
using QuanoTec.Sys.Global;

using com.jalvanix.ixritec.appcom.common.util;

namespace Storage
{
    /// <summary>
    /// 所有Action、View的基类
    /// 可在这个Action中放一些公共的变量及函数
    /// </summary>
    internal class ApiServiceBase
    {
        /// <summary>
        /// Resolved from the current HTTP context item on the first WebContext call and reused for
        /// the rest of this instance's life.
        /// </summary>
        private DataAccess2.SystemDataCache systemDataCache;

        /// <summary>
        /// Each hash below starts null and is filled on first access by its matching virtual Create
        /// method; if an override returns null, the factory runs again on the next access.
        /// </summary>
        private ZmHash settings;
        private ZmHash headers;

        private ZmHash groups;
        private ZmHash options;

        private ZmHash fields;
        private ZmHash extras;
        private ZmHash defaults;

        /// <summary>
        /// Hook that returns the content record for a key; the base returns an empty hash, so
        /// ReadContent and ApplyContentMode find nothing unless a subclass overrides it.
        /// </summary>
        public virtual ZmHash CreateHashFromKey(string key)
        {
            return new ZmHash();
        }

        /// <summary>
        /// Hook that stores a record and returns the stored form; SaveContent reads the identifier
        /// back from this result under ResourceKeys.akhd().
        /// </summary>
        public virtual ZmHash CreateHashFromHash(ZmHash hash)
        {
            return new ZmHash();
        }

        /// <summary>
        /// 读取文件内容，以UTF8文本返回
        /// </summary>
        public string ReadContent(string path, string mode)
        {
            // A null or empty path returns the ResourceKeys.ahpr() value at once, without touching
            // the disk or the record store.
            if (StringUtil.IsNullOrEmpty(path))
            {
                return ResourceKeys.ahpr();
            }
            byte[] content = null;
            // Mode ResourceKeys.akjf() means a file under the web root; any other mode treats the
            // path as a key into the record store.
            if (mode == ResourceKeys.akjf())
            {
                //表示local的文件，先读取内容
                string relativePath = path.Substring(1).Replace(ResourceKeys.ajsh(), ResourceKeys.ajsg());
                string fullPath = Path.Combine(ZmFile.GetWebRootPath(), relativePath);
                if (File.Exists(fullPath))
                {
                    content = File.ReadAllBytes(fullPath);
                }
            }
            else
            {
                ZmHash record = CreateHashFromKey(path);
                // Bytes are taken from ResourceKeys.akjg() only when the record has a non-empty
                // ResourceKeys.akhd() identifier, the same keys SaveContent writes.
                if (!string.IsNullOrEmpty(record.GetStringValue(ResourceKeys.akhd())))
                {
                    content = record.GetByteArrayValue(ResourceKeys.akjg());
                }
            }
            // Missing and zero-length content both return the same value as an empty path, so
            // callers cannot tell a missing file from an empty one.
            if (content == null || content.Length < 1)
            {
                return ResourceKeys.ahpr();
            }
            return StringUtil.ByteArrayToStringUTF8(content);
        }

        public string SaveContent(string content, string mode, string target)
        {
            // Builds a new record keyed by a fresh GUID string and passes it to
            // CreateHashFromHash; the method returns whatever identifier the factory's result
            // holds under ResourceKeys.akhd().
            string id = StringUtil.NewGuidString();            
            string suffix = ResourceKeys.ajna();            
            // The file name is the GUID plus the ResourceKeys.ajna() suffix, and the next three
            // values are the GUID's characters 0-3, 4-7 and 8-11, each stored as a separate field.
            string fileName = id + suffix;
            string part1 = StringUtil.SubString(id, 0, 4);
            string part2 = StringUtil.SubString(id, 4, 4);
            string part3 = StringUtil.SubString(id, 8, 4);
            ZmHash record = new ZmHash();
            record.Add(ResourceKeys.akhd(), id);
            record.Add(ResourceKeys.akjh(), fileName);
            record.Add(ResourceKeys.akji(), suffix);
            record.Add(ResourceKeys.akjj(), part1);
            record.Add(ResourceKeys.akjk(), part2);
            record.Add(ResourceKeys.akjl(), part3);
            // Text is stored as UTF-8 bytes, which ReadContent decodes back with UTF-8.
            byte[] bytes = StringUtil.StringToByteArrayUTF8(content);
            record.Add(ResourceKeys.akjg(), bytes);
            return CreateHashFromHash(record).GetStringValue(ResourceKeys.akhd());
        }

        /// <summary>
        /// 当预览时自动为赋值对应的hash键的值
        /// </summary>
        public void ApplyContentMode(ZmHash hash, string sourceField, string targetField, string mode)
        {
            // In mode ResourceKeys.akjm(), the source field's key is replaced by its content, read
            // with mode ResourceKeys.akjn(), and the original key is kept in the target field.
            if (mode == ResourceKeys.akjm())
            {
                string value = hash.GetStringValue(sourceField);
                string original = value;
                value = ReadContent(value, ResourceKeys.akjn());
                hash.SetValue(sourceField, value);
                hash.SetValue(targetField, original);
            }
            else
            {
                // In any other mode, the key is looked up as a record and its ResourceKeys.akjh()
                // entry, where SaveContent puts the file name, is copied to the target only when
                // it is non-empty; otherwise the target is left as it was.
                string key = hash.GetStringValue(sourceField);
                string fileName = CreateHashFromKey(key).GetStringValue(ResourceKeys.akjh());
                if (!string.IsNullOrEmpty(fileName))
                {
                    hash.SetValue(targetField, fileName);
                }
            }
        }

        internal DataAccess2.SystemDataCache WebContext() {
            // The 'as' cast gives null when the context item is absent or of another type; in that
            // case nothing is cached and the lookup is retried on the next call.
            if (systemDataCache==null) {
              systemDataCache=HttpContextStatic.GetCurrentItem(ResourceKeys.akjo()) as DataAccess2.SystemDataCache;
            }
            return systemDataCache;
        }   

        /// <summary>
        /// Application, ConfigStore and ItemStore all chain off WebContext, so each of them throws
        /// a NullReferenceException when WebContext returns null.
        /// </summary>
        internal Core.PickListCache Application() {
            return WebContext().GetContextInfo();
        }

        internal EntityResolver ConfigStore() {
            return Application().Definition;
        }
        internal CodeTableLookup ItemStore()
        {
            return Application().Settings;
        }

        public ZmHash Settings()
        {
            if (settings == null)
            {
                settings = CreateSettings();
            }
            return settings;
        }
        public virtual ZmHash CreateSettings()
        {
            return new ZmHash();
        }

        public ZmHash Headers()
        {
            if (headers == null)
            {
                headers = CreateHeaders();
            }
            return headers;
        }
        public virtual ZmHash CreateHeaders()
        {
            return new ZmHash();
        }

        public virtual ZmHashList CreateItemList()
        {
            return new ZmHashList();
        }

        public virtual ZmHash FindItem(string key)
        {
            // Rebuilds the item list through CreateItemList on every call and returns the first
            // item whose ResourceKeys.ajsv() string equals the key. It returns null when nothing
            // matches, which is every time with the base's empty list.
            foreach (ZmHash item in this.CreateItemList())
            {
                if (item.GetStringValue(ResourceKeys.ajsv()) == key)
                {
                    return item;
                }
            }
            return null;
        }

        public virtual bool HasItem(string key)
        {
            // Goes through FindItem, so each check rebuilds the item list as well.
            return !ZmHash.IsNullOrEmpty(this.FindItem(key));
        }

        /// <summary>
        /// 绑定分组列表
        /// </summary>
        public ZmHash Groups()
        {
            if (groups == null)
            {
                groups = CreateGroups();
            }
            return groups;
        }
        public virtual ZmHash CreateGroups()
        {
            return new ZmHash();
        }

        public virtual ZmHash FindGroupItem(string key, int groupId)
        {
            // Groups are keyed by the group id's decimal text, so groupId 12 looks under "12";
            // each group's value is a hash list searched on its ResourceKeys.ajsv() field.
            string groupKey = groupId.ToString()?? ResourceKeys.ahpr();
            ZmHash groupHash = Groups();
            if (groupHash.ContainsKey(groupKey))
            {
                ZmHashList found = groupHash.GetHashListValue(groupKey).FindByStringValue(ResourceKeys.ajsv(), key);
                // Only the first match is returned; a missing group and a group with no match both
                // give null.
                if (found.Count > 0)
                {
                    return found.GetItemAt(0);
                }
            }
            return null;
        }

        public ZmHash Options()
        {
            if (options == null)
            {
                options = CreateOptions();
            }
            return options;
        }
        public virtual ZmHash CreateOptions()
        {
            return new ZmHash();
        }
        public virtual ZmHash GetOption(string key)
        {
            return Options().GetHashValue(key);
        }

        public ZmHash Fields()
        {
            if (fields == null)
            {
                fields = CreateFields();
            }
            return fields;
        }
        public virtual ZmHash CreateFields()
        {
            return new ZmHash();
        }
        public virtual ZmHash GetExtras()
        {
            // Unlike its siblings this getter is virtual, but it caches through the extras field
            // in the same lazy way.
            if (extras == null)
            {
                extras = CreateExtras();
            }
            return extras;
        }
        public virtual ZmHash CreateExtras()
        {
            return new ZmHash();
        }
        public virtual ZmHash GetField(string key)
        {
            return Fields().GetHashValue(key);
        }

        public ZmHash Defaults()
        {
            if (defaults == null)
            {
                defaults = CreateDefaults();
            }
            return defaults;
        }
        public virtual ZmHash CreateDefaults()
        {
            return new ZmHash();
        }
        public virtual ZmHash GetDefaultItems()
        {
            return Defaults();
        }

        /// <summary>
        /// 获取消息队列
        /// </summary>
        public virtual BaseMessageQueue CreateQueue(string name, string type, bool isProducer, bool isBinary, ZmHash config)
        {
            // The base supplies no queue; the provider, file store and cache factories below also
            // return null, so callers get null unless a subclass implements them.
            return null;
        }

        /// <summary>
        /// 获取数据库
        /// </summary>
        public virtual BaseProvider CreateProvider(string name, ZmHash config)
        {
            return null;
        }

        /// <summary>
        /// 获取文件库
        /// </summary>
        public virtual BaseFileDb CreateFileDb(string name, ZmHash config)
        {
            return null;
        }

        /// <summary>
        /// 获取缓存
        /// </summary>
        public virtual BaseCache CreateCache(string name, ZmHash config)
        {
            return null;
        }
        /// <summary>
        /// 对应全局默认业务数据
        /// </summary>
        public BaseProvider CurrentDb()
        {
            // Returns the application-wide business database from AppEnvironment, independent of
            // the request cache that the lookups below use.
            return AppEnvironment.GetCurBusinessDb();
        }
        public ZmHashList LoadList()
        {
            // The list and mapping helpers below use either ItemStore (the PickListCache's
            // Settings) or ConfigStore (its Definition). FillList and FillRecords take the same
            // arguments but resolve against these two different stores.
            return ItemStore().ListTables();
        }

        public ZmHashList GetRecordList()
        {
            return ConfigStore().ListEntries();
        }

        public void FillList<T0>(List<T0> list, string sourceField, string tableName, string targetField, bool overwrite = false)
        {
            ItemStore().MapListValues(list, sourceField, tableName, targetField, overwrite);
        }
        public void FillRecords<T0>(List<T0> list, string sourceField, string tableName, string targetField, bool overwrite = false)
        {
            ConfigStore().ResolveColumnValues(list, sourceField, tableName, targetField, overwrite);
        }

        public void LoadInto(ZmHash hash, string tableName)
        {
            ItemStore().LoadTableRows(hash, tableName);
        }

        public void Load(ZmHash hash, string sourceField, string tableName, string targetField)
        {
            ItemStore().MapValue(hash, sourceField, tableName, targetField);
        }

        public void SaveRecords(ZmHash hash, string sourceField, string tableName, string targetField)
        {
            // Only passes the same four arguments to ConfigStore().FillFromEntry; this method
            // itself writes nothing to any store.
            ConfigStore().FillFromEntry(hash, sourceField, tableName, targetField);
        }

        /// <summary>
        /// 取出文件名赋值到目标键
        /// </summary>
        public void ResolveFileName(ZmHash hash, string sourceField, string targetField, string mode)
        {
            // The target normally gets the source's original text, with two exceptions. An empty
            // source gives ResourceKeys.ahpr(). A value containing ResourceKeys.ajsh() gives its
            // last '/'-separated segment, so a passing "a/b/c.txt" becomes "c.txt".
            string value = hash.GetStringValue(sourceField);
            string fileName = value;
            if (string.IsNullOrEmpty(value))
            {
                fileName = ResourceKeys.ahpr();
            }
            else if (mode == ResourceKeys.akjm())
            {
                // In mode ResourceKeys.akjm(), the source is replaced by the content of the local
                // file at that path while fileName still holds the path for the target; this
                // branch is checked before the split below and takes precedence.
                value = ReadContent(value, ResourceKeys.akjf());
                hash.SetValue(sourceField, value);
            }
            else if (value.Contains(ResourceKeys.ajsh()))
            {
                string[] parts = value.Split('/', StringSplitOptions.None);
                fileName = parts[parts.Length - 1];
            }
            hash.SetValue(targetField, fileName);
        }

        /// <summary>
        /// 读取对应键的内容并重新赋值
        /// </summary>
        public void ConvertField(ZmHash hash, string field, string mode)
        {
            string value = hash.GetStringValue(field);
            // Replaces the field's path or key with its decoded text; an empty or unreadable
            // reference becomes the ResourceKeys.ahpr() value.
            string content = ReadContent(value, mode);
            hash.SetValue(field, content);
        }
        /// <summary>
        /// 保存对应键的内容并以返回的标识重新赋值
        /// </summary>
        public void ConvertFieldWith(ZmHash hash, string field, string targetField, string mode, string target)
        {
            string value = hash.GetStringValue(field);
            // Replaces the field's text with the identifier that SaveContent returns, so
            // afterwards the hash holds a reference to the stored record instead of the text.
            string id = SaveContent(value, mode, target);
            hash.SetValue(field, id);
        }

        public string FormatValue(string key, object value)
        {
            return ItemStore().LookupValue(key, value);
        }
    }
}
