/*
 * Holds the settings of one generated procedure call and writes script text for it through a
 * LanguageWriter. Values come in through LoadRange or OnLoad from an IGetData source and go out
 * through OnSave to an ISetData, while ApplyDefaults seeds a new instance. WriteProcedure is the
 * main path. It registers namespaces and emits optional key-condition items and a body string
 * variable. Then it writes the input items, a single or batch call, optional output items and a
 * scope-dependent output block. WriteHeader, WriteNested and WriteFooter are empty hooks called at
 * fixed points of that path, and WriteNested can report through its ref flag that it already
 * declared the output variable.
 */
using System;
using System.Collections.Generic;

namespace ActionModels
{
    /// <summary>
    /// 项目生成的XML模型-[FROM数据库表信息生成]
    /// </summary> 
    internal class ProcedureGenerator : CodeGen.Pages.LineEndWriter
    {
        #region 属性声明
        /// <summary>
        /// Compared in WriteProcedure with AlternateAlias to choose the batch call format.
        /// ApplyDefaults sets it to DefaultFlag.
        /// </summary>
        private string alias;
        private string remark;
        private string category;
        /// <summary>
        /// In this class it is only loaded, saved and reached through its accessors. WriteProcedure
        /// does not read it.
        /// </summary>
        private string signature;
        /// <summary>
        /// Text of the generated body string. It is written between quotes as it stands when
        /// Exceptions is empty. Otherwise it goes through two Replace calls and is passed to
        /// KeyedBodyFormat.
        /// </summary>
        private string body;
        private string modifier;
        private string access;
        /// <summary>
        /// WriteProcedure upper-cases this and compares it with BatchTypeName, so it must not be
        /// null when a script is written. ApplyDefaults gives it DefaultReturnType.
        /// </summary>
        private string returnType;
        /// <summary>
        /// Persisted integer that WriteProcedure does not read.
        /// </summary>
        private int kind;
        /// <summary>
        /// A value of 1 makes WriteProcedure re-assign the body variable. ApplyDefaults sets 0,
        /// which skips that step.
        /// </summary>
        private int mode;
        /// <summary>
        /// Compared with FullScope and PartialScope to decide which of the output blocks at the end
        /// of WriteProcedure are written.
        /// </summary>
        private string scope;
        /// <summary>
        /// Written after a comment-line marker, only when the scope equals FullScope.
        /// </summary>
        private string epilogue;
        /// <summary>
        /// Written between two ArgumentSeparator strings inside the extends call of the
        /// FullScope/PartialScope block.
        /// </summary>
        private string suffix;
        /// <summary>
        /// Passed to WriteItems as the mode for Arguments. Only the value 2 makes the input
        /// variable start from the prologue text.
        /// </summary>
        private int arity;
        /// <summary>
        /// Initial value of the input variable, used only when arity is 2.
        /// </summary>
        private string prologue;
        /// <summary>
        /// Mode for the Returns items in the batch path. Only 2 makes that variable start from the
        /// terminator text.
        /// </summary>
        private int multiplicity;
        /// <summary>
        /// Initial value of the batch return variable, used only when multiplicity is 2.
        /// </summary>
        private string terminator;

