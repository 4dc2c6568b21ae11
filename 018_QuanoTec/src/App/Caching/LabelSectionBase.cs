/*
 * Stores a block's settings and generates code for it. The load and save hooks move about thirty
 * strings, integers and flags through IGetData and ISetData, using keys from ResourceKeys, along
 * with a feature container, an item block and a key/value map. GenerateBody first registers
 * namespaces and builds the validation and object variables under one counter suffix. It then
 * writes up to three call sections (API, JSON and DB), chosen by DefaultTitle and the isApi,
 * isJsonApi and isDbApi flags. Each Build helper writes its variable declarations first and
 * returns an ItemEntry whose Value.Text holds the variable name, so helpers must run before the
 * section's item list refers to them.
 */
using System;
using System.Collections.Generic;
using QuanoTec.Util.Com;
using QuanoTec.Sys.GenCode;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using Nodes;
using CodeGen.Pages;
using AndroidWriting;
using DataAccess2;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;

namespace App.Caching
{
    /// <summary>
    /// The load and save methods must use the same ResourceKeys key for each property, or a saved
    /// value will not come back on load.
    /// </summary>
    internal class LabelSectionBase : ItemListBlock
    {
        #region 属性
        /// <summary>
        /// Its Inputs list feeds WriteInputMap. The container reads and writes its own fields
        /// directly in the same data object as this block, not in a child node.
        /// </summary>
        public ListContainerModel featureData = new ListContainerModel();

        /// <summary>
        /// Rebuilt as a new list on every load, so entries from an earlier load never mix with new
        /// ones. WriteEntryMap turns its keys into a generated list for JSON parsing.
        /// </summary>
        public List<KeyValueEntry> map = new List<KeyValueEntry>();

        /// <summary>
        /// Each entry in this block becomes one generated value that BuildObjectField adds to the
        /// object variable.
        /// </summary>
        public ListBlock itemBlock = new ListBlock();

        private string _objectMode;

        private string _extraText1;

        private string _extraText2;

        private string _objectClass;

        private string _validMode;

        private string _validOption;

        private string _parseMode;

        private string _parseOption;

        private string _apiParam;

        private string _dbKey;

        private string _dbMode;

        private string _dbExpression;

        private string _resultMode;

        private string _resultExpression;

        private string _fieldType;

        private string _fieldValue;

        private string _paramType;

        private string _paramValue;

        /// <summary>
        /// Saved and loaded as an integer under the bzod key.
        /// </summary>
        public int commaType;

        /// <summary>
        /// Checked only when DefaultTitle equals bcxm. With bcxl the JSON section is written
        /// whatever this flag holds.
        /// </summary>
        public bool isJsonApi;

        /// <summary>
        /// Checked only when DefaultTitle equals bcxm. With bcxi the DB section is written whatever
        /// this flag holds.
        /// </summary>
        public bool isDbApi;

        /// <summary>
        /// Checked only when DefaultTitle equals bcxm. With bcxk the API section is written
        /// whatever this flag holds.
        /// </summary>
        public bool isApi;

        /// <summary>
        /// Written into the JSON section as the lowercase text of the bool, so true becomes "true".
        /// </summary>
        public bool isCheckField;

        private string _extraText3;

        private string _jsonSearchMethod;

        private string _dbSearchMethod;

        private string _targetKind;

        private string _targetText;

        /// <summary>
        /// Each property below passes straight through to its backing field, with no checks or
        /// conversion.
        /// </summary>
        public string objectMode
        {
            get
            {
                return this._objectMode;
            }
            set
            {
                this._objectMode = value;
            }
        }

        public string extraText1
        {
            get
            {
                return this._extraText1;
            }
            set
            {
                this._extraText1 = value;
            }
        }

        public string extraText2
        {
            get
            {
                return this._extraText2;
            }
            set
            {
                this._extraText2 = value;
            }
        }

        /// <summary>
        /// A typed object declaration is written only when this is non-empty and objectMode equals
        /// awsf.
        /// </summary>
        public string objectClass
        {
            get
            {
                return this._objectClass;
            }
            set
            {
                this._objectClass = value;
            }
        }

        /// <summary>
        /// Picks the branch in BuildValidField for the first validation variable. validOption
        /// supplies that branch's text.
        /// </summary>
        public string validMode
        {
            get
            {
                return this._validMode;
            }
            set
            {
                this._validMode = value;
            }
        }

        public string validOption
        {
            get
            {
                return this._validOption;
            }
            set
            {
                this._validOption = value;
            }
        }

        /// <summary>
        /// The JSON section passes these to BuildValidField under the method bzpa, with
        /// WriteEntryMap in place of WriteInputMap.
        /// </summary>
        public string parseMode
        {
            get
            {
                return this._parseMode;
            }
            set
            {
                this._parseMode = value;
            }
        }

        public string parseOption
        {
            get
            {
                return this._parseOption;
            }
            set
            {
                this._parseOption = value;
            }
        }

