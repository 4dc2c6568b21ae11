/*
 * Models syntax-tree nodes for a code generator. Each node loads its fields from an IGetData
 * key-value container, saves them to an ISetData container, and writes source text through a
 * LanguageWriter. Three abstract bases handle the shared steps: loading and saving, filling
 * defaults, and a GenerateBody template that prepares strings and then calls a virtual hook. The
 * concrete node classes override only their default name, their Kind and that hook, and most hooks
 * choose a JavaScript or non-JavaScript form from writer.Language. The model classes at the end
 * only move plain fields, nullable fields and lists of KeyValueEntry in and out of the same
 * containers.
 */
using System;
using System.Collections.Generic;
using CodeGen.Pages;
using Nodes;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;

namespace ActionModels
{
    /// <summary>
    /// 自动生成代码的基类,属性.cls
    /// </summary>
    internal abstract class BinaryNodeBase : LineEndWriter
    {
        // 自动生成代码

        private string label;

        /// <summary>
        /// The two operand nodes. They start as null and are filled by OnLoadTail or the setters.
        /// </summary>
        private NodeBase left;
        private NodeBase right;

        /// <summary>
        /// The accessors read and write the fields directly, with no checks, so a null child can be
        /// stored and later passed to RenderAlternate.
        /// </summary>
        public NodeBase GetLeft()
        {
            return this.left;
        }

        public void SetLeft(NodeBase value)
        {
            this.left = value;
        }

        public NodeBase GetRight()
        {
            return this.right;
        }

        public void SetRight(NodeBase value)
        {
            this.right = value;
        }

        public string GetLabel()
        {
            return this.label;
        }

        public void SetLabel(string value)
        {
            this.label = value;
        }

        /// <summary>
        /// 负责获取数据
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            // The base loads its own fields first, and the children are read after it.
            base.OnLoadTail(data);
            // The right child is stored under avjq and the left under bulc. OnSaveTail writes the
            // same two keys, so the pairs must stay matched in both methods, or a saved node
            // reloads with its operands swapped or missing.
            this.SetRight(this.ReadNode(data, Core2.ResourceKeys.avjq()));
            this.SetLeft(this.ReadNode(data, Core2.ResourceKeys.bulc()));
        }
        /// <summary>
        /// 负责设置数据
        /// </summary>
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);
            this.WriteNode(data, Core2.ResourceKeys.avjq(), this.GetRight());
            this.WriteNode(data, Core2.ResourceKeys.bulc(), this.GetLeft());
        }

        /// <summary>
        /// 负责获取数据
        /// </summary>
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
            // The label is not kept at the top level. It is inside a child container under aifd,
            // with the key ajwg, and OnSaveExtension builds the same nesting.
            com.jalvanix.ixritec.appcom.common.framework.IGetData extension = data.GetIGetDataValue(Core2.ResourceKeys.aifd());
            this.SetLabel(extension.GetStringValue(Core2.ResourceKeys.ajwg()));
        }
        /// <summary>
        /// 负责设置数据
        /// </summary>
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
            // A new child container is made from data, the label is written into it, and only then
            // is it attached under aifd.
            com.jalvanix.ixritec.appcom.common.framework.ISetData extension = data.CreateISetData();
            extension.SetValue(Core2.ResourceKeys.ajwg(), this.GetLabel());
            data.SetISetDataValue(Core2.ResourceKeys.aifd(), extension);
        }



        /// <summary>
        /// 代码生成
        /// </summary>
        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {

            // Both operands are rendered before the label is looked up. WriteStatement takes
            // rightText before leftText, so overrides must read the parameters by position in that
            // order and not assume left comes first.
            string leftText = this.RenderAlternate(this.GetLeft(), writer, catalog, options);
            string rightText = this.RenderAlternate(this.GetRight(), writer, catalog, options);
            string labelText = this.LookupText(this.GetLabel(), catalog, options);
            this.WriteStatement(rightText, leftText, labelText, writer, catalog, options);

            // The catalog's WriteNode runs after the hook for every binary node, even when the
            // hook wrote nothing.
            catalog.WriteNode(this, writer, catalog, options);
            return;
        }
        /// <summary>
        /// 这个类型的代码生成
        /// </summary>
        internal virtual void WriteStatement(string rightText, string leftText, string labelText, QuanoTec.Sys.GenCode.LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            // The base hook writes nothing. A subclass that does not override it produces only
            // what catalog.WriteNode adds.
            return;
        }

        /// <summary>
        /// 解析XML内容
        /// </summary>
        internal override void ApplyDefaults(TypeRegistry registry)
        {
            // No defaults are set for the operands or the label, so they stay null until a load or
            // a setter fills them.
            base.ApplyDefaults(registry);
        }
    }
}

