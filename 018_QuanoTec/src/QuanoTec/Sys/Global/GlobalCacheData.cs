/*
 * Holds a group of in-memory collections as instance fields and has no methods, so other code in
 * the same assembly fills, reads and clears them through the internal fields. Every field starts
 * as a new empty collection, so a fresh instance has no null members.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;

namespace QuanoTec.Sys.Global;

public class GlobalCacheData
{
    /// <summary>
    /// The fields are not readonly, so code in the assembly can replace a whole collection as well
    /// as change its contents.
    /// </summary>
    internal List<Model.SysGlobal> Globals = new List<Model.SysGlobal>();
    internal List<List<Model.SysSetting>> SettingLists = new List<List<Model.SysSetting>>();
    internal List<List<Model.SysCategory>> CategoryLists = new List<List<Model.SysCategory>>();
    internal List<List<Model.SysMaster>> MasterLists = new List<List<Model.SysMaster>>();
    internal List<List<Model.SysSetTheme>> SetThemeLists = new List<List<Model.SysSetTheme>>();
    internal List<List<Model.SysAppPackage>> AppPackageLists = new List<List<Model.SysAppPackage>>();
    /// <summary>
    /// A lookup takes three keys in turn: a string, then a PackageSubFunType, then a string. Using
    /// the indexer on a missing key at any level throws KeyNotFoundException, while TryGetValue at
    /// each level does not.
    /// </summary>
    internal List<Dictionary<string, Dictionary<Model.PackageSubFunType, Dictionary<string, Model.SysPackageFun>>>> PackageFunMaps = new List<Dictionary<string, Dictionary<Model.PackageSubFunType, Dictionary<string, Model.SysPackageFun>>>>();
    internal List<List<Model.SysSetCondition>> ConditionLists = new List<List<Model.SysSetCondition>>();
    internal List<List<Model.SysSetFormRelation>> FormRelationLists = new List<List<Model.SysSetFormRelation>>();
    internal List<DataTable> DataTables = new List<DataTable>();
    internal List<DataTable> ExtraDataTables = new List<DataTable>();
    internal List<Tuple<List<String>, Boolean>> FlaggedStringLists = new List<Tuple<List<String>, Boolean>>();
    internal List<Tuple<com.jalvanix.ixritec.appcom.common.framework.ZmHash, com.jalvanix.ixritec.appcom.common.framework.ZmHash, string>> HashTriples = new List<Tuple<com.jalvanix.ixritec.appcom.common.framework.ZmHash, com.jalvanix.ixritec.appcom.common.framework.ZmHash, string>>();
    /// <summary>
    /// Each LanguageType has its own string-keyed map, and each value pairs a string with a Boolean
    /// flag.
    /// </summary>
    internal Dictionary<DallaRen.LanguageType, Dictionary<String, Tuple<String, Boolean>>> ScriptTextsByLanguage = new Dictionary<DallaRen.LanguageType, Dictionary<String, Tuple<String, Boolean>>>();
    internal Dictionary<DallaRen.LanguageType, Dictionary<String, Tuple<String, Boolean>>> ScriptResourcesByLanguage = new Dictionary<DallaRen.LanguageType, Dictionary<String, Tuple<String, Boolean>>>();
    /// <summary>
    /// These string-keyed dictionaries use the default comparer, so lookups are case-sensitive and
    /// ordinal. Add with an existing key throws, while the indexer overwrites it.
    /// </summary>
    internal Dictionary<String, Tuple<String, String>> PairsByKey = new Dictionary<String, Tuple<String, String>>();
    internal Dictionary<String, Tuple<String, String>> PairsByCode = new Dictionary<String, Tuple<String, String>>();
    internal Dictionary<String, Tuple<String, String>> PairsByName = new Dictionary<String, Tuple<String, String>>();
    internal Dictionary<String, Tuple<String, Dictionary<String, String>>> NestedPairsByKey = new Dictionary<String, Tuple<String, Dictionary<String, String>>>();
    internal Dictionary<String, Dictionary<String, String>> StringMapsByKey = new Dictionary<String, Dictionary<String, String>>();
    internal Dictionary<String, String> TextByKey = new Dictionary<String, String>();
    internal Dictionary<String, String> NameByKey = new Dictionary<String, String>();
    internal Dictionary<String, String> ValueByKey = new Dictionary<String, String>();
    /// <summary>
    /// This is the only concurrent collection here. The other fields are plain List and Dictionary
    /// objects, and this class does no locking for them.
    /// </summary>
    internal ConcurrentDictionary<String, ConcurrentDictionary<String, String>> ConcurrentStringMaps = new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>();
}