        /// <summary>
        /// Added as a typed item under bndy and bzoy at the head of the API section's parameter
        /// list.
        /// </summary>
        public string apiParam
        {
            get
            {
                return this._apiParam;
            }
            set
            {
                this._apiParam = value;
            }
        }

        /// <summary>
        /// Used only when dbMode equals bzpo, where it becomes the quoted first argument of the
        /// ajbf call on the DB variable.
        /// </summary>
        public string dbKey
        {
            get
            {
                return this._dbKey;
            }
            set
            {
                this._dbKey = value;
            }
        }

        /// <summary>
        /// In BuildDbField, bzpn builds the DB variable from an aqge helper, ahxq writes
        /// dbExpression as its initializer, bzpo declares it bare and then calls ajbf, and any
        /// other value leaves just the bare declaration.
        /// </summary>
        public string dbMode
        {
            get
            {
                return this._dbMode;
            }
            set
            {
                this._dbMode = value;
            }
        }

        public string dbExpression
        {
            get
            {
                return this._dbExpression;
            }
            set
            {
                this._dbExpression = value;
            }
        }

        /// <summary>
        /// The value ahxq makes BuildResultField write resultExpression verbatim as the
        /// initializer. Any other value gives a bare declaration.
        /// </summary>
        public string resultMode
        {
            get
            {
                return this._resultMode;
            }
            set
            {
                this._resultMode = value;
            }
        }

        public string resultExpression
        {
            get
            {
                return this._resultExpression;
            }
            set
            {
                this._resultExpression = value;
            }
        }

        /// <summary>
        /// Only the value ahxq passes through to the generated item. The DB section replaces any
        /// other value, null included, with alpw.
        /// </summary>
        public string fieldType
        {
            get
            {
                return this._fieldType;
            }
            set
            {
                this._fieldType = value;
            }
        }

        public string fieldValue
        {
            get
            {
                return this._fieldValue;
            }
            set
            {
                this._fieldValue = value;
            }
        }

        public string paramType
        {
            get
            {
                return this._paramType;
            }
            set
            {
                this._paramType = value;
            }
        }

        /// <summary>
        /// An empty or null value sets the generated flag item to "false" and substitutes ahpr as
        /// the parameter text.
        /// </summary>
        public string paramValue
        {
            get
            {
                return this._paramValue;
            }
            set
            {
                this._paramValue = value;
            }
        }

        public string extraText3
        {
            get
            {
                return this._extraText3;
            }
            set
            {
                this._extraText3 = value;
            }
        }

        /// <summary>
        /// Becomes the quoted first argument of the bxmb search call in the JSON section, with the
        /// number 2.
        /// </summary>
        public string jsonSearchMethod
        {
            get
            {
                return this._jsonSearchMethod;
            }
            set
            {
                this._jsonSearchMethod = value;
            }
        }

        /// <summary>
        /// Becomes the quoted first argument of the bxmb search call in the DB section, with the
        /// number 0.
        /// </summary>
        public string dbSearchMethod
        {
            get
            {
                return this._dbSearchMethod;
            }
            set
            {
                this._dbSearchMethod = value;
            }
        }

        /// <summary>
        /// Both the JSON and DB sections copy this and targetText into an Operand's Kind and Text,
        /// so the pair must agree as one operand.
        /// </summary>
        public string targetKind
        {
            get
            {
                return this._targetKind;
            }
            set
            {
                this._targetKind = value;
            }
        }

        public string targetText
        {
            get
            {
                return this._targetText;
            }
            set
            {
                this._targetText = value;
            }
        }
        #endregion

        /// <summary>
        /// Runs the base load first and then ReadValues, which overwrites every field this class
        /// owns.
        /// </summary>
        internal override void OnLoadExtension(IGetData c)
        {
            base.OnLoadExtension(c);
            this.ReadValues(c);
        }

        /// <summary>
        /// Does the same as OnLoadExtension. Whichever of the two hooks runs last decides the final
        /// values.
        /// </summary>
        internal override void OnLoadTail(IGetData c)
        {
            base.OnLoadTail(c);
            this.ReadValues(c);
        }