namespace AndroidWriting
{
    /// <summary>
    /// 自动生成代码，指令.cls
    /// </summary>
    internal class VarDeclarationNode : ActionModels.BinaryNodeBase
    {

        /// <summary>
        /// 类名代码
        /// </summary>
        internal override string Kind
        {
        get
        {
            // Kind returns a fixed resource key that identifies this node type.
            return Core2.ResourceKeys.aqid();
        }
        }
        /// <summary>
        /// 这个类型的代码生成
        /// </summary>
        internal override void WriteStatement(string rightText, string leftText, string labelText, QuanoTec.Sys.GenCode.LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            // A new line is started first, so each declaration begins on its own line.
            writer.WriteLine();
            // Both branches write the same order: label, then left, then right. Only the three
            // joining strings differ: ajzs, bvxx and aiyq for JavaScript, and awko, aixa and aums
            // otherwise.
            if (writer.Language == DallaRen.LanguageType.JavaScript)
            {
                writer.WriteString(labelText + Core2.ResourceKeys.ajzs() + leftText + Core2.ResourceKeys.bvxx() + rightText + Core2.ResourceKeys.aiyq());
                return;
            }
            writer.WriteString(labelText + Core2.ResourceKeys.awko() + leftText + Core2.ResourceKeys.aixa() + rightText + Core2.ResourceKeys.aums());
            return;
        }
    }
    /// <summary>
    /// 自动生成代码，指令.cls
    /// </summary>
    internal class LetDeclarationNode : ActionModels.BinaryNodeBase
    {

        /// <summary>
        /// 类名代码
        /// </summary>
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.bcxe();
        }
        }
        /// <summary>
        /// 这个类型的代码生成
        /// </summary>
        internal override void WriteStatement(string rightText, string leftText, string labelText, QuanoTec.Sys.GenCode.LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            writer.WriteLine();
            if (writer.Language == DallaRen.LanguageType.JavaScript)
            {
                // This JavaScript branch is the same as VarDeclarationNode's.
                writer.WriteString(labelText + Core2.ResourceKeys.ajzs() + leftText + Core2.ResourceKeys.bvxx() + rightText + Core2.ResourceKeys.aiyq());
                return;
            }
            // This line differs from VarDeclarationNode's only in the first separator, bvxy
            // instead of awko.
            writer.WriteString(labelText + Core2.ResourceKeys.bvxy() + leftText + Core2.ResourceKeys.aixa() + rightText + Core2.ResourceKeys.aums());
            return;
        }
    }
}

namespace ActionModels
{
    /// <summary>
    /// 自动生成代码的基类,语句.cls
    /// </summary>
    internal abstract class NamedCallNodeBase : LineEndWriter
    {
        // 自动生成代码

        private string name;
        /// <summary>
        /// The argument text. It is loaded from the nested aifd container, like BinaryNodeBase's
        /// label.
        /// </summary>
        private string argument;

        /// <summary>
        /// These are plain field accessors with no checks. Name may still be overwritten by
        /// ApplyDefaults or by the empty-name fallback in OnLoadExtension.
        /// </summary>
        public string GetName()
        {
            return this.name;
        }

        public void SetName(string value)
        {
            this.name = value;
        }

        public string GetArgument()
        {
            return this.argument;
        }

        public void SetArgument(string value)
        {
            this.argument = value;
        }

