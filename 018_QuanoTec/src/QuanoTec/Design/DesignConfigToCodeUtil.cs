/*
 * Turns a JSON page design into C# source text that rebuilds the same page in code.
 * ConvertToScript loads the design, then CreateModel walks the control tree depth-first. Each
 * control gets a variable declaration, then its children, then its own property and field
 * assignments, then the call that adds it to its parent. Assignments come from reflection: each
 * value is compared with a freshly built default, and only values that differ are written.
 * WriteAssign and WriteModel recurse into nested attribute objects, lists and dictionaries.
 * Generated event methods go into the writer's header section, and the static ModelNamesById and
 * counter dictionaries are shared across all calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.framework;
using DallaRen;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys;
using System.Reflection;
using Models;
using DataAccess;
using DataAccess2;
using Core;
using Utilities;
using App.Export;
using App.Codegen;
using Attributes;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Design
{
    /// <summary>
    /// Stateless apart from its static fields, so conversions must not run at the same time:
    /// ModelNamesById is replaced at the start of each conversion and read during it.
    /// </summary>
    public class DesignConfigToCodeUtil
    {
        /// <summary>
        /// When false, CreateModel writes one extra line per control and the ShortcutActions field
        /// of top-level controls is skipped; when true, neither happens.
        /// </summary>
        internal static bool IncludeInternalFields = true;

        /// <summary>
        /// Maps each control's Order to its generated variable name, so page CSS attributes can
        /// refer to their owner control by variable instead of by number.
        /// </summary>
        internal static Dictionary<int, string> ModelNamesById = new Dictionary<int, string>();

        /// <summary>
        /// Always returns true; the generated code is appended to sbrMsg, and any exception from
        /// parsing or generation propagates to the caller.
        /// </summary>
        public static bool ConvertToScript(string designConfig, StringBuilder sbrMsg)
        {
            // Cleared per call so variable names from an earlier page cannot resolve owners in
            // this one; a duplicate Order within one page makes Dictionary.Add throw in
            // CreateModel.
            ModelNamesById = new Dictionary<int, string>();
            //1.Json转模型
            DataListModel pageData = new DataListModel();
            pageData.LoadFromJsonText(designConfig);

            //开始部分
            LanguageWriter writer = new LanguageWriter(LanguageType.WinCSharp);
            writer.header.AppendLine(ResourceKeys.EmptyStr());
            writer.header.AppendLine(ResourceKeys.UsingDefault());
            writer.header.AppendLine(ResourceKeys.EmptyStr());

            //绑定数据
            writer.WriteLine();
            // The fixed binding class text is written before any control code, so controls emitted
            // below can be added to the binding variable named by DataBindingVariableName.
            writer.WriteString(ResourceKeys.DataBindingClass());
            writer.WriteLine();
            writer.WriteString(ResourceKeys.BindingData());

            //写入数据交互相关的类
            CreateModel(writer, pageData.centerPart.Children, ResourceKeys.DataBindingVariableName());

            //写入列表绑定相关的类
            datalistAttr dataListAttr = new datalistAttr();
            var ln = ResourceKeys.DataList();
            var line = ResourceKeys.EndLine();
            writer.WriteLine();
            // Declares the data-list variable, which the diff below assigns into before the public
            // binding lines reference it.
            writer.WriteString(ln + ResourceKeys.Space() + line + ResourceKeys.NewAssign() + ln + ResourceKeys.ConstructorEnd());
            // Depth 1 is passed on purpose so the top-level exclusion lists in
            // ModelValueDifferenceToCode do not apply to data-list attributes; its default is a
            // freshly built datalistAttr.
            ModelValueDifferenceToCode(pageData.DataList, dataListAttr, dataListAttr.GetType(), ln, line, writer, 1);

            writer.WriteLine();
            writer.WriteString(ResourceKeys.PublicBindingData() + line + ResourceKeys.Assign() + line + ResourceKeys.EndLineBreak());
            writer.WriteLine();
            writer.WriteString(ResourceKeys.PublicBindingDataList());

            writer.WriteLine();
            writer.WriteLine();
            writer.WriteString(ResourceKeys.PublicDataPager());
            writer.WriteLine();

            // Event methods added to writer.header during generation are part of this output as
            // well as the body lines.
            var ret = writer.ToString();
            sbrMsg.Append(ret);
            return true;
        }

        /// <summary>
        /// The parentType argument is the variable name that receives each child through the
        /// ChildClassAdd call, so a nested control is added to its container's variable, not to the
        /// root.
        /// </summary>
        static void CreateModel(LanguageWriter writer, List<BaseDesignModel> models, string parentType)
        {
            foreach (BaseDesignModel item in models)
            {
                var paintType = item.GetTagStyle();

                var designModelType = item.GetType();
                var designModelTypename = designModelType.Name;
                var designModelId = item.Order.ToString();
                // A control whose type is named Button with Order 5 gets the variable name
                // Button5; uniqueness rests entirely on Order being unique across the whole tree.
                var webControleVariableName = designModelTypename + designModelId;
                // Registered before the children and the diff are written, so a CSS owner can
                // resolve only to controls emitted earlier in depth-first order; a later control
                // stays a plain number.
                ModelNamesById.Add(item.Order, webControleVariableName);

                //控件的类型注释
                writer.WriteLine();
                writer.WriteString(ResourceKeys.TypeComment() + designModelTypename);
                writer.WriteLine();

                //构造函数的内部控件写入
                writer.WriteTypedDeclaration(webControleVariableName, designModelTypename);
                writer.WriteTypeSeparator();

                //写入内部子控件
                writer.WriteString(ResourceKeys.GenWebControl() + paintType.ToString() + ResourceKeys.GenWebControlType() + designModelTypename);

                writer.WriteSemicolon();
                writer.WriteLine();

                if (IncludeInternalFields == false)
                {
                    writer.WriteString(webControleVariableName + ResourceKeys.MethodEmptyEndLine());
                }

                // Children are written before this control's own assignments and before it is
                // added to its parent, so each child already exists when the container is
                // attached.
                if (item is ContainerModel2 modelGroup)
                {
                    CreateModel(writer, modelGroup.Children, webControleVariableName);
                }

                //差异文本部分
                ModelValueDifferenceToCode(item, designModelType.Name, webControleVariableName, writer);

                writer.WriteLine();
                // Written last for each control, after all its assignments, so the parent receives
                // a fully configured control.
                writer.WriteString(parentType + ResourceKeys.ChildClassAdd() + webControleVariableName + ResourceKeys.CallEnd());
            }
        }
        /// <summary>
        /// The default comes from the registry by tag style rather than from the model's CLR type,
        /// so differences are judged against what that paint type starts with.
        /// </summary>
        static void ModelValueDifferenceToCode(BaseDesignModel dformodel, string clsname, string clsVariableName, LanguageWriter writer)
        {
            var defaultModel = ModelRegistry2.Instance.CreateModelFor(dformodel.GetTagStyle());
            var dformodelType = dformodel.GetType();

            // Depth 0 marks a top-level control, which turns on the exclusion lists of identity,
            // child and binding members.
            ModelValueDifferenceToCode(dformodel, defaultModel, dformodelType, clsname, clsVariableName, writer, 0);
        }

        /// <summary>
        /// Both properties and fields, public and non-public, are compared; for each member the
        /// value on dformodel is diffed against the same member on defaultModel, so both objects
        /// must be of a type that has the member.
        /// </summary>
        static void ModelValueDifferenceToCode(object dformodel, object defaultModel, Type dformodelType, string clsname, string clsVariableName, LanguageWriter writer, int depth)
        {
            foreach (var item in dformodelType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Read-only properties are skipped because the generated code could not assign
                // them.
                if (item.CanWrite == false) continue;
                // At depth 0 identity, children, binding and paint-type members are left out; they
                // are either already fixed by the declaration in CreateModel or handled by the
                // parent add call.
                if (depth == 0) if (item.Name == ResourceKeys.UiMaIdName() || item.Name == ResourceKeys.ChildrenName() || item.Name == ResourceKeys.BindingFieldName() || item.Name == ResourceKeys.DataBindingAliasName() || item.Name == ResourceKeys.PaintTypeName() || item.Name == ResourceKeys.ThemeControlTypeName()) continue;

                var type = item.PropertyType;

                var val1 = item.GetValue(dformodel);
                var val2 = item.GetValue(defaultModel);

                WriteAssign(clsVariableName + ResourceKeys.Dot + item.Name, type, val1, val2, clsname, clsVariableName, writer, depth);
            }


            // Fields go through a longer exclusion list than properties, including the column, son
            // and field-id entries.
            foreach (var item in dformodelType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (depth == 0) if (item.Name == ResourceKeys.FieldIdName() || item.Name == ResourceKeys.ColumnsName() || item.Name == ResourceKeys.SonsName() || item.Name == ResourceKeys.UiMaIdName() || item.Name == ResourceKeys.ChildrenName() || item.Name == ResourceKeys.BindingFieldName() || item.Name == ResourceKeys.FieldPaintTypeName() || item.Name == ResourceKeys.ThemeControlTypeName() || (item.Name == ResourceKeys.ShortcutActionsName() && !IncludeInternalFields)) continue;

                // Fields whose names contain the LambdaMarker text are always skipped, at every
                // depth.
                if (item.Name.Contains(ResourceKeys.LambdaMarker())) continue;

                var type = item.FieldType;

                var val1 = item.GetValue(dformodel);
                var val2 = item.GetValue(defaultModel);

                // The member path is built as variable plus Dot plus member name, so a Text member
                // on Button5 is assigned through the head formed from Button5, Dot and Text.
                WriteAssign(clsVariableName + ResourceKeys.Dot + item.Name, type, val1, val2, clsname, clsVariableName, writer, depth);
            }
        }

        /// <summary>
        /// The parentctrlType argument is in fact the recursion depth, passed on and incremented by
        /// one for each nested object; clsname and clsVariableName are the type and variable that
        /// own clsCodeHead.
        /// </summary>
        static void WriteAssign(string clsCodeHead, Type type, object aObject, object bObject, string clsname, string clsVariableName, LanguageWriter writer, int parentctrlType)
        {
            // This is reference equality on boxed objects, so it only short-circuits when both are
            // null or the same instance; each branch below repeats a value comparison.
            if (aObject == bObject) return;
            if (type == typeof(string))
            {
                var dvalue = (string)aObject;
                var dDefalut = (string)bObject;
                if (dvalue == dDefalut) return;
                // A null or empty new value writes nothing, so resetting a non-empty default to
                // empty never appears in the output.
                if (string.IsNullOrEmpty(dvalue) == false)
                {
                    writer.WriteLine();
                    writer.WriteString(clsCodeHead + ResourceKeys.Assign() + FormatString(dvalue, clsCodeHead) + ResourceKeys.EndLineBreak());
                }
            }
            else if (type == typeof(Boolean))
            {
                // Booleans are compared by their text and written lowercased, so True becomes true
                // in the generated source.
                if (aObject.ToString() == bObject.ToString()) return;
                writer.WriteLine();
                writer.WriteString(clsCodeHead + ResourceKeys.Assign() + aObject.ToString().ToLower() + ResourceKeys.EndLineBreak());
            }
            else if (type == typeof(Boolean?))
            {
                // A null nullable value is never written, even when the default is non-null; a
                // non-null value is written when the default is null.
                if (aObject == null) return;
                if (bObject != null)
                    if (aObject.ToString() == bObject.ToString()) return;

                writer.WriteLine();
                writer.WriteString(clsCodeHead + ResourceKeys.Assign() + aObject.ToString().ToLower() + ResourceKeys.EndLineBreak());
            }
            else if (type == typeof(int?) || type == typeof(long?) || type == typeof(float?) || type == typeof(double?) || type == typeof(decimal?))
            {
                if (aObject == null) return;
                if (bObject != null)
                    if (aObject.ToString() == bObject.ToString()) return;

                writer.WriteLine();
                // For example a float? of 1.5 is written as 1.5f and a decimal? of 2.25 as 2.25m.
                writer.WriteString($"{clsCodeHead}{ResourceKeys.Assign()}{FormatNumber(aObject)}{ResourceKeys.EndLineBreak()}");
            }
            else if (type == typeof(int) || type == typeof(long) || type == typeof(float) || type == typeof(double) || type == typeof(decimal))
            {
                if (aObject.ToString() == bObject.ToString()) return;
                writer.WriteLine();
                writer.WriteString($"{clsCodeHead}{ResourceKeys.Assign()}{FormatNumber(aObject)}{ResourceKeys.EndLineBreak()}");
            }
            else if (type == typeof(ZmHash))
            {
                // Hash types are not compared by content: any instance that is not the very same
                // object as the default gets the fixed HashAssign initialiser.
                writer.WriteLine();
                writer.WriteString(clsCodeHead + ResourceKeys.HashAssign());
            }
            else if (type == typeof(ZmHashList))
            {
                writer.WriteLine();
                writer.WriteString(clsCodeHead + ResourceKeys.HashListAssign());
            }
            else if (type.IsEnum)
            {
                if (aObject.ToString() == bObject.ToString()) return;

                writer.WriteLine();
                // Enums are written as the type name, Dot and member name, so a value named Left
                // of an enum named Align becomes Align, Dot, Left.
                writer.WriteString(clsCodeHead + ResourceKeys.Assign() + type.Name.ToString() + ResourceKeys.Dot + aObject.ToString() + ResourceKeys.EndLineBreak());
            }
            else if (type.IsGenericType || type.Name == ResourceKeys.ListTypeName())
            {
                // Lists are matched before dictionaries; any value that is neither makes this
                // branch return silently without writing anything.
                var list = aObject as System.Collections.IList;
                if (list != null)
                {
                    // An empty list writes nothing, even when the default list is not empty.
                    if (list.Count == 0) return;

                    var stn = 0;
                    foreach (var sub in list)
                    {
                        if (sub is string)
                        {
                            writer.WriteString(clsCodeHead + ResourceKeys.AddStringStart() + EscapeLiteral(sub?.ToString()) + ResourceKeys.AddStringEnd());
                        }
                        else if (sub is int)
                        {
                            writer.WriteString(clsCodeHead + ResourceKeys.AddStart() + sub.ToString() + ResourceKeys.CallEnd());
                        }
                        else if (sub is BaseAttr attr)
                        {
                            // The element index is passed as the name suffix, so attribute
                            // elements 0 and 1 under Button5 of type ComponentAttr get the
                            // variables Button5ComponentAttr0 and Button5ComponentAttr1.
                            WriteModel(attr, null, clsname, clsVariableName, writer, parentctrlType, stn.ToString(), clsCodeHead + ResourceKeys.AddStart(), ResourceKeys.CallEnd());
                        }
                        else
                        {
                            // Element types without a writer are only counted in
                            // listtypesCountList and produce no code.
                            StatisticTypesForCode(listtypesCountList, sub.GetType().Name);
                        }
                        stn++;
                    }
                }
                else
                {

                    var dictionary = aObject as System.Collections.IDictionary;
                    if (dictionary != null)
                    {
                        if (dictionary.Count == 0) return;

                        foreach (var Ykey in dictionary.Keys)
                        {
                            var Yvalue = dictionary[Ykey];
                            var ky = Ykey.ToString();
                            // String keys are quoted and escaped; other keys, such as ints, are
                            // written by their ToString text.
                            var iDictionaryKey = (Ykey is string) ? (ResourceKeys.StringWrapper() + EscapeLiteral(ky) + ResourceKeys.StringWrapper()) : ky;

                            if (Yvalue is string)
                            {
                                writer.WriteLine();
                                writer.WriteString(clsCodeHead + ResourceKeys.AddStart() + iDictionaryKey + ResourceKeys.StringValueSeparator() + EscapeLiteral(Yvalue?.ToString()) + ResourceKeys.AddStringEnd());
                            }
                            else if (Yvalue is int)
                            {
                                writer.WriteLine();
                                writer.WriteString(clsCodeHead + ResourceKeys.AddStart() + iDictionaryKey + ResourceKeys.Comma() + Yvalue.ToString() + ResourceKeys.CallEnd());
                            }
                            else if (Yvalue is bool)
                            {
                                writer.WriteLine();
                                writer.WriteString(clsCodeHead + ResourceKeys.AddStart() + iDictionaryKey + ResourceKeys.Comma() + Yvalue.ToString().ToLower() + ResourceKeys.CallEnd());
                            }
                            else if (Yvalue is BaseAttr attr)
                            {
                                // The raw key text becomes the variable suffix, so a key
                                // containing characters not allowed in an identifier would produce
                                // an invalid name.
                                WriteModel(attr, null, clsname, clsVariableName, writer, parentctrlType, ky, clsCodeHead + ResourceKeys.AddStart() + iDictionaryKey + ResourceKeys.Comma(), ResourceKeys.CallEnd());
                            }
                            else if (Yvalue is BindingEntry)
                            {
                                var subVariableDeleare = ResourceKeys.BindingEntryTypeName();
                                var subVariableName = clsVariableName + subVariableDeleare + ky;
                                writer.WriteLine();
                                writer.WriteString(subVariableDeleare + ResourceKeys.Space() + subVariableName + ResourceKeys.NewAssign() + subVariableDeleare + ResourceKeys.ConstructorEnd());
                                // BindingEntry values are diffed against a fresh BindingEntry one
                                // level deeper, so depth-0 exclusions do not apply to them.
                                ModelValueDifferenceToCode(Yvalue, new BindingEntry(), Yvalue.GetType(), subVariableDeleare, subVariableName, writer, parentctrlType + 1);
                                writer.WriteLine();
                                writer.WriteString(clsCodeHead + ResourceKeys.AddStart() + iDictionaryKey + ResourceKeys.Comma() + subVariableName + ResourceKeys.CallEnd());
                            }
                            else if (Yvalue is System.Collections.IDictionary)
                            {
                                // Only an exact Dictionary<string, string> takes the ExtendData
                                // form; any other dictionary value falls to the generic path
                                // below.
                                var stringStringDictionary = Yvalue as Dictionary<string, string>;
                                if (stringStringDictionary != null)
                                {
                                    var subVariableDeleare = ResourceKeys.ExtendDataTypeName();
                                    var subVariableName = clsVariableName + ResourceKeys.ExtendDataSuffix() + ky;
                                    writer.WriteLine();
                                    writer.WriteString(subVariableDeleare + ResourceKeys.Space() + subVariableName + ResourceKeys.NewAssign() + subVariableDeleare + ResourceKeys.ConstructorEnd());
                                    foreach (var skey in stringStringDictionary.Keys)
                                    {
                                        writer.WriteLine();
                                        writer.WriteString(subVariableName + ResourceKeys.AddStringStart() + EscapeLiteral(skey) + ResourceKeys.ExtendDataSeparator() + EscapeLiteral(stringStringDictionary[skey]) + ResourceKeys.AddStringEnd());
                                    }
                                    writer.WriteLine();
                                    writer.WriteString(clsCodeHead + ResourceKeys.AddStart() + iDictionaryKey + ResourceKeys.Comma() + subVariableName + ResourceKeys.CallEnd());
                                }
                                else
                                {
                                    var instanceType = Yvalue.GetType();
                                    var subVariableDeleare = GetFullFreeType(instanceType);
                                    // The trimmed type name, the key and the depth are all added
                                    // so names stay distinct when the same key appears at
                                    // different nesting levels.
                                    var subVariableName = clsVariableName + GetFreeTrim(subVariableDeleare) + ky + parentctrlType.ToString();
                                    writer.WriteLine();
                                    writer.WriteString(subVariableDeleare + ResourceKeys.Space() + subVariableName + ResourceKeys.NewAssign() + subVariableDeleare + ResourceKeys.ConstructorEnd());
                                    // A null default means every non-empty entry is written,
                                    // because there is nothing to compare against.
                                    WriteAssign(subVariableName, instanceType, Yvalue, null, subVariableDeleare, subVariableName, writer, parentctrlType + 1);
                                    writer.WriteLine();
                                    writer.WriteString(clsCodeHead + ResourceKeys.AddStart() + iDictionaryKey + ResourceKeys.Comma() + subVariableName + ResourceKeys.CallEnd());
                                }
                            }
                            else
                            {
                                // Dictionary values of any other type are only counted in
                                // listtypesCountList and write no code.
                                StatisticTypesForCode(listtypesCountList, Yvalue.GetType().Name);
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }
            else
            {
                // Any other type ends here: attribute objects are written in full,
                // BindingDictionary values are dropped, and anything else gets a NewObjectClass
                // line.
                BaseAttr dChild = aObject as BaseAttr;
                var key = type.Name;
                if (dChild != null)
                {
                    StatisticTypesForCode(baseAttrCountList, key);
                    // bObject is passed as the default, so WriteModel can skip the whole nested
                    // object when its JSON matches the default's.
                    WriteModel(dChild, bObject, clsname, clsVariableName, writer, parentctrlType, ResourceKeys.EmptyStr(), clsCodeHead + ResourceKeys.Assign(), ResourceKeys.EndLineBreak());
                    return;
                }
                else if (aObject is BindingDictionary)
                {
                    return;
                }
                // The NewObjectClass line is written for every remaining value, whether or not it
                // differs from the default, and its type is counted in typesCountList.
                writer.WriteLine();
                writer.WriteString(ResourceKeys.NewObjectClass() + key + ResourceKeys.EndLineBreak());
                StatisticTypesForCode(typesCountList, key);
            }
        }

        /// <summary>
        /// Text containing the wrapper, quote trigger or escape trigger becomes a verbatim literal
        /// with each wrapper occurrence replaced by its escaped form; other text is wrapped as it
        /// is, and empty text becomes EmptyStr.
        /// </summary>
        static string FormatString(string s, string parentVariableName)
        {
            if (string.IsNullOrEmpty(s)) return ResourceKeys.EmptyStr();

            if (s.Contains(ResourceKeys.StringWrapper()) || s.Contains(ResourceKeys.QuoteTrigger()) || s.Contains(ResourceKeys.EscapeTrigger()))
            {
                return ResourceKeys.VerbatimStringStart() + s.Replace(ResourceKeys.StringWrapper(), ResourceKeys.StringWrapperEscaped()) + ResourceKeys.StringWrapper();
            }
            else
            {
                return ResourceKeys.StringWrapper() + s + ResourceKeys.StringWrapper();
            }
        }
        /// <summary>
        /// Wraps without any escaping, so the text must not contain the wrapper itself.
        /// </summary>
        static string FormatString(string s)
        {
            return ResourceKeys.StringWrapper() + s + ResourceKeys.StringWrapper();
        }
        /// <summary>
        /// Applies regular C# literal escaping, backslash before quote, so a\b"c becomes a\\b\"c;
        /// null passes through as null.
        /// </summary>
        private static string EscapeLiteral(string s)
        {
            if (s == null) return s;
            return s.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
        /// <summary>
        /// A nullable number arrives already boxed as its underlying type, so the float and decimal
        /// checks also match float? and decimal? values.
        /// </summary>
        private static string FormatNumber(object value)
        {
            // Invariant culture keeps the decimal point as a dot whatever the machine's culture;
            // "R" round-trips float and double, so 0.1 stays 0.1.
            var text = ((IFormattable)value).ToString((value is float || value is double) ? "R" : null, CultureInfo.InvariantCulture);
            if (value is float) return text + "f";
            if (value is decimal) return text + "m";
            return text;
        }
        /// <summary>
        /// Removes the LessThan, GreaterThan, Comma and Space text so a generic type name can be
        /// embedded in a variable name.
        /// </summary>
        private static string GetFreeTrim(string seeType)
        {
            return seeType.Trim().Replace(ResourceKeys.LessThan(), ResourceKeys.EmptyStr()).Replace(ResourceKeys.GreaterThan(), ResourceKeys.EmptyStr()).Replace(ResourceKeys.Comma(), ResourceKeys.EmptyStr()).Replace(ResourceKeys.Space(), ResourceKeys.EmptyStr());
        }
        /// <summary>
        /// Recurses through List and Dictionary arguments to build a declarable type name; other
        /// generic types, enums and plain types fall back to Type.Name.
        /// </summary>
        static string GetFullFreeType(Type type)
        {
            if (type == typeof(string))
            {
                return ResourceKeys.StringTypeName();
            }
            else if (type == typeof(Boolean))
            {
                return ResourceKeys.BoolTypeName();
            }
            else if (type == typeof(Boolean?))
            {
                return ResourceKeys.NullableBoolTypeName();
            }
            else if (type == typeof(int?) || type == typeof(long?) || type == typeof(float?) || type == typeof(double?) || type == typeof(decimal?))
            {
                return type.Name;
            }
            else if (type == typeof(int) || type == typeof(long) || type == typeof(float) || type == typeof(double) || type == typeof(decimal))
            {
                return type.Name;
            }
            else if (type == typeof(ZmHash))
            {
                return ResourceKeys.HashTypeName();
            }
            else if (type == typeof(ZmHashList))
            {
                return ResourceKeys.HashListTypeName();
            }
            else if (type.IsEnum)
            {
                return type.Name;
            }
            else if (type.IsGenericType)
            {
                if (type.Name.StartsWith(ResourceKeys.ListTag()))
                {
                    var t1 = GetFullFreeType(type.GetGenericArguments()[0]);
                    return ResourceKeys.ListTypeStart() + t1 + ResourceKeys.GreaterThan();
                }
                else if (type.Name.StartsWith(ResourceKeys.DictionaryTag()))
                {
                    var args = type.GetGenericArguments();
                    var t1 = GetFullFreeType(args[0]);
                    var t2 = GetFullFreeType(args[1]);
                    return ResourceKeys.DictionaryTypeStart() + t1 + ResourceKeys.Comma() + t2 + ResourceKeys.GreaterThan();
                }
                else
                {
                    return type.Name;
                }
            }
            else
            {
                return type.Name;
            }
        }


        /// <summary>
        /// Writes a nested attribute object as its own variable, fills it, then closes with
        /// clsCodeHead, the variable and clsCodeEnd, which is either an assignment or an add call.
        /// </summary>
        static void WriteModel(BaseAttr dModel, object defaultModel, string clsname, string clsVariableName, LanguageWriter writer, int parentctrlType, string str, string clsCodeHead, string clsCodeEnd)
        {
            var defModel = defaultModel as BaseAttr;
            // When the default is an attribute object, matching JSON text skips the object
            // entirely, with no declaration and no assignment.
            if (defModel != null)
            {
                string writerStr = dModel.ToJsonText();
                string defaultStr = defModel.ToJsonText();
                if (writerStr == defaultStr)
                {
                    return; //跟子类的默认值相同的跳过！！
                }

            }
            Type type = dModel.GetType();
            if (defaultModel == null)
            {
                // The default is built with Activator, so every attribute type reaching here needs
                // a public parameterless constructor.
                defaultModel = Activator.CreateInstance(type);
            }
            var key = type.Name;
            // The variable name is owner variable, type name and suffix; for example Button5,
            // ComponentAttr and key 2 give Button5ComponentAttr2.
            var variableName = clsVariableName + key + str;
            writer.WriteLine();
            writer.WriteString(key + ResourceKeys.Space() + variableName + ResourceKeys.NewAssign() + key + ResourceKeys.ConstructorEnd());

            if (dModel is pageCssAttr cssModel)
            {
                var diyFuncModel = new ComponentAttr();
                // The CSS attribute keeps its settings as JSON text in info, which is parsed into
                // a ComponentAttr and diffed against a blank one.
                diyFuncModel.LoadFromJsonText(cssModel.info);
                var cssInfoDefaultModle = new ComponentAttr();

                var cssInfoTypeName = ResourceKeys.CssInfoTypeName();
                var cssInfoVariableName = ResourceKeys.CssVariablePrefix() + variableName;
                writer.WriteLine();
                writer.WriteString(cssInfoTypeName + ResourceKeys.Space() + cssInfoVariableName + ResourceKeys.NewAssign() + cssInfoTypeName + ResourceKeys.ConstructorEnd());

                ModelValueDifferenceToCode(diyFuncModel, cssInfoDefaultModle, diyFuncModel.GetType(), cssInfoTypeName, cssInfoVariableName, writer, parentctrlType + 1);
                writer.WriteLine();

                var ownerVariableName = cssModel.owner.ToString() ?? ResourceKeys.EmptyStr();
                // Owners of 0 or below, and owners whose Order is not yet registered, are written
                // as the bare number.
                if (cssModel.owner > 0)
                {
                    if (ModelNamesById.ContainsKey(cssModel.owner))
                        ownerVariableName = ModelNamesById[cssModel.owner] + ResourceKeys.ControlSuffix();
                }
                writer.WriteString(variableName + ResourceKeys.PageCssAttrAdd() + cssInfoVariableName + ResourceKeys.Comma() + FormatString(cssModel.name) + ResourceKeys.Comma() + FormatString(cssModel.alias) + ResourceKeys.Comma() + ownerVariableName + ResourceKeys.CallEnd());
            }
            else if (dModel is eventProcessAttr EventModel)
            {
                string varEventScript = ResourceKeys.EmptyStr();
                if (EventModel.IsFunTypeFront)
                {
                    var arr = EventModel.script.Split(AppEnvironment.SplitMethodScript, StringSplitOptions.None);
                    // A script split into more than three parts whose third part equals
                    // SentenceBlock is turned into a generated method; anything else uses only the
                    // first part as a string argument.
                    if (arr.Length > 3 && arr[2] == ResourceKeys.SentenceBlock())
                    {
                        var varFuncMethod = variableName + ResourceKeys.FunctionScriptSuffix();
                        StringBuilder eventMethodStr = new StringBuilder();
                        eventMethodStr.AppendLine(ResourceKeys.EventMethodStart() + varFuncMethod + ResourceKeys.EventMethodStart2());
                        CodeBuilder.ConvertScript(ResourceKeys.Indent(), EventModel.script, eventMethodStr);
                        eventMethodStr.AppendLine(ResourceKeys.EventMethodEnd());
                        eventMethodStr.AppendLine(ResourceKeys.EventMethodClose());
                        varEventScript = ResourceKeys.DelegateStart() + varFuncMethod + ResourceKeys.DelegateEnd();
                        // The method body goes into the header section, not at the current
                        // position, so it is emitted outside the statement sequence that refers to
                        // it through the delegate.
                        writer.header.Append(eventMethodStr);
                    }
                    else
                    {
                        // The leading Comma makes the script an extra argument of the add call;
                        // when IsFunTypeFront is false no script argument is written at all.
                        varEventScript = ResourceKeys.Comma() + FormatString(arr[0], ResourceKeys.EmptyStr());
                    }
                }
                writer.WriteLine();
                writer.WriteString(variableName + ResourceKeys.EventProcessAttrAdd() + CaseConverter.UpperFirstLetter(EventModel.funType) + ResourceKeys.FunTypeSeparator() + FormatString(EventModel.funName) + varEventScript + ResourceKeys.CallEnd());
            }

            else
            {
                string formWindowtype = ResourceKeys.EmptyStr();
                if (dModel is ComponentAttr)
                {
                    // Component attributes always use a fresh ComponentAttr as the default,
                    // replacing any default passed in.
                    defaultModel = new ComponentAttr();
                }
                else if (dModel is PageOptions fencClass)
                {
                    // The header is moved out and cleared on the source model before diffing, so
                    // the diff does not write it as a plain string; this change to the model
                    // persists after the call.
                    if (fencClass.Separator == ResourceKeys.FormTypeId() && !string.IsNullOrEmpty(fencClass.Header))
                    {
                        formWindowtype = fencClass.Header;
                        fencClass.Header = ResourceKeys.EmptyStr();
                    }
                }
                ModelValueDifferenceToCode(dModel, defaultModel, type, key, variableName, writer, parentctrlType + 1);

                // Written after the other assignments, using the same script-or-string rule as
                // events.
                if (dModel is PageOptions && !string.IsNullOrEmpty(formWindowtype))
                {
                    writer.WriteLine();
                    writer.WriteString(variableName + ResourceKeys.FormWindowFilename() + getEventScriptStringValue(formWindowtype, variableName, writer) + ResourceKeys.EndLineBreak());
                }
            }

            writer.WriteLine();
            // Closes the nested object by assigning or adding its variable to the owner.
            writer.WriteString(clsCodeHead + variableName + clsCodeEnd);
        }


        /// <summary>
        /// Same split rule as the event branch in WriteModel, but uses EventDelegateStart and
        /// returns the plain string with no leading comma.
        /// </summary>
        static string getEventScriptStringValue(string eventValue, string wst, LanguageWriter writer)
        {
            var arr = eventValue.Split(AppEnvironment.SplitMethodScript, StringSplitOptions.None);
            if (arr.Length > 3 && arr[2] == ResourceKeys.SentenceBlock())
            {
                var varFuncMethod = wst + ResourceKeys.FunctionScriptSuffix();
                StringBuilder eventMethodStr = new StringBuilder();
                eventMethodStr.AppendLine(ResourceKeys.EventMethodStart() + varFuncMethod + ResourceKeys.EventMethodStart2());
                CodeBuilder.ConvertScript(ResourceKeys.Indent(), eventValue, eventMethodStr);
                eventMethodStr.AppendLine(ResourceKeys.EventMethodEnd());
                eventMethodStr.AppendLine(ResourceKeys.EventMethodClose());
                writer.header.Append(eventMethodStr);
                return ResourceKeys.EventDelegateStart() + varFuncMethod + ResourceKeys.DelegateEnd();
            }
            else
            {
                return FormatString(arr[0], ResourceKeys.EmptyStr());
            }
        }
        /// <summary>
        /// Adds one to the count for typename, starting at 1 for a new name.
        /// </summary>
        static void StatisticTypesForCode(Dictionary<string, int> typesCountList, string typename)
        {
            if (typesCountList.ContainsKey(typename))
            {
                typesCountList[typename] = typesCountList[typename] + 1;
            }
            else
            {
                typesCountList.Add(typename, 1);
            }
        }


        /// <summary>
        /// These three counters are never cleared by ConvertToScript, so their counts accumulate
        /// over every conversion run in the process.
        /// </summary>
        public static Dictionary<string, int> typesCountList = new Dictionary<string, int>();

        public static Dictionary<string, int> listtypesCountList = new Dictionary<string, int>();

        public static Dictionary<string, int> baseAttrCountList = new Dictionary<string, int>();


        /// <summary>
        /// Runs the conversion of the stored page named by ConvertPageName.
        /// </summary>
        internal static void RunConversion()
        {
            ConvertStoredPage();
        }
        /// <summary>
        /// Builds a default page layout into a new DataListModel and saves its JSON into the
        /// QueryLabel of the page named by LayoutPageName; nothing is saved when that page is not
        /// found.
        /// </summary>
        internal static void StoreConvertedPage()
        {
            StringBuilder sb = new StringBuilder();
            SysFreePageDAL sy = new SysFreePageDAL();
            SysFreePage m1 = null;
            if (sy.SelectByName(new SysFreePage { Name = ResourceKeys.LayoutPageName() }, out m1, ref sb))
            {
                PageLayoutBuilder page = new PageLayoutBuilder();
                DataListModel t = new DataListModel();
                page.BuildPageLayout(t);
                m1.QueryLabel = t.ToJsonText();
                sy.Update7(m1, ref sb);
            }
        }
        /// <summary>
        /// Reads the stored design JSON from QueryLabel and converts it; the generated code is
        /// appended to the same builder that collected the data-access messages.
        /// </summary>
        internal static void ConvertStoredPage()
        {
            StringBuilder sb = new StringBuilder();
            SysFreePageDAL sy = new SysFreePageDAL();
            SysFreePage m1 = null;
            if (sy.SelectByName(new SysFreePage { Name = ResourceKeys.ConvertPageName() }, out m1, ref sb))
            {
                var OldCode = m1.QueryLabel;
                ConvertToScript(OldCode, sb);
            }
        }

        /// <summary>
        /// Overwrites the file at path/filename; Encoding.UTF8 writes a byte-order mark at the
        /// start.
        /// </summary>
        static void writeText(string path, string filename, string txt)
        {
            System.IO.File.WriteAllText(System.IO.Path.Combine(path, filename), txt, Encoding.UTF8);
        }

    }

}