        /// <summary>
        /// Assigns every setting from c by its fixed key. The featureData and itemBlock members
        /// also read from c itself, so their keys share one namespace with the keys here.
        /// </summary>
        private void ReadValues(IGetData c)
        {
            this.validMode = c.GetStringValue(ResourceKeys.bznx());
            this.extraText1 = c.GetStringValue(ResourceKeys.bznr());
            this.extraText2 = c.GetStringValue(ResourceKeys.bzny());
            this.objectMode = c.GetStringValue(ResourceKeys.bznt());
            this.objectClass = c.GetStringValue(ResourceKeys.bznu());
            this.extraText3 = c.GetStringValue(ResourceKeys.bznz());
            this.jsonSearchMethod = c.GetStringValue(ResourceKeys.bzoa());
            this.dbSearchMethod = c.GetStringValue(ResourceKeys.bzob());
            this.targetText = c.GetStringValue(ResourceKeys.bzoc());
            this.commaType = c.GetIntValue(ResourceKeys.bzod());
            this.isJsonApi = c.GetBoolValue(ResourceKeys.bzoe());
            this.isDbApi = c.GetBoolValue(ResourceKeys.bzof());
            this.isApi = c.GetBoolValue(ResourceKeys.bzog());
            this.isCheckField = c.GetBoolValue(ResourceKeys.bzoh());

            this.featureData.ReadFields(c);
            this.itemBlock.ReadFields(c);

            // Each element of the list under bzoi is a nested record that becomes one
            // KeyValueEntry. An empty list leaves map empty.
            List<IGetData> map = c.GetIGetDataListValue(ResourceKeys.bzoi());
            this.map = new List<KeyValueEntry>();
            foreach (IGetData item in map)
            {
                KeyValueEntry mapData = new KeyValueEntry();
                mapData.ReadFields(item);
                this.map.Add(mapData);
            }

            this.validOption = c.GetStringValue(ResourceKeys.bzoj());
            this.parseMode = c.GetStringValue(ResourceKeys.bzok());
            this.parseOption = c.GetStringValue(ResourceKeys.bzol());
            this.targetKind = c.GetStringValue(ResourceKeys.bzom());
            this.apiParam = c.GetStringValue(ResourceKeys.bzon());
            this.dbKey = c.GetStringValue(ResourceKeys.bzoo());
            this.dbMode = c.GetStringValue(ResourceKeys.bzop());
            this.dbExpression = c.GetStringValue(ResourceKeys.bzoq());
            this.resultMode = c.GetStringValue(ResourceKeys.bzor());
            this.resultExpression = c.GetStringValue(ResourceKeys.bzos());
            this.fieldType = c.GetStringValue(ResourceKeys.bzot());
            this.fieldValue = c.GetStringValue(ResourceKeys.bzou());
            this.paramType = c.GetStringValue(ResourceKeys.bzov());
            this.paramValue = c.GetStringValue(ResourceKeys.bzow());
        }

        /// <summary>
        /// Mirrors ReadValues key for key after the base save. A new setting needs a matching line
        /// here and in ReadValues, with the same key and type.
        /// </summary>
        internal override void OnSaveExtension(ISetData c)
        {
            base.OnSaveExtension(c);
            c.SetValue(ResourceKeys.bznx(), this.validMode);
            c.SetValue(ResourceKeys.bznr(), this.extraText1);
            c.SetValue(ResourceKeys.bzny(), this.extraText2);
            c.SetValue(ResourceKeys.bznt(), this.objectMode);
            c.SetValue(ResourceKeys.bznu(), this.objectClass);
            c.SetValue(ResourceKeys.bznz(), this.extraText3);
            c.SetValue(ResourceKeys.bzoa(), this.jsonSearchMethod);
            c.SetValue(ResourceKeys.bzob(), this.dbSearchMethod);
            c.SetValue(ResourceKeys.bzod(), this.commaType);
            c.SetValue(ResourceKeys.bzoe(), this.isJsonApi);
            c.SetValue(ResourceKeys.bzof(), this.isDbApi);
            c.SetValue(ResourceKeys.bzog(), this.isApi);
            c.SetValue(ResourceKeys.bzoh(), this.isCheckField);
            c.SetValue(ResourceKeys.bzoc(), this.targetText);

            this.featureData.WriteFields(c);
            this.itemBlock.WriteFields(c);

            // Each map entry is written into its own child record from c.CreateISetData. The
            // records are then stored as one list under bzoi, the key ReadValues reads back.
            List<ISetData> mapLs = new List<ISetData>();
            foreach (KeyValueEntry item in this.map)
            {
                ISetData map = c.CreateISetData();
                item.WriteFields(map);
                mapLs.Add(map);
            }
            c.SetISetListDataValue(ResourceKeys.bzoi(), mapLs);

            c.SetValue(ResourceKeys.bzoj(), this.validOption);
            c.SetValue(ResourceKeys.bzok(), this.parseMode);
            c.SetValue(ResourceKeys.bzol(), this.parseOption);
            c.SetValue(ResourceKeys.bzom(), this.targetKind);
            c.SetValue(ResourceKeys.bzon(), this.apiParam);
            c.SetValue(ResourceKeys.bzoo(), this.dbKey);
            c.SetValue(ResourceKeys.bzop(), this.dbMode);
            c.SetValue(ResourceKeys.bzoq(), this.dbExpression);
            c.SetValue(ResourceKeys.bzor(), this.resultMode);
            c.SetValue(ResourceKeys.bzos(), this.resultExpression);
            c.SetValue(ResourceKeys.bzot(), this.fieldType);
            c.SetValue(ResourceKeys.bzou(), this.fieldValue);
            c.SetValue(ResourceKeys.bzov(), this.paramType);
            c.SetValue(ResourceKeys.bzow(), this.paramValue);
        }

        #region 代码生成

        /// <summary>
        /// Writes the generated statements for this block, then hands the block to e.WriteNode at
        /// the end.
        /// </summary>
        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            c.WriteLine();