        /// <summary>
        /// 负责获取数据
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
        }
        /// <summary>
        /// 负责设置数据
        /// </summary>
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);
        }
        /// <summary>
        /// 负责获取数据
        /// </summary>
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
            // The name is read from the top-level key bukz. A missing or empty value falls back to
            // the virtual GetDefaultName. For example, a stored "" on a FunctionCallNode becomes
            // the akle key.
            this.SetName(data.GetStringValue(Core2.ResourceKeys.bukz()));
            if (string.IsNullOrEmpty(this.GetName()))
            {
                //第一步获取默认值，第二步调用方法赋值
                this.SetName(this.GetDefaultName());
            }
            // The argument comes from the child container under aifd, under the key ajwg.
            // OnSaveExtension writes the same path.
            com.jalvanix.ixritec.appcom.common.framework.IGetData extension = data.GetIGetDataValue(Core2.ResourceKeys.aifd());
            this.SetArgument(extension.GetStringValue(Core2.ResourceKeys.ajwg()));
        }
        /// <summary>
        /// 负责设置数据
        /// </summary>
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
            // The name is saved at the top level and the argument inside a new aifd child
            // container, matching the paths used when loading.
            data.SetValue(Core2.ResourceKeys.bukz(), this.GetName());
            com.jalvanix.ixritec.appcom.common.framework.ISetData extension = data.CreateISetData();
            extension.SetValue(Core2.ResourceKeys.ajwg(), this.GetArgument());
            data.SetISetDataValue(Core2.ResourceKeys.aifd(), extension);
        }
        /// <summary>
        /// 代码生成
        /// </summary>
        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            // Only the argument is passed through LookupText. The name goes to WriteCall
            // unchanged.
            string argumentText = this.LookupText(this.GetArgument(), catalog, options);

            this.WriteCall(this.GetName(), argumentText, writer, catalog, options);
            // As in BinaryNodeBase, the catalog writes the node after the hook has run.
            catalog.WriteNode(this, writer, catalog, options);
            return;
        }

        /// <summary>
        /// 这个类型的代码生成
        /// </summary>
        internal virtual void WriteCall(string callName, string argumentText, QuanoTec.Sys.GenCode.LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            // The base hook writes nothing. Subclasses supply the call text.
            return;
        }
        /// <summary>
        /// 解析XML内容
        /// </summary>
        internal override void ApplyDefaults(TypeRegistry registry)
        {
            // Any name set earlier is replaced by the default. Because GetDefaultName is virtual,
            // the subclass's value is the one used.
            this.SetName(this.GetDefaultName());
            base.ApplyDefaults(registry);
        }

        /// <summary>
        /// 类型语义的默认值，用来方便在语法节点编辑语句。
        /// </summary>
        internal virtual string GetDefaultName()
        {
            // This default applies only to subclasses that do not override this method.
            return Core2.ResourceKeys.ahpr();
        }

    }
}

namespace AndroidWriting
{
    /// <summary>
    /// 自动生成代码，运算.cls
    /// </summary>
    internal class FunctionCallNode : ActionModels.NamedCallNodeBase
    {

        /// <summary>
        /// 类型语义的默认值，用来方便在语法节点编辑语句。
        /// </summary>
        internal override string GetDefaultName()
        {
            // This default is also what OnLoadExtension uses when the stored name is empty.
            return Core2.ResourceKeys.akle();
        }
        /// <summary>
        /// 类名代码
        /// </summary>
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.bcxg();
        }
        }
        /// <summary>
        /// 这个类型的代码生成
        /// </summary>
        internal override void WriteCall(string callName, string argumentText, QuanoTec.Sys.GenCode.LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            // WriteLine runs before either branch. Both branches write the argument, a separator,
            // the call name and apjl; only the separator depends on the language, bvxz for
            // JavaScript and bvya otherwise.
            writer.WriteLine();
            if (writer.Language == DallaRen.LanguageType.JavaScript)
            {
                writer.WriteString(argumentText + Core2.ResourceKeys.bvxz() + callName + Core2.ResourceKeys.apjl());
                return;
            }
            writer.WriteString(argumentText + Core2.ResourceKeys.bvya() + callName + Core2.ResourceKeys.apjl());
            return;
        }
    }
    /// <summary>
    /// 自动生成代码，赋值.cls
    /// </summary>
    internal class ObjectCreateNode : ActionModels.NamedCallNodeBase
    {

        /// <summary>
        /// 类型语义的默认值，用来方便在语法节点编辑语句。
        /// </summary>
        internal override string GetDefaultName()
        {
            return Core2.ResourceKeys.bcvg();
        }
        /// <summary>
        /// 类名代码
        /// </summary>
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.bcvf();
        }
        }
        /// <summary>
        /// 这个类型的代码生成
        /// </summary>
        internal override void WriteCall(string callName, string argumentText, QuanoTec.Sys.GenCode.LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            writer.WriteLine();
            if (writer.Language == DallaRen.LanguageType.JavaScript)
            {
                // For JavaScript, only the fixed ahpr string is written. The name and argument are
                // ignored on this path.
                writer.WriteString(Core2.ResourceKeys.ahpr());
                return;
            }
            // Other languages get the argument, the aige separator, the name and the closing awjs,
            // in that order.
            writer.WriteString(argumentText + Core2.ResourceKeys.aige() + callName + Core2.ResourceKeys.awjs());
            return;
        }
    }
}