        /// <summary>
        /// Plain accessors with no checks. Any value, null included, is stored and returned as
        /// given.
        /// </summary>
        public string GetAlias()
        {
            return this.alias;
        }
        public void SetAlias(string value)
        {
            this.alias = value;
        }
        public string GetRemark()
        {
            return this.remark;
        }
        public void SetRemark(string value)
        {
            this.remark = value;
        }
        public string GetCategory()
        {
            return this.category;
        }
        public void SetCategory(string value)
        {
            this.category = value;
        }
        public string GetSignature()
        {
            return this.signature;
        }
        public void SetSignature(string value)
        {
            this.signature = value;
        }
        public string GetBody()
        {
            return this.body;
        }
        public void SetBody(string value)
        {
            this.body = value;
        }
        public string GetModifier()
        {
            return this.modifier;
        }
        public void SetModifier(string value)
        {
            this.modifier = value;
        }
        public string GetAccess()
        {
            return this.access;
        }
        public void SetAccess(string value)
        {
            this.access = value;
        }
        public string GetReturnType()
        {
            return this.returnType;
        }
        public void SetReturnType(string value)
        {
            this.returnType = value;
        }
        public int GetKind()
        {
            return this.kind;
        }
        public void SetKind(int value)
        {
            this.kind = value;
        }
        public int GetMode()
        {
            return this.mode;
        }
        public void SetMode(int value)
        {
            this.mode = value;
        }
        public string GetScope()
        {
            return this.scope;
        }
        public void SetScope(string value)
        {
            this.scope = value;
        }
        public string GetEpilogue()
        {
            return this.epilogue;
        }
        public void SetEpilogue(string value)
        {
            this.epilogue = value;
        }
        public string GetSuffix()
        {
            return this.suffix;
        }
        public void SetSuffix(string value)
        {
            this.suffix = value;
        }
        public int GetArity()
        {
            return this.arity;
        }
        public void SetArity(int value)
        {
            this.arity = value;
        }
        public string GetPrologue()
        {
            return this.prologue;
        }
        public void SetPrologue(string value)
        {
            this.prologue = value;
        }
        public int GetMultiplicity()
        {
            return this.multiplicity;
        }
        public void SetMultiplicity(int value)
        {
            this.multiplicity = value;
        }
        public string GetTerminator()
        {
            return this.terminator;
        }
        public void SetTerminator(string value)
        {
            this.terminator = value;
        }
        #endregion
        #region 函数声明