            // The child namespace is registered before the typed statement so the declared class
            // can be resolved.
            if (this.objectMode == ResourceKeys.awsf() && !string.IsNullOrEmpty(this.objectClass))
            {
                c.RegisterNameSpace(i.CreateChildNameSpace(this.GetKeyName(), this.objectClass));
                c.WriteTypedStatement(this.GetTitle(), this.objectClass, null, null);
            }

            // The aqhd primary namespace is registered for every call. The counter text taken next
            // becomes the name suffix for the validation and object variables, so two blocks don't
            // declare the same names.
            c.RegisterNameSpace(i.CreatePrimaryNameSpace(ResourceKeys.aqhd()));
            string now = i.NextCounterText();

            // The validation variable is built once and reused by all three sections.
            // WriteInputMap fills in the map list when validMode equals aijc.
            var validField = this.BuildValidField(c, e, i, now, ResourceKeys.bzox(), this.validMode, this.validOption, this.WriteInputMap);//增加字段有效性验证
            // True unless BuildValidField took one of its two renaming groups (bzpw, bzpx, bzpy,
            // bzpz or bzpt, bzpu, bzqa, bzqb). A mode that matches no branch also keeps the name
            // blfk.
            bool isCheckItem = validField.EntryName() == ResourceKeys.blfk();
            var objField = this.BuildObjectField(c, e, i, now);//对象的强类型声明
            // WriteChildHeader sets this to false the first time it writes a header in bcxm mode.
            // The closing block after the sections runs only if that happened.
            bool isVoidApi = true;

            // Shared by the section headers and the closing assignment, so all of them refer to
            // the same generated name.
            string end = String.Concat(ResourceKeys.bnec(), SNO.NEW);