namespace ActionModels
{
    /// <summary>
    /// 自动生成代码的基类,项.cls
    /// </summary>
    internal abstract class NamedTypeNodeBase : NodeBase
    {
        // 自动生成代码

        private string name;
        /// <summary>
        /// The type name. It is stored in the nested aifd container under ajwg and resolved through
        /// LookupText at generation time.
        /// </summary>
        private string typeName;

        public string GetName()
        {
            return this.name;
        }

        public void SetName(string value)
        {
            this.name = value;
        }

        public string GetTypeName()
        {
            return this.typeName;
        }

        public void SetTypeName(string value)
        {
            this.typeName = value;
        }

        /// <summary>
        /// 负责获取数据
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
        }
        /// <summary>
        /// 负责设置数据
        /// </summary>
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);
        }
        /// <summary>
        /// 负责获取数据
        /// </summary>
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
            // The same empty-name fallback as in NamedCallNodeBase, so a node with no stored name
            // takes its subclass default.
            this.SetName(data.GetStringValue(Core2.ResourceKeys.bukz()));
            if (string.IsNullOrEmpty(this.GetName()))
            {
                //第一步获取默认值，第二步调用方法赋值
                this.SetName(this.GetDefaultName());
            }
            com.jalvanix.ixritec.appcom.common.framework.IGetData extension = data.GetIGetDataValue(Core2.ResourceKeys.aifd());
            this.SetTypeName(extension.GetStringValue(Core2.ResourceKeys.ajwg()));
        }
        /// <summary>
        /// 负责设置数据
        /// </summary>
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
            data.SetValue(Core2.ResourceKeys.bukz(), this.GetName());
            com.jalvanix.ixritec.appcom.common.framework.ISetData extension = data.CreateISetData();
            extension.SetValue(Core2.ResourceKeys.ajwg(), this.GetTypeName());
            data.SetISetDataValue(Core2.ResourceKeys.aifd(), extension);
        }
        /// <summary>
        /// 代码生成
        /// </summary>
        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            // Unlike the other two bases, this GenerateBody does not start a line and does not
            // call catalog.WriteNode. The text is written exactly where the writer currently
            // stands.
            string typeText = this.LookupText(this.GetTypeName(), catalog, options);

            // The raw name becomes valueName, and the resolved type name becomes valueText.
            this.WriteValue(this.GetName(), typeText, writer, catalog, options);
            return;
        }

        /// <summary>
        /// 这个类型的代码生成
        /// </summary>
        internal virtual void WriteValue(string valueName, string valueText, QuanoTec.Sys.GenCode.LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            // The base hook writes nothing.
            return;
        }
        /// <summary>
        /// 解析XML内容
        /// </summary>
        internal override void ApplyDefaults(TypeRegistry registry)
        {
            // As in NamedCallNodeBase, the default replaces any name set earlier, before the base
            // defaults run.
            this.SetName(this.GetDefaultName());
            base.ApplyDefaults(registry);
        }

        /// <summary>
        /// 类型语义的默认值，用来方便在语法节点编辑语句。
        /// </summary>
        internal virtual string GetDefaultName()
        {
            return Core2.ResourceKeys.ahpr();
        }

    }
}

namespace AndroidWriting
{
    /// <summary>
    /// 自动生成代码，字符串字面量.cls
    /// </summary>
    internal class TypeCheckNode : ActionModels.NamedTypeNodeBase
    {

