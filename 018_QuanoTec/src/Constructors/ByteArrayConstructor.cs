/*
 * Exposes byte-array helper functions to scripts as non-enumerable properties of a constructor
 * function. Each function is native: it unwraps its script arguments into byte[] and delegates to
 * ByteArrayUtil. Arguments that are not ByteArrayObject instances are passed on as null rather
 * than rejected. Numbers come back through Global.NumberClass, booleans through
 * Global.BooleanClass, and byte arrays through ByteArrayConstructor2.WrapBytes. Script
 * construction ignores its arguments and returns an empty wrapper bound to this constructor's
 * prototype, while CreateFor finds the registered constructor by TypeName to wrap an existing
 * ByteArrayUtil.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Bindings;
using TalreLio.Core;
using DallaRen.Expressions;
using DallaRen.Native;
using ResourceKeys = Core2.ResourceKeys;

namespace Constructors
{
    internal class ByteArrayConstructor : JsConstructor
    {
        /// <summary>
        /// Used as the function name, as the class note's name and type, and as the key CreateFor
        /// uses to look this constructor up in the global registry.
        /// </summary>
        internal static readonly string TypeName = ResourceKeys.ByteArrayTypeName;

        /// <summary>
        /// Builds the documentation note for this type: Name and Type both carry TypeName, and
        /// SetTypePackageFramework supplies the package marking.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            var note = new ClassNote();
            note.Name = TypeName;
            note.Type = TypeName;
            note.SetTypePackageFramework();
            note.Note = ResourceKeys.ByteArray_Note;
            return note;
        }

        internal ByteArrayConstructor(IGlobal global)
            : base(global)
        {
            // Each following block registers one script-visible function with three parts. These
            // are the native delegate, a MemberNote describing its parameters and return value for
            // documentation, and DontEnum so it is left out when the constructor's properties are
            // enumerated.
            SetFunctionName(TypeName);
            {
                DefineFunctionProperty(ResourceKeys.IsNullOrEmpty, global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(IsNullOrEmpty),
                    new MemberNote { Type = ResourceKeys.Bool, Note = ResourceKeys.ByteArray_IsNullOrEmpty1, Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.Value, Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_Value }}, ReturnNote = ResourceKeys.ByteArray_IsNullOrEmpty_Returns }, PropertyAttributes.DontEnum);
            }
            {
                DefineFunctionProperty(ResourceKeys.Contains, global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(Contains),
                    new MemberNote { Type = ResourceKeys.Bool, Note = ResourceKeys.ByteArray_Contains1, Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.Value, Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_Contains1_Value }, new ParameterNote { Name = ResourceKeys.Query, Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_Contains1_Query } }, ReturnNote = ResourceKeys.ByteArray_Contains1_Returns }, PropertyAttributes.DontEnum);
            }
            {
                // The script name Equal is bound to IsEqual. Below, Length is likewise bound to
                // GetLength, SubByteArray to SubArray and Concat to Join.
                DefineFunctionProperty(ResourceKeys.Equal, global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(IsEqual),
                    new MemberNote { Type = ResourceKeys.Bool, Note = ResourceKeys.ByteArray_Equal1, Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.Value, Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_Equal1_Value }, new ParameterNote { Name = ResourceKeys.Query, Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_Equal1_Query } }, ReturnNote = ResourceKeys.ByteArray_Equal1_Returns }, PropertyAttributes.DontEnum);
            }
            {
                DefineFunctionProperty(ResourceKeys.IndexOf, global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(IndexOf),
                    new MemberNote { Type = ResourceKeys.Number, Note = ResourceKeys.ByteArray_IndexOf1, Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.Value, Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_Value }, new ParameterNote { Name = ResourceKeys.Search, Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_IndexOf1_Search } }, ReturnNote = ResourceKeys.ByteArray_IndexOf1_Returns }, PropertyAttributes.DontEnum);
            }
            {
                DefineFunctionProperty(ResourceKeys.Length(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetLength),
                    new MemberNote { Type = ResourceKeys.Number, Note = ResourceKeys.ByteArray_Length1, Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.Value, Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_Value } }, ReturnNote = ResourceKeys.ByteArray_Length1_Returns }, PropertyAttributes.DontEnum);
            }
            {
                DefineFunctionProperty(ResourceKeys.LastIndexOf, global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(LastIndexOf),
                    new MemberNote { Type = ResourceKeys.Number, Note = ResourceKeys.ByteArray_LastIndexOf1, Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.Value, Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_Value }, new ParameterNote { Name = ResourceKeys.Search, Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_IndexOf1_Search } }, ReturnNote = ResourceKeys.ByteArray_IndexOf1_Returns }, PropertyAttributes.DontEnum);
            }
            {
                DefineFunctionProperty(ResourceKeys.Replace, global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(Replace),
                    new MemberNote { Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_Replace1, Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.Value, Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_Value }, new ParameterNote { Name = ResourceKeys.Search, Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_Replace1_Query }, new ParameterNote { Name = ResourceKeys.NewValue, Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_Replace1_NewValue } }, ReturnNote = ResourceKeys.ByteArray_Replace1_Returns }, PropertyAttributes.DontEnum);
            }
            {
                DefineFunctionProperty(ResourceKeys.SubByteArray, global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SubArray),
                    new MemberNote { Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_SubByteArray1, Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.Value, Type = ResourceKeys.ByteArray, Note = ResourceKeys.ByteArray_Value }, new ParameterNote { Name = ResourceKeys.StartIndex, Type = ResourceKeys.Number, Note = ResourceKeys.Start_InclusiveNumbering }, new ParameterNote { Name = ResourceKeys.EndIndex, Type = ResourceKeys.Number, Note = ResourceKeys.End_Exclusive } }, ReturnNote = ResourceKeys.ByteArray_SubByteArray1_Returns }, PropertyAttributes.DontEnum);
            }
            {
                DefineFunctionProperty(ResourceKeys.Concat, global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(Join),
                    new MemberNote { Type = ResourceKeys.Array, Note = ResourceKeys.ByteArray_Concat1, Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.First, Type = ResourceKeys.Array, Note = ResourceKeys.ByteArray_Concat1_First }, new ParameterNote { Name = ResourceKeys.Items, Type = ResourceKeys.Array, Note = ResourceKeys.ByteArray_Concat1_Items } }, ReturnNote = ResourceKeys.ByteArray_Concat1_Returns }, PropertyAttributes.DontEnum);
            }
            // The prototype is installed last, as a read-only, undeletable, non-enumerable
            // property holding an object created against this constructor. NewByteArray and
            // WrapBytes hand out instances linked to it through GetPrototype.
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateObject(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontDelete | PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Both arguments must be present, since indexing arguments[1] with fewer than two throws
        /// IndexOutOfRangeException. A non-byte-array argument reaches ByteArrayUtil.Equal as null.
        /// </summary>
        internal JsInstance IsEqual(JsDictionaryObject self, JsInstance[] arguments)
        {
            bool b;
            byte[] a = ByteArray(arguments[0]);
            byte[] decrypt = ByteArray(arguments[1]);
            b = ByteArrayUtil.Equal(a, decrypt);
            return Global.BooleanClass.CreateBoolean(b);
        }

        /// <summary>
        /// Unwraps a script value to its bytes. Anything that is not a ByteArrayObject yields null
        /// instead of an error, so every caller passes such values to ByteArrayUtil as null.
        /// </summary>
        private byte[] ByteArray(JsInstance a)
        {
            ByteArrayObject a2 = a as ByteArrayObject;
            if (a2 == null)
                return null;
            return a2.GetBytes();
        }

        /// <summary>
        /// The result is whatever number ByteArrayUtil.IndexOf returns, converted to a script
        /// number without further checks. LastIndexOf follows the same shape.
        /// </summary>
        internal JsInstance IndexOf(JsDictionaryObject self, JsInstance[] arguments)
        {
            byte[] a = ByteArray(arguments[0]);
            byte[] decrypt = ByteArray(arguments[1]);
            return Global.NumberClass.CreateNumber(ByteArrayUtil.IndexOf(a, decrypt));
        }

        internal JsInstance GetLength(JsDictionaryObject self, JsInstance[] arguments)
        {
            // Only the first argument is read, and any extra arguments are ignored.
            return Global.NumberClass.CreateNumber(ByteArrayUtil.ArrayLength(ByteArray(arguments[0])));
        }

        internal JsInstance LastIndexOf(JsDictionaryObject self, JsInstance[] arguments)
        {
            byte[] a = ByteArray(arguments[0]);
            byte[] decrypt = ByteArray(arguments[1]);
            return Global.NumberClass.CreateNumber(ByteArrayUtil.LastIndexOf(a, decrypt));
        }

        /// <summary>
        /// Takes the source, search and replacement arrays in that order, so three arguments are
        /// required. The result is a newly wrapped array from ByteArrayConstructor2.WrapBytes.
        /// </summary>
        internal JsInstance Replace(JsDictionaryObject self, JsInstance[] arguments)
        {
            byte[] a = ByteArray(arguments[0]);
            byte[] decrypt = ByteArray(arguments[1]);
            byte[] encrypt = ByteArray(arguments[2]);
            return ByteArrayConstructor2.WrapBytes(Global, ByteArrayUtil.Replace(a, decrypt, encrypt));
        }

        /// <summary>
        /// The first argument is the base, and every later argument is appended to a list in call
        /// order. For example, Concat(a, b, c) calls ByteArrayUtil.Join(a, [b, c]), and with only
        /// one argument the list is empty. Non-byte-array arguments become null entries.
        /// </summary>
        internal JsInstance Join(JsDictionaryObject self, JsInstance[] arguments)
        {
            byte[] a = ByteArray(arguments[0]);
            List<byte[]> ls = new List<byte[]>();
            for (int i = 1; i < arguments.Length; i++)
            {
                ls.Add(ByteArray(arguments[i]));
            }
            return ByteArrayConstructor2.WrapBytes(Global, ByteArrayUtil.Join(a, ls.ToArray()));
        }

        /// <summary>
        /// Start and end are cast to int, which truncates toward zero, so 2.9 becomes 2 and -1.5
        /// becomes -1. With exactly two arguments the end passed on is -1, so SubByteArray(v, 3)
        /// calls ByteArrayUtil.SubArray(bytes, 3, -1). Fewer than two arguments throws when
        /// arguments[1] is read.
        /// </summary>
        internal JsInstance SubArray(JsDictionaryObject self, JsInstance[] arguments)
        {
            byte[] a = ByteArray(arguments[0]);
            if (arguments.Length > 2)
                return ByteArrayConstructor2.WrapBytes(Global, ByteArrayUtil.SubArray(a, (int)arguments[1].ToNumber(), (int)arguments[2].ToNumber()));
            else
                return ByteArrayConstructor2.WrapBytes(Global, ByteArrayUtil.SubArray(a, (int)arguments[1].ToNumber(), -1));
        }

        internal JsInstance Contains(JsDictionaryObject self, JsInstance[] arguments)
        {
            byte[] a = ByteArray(arguments[0]);
            byte[] decrypt = ByteArray(arguments[1]);
            return Global.BooleanClass.CreateBoolean(ByteArrayUtil.Contains(a, decrypt));
        }

        /// <summary>
        /// Because the argument is unwrapped first, a non-byte-array value is tested as null.
        /// </summary>
        internal JsInstance IsNullOrEmpty(JsDictionaryObject self, JsInstance[] arguments)
        {
            bool b;
            b = ByteArrayUtil.IsNullOrEmpty(ByteArray(arguments[0]));
            return Global.BooleanClass.CreateBoolean(b);
        }


        /// <summary>
        /// Only calls GetPrototype and discards its result, and the global argument is not used.
        /// </summary>
        internal override void Initialize(IGlobal global)
        {
            {
                GetPrototype();
            }
        }

        /// <summary>
        /// Creates an empty instance tied to this constructor's prototype. Construct uses it for
        /// every script new, whatever the arguments.
        /// </summary>
        internal ByteArrayUtilObject NewByteArray()
        {
            return new ByteArrayUtilObject(GetPrototype());
        }

        internal ByteArrayUtilObject WrapBytes(ByteArrayUtil val)
        {
            return new ByteArrayUtilObject(val, GetPrototype());
        }

        /// <summary>
        /// The arguments, memory types and visitor are all ignored.
        /// </summary>
        internal override JsObject Construct(JsInstance[] arguments, MemType[] memArgs, IZmScriptVisitor visitor)
        {
            return NewByteArray();
        }

        /// <summary>
        /// Requires the global registry to hold a ByteArrayConstructor under TypeName. Otherwise
        /// the as cast yields null and the WrapBytes call throws NullReferenceException.
        /// </summary>
        internal static ByteArrayUtilObject CreateFor(IGlobal global, ByteArrayUtil val)
        {
            var instance = (global.GetInstance(TypeName) as ByteArrayConstructor).WrapBytes(val);
            return instance;
        }
    }
}