            // Sections are tested in the order API, JSON, DB. With bcxm several flags can be set,
            // so one call can write two or three sections one after another.
            if (this.DefaultTitle == ResourceKeys.bcxk() || (this.DefaultTitle == ResourceKeys.bcxm() && this.isApi))
            {
                c.WriteLine();
                this.WriteChildHeader(c, ref isVoidApi, end, this.GetChild(), e, i);
                this.WriteTitleText(c, e, i, this.GetTitle());
                var param = new List<ItemEntry>();
                // Parameter order for this section: the apiParam item, then validField, then the
                // object variable. Only the prefix string depends on isCheckItem.
                this.AddItem(param, ResourceKeys.bndy(), ResourceKeys.bzoy(), this.apiParam);
                string now1 = ResourceKeys.ahpr();
                if (isCheckItem) { now1 = ResourceKeys.bzoz(); param.Add(validField); }
                else { now1 = ResourceKeys.bxmw(); param.Add(validField); }
                param.Add(objField);
                c.WriteString(now1);
                // Each section passes a new empty dictionary, so no node lookups carry over from
                // one section to the next.
                this.WriteItemList(param, c, e, i, new Dictionary<string, CodeNode>());
                c.WriteSemicolon();
            }
            if (this.DefaultTitle == ResourceKeys.bcxl() || (this.DefaultTitle == ResourceKeys.bcxm() && this.isJsonApi))
            {
                // A fresh counter suffix keeps this section's parse, search and result variables
                // apart from the DB section's. validField and objField keep the first suffix.
                now = i.NextCounterText();
                var field = this.BuildValidField(c, e, i, now, ResourceKeys.bzpa(), this.parseMode, this.parseOption, this.WriteEntryMap);//JSON解析字段
                // The number 2 goes into both the variable name and the bxmb call. With counter
                // text 5 the name is the akqu string followed by 52.
                var searchField = this.BuildSearchField(c, e, i, now, this.jsonSearchMethod, 2, objField);//检索字段
                var dbField = this.BuildResultField(c, e, i, now);
                c.WriteLine();
                this.WriteChildHeader(c, ref isVoidApi, end, this.GetChild(), e, i);
                this.WriteTitleText(c, e, i, this.GetTitle());
                List<ItemEntry> param = new List<ItemEntry>();

                // Both branches add the same two entries. Only the prefix written before the item
                // list changes, bzpb for a check item and bxmi otherwise.
                string now1 = ResourceKeys.ahpr();
                if (isCheckItem)
                {
                    now1 = ResourceKeys.bzpb();
                    param.Add(validField);
                    param.Add(field);
                }
                else
                {
                    now1 = ResourceKeys.bxmi();
                    param.Add(validField);
                    param.Add(field);
                }
                // These two fixed entries carry the target operand and the isCheckField flag
                // between the validation entries and the search and result variables.
                var tempField1 = NewEntry(ResourceKeys.bxmo(), ResourceKeys.ancq(), ResourceKeys.aipx(), ResourceKeys.aijc());
                tempField1.Value = new Operand { Kind = this.targetKind, Text = this.targetText, Target = ResourceKeys.ahpr(), ScopeName = ResourceKeys.ahpr(), FunctionName = ResourceKeys.ahpr() };
                param.Add(tempField1);
                var tempField = NewEntry(ResourceKeys.bxmq(), ResourceKeys.bzpc(), ResourceKeys.aksv(), ResourceKeys.aijc());
                tempField.Value = new Operand { Kind = ResourceKeys.alpx(), Text = this.isCheckField.ToString().ToLower(), Target = ResourceKeys.ahpr(), ScopeName = ResourceKeys.ahpr(), FunctionName = ResourceKeys.ahpr() };
                param.Add(tempField);
                param.Add(searchField);
                param.Add(dbField);
                c.WriteString(now1);
                this.WriteItemList(param, c, e, i, new Dictionary<string, CodeNode>());
                c.WriteSemicolon();
            }
            // This section also draws a new counter suffix, so its DB and search variables don't
            // clash with the JSON ones when both sections run.
            if (this.DefaultTitle == ResourceKeys.bcxi() || (this.DefaultTitle == ResourceKeys.bcxm() && this.isDbApi))
            {
                now = i.NextCounterText();
                var dbField = this.BuildDbField(c, e, i, now);
                var searchField = this.BuildSearchField(c, e, i, now, this.dbSearchMethod, 0, objField);
                c.WriteLine();
                this.WriteChildHeader(c, ref isVoidApi, end, this.GetChild(), e, i);
                this.WriteTitleText(c, e, i, this.GetTitle());
                List<ItemEntry> param = new List<ItemEntry>();
                // The DB variable leads the parameter list, followed by the target operand, the
                // search variable, a constant alfj/aizx entry and then the validation entry.
                param.Add(dbField);

                var tempField = NewEntry(ResourceKeys.bzpd(), ResourceKeys.bzpe(), ResourceKeys.aipx(), ResourceKeys.aijc());
                tempField.Value = new Operand { Kind = this.targetKind, Text = this.targetText, Target = ResourceKeys.ahpr(), ScopeName = ResourceKeys.ahpr(), FunctionName = ResourceKeys.ahpr() };
                param.Add(tempField);
                param.Add(searchField);
                var tempField1 = NewEntry(ResourceKeys.bvyg(), ResourceKeys.bzpf(), ResourceKeys.ahwb(), ResourceKeys.aijc());
                tempField1.Value = new Operand { Kind = ResourceKeys.alfj(), Text = ResourceKeys.aizx(), Target = ResourceKeys.ahpr(), ScopeName = ResourceKeys.ahpr(), FunctionName = ResourceKeys.ahpr() };
                param.Add(tempField1);

                string now1 = ResourceKeys.ahpr();
                if (isCheckItem)
                {
                    now1 = ResourceKeys.bzpg();
                    param.Add(validField);
                }
                else
                {
                    now1 = ResourceKeys.bzph();
                    param.Add(validField);
                }
                // fieldType ahxq is kept as written. Every other value becomes alpw, and an empty
                // or null fieldValue becomes ahpr, so the item always has both a type and a text.
                string now2 = this.fieldType; string now3 = this.fieldValue;
                if (this.fieldType != ResourceKeys.ahxq())
                {
                    now2 = ResourceKeys.alpw();
                }
                if (String.IsNullOrEmpty(now3))
                {
                    now3 = ResourceKeys.ahpr();
                }
                this.AddItemWithType(param, ResourceKeys.bzpi(), ResourceKeys.bjax(), now3, now2);
                //参数信息处理
                string now4 = this.paramType; string now5 = this.paramValue;
                // Same normalisation as fieldType: anything other than ahxq becomes alpw.
                if (this.paramType != ResourceKeys.ahxq())
                {
                    now4 = ResourceKeys.alpw();
                }
                // Records whether a parameter value was supplied, before the empty value is
                // replaced with ahpr.
                bool add = true;
                if (String.IsNullOrEmpty(now5))
                {
                    now5 = ResourceKeys.ahpr();
                    add = false;
                }
                // The flag item is written as "true" or "false" just before the parameter item.
                // The parameter item is added even when the flag is false.
                var tempField3 = NewEntry(ResourceKeys.bzpj(), ResourceKeys.bzpk(), ResourceKeys.aksv(), ResourceKeys.aijc());
                tempField3.Value = new Operand { Kind = ResourceKeys.alpx(), Text = add.ToString().ToLower(), Target = ResourceKeys.ahpr(), ScopeName = ResourceKeys.ahpr(), FunctionName = ResourceKeys.ahpr() };
                param.Add(tempField3);
                this.AddItemWithType(param, ResourceKeys.bzpl(), ResourceKeys.bzpm(), now5, now4);
                c.WriteString(now1);
                this.WriteItemList(param, c, e, i, new Dictionary<string, CodeNode>());
                c.WriteSemicolon();
            }

            // Runs only in bcxm mode, when a child exists and a section header was actually
            // written. It emits the child's code and assigns it from the end name.
            if (this.DefaultTitle == ResourceKeys.bcxm() && this.GetChild() != null && isVoidApi == false)
            {
                c.WriteLine();
                this.GetChild().GenerateBody(c, e, i);
                c.WriteAssignmentOperator();
                c.WriteString(end);
                c.WriteSemicolon();
            }