        /// <summary>
        /// 类型语义的默认值，用来方便在语法节点编辑语句。
        /// </summary>
        internal override string GetDefaultName()
        {
            // WriteValue compares the node's name against this value, so changing it also changes
            // which text form is chosen.
            return Core2.ResourceKeys.akle();
        }
        /// <summary>
        /// 类名代码
        /// </summary>
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.bbem();
        }
        }
        /// <summary>
        /// 这个类型的代码生成
        /// </summary>
        internal override void WriteValue(string valueName, string valueText, QuanoTec.Sys.GenCode.LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            // There are four outcomes. For JavaScript, a default name gives bvyb + type + aixb and
            // any other name gives bvyc + type + aixb. Otherwise, a default name gives type + bvyd
            // and any other name gives type + bvye.
            if (writer.Language == DallaRen.LanguageType.JavaScript)
            {
                // The comparison uses C# string ==, which is ordinal and case-sensitive. A name
                // that matches the default only when case is ignored takes the else branch.
                if (valueName == GetDefaultName())
                {
                    writer.WriteString(Core2.ResourceKeys.bvyb() + valueText + Core2.ResourceKeys.aixb());
                }
                else
                {
                    writer.WriteString(Core2.ResourceKeys.bvyc() + valueText + Core2.ResourceKeys.aixb());
                }
                return;
            }
            if (valueName == GetDefaultName())
            {
                writer.WriteString(valueText + Core2.ResourceKeys.bvyd());
            }
            else
            {
                writer.WriteString(valueText + Core2.ResourceKeys.bvye());
            }
            return;
        }
    }
    /// <summary>
    /// 自动生成代码，变量.cls
    /// </summary>
    internal class TypeCastNode : ActionModels.NamedTypeNodeBase
    {

        /// <summary>
        /// 类型语义的默认值，用来方便在语法节点编辑语句。
        /// </summary>
        internal override string GetDefaultName()
        {
            // TypeAssertNode returns the same akqu default.
            return Core2.ResourceKeys.akqu();
        }
        /// <summary>
        /// 类名代码
        /// </summary>
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.bcxf();
        }
        }
        /// <summary>
        /// 这个类型的代码生成
        /// </summary>
        internal override void WriteValue(string valueName, string valueText, QuanoTec.Sys.GenCode.LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            if (writer.Language == DallaRen.LanguageType.JavaScript)
            {
                // For JavaScript, the name is written exactly as stored after the type text and
                // the aige separator.
                writer.WriteString(valueText + Core2.ResourceKeys.aige() + valueName);
                return;
            }
            // For other languages, the name first goes through CaseConverter.UpperFirstLetter. The
            // separator aige is the same in both branches.
            writer.WriteString(valueText + Core2.ResourceKeys.aige() + Utilities.CaseConverter.UpperFirstLetter(valueName));
            return;
        }
    }
    /// <summary>
    /// 自动生成代码，数值字面量.cls
    /// </summary>
    internal class TypeAssertNode : ActionModels.NamedTypeNodeBase
    {

        /// <summary>
        /// 类型语义的默认值，用来方便在语法节点编辑语句。
        /// </summary>
        internal override string GetDefaultName()
        {
            // This default only fills an empty name. WriteValue's special case tests bvyg, not
            // this default.
            return Core2.ResourceKeys.akqu();
        }
        /// <summary>
        /// 类名代码
        /// </summary>
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.bcvl();
        }
        }
        /// <summary>
        /// 这个类型的代码生成
        /// </summary>
        internal override void WriteValue(string valueName, string valueText, QuanoTec.Sys.GenCode.LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            // For JavaScript, the name is ignored and the output is always the type text followed
            // by bvyf.
            if (writer.Language == DallaRen.LanguageType.JavaScript)
            {
                writer.WriteString(valueText + Core2.ResourceKeys.bvyf());
                return;
            }
            // When the name equals bvyg, a namespace built from ajbb through
            // options.CreateTertiaryNameSpace is registered on the writer before the wrapped text
            // is written. Any other name registers nothing.
            if (valueName == Core2.ResourceKeys.bvyg())
            {
                writer.RegisterNameSpace(options.CreateTertiaryNameSpace(Core2.ResourceKeys.ajbb()));
                writer.WriteString(Core2.ResourceKeys.bvyh() + valueText + Core2.ResourceKeys.aixb());
            }
            else
            {
                writer.WriteString(valueText + Core2.ResourceKeys.bvyi());
            }
            return;
        }
    }
}

