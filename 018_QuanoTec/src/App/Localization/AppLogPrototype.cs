/*
 * Registers script-callable functions on a connector prototype: one returning global table data,
 * three log writers, a message formatter and two text helpers, each hidden from enumeration and
 * described by a member note. The three writers differ only in which argument layout they read and
 * whether a flag is set. All of them funnel into WriteAppLog, which resolves the current database
 * from the object the script called on and hands everything to ZmUtil.appLog. BuildLogNote
 * describes that same layout, so the two must change together.
 */
namespace App.Localization {
    using System;
    using System.Collections.Generic;
    using DallaRen.Native;
    using QuanoTec.Sys.Core;
    using QuanoTec.Sys.Model;
    using com.jalvanix.ixritec.appcom.common.db;
    using com.jalvanix.ixritec.appcom.common.framework;
    using com.jalvanix.ixritec.appcom.common.util;
    using Core2;
    using DataAccess2;
    using App.Caching;
    using Annotations;
    using HashScriptClass = App.Caching.HashScriptClass;

    internal class AppLogPrototype : ConnectorRegistrar {

        internal AppLogPrototype(DataAccess2.IClassConstructor context) : base(context) {
        }

        internal override void Register(IGlobal global, JsObject proto) {
            base.Register(global, proto);
            // GetGlobalData ignores its arguments and the calling object, returning table data
            // taken from the script's global context.
            proto.DefineNamedProperty(ResourceKeys.GlobalDataName(), global.FunctionClass.New<JsDictionaryObject>(GetGlobalData), new MemberNote {
                Type = ResourceKeys.HashTypeName(),
                TypePackage = ResourceKeys.FrameworkPackage(),
                Note = ResourceKeys.GlobalDataNote(),
                ReturnNote = ResourceKeys.GlobalDataReturnNote(),
            }, PropertyAttributes.DontEnum);
            // The three log functions share one note builder keyed by name, so the parameter list
            // documented for each matches the arguments WriteAppLog reads for that name.
            proto.DefineNamedProperty(ResourceKeys.SimpleLogName(), global.FunctionClass.New<JsDictionaryObject>(WriteSimpleLog), BuildLogNote(ResourceKeys.SimpleLogName()), PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(ResourceKeys.DetailLogName(), global.FunctionClass.New<JsDictionaryObject>(WriteDetailLog), BuildLogNote(ResourceKeys.DetailLogName()), PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(ResourceKeys.FlaggedLogName(), global.FunctionClass.New<JsDictionaryObject>(WriteFlaggedLog), BuildLogNote(ResourceKeys.FlaggedLogName()), PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(ResourceKeys.FormatLogName(), global.FunctionClass.New<JsDictionaryObject>(FormatLogMessage), new MemberNote {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.FormatLogNote(),
                Parameters = new List<ParameterNote> {
                    new ParameterNote{ Name = ResourceKeys.TemplateParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.TemplateParamNote() },
                    new ParameterNote{ Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.FormatKeyNote() }
                },
                ReturnNote = ResourceKeys.FormatLogReturnNote(),
            }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(ResourceKeys.EncodeTextName(), global.FunctionClass.New<JsDictionaryObject>(EncodeText), new MemberNote {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.EncodeTextNote(),
                Parameters = new List<ParameterNote> {
                    new ParameterNote{ Name = ResourceKeys.TextParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.TextParamNote() }
                },
                ReturnNote = ResourceKeys.TextReturnNote(),
            }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(ResourceKeys.EscapeTextName(), global.FunctionClass.New<JsDictionaryObject>(EscapeText), new MemberNote {
                Type = ResourceKeys.StringTypeName(),
                Note = ResourceKeys.EscapeTextNote(),
                Parameters = new List<ParameterNote> {
                    new ParameterNote{ Name = ResourceKeys.TextParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.TextParamNote() }
                },
                ReturnNote = ResourceKeys.TextReturnNote(),
            }, PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Expects p[0] as the template and p[1] as the value. The calling object's database
        /// provider is cast to LogFormatter, which throws if the provider is some other type, and
        /// fewer than two arguments fail on the array index.
        /// </summary>
        internal virtual JsInstance FormatLogMessage(JsDictionaryObject c, JsInstance[] p) {
            App.Wrappers.JsArray that = GetLogObject(c);
            string template = p[0].AsString();
            object value = p[1].NativeValue();
            string text = ((LogFormatter)that.ProvideDb()).Format(template, value);
            return GetGlobal().StringClass.New(text);
        }

        /// <summary>
        /// Returns p[0] as processed by FlowHelper.TruncateFileName, wrapped as a script string.
        /// </summary>
        internal virtual JsInstance EscapeText(JsDictionaryObject c, JsInstance[] p) {
            GetBinding().GetHolder(c);
            string text = FlowHelper.TruncateFileName(p[0].AsString());
            return GetGlobal().StringClass.New(text);
        }

        /// <summary>
        /// Produces its result the same way as EscapeText, through FlowHelper.TruncateFileName on
        /// p[0].
        /// </summary>
        internal virtual JsInstance EncodeText(JsDictionaryObject c, JsInstance[] p) {
            GetBinding().GetHolder(c);
            string text = FlowHelper.TruncateFileName(p[0].AsString());
            return GetGlobal().StringClass.New(text);
        }

        /// <summary>
        /// Starts from the shared note, type and return note, with key and value parameters common
        /// to all writers. The simple form appends only a message parameter. Other names get
        /// category, message and detail in that order, and the flagged name also gets a prefix on
        /// its note. This order must match the indexes read in WriteAppLog.
        /// </summary>
        private MemberNote BuildLogNote(string name) {
            string note = ResourceKeys.LogNote();
            string type = ResourceKeys.MessageTypeName();
            string returnNote = ResourceKeys.LogReturnNote();
            List<ParameterNote> parameters = new List<ParameterNote> {
                new ParameterNote{ Name = ResourceKeys.LogKeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.LogKeyNote() },
                new ParameterNote{ Name = ResourceKeys.LogValueParamName(), Type = ResourceKeys.ObjectTypeName(), Note = ResourceKeys.LogValueNote() }
            };
            ParameterNote messageParam = new ParameterNote{ Name = ResourceKeys.MessageParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.MessageParamNote() };
            if (name == ResourceKeys.SimpleLogName()) {
                note = ResourceKeys.SimpleLogPrefix() + note;
                parameters.Add(messageParam);
            } else {
                parameters.Add(new ParameterNote{ Name = ResourceKeys.CategoryParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.CategoryParamNote() });
                parameters.Add(messageParam);
                parameters.Add(new ParameterNote{ Name = ResourceKeys.DetailParamName(), Type = ResourceKeys.ObjectTypeName(), Note = ResourceKeys.DetailParamNote() });
                if (name == ResourceKeys.FlaggedLogName()) {
                    note = ResourceKeys.FlaggedLogPrefix() + note;
                }
            }
            return new MemberNote { Type = type, TypePackage = ResourceKeys.FrameworkPackage(), Note = note, Parameters = parameters, ReturnNote = returnNote };
        }

        /// <summary>
        /// Trace for the detail form: p[0] is the key, p[1] the value, p[2] the category, p[3] the
        /// message and p[4] the detail, with flag 0. The flagged form reads the same five and sets
        /// flag 1. The simple form reads only p[0] to p[2], leaving category and detail as
        /// ResourceKeys.EmptyText() and flag 0. Missing arguments fail on the index.
        /// </summary>
        private JsInstance WriteAppLog(string name, JsDictionaryObject c, JsInstance[] p) {
            ZmHash globalData = LoadGenData.GetGlobalTableData(ScriptGlobalContext.GetGlobal(GetGlobal()));
            // The database comes from the calling object's holder; if that holder is not an
            // App.Wrappers.JsArray, GetLogObject gives null and the ProvideDb call throws.
            BaseProvider db = GetLogObject(c).ProvideDb().GetCurDb();
            string key = p[0].AsString();
            object value = p[1].NativeValue();
            string category = ResourceKeys.EmptyText();
            string message = ResourceKeys.EmptyText();
            object detail = ResourceKeys.EmptyText();
            int flag = 0;
            if (name == ResourceKeys.SimpleLogName()) {
                message = p[2].AsString();
            } else {
                category = p[2].AsString();
                message = p[3].AsString();
                detail = p[4].AsString();
                if (name == ResourceKeys.FlaggedLogName()) {
                    flag = 1;
                }
            }
            // The message returned by appLog is converted into a script message object for the
            // caller.
            ZmReturnMsg result = ZmUtil.appLog(db, globalData, key, value, category, message, detail, flag);
            return MessageClass.GetMessage(GetGlobal(), result);
        }

        /// <summary>
        /// Uses as, so a holder of any other type yields null here rather than an exception.
        /// </summary>
        private App.Wrappers.JsArray GetLogObject(JsDictionaryObject c) {
            return GetBinding().GetHolder(c) as App.Wrappers.JsArray;
        }

        private JsInstance GetGlobalData(JsDictionaryObject c, JsInstance[] p) {
            SysGlobal sysGlobal = ScriptGlobalContext.GetGlobal(GetGlobal());
            return HashScriptClass.WrapHash(GetGlobal(), LoadGenData.GetGlobalTableData(sysGlobal));
        }

        /// <summary>
        /// Each writer passes its own registered name so that WriteAppLog can select the argument
        /// layout.
        /// </summary>
        private JsInstance WriteSimpleLog(JsDictionaryObject c, JsInstance[] p) {
            return WriteAppLog(ResourceKeys.SimpleLogName(), c, p);
        }

        private JsInstance WriteDetailLog(JsDictionaryObject c, JsInstance[] p) {
            return WriteAppLog(ResourceKeys.DetailLogName(), c, p);
        }

        private JsInstance WriteFlaggedLog(JsDictionaryObject c, JsInstance[] p) {
            return WriteAppLog(ResourceKeys.FlaggedLogName(), c, p);
        }
    }
}