        /// <summary>
        /// 将数据载入Xml节点
        /// </summary>
        /// <param name="c">引用数据接口</param>
        internal override void LoadRange(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            //载入数据接口
            base.LoadRange(c);
            // Each scalar field is read from c under its own resource key, after the base class
            // has loaded its part. Strings go through GetStringValue and the four integers through
            // GetIntValue.
            this.SetAlias(c.GetStringValue(Core2.ResourceKeys.AliasKey()));
            this.SetRemark(c.GetStringValue(Core2.ResourceKeys.RemarkKey()));
            this.SetCategory(c.GetStringValue(Core2.ResourceKeys.CategoryKey()));
            this.SetBody(c.GetStringValue(Core2.ResourceKeys.BodyKey()));
            this.SetSignature(c.GetStringValue(Core2.ResourceKeys.SignatureKey()));
            this.SetModifier(c.GetStringValue(Core2.ResourceKeys.ModifierKey()));
            this.SetAccess(c.GetStringValue(Core2.ResourceKeys.AccessKey()));
            this.SetReturnType(c.GetStringValue(Core2.ResourceKeys.ReturnTypeKey()));
            this.SetKind(c.GetIntValue(Core2.ResourceKeys.KindKey()));
            this.SetMode(c.GetIntValue(Core2.ResourceKeys.ModeKey()));
            this.SetArity(c.GetIntValue(Core2.ResourceKeys.ArityKey()));
            this.SetPrologue(c.GetStringValue(Core2.ResourceKeys.PrologueKey()));
            this.SetMultiplicity(c.GetIntValue(Core2.ResourceKeys.MultiplicityKey()));
            this.SetTerminator(c.GetStringValue(Core2.ResourceKeys.TerminatorKey()));
            this.SetScope(c.GetStringValue(Core2.ResourceKeys.ScopeKey()));
            this.SetSuffix(c.GetStringValue(Core2.ResourceKeys.SuffixKey()));
            this.SetEpilogue(c.GetStringValue(Core2.ResourceKeys.EpilogueKey()));
            // The four list objects are replaced by what ReadChildList returns. Entries added
            // earlier, for example by AddArgument, do not survive a load.
            this.Arguments = this.ReadChildList<CodeGen.Pages.VariableDeclaration>(c, Core2.ResourceKeys.ArgumentsKey());
            this.Returns = this.ReadChildList<CodeGen.Pages.VariableDeclaration>(c, Core2.ResourceKeys.ReturnsKey());
            this.Variables = this.ReadChildList<CodeGen.Pages.VariableDeclaration>(c, Core2.ResourceKeys.VariablesKey());
            this.Exceptions = this.ReadChildList<CodeGen.Pages.VariableDeclaration>(c, Core2.ResourceKeys.ExceptionsKey());

        }
        /// <summary>
        /// 将数据载入Xml节点
        /// </summary>
        /// <param name="c">引用数据接口</param>
        public override void OnLoad(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            //载入数据接口
            base.OnLoad(c);
            // Performs the same reads as LoadRange after base.OnLoad. When a field is added, this
            // method, LoadRange and OnSave must all gain the same key so that data still
            // round-trips.
            this.SetAlias(c.GetStringValue(Core2.ResourceKeys.AliasKey()));
            this.SetRemark(c.GetStringValue(Core2.ResourceKeys.RemarkKey()));
            this.SetCategory(c.GetStringValue(Core2.ResourceKeys.CategoryKey()));
            this.SetBody(c.GetStringValue(Core2.ResourceKeys.BodyKey()));
            this.SetSignature(c.GetStringValue(Core2.ResourceKeys.SignatureKey()));
            this.SetModifier(c.GetStringValue(Core2.ResourceKeys.ModifierKey()));
            this.SetAccess(c.GetStringValue(Core2.ResourceKeys.AccessKey()));
            this.SetReturnType(c.GetStringValue(Core2.ResourceKeys.ReturnTypeKey()));
            this.SetKind(c.GetIntValue(Core2.ResourceKeys.KindKey()));
            this.SetMode(c.GetIntValue(Core2.ResourceKeys.ModeKey()));
            this.SetArity(c.GetIntValue(Core2.ResourceKeys.ArityKey()));
            this.SetPrologue(c.GetStringValue(Core2.ResourceKeys.PrologueKey()));
            this.SetMultiplicity(c.GetIntValue(Core2.ResourceKeys.MultiplicityKey()));
            this.SetTerminator(c.GetStringValue(Core2.ResourceKeys.TerminatorKey()));
            this.SetScope(c.GetStringValue(Core2.ResourceKeys.ScopeKey()));
            this.SetSuffix(c.GetStringValue(Core2.ResourceKeys.SuffixKey()));
            this.SetEpilogue(c.GetStringValue(Core2.ResourceKeys.EpilogueKey()));
            this.Arguments = this.ReadChildList<CodeGen.Pages.VariableDeclaration>(c, Core2.ResourceKeys.ArgumentsKey());
            this.Returns = this.ReadChildList<CodeGen.Pages.VariableDeclaration>(c, Core2.ResourceKeys.ReturnsKey());
            this.Variables = this.ReadChildList<CodeGen.Pages.VariableDeclaration>(c, Core2.ResourceKeys.VariablesKey());
            this.Exceptions = this.ReadChildList<CodeGen.Pages.VariableDeclaration>(c, Core2.ResourceKeys.ExceptionsKey());
        }
        /// <summary>
        /// 将数据写入数据接口
        /// </summary>
        /// <param name="c">数据写入接口</param>
        internal override void OnSave(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            //保存父类数据
            base.OnSave(c);
            // Every scalar is written under the same key the load methods read, so saving and then
            // loading gives back the same values.
            c.SetValue(Core2.ResourceKeys.KindKey(), this.GetKind());
            c.SetValue(Core2.ResourceKeys.ModeKey(), this.GetMode());
            c.SetValue(Core2.ResourceKeys.AliasKey(), this.GetAlias());
            c.SetValue(Core2.ResourceKeys.RemarkKey(), this.GetRemark());
            c.SetValue(Core2.ResourceKeys.CategoryKey(), this.GetCategory());
            c.SetValue(Core2.ResourceKeys.BodyKey(), this.GetBody());
            c.SetValue(Core2.ResourceKeys.SignatureKey(), this.GetSignature());
            c.SetValue(Core2.ResourceKeys.ModifierKey(), this.GetModifier());
            c.SetValue(Core2.ResourceKeys.AccessKey(), this.GetAccess());
            c.SetValue(Core2.ResourceKeys.ReturnTypeKey(), this.GetReturnType());
            c.SetValue(Core2.ResourceKeys.ArityKey(), this.GetArity());
            c.SetValue(Core2.ResourceKeys.PrologueKey(), this.GetPrologue());
            c.SetValue(Core2.ResourceKeys.MultiplicityKey(), this.GetMultiplicity());
            c.SetValue(Core2.ResourceKeys.TerminatorKey(), this.GetTerminator());
            c.SetValue(Core2.ResourceKeys.ScopeKey(), this.GetScope());
            c.SetValue(Core2.ResourceKeys.SuffixKey(), this.GetSuffix());
            c.SetValue(Core2.ResourceKeys.EpilogueKey(), this.GetEpilogue());
            // Child lists are written with WriteChildList under the keys that ReadChildList uses
            // on load.
            this.WriteChildList(c, Core2.ResourceKeys.ArgumentsKey(), this.Arguments);
            this.WriteChildList(c, Core2.ResourceKeys.ReturnsKey(), this.Returns);
            this.WriteChildList(c, Core2.ResourceKeys.VariablesKey(), this.Variables);
            this.WriteChildList(c, Core2.ResourceKeys.ExceptionsKey(), this.Exceptions);
        }
        /// <summary>
        /// 生成存储过程脚本
        /// </summary>
        /// <param name="sDbName">数据库名称</param>
        /// <param name="ExistCommonField">是否存在公共字段？</param>
        /// <param name="sSaveFieldStr">字段存储XML文件</param>
        internal virtual void WriteProcedure(string sDbName, bool ExistCommonField, string sSaveFieldStr, QuanoTec.Sys.GenCode.LanguageWriter scriptWriter, Nodes.ItemCatalog versionInfo, App.Export.WriteOptions outputPar)
        {
            // Both namespaces are registered before any text is written, whichever branches
            // follow.
            scriptWriter.RegisterNameSpace(outputPar.CreateTertiaryNameSpace(Core2.ResourceKeys.DeclarationType()));
            scriptWriter.RegisterNameSpace(outputPar.CreatePrimaryNameSpace(Core2.ResourceKeys.TargetName()));
            //主键定位条件
            if (Exceptions != null && Exceptions.Count > 0)
            {
                // The Exceptions items are named by sSaveFieldStr and written with mode 0 and
                // empty text, so WriteItems always uses its default statement for them.
                scriptWriter.WriteLine();
                this.WriteItems(scriptWriter, versionInfo, outputPar, Exceptions, sSaveFieldStr, 0, Core2.ResourceKeys.EmptyText(), false, ExistCommonField);
            }
            // Name of the body variable. For sDbName "Orders" it is the BodyKey text followed by
            // "Orders". The same name is reused by the mode-1 re-assignment and as the first
            // argument of the call.
            string sf = string.Concat(Core2.ResourceKeys.BodyKey(), sDbName);
            scriptWriter.WriteLine();
            // Declares the body variable as a string. The value after the separator depends on
            // whether Exceptions has items.
            scriptWriter.WriteTypedDeclaration(sf, Core2.ResourceKeys.StringTypeName());
            scriptWriter.WriteTypeSeparator();
            if (Exceptions != null && Exceptions.Count > 0)
            {
                // The body must not be null here. The two replacements run in order, so the second
                // one also sees text produced by the first.
                string newMarker = this.GetBody().Replace(Core2.ResourceKeys.FirstSearchText(), Core2.ResourceKeys.FirstReplaceText()).Replace(Core2.ResourceKeys.SecondSearchText(), Core2.ResourceKeys.SecondReplaceText());
                // The rewritten body is passed with its ParamInfo flag set to true and
                // sSaveFieldStr without it, then the whole is formatted against KeyedBodyTarget.
                scriptWriter.WriteQualifiedAccess(Core2.ResourceKeys.KeyedBodyFormat(), new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(newMarker, true), new DataAccess2.ParamInfo(sSaveFieldStr) }, Core2.ResourceKeys.KeyedBodyTarget(), true);
            }
            else
            {
                // With no Exceptions, the body is emitted as a quoted literal and closed with a
                // semicolon.
                scriptWriter.WriteQuote();
                scriptWriter.WriteString(this.GetBody());
                scriptWriter.WriteQuote();
                scriptWriter.WriteSemicolon();
            }
            if (this.GetMode() == 1)
            {
                // With mode 1 the line written is sf, a type separator, a quoted EmptyText,
                // optionally JoinText plus ExtraOptionText, then JoinText, sf and a semicolon.
                scriptWriter.WriteLine();
                scriptWriter.WriteString(sf);
                scriptWriter.WriteTypeSeparator();
                scriptWriter.WriteQuote();
                scriptWriter.WriteString(Core2.ResourceKeys.EmptyText());
                scriptWriter.WriteQuote();
                // The extra part is added only when the ExtraOptionKey value in outputPar.Extra is
                // exactly 1. Any other value leaves it out.
                if (outputPar.Extra.GetIntValue(Core2.ResourceKeys.ExtraOptionKey()) == 1)
                {
                    scriptWriter.WriteString(Core2.ResourceKeys.JoinText());
                    scriptWriter.WriteString(Core2.ResourceKeys.ExtraOptionText());
                }
                scriptWriter.WriteString(Core2.ResourceKeys.JoinText());
                scriptWriter.WriteString(sf);
                scriptWriter.WriteSemicolon();
            }
            // The input variable is InputPrefix followed by sDbName. Arguments are written under
            // it with arity as mode and prologue as initial text.
            string inputName = string.Concat(Core2.ResourceKeys.InputPrefix(), sDbName);
            this.WriteItems(scriptWriter, versionInfo, outputPar, this.Arguments, inputName, this.GetArity(), this.GetPrologue(), false, ExistCommonField);
            // Name of the command variable. Both branches declare it after the WriteHeader hook,
            // so a subclass header always comes before it.
            string __singleInputClassName = string.Concat(Core2.ResourceKeys.CommandPrefix(), sDbName);
            // Only the stored value is upper-cased, so BatchTypeName has to match in its
            // upper-case form for the batch path to be taken.
            if (this.GetReturnType().ToUpper() == Core2.ResourceKeys.BatchTypeName())
            {
                // Batch path: the Returns items are written under ReturnsKey plus sDbName, with
                // multiplicity and terminator, before the header hook runs.
                string __multiInputClassName = string.Concat(Core2.ResourceKeys.ReturnsKey(), sDbName);
                this.WriteItems(scriptWriter, versionInfo, outputPar, this.Returns, __multiInputClassName, this.GetMultiplicity(), this.GetTerminator(), false, ExistCommonField);
                this.WriteHeader(scriptWriter, versionInfo, outputPar);
                scriptWriter.WriteLine();
                scriptWriter.WriteTypedDeclaration(__singleInputClassName, Core2.ResourceKeys.DeclarationType());
                scriptWriter.WriteTypeSeparator();
                string printInputFormat = Core2.ResourceKeys.BatchCallFormat();
                // An alias equal to AlternateAlias swaps in the alternate batch format. The three
                // arguments stay the same.
                if (this.GetAlias() == Core2.ResourceKeys.AlternateAlias())
                {
                    printInputFormat = Core2.ResourceKeys.AlternateBatchCallFormat();
                }
                // The batch call receives the body variable, the input variable and the return
                // items variable, in that order.
                scriptWriter.WriteQualifiedAccess(printInputFormat, new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(sf), new DataAccess2.ParamInfo(inputName), new DataAccess2.ParamInfo(__multiInputClassName) }, Core2.ResourceKeys.TargetName(), true);
            }
            else
            {
                // Single path: no return items are written, and the call receives only the body
                // and input variables.
                this.WriteHeader(scriptWriter, versionInfo, outputPar);
                scriptWriter.WriteLine();
                scriptWriter.WriteTypedDeclaration(__singleInputClassName, Core2.ResourceKeys.DeclarationType());
                scriptWriter.WriteTypeSeparator();
                scriptWriter.WriteQualifiedAccess(Core2.ResourceKeys.SingleCallFormat(), new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(sf), new DataAccess2.ParamInfo(inputName) }, Core2.ResourceKeys.TargetName(), true);
            }
            // Output items are written with the q flag set to true, after the call. A second call
            // line then links the command variable to them.
            if (this.Variables.Count > 0)
            {
                string __multiOutputClassName = string.Concat(Core2.ResourceKeys.VariablesKey(), sDbName);
                this.WriteItems(scriptWriter, versionInfo, outputPar, Variables, __multiOutputClassName, 0, Core2.ResourceKeys.EmptyText(), true, ExistCommonField);
                scriptWriter.WriteLine();
                scriptWriter.WriteQualifiedAccess(Core2.ResourceKeys.MultiOutputCallFormat(), new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(__singleInputClassName), new DataAccess2.ParamInfo(__multiOutputClassName) }, Core2.ResourceKeys.TargetName(), true);
            }
            // Output variable name, OutputPrefix followed by sDbName. The flag records whether it
            // has already been declared, and WriteNested may set it through ref.
            string __singleOutputClassName = string.Concat(Core2.ResourceKeys.OutputPrefix(), sDbName);
            bool __hasWriteName = false;
            this.WriteNested(sDbName, ExistCommonField, __singleOutputClassName, __singleInputClassName, ref __hasWriteName, scriptWriter, versionInfo, outputPar);
            
            // For FullScope, all four blocks below run in order: declaration and epilogue, the
            // extends assignment, the finally opening, then the output call and WriteLineStart.
            // PartialScope runs only the extends block. Any other scope runs only the output-call
            // block.
            if (this.GetScope() == Core2.ResourceKeys.FullScope())
            {
                // Declares the output variable once, initialized with OutputInitText, so the later
                // blocks assign to it instead of declaring it again.
                if (!__hasWriteName)
                {
                    scriptWriter.WriteLine();
                    scriptWriter.WriteTypedDeclaration(__singleOutputClassName, Core2.ResourceKeys.OutputTypeName());
                    scriptWriter.WriteTypeSeparator();
                    scriptWriter.WriteString(Core2.ResourceKeys.OutputInitText());
                    __hasWriteName = true;
                }
                // The epilogue follows a comment-line marker and ends with a semicolon break.
                scriptWriter.WriteLine();
                scriptWriter.WriteCommentLine();
                scriptWriter.WriteString(this.GetEpilogue());
                scriptWriter.WriteSemicolonBreak();
                scriptWriter.WriteLine();
            }
            if (this.GetScope() == Core2.ResourceKeys.FullScope() || this.GetScope() == Core2.ResourceKeys.PartialScope())
            {
                scriptWriter.WriteLine();
                // Assigns to the output variable if it already exists, otherwise declares it in
                // the same statement. Under PartialScope this depends only on what WriteNested
                // reported.
                if (__hasWriteName)
                {
                    scriptWriter.WriteString(__singleOutputClassName);
                }
                else
                {
                    scriptWriter.WriteTypedDeclaration(__singleOutputClassName, Core2.ResourceKeys.OutputTypeName());
                }
                scriptWriter.WriteTypeSeparator();
                // The output namespace is registered only when this block runs, just before
                // TargetName is written.
                scriptWriter.RegisterNameSpace(outputPar.CreateTertiaryNameSpace(Core2.ResourceKeys.OutputNameSpaceKey()));
                scriptWriter.WriteString(Core2.ResourceKeys.TargetName());
                scriptWriter.WriteEndSeparator();
                scriptWriter.WriteString(Core2.ResourceKeys.ExtendsName());
                scriptWriter.WriteExtendsStart();
                // Inside the extends call, the command variable, suffix and footer text are each
                // followed by ArgumentSeparator.
                scriptWriter.WriteString(__singleInputClassName);
                scriptWriter.WriteString(Core2.ResourceKeys.ArgumentSeparator());
                scriptWriter.WriteString(this.GetSuffix());
                scriptWriter.WriteString(Core2.ResourceKeys.ArgumentSeparator());
                // Anything WriteFooter writes lands inside the extends argument list, before
                // WriteExtendsEnd closes it.
                this.WriteFooter(scriptWriter, versionInfo, outputPar);
                scriptWriter.WriteExtendsEnd();
                scriptWriter.WriteSemicolon();
            }
            if (this.GetScope() == Core2.ResourceKeys.FullScope())
            {
                // FullScope only: opens a finally section, which is later matched by the
                // WriteLineStart call at the end.
                scriptWriter.WriteFinallyOpen();
                scriptWriter.WriteNewLineEnd();
            }
            // Runs for FullScope and for every scope other than PartialScope.
            if (this.GetScope() != Core2.ResourceKeys.PartialScope())
            {
                scriptWriter.WriteLine();
                if (__hasWriteName)
                {
                    scriptWriter.WriteString(__singleOutputClassName);
                }
                else
                {
                    scriptWriter.WriteTypedDeclaration(__singleOutputClassName, Core2.ResourceKeys.OutputTypeName());
                }
                scriptWriter.WriteTypeSeparator();
                // The output call takes only the command variable as its argument.
                scriptWriter.WriteQualifiedAccess(Core2.ResourceKeys.OutputCallFormat(), new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(__singleInputClassName) }, Core2.ResourceKeys.TargetName(), true);
            }
            if (this.GetScope() == Core2.ResourceKeys.FullScope())
            {
                scriptWriter.WriteLineStart();
            }
        }
        /// <summary>
        /// 生成输出文件
        /// </summary>
        /// <param name="writer">写入文件</param>
        internal virtual void WriteFooter(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog versionInfo, App.Export.WriteOptions outputPar)
        {
        }
        /// <summary>
        /// 生成数据类型文件
        /// </summary>
        /// <param name="writer">写入文件</param>
        internal virtual void WriteHeader(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog versionInfo, App.Export.WriteOptions outputPar)
        {
        }
        /// <summary>
        /// 生成输出文件
        /// </summary>
        /// <param name="dbName">表名称</param>
        /// <param name="outputClassName">输出公共类</param>
        /// <param name="inputClassName">输入公共类</param>
        internal virtual void WriteNested(string dbName, bool existCommonField, string outputClassName, string inputClassName, ref bool hasWriteName, QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog versionInfo, App.Export.WriteOptions outputPar)
        {
        }
        /// <summary>
        /// 生成参数Function
        /// </summary>
        /// <param name="c">脚本输出流</param>
        /// <param name="e">版本</param>
        /// <param name="i">项目生成配置参数</param>
        /// <param name="l">参数列表</param>
        /// <param name="n">变量名称</param>
        protected void WriteEntries(QuanoTec.Sys.GenCode.LanguageWriter c, Nodes.ItemCatalog e, App.Export.WriteOptions i, List<CodeGen.Pages.VariableDeclaration> l, string n, int o, string p, bool q, bool s)
        {
            // Same layout as WriteItems, with two differences. When o is not 2, the variable gets
            // an explicit assignment of DefaultValueText. Each item is also written through
            // WriteItemBody with no ItemPrefix.
            c.WriteLine();
            // Only o equal to 2 uses p as the initial value. Every other number uses
            // DefaultValueText.
            if (o == 2)
            {
                c.WriteTypedDeclaration(n, Core2.ResourceKeys.DeclarationType());
                c.WriteAssignmentOperator();
                c.WriteString(p);
                c.WriteSemicolon();
            }
            else
            {
                c.WriteTypedDeclaration(n, Core2.ResourceKeys.DeclarationType());
                c.WriteAssignmentOperator();
                c.WriteString(Core2.ResourceKeys.DefaultValueText());
                c.WriteSemicolon();
            }
            // Each item goes on its own line as the variable name, AlternateSeparator, then the
            // item body built from the item's own name and empty text.
            foreach (CodeGen.Pages.VariableDeclaration pci in l)
            {
                c.WriteLine();
                c.WriteString(n);
                c.WriteAlternateSeparator();
                pci.WriteItemBody(c, e, i, pci.GetName(), Core2.ResourceKeys.EmptyText());
            }
        }
        /// <summary>
        /// 生成参数Function
        /// </summary>
        /// <param name="c">脚本输出流</param>
        /// <param name="e">版本</param>
        /// <param name="i">项目生成配置参数</param>
        /// <param name="l">参数列表</param>
        /// <param name="n">变量名称</param>
        protected void WriteItems(QuanoTec.Sys.GenCode.LanguageWriter c, Nodes.ItemCatalog e, App.Export.WriteOptions i, List<CodeGen.Pages.VariableDeclaration> l, string n, int o, string p, bool q, bool s)
        {
            // Every list that WriteProcedure emits goes through here. The list must not be null,
            // because foreach over a null list throws. An empty list writes only the declaration.
            c.WriteLine();
            // Only o equal to 2 initializes with p. For example, arity 2 with a prologue writes
            // the declaration, the assignment operator, the prologue and a semicolon. Any other
            // value, including 0 from ApplyDefaults, uses WriteTypedStatement with two null
            // arguments.
            if (o == 2)
            {
                c.WriteTypedDeclaration(n, Core2.ResourceKeys.DeclarationType());
                c.WriteAssignmentOperator();
                c.WriteString(p);
                c.WriteSemicolon();
            }
            else
            {
                c.WriteTypedStatement(n, Core2.ResourceKeys.DeclarationType(), null, null);
            }

            foreach (CodeGen.Pages.VariableDeclaration pci in l)
            {
                c.WriteLine();
                c.WriteString(n);
                c.WriteAlternateSeparator();
                // Each item line is the variable name, AlternateSeparator and ItemPrefix, then the
                // named item that the declaration writes itself.
                c.WriteString(Core2.ResourceKeys.ItemPrefix());
                pci.WriteNamedItem(c, e, i, pci.GetName(), Core2.ResourceKeys.EmptyText());
            }
        }
        /// <summary>
        /// 生成Xml节点
        /// </summary>
        /// <param name="xmlr">返回处理类</param>
        /// <param name="sSdcl">程序名称</param>
        /// <param name="sSjykCom">数据源定义</param>
        /// <param name="htbParSign">输入参数声明</param>
        /// <param name="submitParaSign">输出参数声明</param>
        protected void PopulateHash(com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg xmlr, string sSdcl, string sSjykCom, com.jalvanix.ixritec.appcom.common.framework.ZmHash htbParSign, com.jalvanix.ixritec.appcom.common.framework.ZmHash submitParaSign, com.jalvanix.ixritec.appcom.common.framework.ZmHash htbDefaults, com.jalvanix.ixritec.appcom.common.framework.ZmHash htbKeyDesc)
        {
            // Builds one hash holding the program name, data source, input and output parameter
            // hashes, defaults and key descriptions, each under its own resource key. The hash is
            // then stored in xmlr under CommandPrefix.
            com.jalvanix.ixritec.appcom.common.framework.ZmHash q = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            q.Add(Core2.ResourceKeys.ReturnTypeKey(), sSdcl);
            q.Add(Core2.ResourceKeys.BodyKey(), sSjykCom);
            q.Add(Core2.ResourceKeys.InputPrefix(), htbParSign);
            q.Add(Core2.ResourceKeys.OutputParamsKey(), submitParaSign);
            q.Add(Core2.ResourceKeys.DefaultsKey(), htbDefaults);
            q.Add(Core2.ResourceKeys.KeyDescriptionKey(), htbKeyDesc);
            xmlr.Set(Core2.ResourceKeys.CommandPrefix(), q);
        }
        /// <summary>
        /// 获取类型名称
        /// </summary>
        internal override string Kind
        {
        get
        {
            // Returns the same type name for every instance, whatever its state.
            return Core2.ResourceKeys.DefaultTypeName();
        }
        }
        /// <summary>
        /// 设置默认数据
        /// </summary>
        internal override void ApplyDefaults(App.Export.TypeRegistry sdf)
        {
            // Base defaults are applied first, then these values override them. Fields not set
            // here keep whatever they held before.
            base.ApplyDefaults(sdf);
            this.SetReturnType(Core2.ResourceKeys.DefaultReturnType());
            // Mode 0 together with arity and multiplicity 0 means a fresh instance skips the body
            // re-assignment and uses the default statement for input and return items.
            this.SetMode(0);
            this.SetAlias(Core2.ResourceKeys.DefaultFlag());
            this.SetArity(0);
            this.SetMultiplicity(0);

        }
        /// <summary>
        /// 新建参数子类型
        /// </summary>
        /// <param name="sPar">方法输入参数</param>
        /// <param name="sDesc">方法说明</param>
        /// <param name="sDefault">方法默认值</param>
        internal CodeGen.Pages.VariableDeclaration AddArgument(string sPar, string sDesc, string sDefault)
        {
            // Builds a declaration with DefaultFlag modifier and empty default value and scope,
            // then takes its name from sPar. The description is stored in Kind and the default in
            // Text.
            CodeGen.Pages.VariableDeclaration pci = new CodeGen.Pages.VariableDeclaration();
            pci.SetModifier(Core2.ResourceKeys.DefaultFlag());
            pci.SetDefaultValue(Core2.ResourceKeys.EmptyText());
            pci.ScopeName = Core2.ResourceKeys.EmptyText();
            pci.SetName(sPar);
            pci.Kind = sDesc;
            pci.Text = sDefault;
            // The item is appended to Arguments and also returned, so the caller can adjust it
            // further. A later load replaces the whole list.
            this.Arguments.Add(pci);
            return pci;
        }
        #endregion

        #region 成员变量声明
        /// <summary>
        /// The four lists start empty, so WriteProcedure can run on a new instance. LoadRange and
        /// OnLoad replace them with the loaded lists.
        /// </summary>
        public List<CodeGen.Pages.VariableDeclaration> Arguments = new List<CodeGen.Pages.VariableDeclaration>();
        public List<CodeGen.Pages.VariableDeclaration> Returns = new List<CodeGen.Pages.VariableDeclaration>();
        public List<CodeGen.Pages.VariableDeclaration> Variables = new List<CodeGen.Pages.VariableDeclaration>();
        public List<CodeGen.Pages.VariableDeclaration> Exceptions = new List<CodeGen.Pages.VariableDeclaration>();
        #endregion
    }
}