namespace Nodes
{
    /// <summary>
    /// 自动生成代码的基类,XDB节点.cls
    /// </summary>
    internal class NullableFieldsModel : ModelBase2
    {
        // 自动生成代码

        private string text;
        /// <summary>
        /// A Nullable&lt;int&gt;, so "no value" can be held apart from zero. The text field can be
        /// null too.
        /// </summary>
        private System.Nullable<int> number;

        public string GetText()
        {
            return this.text;
        }

        public void SetText(string value)
        {
            this.text = value;
        }

        public System.Nullable<int> GetNumber()
        {
            return this.number;
        }

        public void SetNumber(System.Nullable<int> value)
        {
            this.number = value;
        }

        /// <summary>
        /// 负责获取数据
        /// </summary>
        internal override void ReadFields(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.ReadFields(data);
            // Both fields use the nullable getters, so a key with no value can be stored as null
            // instead of forcing a value.
            this.SetText(data.GetNullableStringValue(Core2.ResourceKeys.bobn()));
            this.SetNumber(data.GetNullableIntValue(Core2.ResourceKeys.bobo()));
        }
        /// <summary>
        /// 负责设置数据
        /// </summary>
        internal override void WriteFields(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.WriteFields(data);
            // Both fields are written through SetValueNotNull, under the same keys that ReadFields
            // uses.
            data.SetValueNotNull(Core2.ResourceKeys.bobn(), this.GetText());
            data.SetValueNotNull(Core2.ResourceKeys.bobo(), this.GetNumber());
        }
    }
}

namespace Nodes
{
    /// <summary>
    /// 自动生成代码的基类,XDB格式节点.cls
    /// </summary>
    internal class OptionalNameModel : ModelBase2
    {
        // 自动生成代码

        private string name;

        public string GetName()
        {
            return this.name;
        }

        public void SetName(string value)
        {
            this.name = value;
        }

        /// <summary>
        /// 负责获取数据
        /// </summary>
        internal override void ReadFields(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            // A null container ends the method before base.ReadFields, so the base fields and the
            // name both keep their current values. WriteFields has no such guard.
            if (data == null)
            {
                return;
            }
            base.ReadFields(data);
            // The name is read with the nullable getter under ajtx, the same key WriteFields uses.
            this.SetName(data.GetNullableStringValue(Core2.ResourceKeys.ajtx()));
        }
        /// <summary>
        /// 负责设置数据
        /// </summary>
        internal override void WriteFields(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.WriteFields(data);
            data.SetValueNotNull(Core2.ResourceKeys.ajtx(), this.GetName());
        }
    }
}

namespace App.Caching
{
    /// <summary>
    /// 自动生成代码的基类,WFS数据库节点.cls
    /// </summary>
    internal class ScriptRecordModel : AndroidWriting.ItemListBlock
    {
        // 自动生成代码

        private string key;
        /// <summary>
        /// Five string fields. Each is read and written under its own key, shared by both load
        /// methods and OnSaveExtension.
        /// </summary>
        private string kind;
        private string label;
        private string title;
        private string value;

        public string GetKey()
        {
            return this.key;
        }

        public void SetKey(string newValue)
        {
            this.key = newValue;
        }

        public string GetKind()
        {
            return this.kind;
        }

        public void SetKind(string newValue)
        {
            this.kind = newValue;
        }

        public string GetLabel()
        {
            return this.label;
        }

        public void SetLabel(string newValue)
        {
            this.label = newValue;
        }

        /// <summary>
        /// These accessors use the title field. They are separate from GetTitle, which GenerateBody
        /// calls.
        /// </summary>
        public string GetTitle3()
        {
            return this.title;
        }

        public void SetTitle3(string newValue)
        {
            this.title = newValue;
        }

        public string GetValue()
        {
            return this.value;
        }

        public void SetValue(string newValue)
        {
            this.value = newValue;
        }

