using System;
using System.Collections.Generic;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using ResourceKeys = Core2.ResourceKeys;

namespace Core
{
    /// <summary>
    /// Holds the model, page data, process and group for one generation step. Each value has a
    /// public getter and an internal setter as a method pair.
    /// </summary>
    internal class ProcessContext
    {
        private BasicModelBase _ModelRuleInfo;
        private PageDataAttr _PageAttr;
        private dataProcessAttr _BasicDataProcess;
        private dataProcessGroupAttr _tCouchphase;
        private string _Jsx;


        public BasicModelBase Model() { return this._ModelRuleInfo; }
        internal void Model(BasicModelBase value) { this._ModelRuleInfo = value; }

        public PageDataAttr PageData() { return this._PageAttr; }
        internal void PageData(PageDataAttr value) { this._PageAttr = value; }

        public dataProcessAttr Process() { return this._BasicDataProcess; }
        internal void Process(dataProcessAttr value) { this._BasicDataProcess = value; }

        public dataProcessGroupAttr ProcessGroup() { return this._tCouchphase; }
        internal void ProcessGroup(dataProcessGroupAttr value) { this._tCouchphase = value; }

        public string Key() { return this._Jsx; }
        internal void Key(string value) { this._Jsx = value; }

        /// <summary>
        /// Returns an empty string when no group is set.
        /// </summary>
        public string GroupName()
        {
            if (ProcessGroup() == null) return string.Empty;
            return ProcessGroup().name;
        }

        /// <summary>
        /// Builds a comma list: the quoted pathValue, the quoted Key(), then two fixed ResourceKeys
        /// entries. For example, pathValue "a.b" with key "k" starts "'a.b','k',". Process() must
        /// be set.
        /// </summary>
        public string BuildKeyList()
        {
            List<string> props = new List<string>();
            props.Add('\'' + Process().pathValue + '\'');
            props.Add('\'' + Key() + '\'');
            props.Add(ResourceKeys.akni());
            props.Add(ResourceKeys.awqz());
            return string.Join<string>(',', props);
        }

        /// <summary>
        /// The group must exist and have allGen set before func is consulted; otherwise the result
        /// is false.
        /// </summary>
        internal bool ShouldGenerate(Func<dataProcessGroupAttr, bool> func)
        {
            if (ProcessGroup() == null) return false;
            if (!ProcessGroup().allGen) return false;
            return func(ProcessGroup());
        }

        /// <summary>
        /// Uses the same gate as ShouldGenerate. The converted code is written only when it is
        /// non-empty.
        /// </summary>
        internal void WriteGroup(UiTransWriter interfaceTransport, Func<dataProcessGroupAttr, string> func)
        {
            if (ProcessGroup() == null) return;
            if (!ProcessGroup().allGen) return;
            string sourceCode = PageBuilder.ToJavaScriptCode(func(ProcessGroup()));
            if (!string.IsNullOrEmpty(sourceCode)) interfaceTransport.WriteStringLine(sourceCode);
        }

        /// <summary>
        /// checkfunc runs only after the gate passes, and func runs only when checkfunc returns
        /// true.
        /// </summary>
        internal void WriteGroupIf(UiTransWriter interfaceTransport, Func<dataProcessGroupAttr, bool> checkfunc, Func<dataProcessGroupAttr, string> func)
        {
            if (ProcessGroup() == null) return;
            if (!ProcessGroup().allGen) return;

            if (checkfunc(ProcessGroup()))
            {
                string sourceCode = PageBuilder.ToJavaScriptCode(func(ProcessGroup()));
                if (!string.IsNullOrEmpty(sourceCode)) interfaceTransport.WriteStringLine(sourceCode);
            }
        }

    }
}