            // Always called last, after every section that applies has been written.
            e.WriteNode(this, c, e, i);
        }

        private ItemEntry BuildDbField(LanguageWriter c, ItemCatalog e, WriteOptions i, string now)
        {
            // The returned entry is named akjs and typed ajbc, while the declared variable is akjs
            // plus the counter, for example akjs followed by 7.
            string backNow1 = ResourceKeys.akjs();
            string backNow2 = ResourceKeys.ajbc();
            string now1 = ResourceKeys.akjs() + now;

            c.WriteLine();
            // ahxq and bzpn both declare the variable with an initializer. bzpn first writes a
            // helper of type aqge, named bqch plus the counter and built by the aqgg call.
            if (this.dbMode == ResourceKeys.ahxq() || this.dbMode == ResourceKeys.bzpn())
            {
                string now2 = ResourceKeys.bqch() + now;
                if (this.dbMode == ResourceKeys.bzpn())
                {
                    c.WriteTypedDeclaration(now2, ResourceKeys.aqge());
                    c.WriteTypeSeparator();
                    c.WriteCallWithPrefix(ResourceKeys.aqgg(), new ParamInfo[0], true);
                    c.WriteLine();
                }

                c.WriteTypedDeclaration(now1, backNow2);
                c.WriteTypeSeparator();
                if (this.dbMode == ResourceKeys.bzpn())
                {
                    // The bcva call receives the helper's name, so the helper must be declared
                    // first, as the bzpn check just above ensures.
                    c.WriteCallWithPrefix(ResourceKeys.bcva(), new ParamInfo[] { new ParamInfo(now2) }, true);
                }
                else
                {
                    // dbExpression is written verbatim, so it must already be valid code in the
                    // target language.
                    c.WriteString(this.dbExpression);
                    c.WriteSemicolon();
                }
            }
            else
            {
                // Every mode besides ahxq and bzpn declares the variable bare. Only bzpo goes on
                // to fill it with ajbf, passing the quoted dbKey and the raw dbExpression.
                c.WriteTypedStatement(now1, backNow2, null, null);
                if (this.dbMode == ResourceKeys.bzpo())
                {
                    c.WriteLine();
                    c.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(this.dbKey, true), new ParamInfo(this.dbExpression) }, now1, true);
                }
            }
            ItemEntry bn = NewEntry(backNow1, ResourceKeys.ahpr(), backNow2, ResourceKeys.aijc());
            bn.Value = new Operand { Kind = ResourceKeys.alpx(), Text = now1, Target = ResourceKeys.ahpr(), ScopeName = ResourceKeys.ahpr(), FunctionName = ResourceKeys.ahpr() };
            return bn;
        }

        private ItemEntry BuildSearchField(LanguageWriter c, ItemCatalog e, WriteOptions i, string now, string method, int num, ItemEntry objField)
        {
            // The entry is named akqu with type aipx. The variable's name also carries num, so the
            // JSON (2) and DB (0) search variables differ even under the same counter.
            string backNow1 = ResourceKeys.akqu(); string backNow2 = ResourceKeys.aipx();
            string now1 = ResourceKeys.akqu() + now + num.ToString();

            c.WriteLine();
            c.WriteTypedDeclaration(now1, backNow2);
            c.WriteTypeSeparator();

            // Calls bxmb on the block's title object with the quoted method, the number as text
            // and the object variable's name. objField must come from BuildObjectField first.
            c.WriteQualifiedCall(ResourceKeys.bxmb(), new ParamInfo[] { new ParamInfo(method, true), new ParamInfo(num.ToString()), new ParamInfo(objField.Value.Text) }, this.GetTitle(), true);

            ItemEntry bn = NewEntry(backNow1, ResourceKeys.ahpr(), backNow2, ResourceKeys.aijc());
            bn.Value = new Operand { Kind = ResourceKeys.alpx(), Text = now1, Target = ResourceKeys.ahpr(), ScopeName = ResourceKeys.ahpr(), FunctionName = ResourceKeys.ahpr() };
            return bn;
        }

        private ItemEntry BuildResultField(LanguageWriter c, ItemCatalog e, WriteOptions i, string now)
        {
            // Declares bxmu plus the counter as type ajaw and returns it under the entry name
            // bxmu.
            string backNow1 = ResourceKeys.bxmu(); string backNow2 = ResourceKeys.ajaw();
            string now1 = ResourceKeys.bxmu() + now;

            c.WriteLine();
            if (this.resultMode == ResourceKeys.ahxq())
            {
                c.WriteTypedDeclaration(now1, backNow2);
                c.WriteTypeSeparator();
                c.WriteString(this.resultExpression);
                c.WriteSemicolon();
            }
            else
            {
                c.WriteTypedStatement(now1, backNow2, null, null);
            }
            ItemEntry bn = NewEntry(backNow1, ResourceKeys.ahpr(), backNow2, ResourceKeys.aijc());
            bn.Value = new Operand { Kind = ResourceKeys.alpx(), Text = now1, Target = ResourceKeys.ahpr(), ScopeName = ResourceKeys.ahpr(), FunctionName = ResourceKeys.ahpr() };
            return bn;
        }

        /// <summary>
        /// Writes nothing, not even the separator, when df is null. In bcxm mode a header string
        /// wrapping end stands in for the child's code. Otherwise the child's body is generated
        /// inline.
        /// </summary>
        private void WriteChildHeader(LanguageWriter c, ref bool isVoidApi, string end, NodeBase df, ItemCatalog e, WriteOptions i)
        {
            if (df != null)
            {
                if (this.DefaultTitle == ResourceKeys.bcxm())
                {
                    // The first header in a call uses bzpp and clears the flag. Later sections in
                    // the same call use apuv, so the caller's closing block knows a header was
                    // emitted.
                    if (isVoidApi)
                    {
                        isVoidApi = false;
                        c.WriteString(String.Concat(ResourceKeys.bzpp(), end, ResourceKeys.aiym()));
                    }
                    else
                    {
                        c.WriteString(String.Concat(ResourceKeys.apuv(), end, ResourceKeys.aiym()));
                    }
                }
                else
                {
                    df.GenerateBody(c, e, i);
                }
                c.WriteTypeSeparator();
            }

        }
        /// <summary>
        /// 单独生成对象代码
        /// </summary>
        private ItemEntry BuildObjectField(LanguageWriter c, ItemCatalog e, WriteOptions i, string now)
        {
            // The object variable is declared even when the item block has no entries, because the
            // search calls take its name as an argument.
            string backNow1 = ResourceKeys.bxmg();
            string backNow2 = ResourceKeys.ajbc();
            string now1 = String.Concat(ResourceKeys.bxmg(), now);
            c.WriteLine();
            c.WriteTypedStatement(now1, backNow2, null, null);
            // Null or empty orthers leave just the bare declaration. Otherwise each item's
            // validValue initialises its own bjuh+now variable, which is then passed to ajbf on the
            // object with bjuh as the first argument.
            if (this.itemBlock != null && this.itemBlock.entries != null && this.itemBlock.entries.Count > 0)
            {
                foreach (ListItem item in this.itemBlock.entries)
                {
                    // Each item asks i.GetUniqueName for a name with the same bjuh plus counter
                    // base, then writes that item's operand code as the initializer.
                    string orthers = i.GetUniqueName(String.Concat(ResourceKeys.bjuh(), now));
                    c.WriteLine();
                    c.WriteTypedDeclaration(orthers, ResourceKeys.ajaf());
                    c.WriteTypeSeparator();
                    item.operand.WriteCode(c, e, i);
                    c.WriteSemicolon();
                    c.WriteLine();
                    c.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.bjuh(), true), new ParamInfo(orthers) }, now1, true);
                    c.WriteSemicolon();
                }
            }


            ItemEntry bn = NewEntry(backNow1, ResourceKeys.ahpr(), backNow2, ResourceKeys.aijc());
            bn.Value = new Operand { Kind = ResourceKeys.alpx(), Text = now1, Target = ResourceKeys.ahpr(), ScopeName = ResourceKeys.ahpr(), FunctionName = ResourceKeys.ahpr() };
            return bn;
        }

        /// <summary>
        /// Writes nothing when the list is empty. Otherwise it declares an aqhd list named bzpq
        /// plus method, adds each key quoted through ajbf, and passes the list to bzpr on the title
        /// object.
        /// </summary>
        private void WriteMapList(LanguageWriter c, string now, string method, List<KeyValueEntry> mapLs)
        {
            if (mapLs.Count > 0)
            {
                string mapto = ResourceKeys.bzpq() + method;
                c.WriteLine();
                c.WriteTypedStatement(mapto, ResourceKeys.aqhd(), null, null);
                foreach (KeyValueEntry mapto2 in mapLs)
                {
                    c.WriteLine();
                    c.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(mapto2.GetKey(), true) }, mapto, true);
                }
                c.WriteLine();
                c.WriteQualifiedCall(ResourceKeys.bzpr(), new ParamInfo[] { new ParamInfo(mapto) }, this.GetTitle(), true);
            }
        }

        /// <summary>
        /// 生成字段有效性的相关代码
        /// </summary>
        private ItemEntry BuildValidField(LanguageWriter c, ItemCatalog e, WriteOptions i, string now, string method, string mode, string option, Action<LanguageWriter, string, string> func_action)
        {
            // Defaults: the entry is named blfk, typed ajaw, and its text is the raw option. A
            // mode that matches no branch writes no code and returns option as the variable text.
            string backNow = ResourceKeys.blfk(); string backNow1 = ResourceKeys.ajaw(); string name = option;
            if (mode == ResourceKeys.aijc())
            {
                // func_action receives the declared name as WriteMapList's now and the counter as
                // its method, so the map list variable is bzpq followed by the counter text.
                name = method + ResourceKeys.blfk() + now; c.WriteLine(); c.WriteTypedStatement(name, backNow1, null, null); func_action(c, name, now);
            }
            else if (mode == ResourceKeys.anil())
            {
                // Unlike the aijc branch, option goes to ajbf unquoted, as code rather than a
                // string literal.
                name = method + ResourceKeys.blfk() + now; c.WriteLine(); c.WriteTypedStatement(name, backNow1, null, null); c.WriteLine(); c.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(option) }, name, true);
            }
            else if (mode == ResourceKeys.ajwg() || mode == ResourceKeys.bzps())
            {
                var now1 = option;
                // ajwg wraps option in a new aqhd list named method plus bzpq plus counter. bzps
                // passes option straight to bzpr as an existing expression.
                if (mode == ResourceKeys.ajwg()) { now1 = method + ResourceKeys.bzpq() + now; c.WriteLine(); c.WriteTypedStatement(now1, ResourceKeys.aqhd(), null, null); c.WriteLine(); c.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(option) }, now1, true); }
                name = method + ResourceKeys.blfk() + now; c.WriteLine(); c.WriteQualifiedCall(ResourceKeys.bzpr(), new ParamInfo[] { new ParamInfo(now1) }, this.GetTitle(), true);
            }
            else if (mode == ResourceKeys.bzpw() || mode == ResourceKeys.bzpx() || mode == ResourceKeys.bzpy() || mode == ResourceKeys.bzpz())
            {
                // This group renames the entry to method plus ajaz with type ajbc. Only bzpw and
                // bzpy declare a new variable. bzpx and bzpz return option itself.
                name = option; backNow = method + ResourceKeys.ajaz(); backNow1 = ResourceKeys.ajbc();
                if (mode == ResourceKeys.bzpw() || mode == ResourceKeys.bzpy())
                {
                    name = method + ResourceKeys.bzqc() + now; c.WriteLine(); c.WriteTypedStatement(name, backNow1, null, null);
                    if (!String.IsNullOrEmpty(option))
                    {
                        // Only comma pieces containing both '<' and '>' produce a call. The first
                        // part of the aihh split is trimmed and used as the type, and the second
                        // part has its '>' blanked and is trimmed.
                        var options = option.Split(',');
                        foreach (string condition in options)
                        {
                            if (condition.Contains('<') && condition.Contains('>'))
                            {
                                var vals = condition.Split(ResourceKeys.aihh());
                                var Type = vals[0].Trim();
                                var item = vals[1].Replace('>', ' ').Trim();
                                c.WriteLine();
                                c.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(item, true), new ParamInfo(Type, true) }, name, true);
                            }
                        }
                    }
                }
            }
            else if (mode == ResourceKeys.bzpt() || mode == ResourceKeys.bzpu() || mode == ResourceKeys.bzqa() || mode == ResourceKeys.bzqb())
            {
                // This group renames the entry to bxmz of type aqhd. Only bzpt and bzqa build a
                // new variable; bzpu and bzqb return option itself.
                name = option; backNow = ResourceKeys.bxmz(); backNow1 = ResourceKeys.aqhd();
                if (mode == ResourceKeys.bzpt() || mode == ResourceKeys.bzqa())
                {
                    name = method + ResourceKeys.bzqc() + now; c.WriteLine(); c.WriteTypedStatement(name, backNow1, null, null);
                    if (!String.IsNullOrEmpty(option))
                    {
                        // Empty pieces are skipped, so "a,,b" gives two ajbf calls, with "a" and
                        // "b".
                        foreach (var condition in option.Split(','))
                        {
                            if (!String.IsNullOrEmpty(condition))
                            {
                                var item = condition.Trim();
                                c.WriteLine();
                                c.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(item, true) }, name, true);
                            }
                        }
                    }
                }
            }

            // GenerateBody compares this entry's name with blfk to decide isCheckItem. The
            // Value.Text is the name later item lists refer to.
            var func = NewEntry(backNow, ResourceKeys.ahpr(), backNow1, ResourceKeys.aijc());
            func.Value = new Operand { Kind = ResourceKeys.alpx(), Text = name, Target = ResourceKeys.ahpr(), ScopeName = ResourceKeys.ahpr(), FunctionName = ResourceKeys.ahpr() };
            return func;
        }

        /// <summary>
        /// Sets the four entry attributes in a fixed order. Every call in this class passes aijc as
        /// the hint.
        /// </summary>
        private static ItemEntry NewEntry(string name, string type, string label, string hint)
        {
            var entry = new ItemEntry();
            entry.EntryName(name);
            entry.EntryType(type);
            entry.EntryLabel2(label);
            entry.EntryHint2(hint);
            return entry;
        }

        /// <summary>
        /// Matches the Action signature BuildValidField expects and supplies featureData.Inputs.
        /// WriteEntryMap does the same with map.
        /// </summary>
        private void WriteInputMap(LanguageWriter c, string now, string method)
        {
            this.WriteMapList(c, now, method, this.featureData.Inputs);
        }

        private void WriteEntryMap(LanguageWriter c, string now, string method)
        {
            this.WriteMapList(c, now, method, this.map);
        }
        #endregion
    }
}