        /// <summary>
        /// 负责获取数据
        /// </summary>
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            // OnLoadExtension and OnLoadTail read the same five keys from data and both forward to
            // Nested.ReadFields. If both run on one load, the values from whichever runs last
            // remain.
            base.OnLoadExtension(data);
            this.SetKey(data.GetStringValue(Core2.ResourceKeys.aydk()));
            this.SetLabel(data.GetStringValue(Core2.ResourceKeys.bznr()));
            this.SetTitle3(data.GetStringValue(Core2.ResourceKeys.bznw()));
            this.SetKind(data.GetStringValue(Core2.ResourceKeys.bznt()));
            this.SetValue(data.GetStringValue(Core2.ResourceKeys.bznu()));
            // Nested reads from the same container as this record, not from a child container. Its
            // keys therefore share one key space with aydk, bznr, bznw, bznt and bznu.
            this.Nested.ReadFields(data);
        }
        /// <summary>
        /// 负责获取数据
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
            this.SetKey(data.GetStringValue(Core2.ResourceKeys.aydk()));
            this.SetLabel(data.GetStringValue(Core2.ResourceKeys.bznr()));
            this.SetTitle3(data.GetStringValue(Core2.ResourceKeys.bznw()));
            this.SetKind(data.GetStringValue(Core2.ResourceKeys.bznt()));
            this.SetValue(data.GetStringValue(Core2.ResourceKeys.bznu()));
            // This reads the same fields as OnLoadExtension, so a container passed only to this
            // method still fills the record.
            this.Nested.ReadFields(data);
        }
        /// <summary>
        /// 负责设置数据
        /// </summary>
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            // The fields are saved only here, once. No save override corresponds to OnLoadTail.
            base.OnSaveExtension(data);
            data.SetValue(Core2.ResourceKeys.aydk(), this.GetKey());
            data.SetValue(Core2.ResourceKeys.bznr(), this.GetLabel());
            data.SetValue(Core2.ResourceKeys.bznw(), this.GetTitle3());
            data.SetValue(Core2.ResourceKeys.bznt(), this.GetKind());
            data.SetValue(Core2.ResourceKeys.bznu(), this.GetValue());
            // Nested writes into the same container, mirroring the shared-container read.
            this.Nested.WriteFields(data);
        }

        /// <summary>
        /// 代码生成
        /// </summary>
        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
        {
            // The new line is written on every path, before any kind check.
            writer.WriteLine();

            // ApplyDefaults sets the kind to almk. A fresh record therefore skips this block until
            // a load or SetKind stores the awsf value.
            if (this.GetKind() == Core2.ResourceKeys.awsf())
            {
                // The namespace registration and the typed statement need a non-empty value.
                // Nested.RenderItems runs for this kind whether or not the value is set.
                if (!string.IsNullOrEmpty(this.GetValue()))
                {
                    writer.RegisterNameSpace(options.CreateNameSpace(this.GetKeyName(), this.GetValue()));
                    writer.WriteTypedStatement(this.GetTitle(), this.GetValue(), null, null);
                }
                this.Nested.RenderItems(this.GetTitle(), writer, catalog, options);
            }

            // Both endings run after the kind block. A non-empty GetValueName hands off to the
            // base GenerateBody and returns without calling catalog.WriteNode; an empty one goes
            // to catalog.WriteNode.
            if (!string.IsNullOrEmpty(this.GetValueName()))
            {
                base.GenerateBody(writer, catalog, options);
                return;
            }

            catalog.WriteNode(this, writer, catalog, options);
            return;
        }

        /// <summary>
        /// 类名代码
        /// </summary>
        internal override string Kind
        {
        get
        {
            // The fixed resource key that identifies this record type.
            return Core2.ResourceKeys.avch();
        }
        }
        /// <summary>
        /// 解析XML内容
        /// </summary>
        internal override void ApplyDefaults(TypeRegistry registry)
        {

            // Kind and key are set before the base defaults run.
            this.SetKind(Core2.ResourceKeys.almk());
            this.SetKey(Core2.ResourceKeys.awuc());
            base.ApplyDefaults(registry);
        }

        /// <summary>
        /// Nested is created with the record and never replaced in the shown code. Loading, saving
        /// and rendering all go through this one ListBlock.
        /// </summary>
        public ListBlock Nested = new ListBlock();
    }
}

namespace Nodes
{
    /// <summary>
    /// 自动生成代码的基类,jsonSchemeFile节点.cls
    /// </summary>
    internal class ListContainerModel : ModelBase2
    {
        // 自动生成代码

        public System.Collections.Generic.List<KeyValueEntry> Options = new System.Collections.Generic.List<KeyValueEntry>();
        /// <summary>
        /// The three lists start empty. ReadFields assigns new lists instead of clearing these
        /// ones, so any other reference to an old list keeps its old contents.
        /// </summary>
        public System.Collections.Generic.List<KeyValueEntry> Outputs = new System.Collections.Generic.List<KeyValueEntry>();
        public System.Collections.Generic.List<KeyValueEntry> Inputs = new System.Collections.Generic.List<KeyValueEntry>();
        /// <summary>
        /// 负责获取数据
        /// </summary>
        internal override void ReadFields(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.ReadFields(data);
            // -------------------------------------------------
            {
                // The inputs come from the bobp list. Each item container becomes one
                // KeyValueEntry, and their order is kept.
                System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.IGetData> inputItems
                    = data.GetIGetDataListValue(Core2.ResourceKeys.bobp());

                // The list is replaced before the loop, so entries loaded earlier are dropped, not
                // appended to.
                this.Inputs = new System.Collections.Generic.List<KeyValueEntry>();
                foreach (com.jalvanix.ixritec.appcom.common.framework.IGetData itemData in inputItems)
                {
                    KeyValueEntry entry = new KeyValueEntry();
                    entry.ReadFields(itemData);
                    this.Inputs.Add(entry);
                }
            }
            // -------------------------------------------------
            {
                // The outputs come from the bobq list, with the same replace-then-fill steps.
                System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.IGetData> outputItems
                    = data.GetIGetDataListValue(Core2.ResourceKeys.bobq());

                this.Outputs = new System.Collections.Generic.List<KeyValueEntry>();
                foreach (com.jalvanix.ixritec.appcom.common.framework.IGetData itemData in outputItems)
                {
                    KeyValueEntry entry = new KeyValueEntry();
                    entry.ReadFields(itemData);
                    this.Outputs.Add(entry);
                }
            }
            // -------------------------------------------------
            {
                // The options come from the bobr list, in the same way. The three lists load in
                // the order inputs, outputs, options.
                System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.IGetData> optionItems
                    = data.GetIGetDataListValue(Core2.ResourceKeys.bobr());

                this.Options = new System.Collections.Generic.List<KeyValueEntry>();
                foreach (com.jalvanix.ixritec.appcom.common.framework.IGetData itemData in optionItems)
                {
                    KeyValueEntry entry = new KeyValueEntry();
                    entry.ReadFields(itemData);
                    this.Options.Add(entry);
                }
            }
        }
        /// <summary>
        /// 负责设置数据
        /// </summary>
        internal override void WriteFields(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.WriteFields(data);
            // -------------------------------------------------
            {
                // Each entry writes into its own child container, created from data. The collected
                // list is stored under bobp even when it is empty.
                System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData> inputItems
                    = new System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData>();

                foreach (KeyValueEntry entry in this.Inputs)
                {
                    com.jalvanix.ixritec.appcom.common.framework.ISetData itemData
                    = data.CreateISetData();

                    entry.WriteFields(itemData);
                    inputItems.Add(itemData);
                }
                data.SetISetListDataValue(Core2.ResourceKeys.bobp(), inputItems);
            }
            // -------------------------------------------------
            {
                // The outputs are saved under bobq, the same key ReadFields uses for them.
                System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData> outputItems
                    = new System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData>();

                foreach (KeyValueEntry entry in this.Outputs)
                {
                    com.jalvanix.ixritec.appcom.common.framework.ISetData itemData
                    = data.CreateISetData();

                    entry.WriteFields(itemData);
                    outputItems.Add(itemData);
                }
                data.SetISetListDataValue(Core2.ResourceKeys.bobq(), outputItems);
            }
            // -------------------------------------------------
            {
                // The options are saved under bobr. Each entry again gets a fresh container from
                // data.CreateISetData.
                System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData> optionItems
                    = new System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData>();

                foreach (KeyValueEntry entry in this.Options)
                {
                    com.jalvanix.ixritec.appcom.common.framework.ISetData itemData
                    = data.CreateISetData();

                    entry.WriteFields(itemData);
                    optionItems.Add(itemData);
                }
                data.SetISetListDataValue(Core2.ResourceKeys.bobr(), optionItems);
            }
        }
    }
}
