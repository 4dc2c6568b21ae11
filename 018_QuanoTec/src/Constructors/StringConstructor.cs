/*
 * Exposes a set of string helper functions to scripts as properties of one constructor object.
 * Each script-visible function is a native delegate that converts its JsInstance arguments into
 * CLR strings, integers or unwrapped objects, passes them to StringUtil, and wraps the result back
 * as a script string, number, int, boolean, byte array or string list. The instance constructor
 * registers each helper with a MemberNote that describes its type, parameters and return value. It
 * then defines a fixed prototype, and script instances are StringUtilObject values built on that
 * prototype. ClassName, set once by the static constructor, ties together the function name, the
 * class note and the lookup that CreateFrom performs on the global.
 */
using System;
using System.Collections.Generic;
using App.Caching;
using Bindings;
using com.jalvanix.ixritec.appcom.common.util;
using DallaRen.Expressions;
using DallaRen.Native;
using Keys = Core2.ResourceKeys;

namespace Constructors
{
    /// <summary> String，String的一些静态方法，及一些补充函数的实现 </summary>
    internal class StringConstructor : JsConstructor
    {
        /// <summary>
        /// Static and readonly, so it can only be assigned in the static constructor below. It is
        /// used in three places: as the script function name, as the ClassNote name and type, and
        /// as the key that CreateFrom passes to global.GetInstance.
        /// </summary>
        internal static readonly string ClassName;

        /// <summary>
        /// The runtime runs this before any instance constructor or static member access. ClassName
        /// is therefore already set when the instance constructor calls SetFunctionName and when
        /// GetClassNote or CreateFrom read it.
        /// </summary>
        static StringConstructor()
        {
            ClassName = Keys.auzn();
        }

        /// <summary> 覆盖generateReflectionSupport以提供反射型调用支持 </summary>
        internal override ClassNote GetClassNote()
        {
            // Name and Type both carry ClassName, so the reflection note names the class the same
            // way the script function name does. A new ClassNote is built on every call, so
            // callers never share a note object.
            ClassNote classNote = new ClassNote() { Name = ClassName, Type = ClassName };
            // SetTypePackageUtil runs before Note is assigned. The descriptive text is set on a
            // note whose type package has already been filled in.
            classNote.SetTypePackageUtil();
            classNote.Note = Keys.bwmj();
            return classNote;
        }

        /// <summary> 构造函数</summary>
        internal StringConstructor(IGlobal global)
            : base(global)
        {
            // The function name is set before any property is defined, so the constructor already
            // carries its script name while the helpers are attached.
            SetFunctionName(ClassName);

            // Every helper below is registered the same way: a property key, a native function
            // bound to an instance method through a Func delegate, a MemberNote with type,
            // description, parameter list and return note, and DefineFunctionProperty with
            // DontEnum. DontEnum keeps the helpers out of property enumeration on the constructor
            // object.
            string keyIsNullOrEmpty = Keys.bksa();
            // CreateNativeFunction<JsDictionaryObject> calls the method with the script's this
            // value typed as JsDictionaryObject and with the raw argument array. None of the
            // helper methods in this class read thisObj. They take all input from args.
            JsFunction funcIsNullOrEmpty = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(IsNullOrEmpty));
            MemberNote noteIsNullOrEmpty = new MemberNote() { Type = Keys.aksv(), Note = Keys.bwmk() };
            // This parameter list only documents the call. Nothing here checks the number of
            // arguments against it, and each implementation indexes args directly.
            noteIsNullOrEmpty.Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() } };
            noteIsNullOrEmpty.ReturnNote = Keys.bwml();
            DefineFunctionProperty(keyIsNullOrEmpty, funcIsNullOrEmpty, noteIsNullOrEmpty, PropertyAttributes.DontEnum);

            // NewGuid, GetLineSeparator and the four escape helpers below are registered with
            // empty parameter lists, and their implementations never read args.
            string keyGuid = Keys.bmzy();
            DefineFunctionProperty(keyGuid, global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(NewGuid)),
                new MemberNote() { Type = Keys.aipx(), Note = Keys.bwmm(), Parameters = new List<ParameterNote>(), ReturnNote = Keys.bwmn() },
                PropertyAttributes.DontEnum);

            // The implementation returns StringUtil.GetLineSeparator() unchanged as a script
            // string on every call.
            string keyNewLine = Keys.bjid();
            DefineFunctionProperty(keyNewLine, global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(GetLineSeparator)),
                new MemberNote() { Type = Keys.aipx(), Note = Keys.bwmo(), Parameters = new List<ParameterNote>(), ReturnNote = Keys.bwmp() },
                PropertyAttributes.DontEnum);

            // The escape-newline, escape-return, escape-tab and double-quote helpers each return a
            // fixed value from StringUtil. They share a layout: no parameters, a string return
            // type and their own note and return texts.
            string keyEscapeN = Keys.bwmq();
            DefineFunctionProperty(keyEscapeN, global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(EscapeNewLine)),
                new MemberNote() { Type = Keys.aipx(), Note = Keys.bwmr(), Parameters = new List<ParameterNote>(), ReturnNote = Keys.bwms() },
                PropertyAttributes.DontEnum);

            string keyEscapeR = Keys.bwmt();
            DefineFunctionProperty(keyEscapeR, global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(EscapeReturn)),
                new MemberNote() { Type = Keys.aipx(), Note = Keys.bwmu(), Parameters = new List<ParameterNote>(), ReturnNote = Keys.bwmv() },
                PropertyAttributes.DontEnum);

            string keyEscapeT = Keys.bwmw();
            DefineFunctionProperty(keyEscapeT, global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(EscapeTab)),
                new MemberNote() { Type = Keys.aipx(), Note = Keys.bwmx(), Parameters = new List<ParameterNote>(), ReturnNote = Keys.bwmy() },
                PropertyAttributes.DontEnum);

            string keyDoubleQuote = Keys.bwmz();
            DefineFunctionProperty(keyDoubleQuote, global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(DoubleQuote)),
                new MemberNote() { Type = Keys.aipx(), Note = Keys.bwna(), Parameters = new List<ParameterNote>(), ReturnNote = Keys.bwnb() },
                PropertyAttributes.DontEnum);

            // Lower and upper case share the same single-parameter note shape. Their
            // implementations call ToString on args[0] directly instead of the null-tested
            // conversion used by most other helpers.
            string keyLower = Keys.bndo();
            JsFunction funcLower = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(ToLowerCase));
            MemberNote noteLower = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwnc() };
            noteLower.Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() } };
            noteLower.ReturnNote = Keys.bwnd();
            DefineFunctionProperty(keyLower, funcLower, noteLower, PropertyAttributes.DontEnum);

            string keyUpper = Keys.bwdu();
            JsFunction funcUpper = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(ToUpperCase));
            MemberNote noteUpper = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwne() };
            noteUpper.Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() } };
            noteUpper.ReturnNote = Keys.bwnf();
            DefineFunctionProperty(keyUpper, funcUpper, noteUpper, PropertyAttributes.DontEnum);

            // Trim, LeftTrim and RightTrim each take a single string argument, and each uses its
            // own note and return text.
            string keyTrim = Keys.bwng();
            JsFunction funcTrim = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(Trim));
            MemberNote noteTrim = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwnh() };
            noteTrim.Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() } };
            noteTrim.ReturnNote = Keys.bwni();
            DefineFunctionProperty(keyTrim, funcTrim, noteTrim, PropertyAttributes.DontEnum);

            // Trim-by-string documents a second string parameter. The implementation reads it from
            // args[1].
            string keyTrimByString = Keys.bwnj();
            JsFunction funcTrimByString = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(TrimByString));
            MemberNote noteTrimByString = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwnk() };
            noteTrimByString.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() },
                new ParameterNote() { Name = Keys.bwnl(), Type = Keys.aipx(), Note = Keys.bwnm() }
            };
            noteTrimByString.ReturnNote = Keys.bwnn();
            DefineFunctionProperty(keyTrimByString, funcTrimByString, noteTrimByString, PropertyAttributes.DontEnum);

            // The prepend helper documents the source string first and the prefix second.
            // PrependString reads them in that order, as args[0] and args[1].
            string keyPreStr = Keys.bwno();
            JsFunction funcPreStr = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(PrependString));
            MemberNote notePreStr = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwnp() };
            notePreStr.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() },
                new ParameterNote() { Name = Keys.bwnl(), Type = Keys.aipx(), Note = Keys.bwnq() }
            };
            notePreStr.ReturnNote = Keys.bwnr();
            DefineFunctionProperty(keyPreStr, funcPreStr, notePreStr, PropertyAttributes.DontEnum);

            string keyLeftTrim = Keys.bwns();
            JsFunction funcLeftTrim = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(LeftTrim));
            MemberNote noteLeftTrim = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwnt() };
            noteLeftTrim.Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() } };
            noteLeftTrim.ReturnNote = Keys.bwnu();
            DefineFunctionProperty(keyLeftTrim, funcLeftTrim, noteLeftTrim, PropertyAttributes.DontEnum);

            string keyRightTrim = Keys.bwnv();
            JsFunction funcRightTrim = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(RightTrim));
            MemberNote noteRightTrim = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwnw() };
            noteRightTrim.Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() } };
            noteRightTrim.ReturnNote = Keys.bwnx();
            DefineFunctionProperty(keyRightTrim, funcRightTrim, noteRightTrim, PropertyAttributes.DontEnum);

            // The random-char helper takes one string argument, and its implementation passes that
            // argument to StringUtil.GetRandomChar.
            string keyRandomChar = Keys.bwny();
            JsFunction funcRandomChar = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(GetRandomChar));
            MemberNote noteRandomChar = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwnz() };
            noteRandomChar.Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() } };
            noteRandomChar.ReturnNote = Keys.bwoa();
            DefineFunctionProperty(keyRandomChar, funcRandomChar, noteRandomChar, PropertyAttributes.DontEnum);

            // The count helper's note type differs from the index and length notes. Its
            // implementation builds the result with IntClass rather than NumberClass.
            string keyCount = Keys.bwob();
            JsFunction funcCount = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(CountOccurrences));
            MemberNote noteCount = new MemberNote() { Type = Keys.ahwb(), Note = Keys.bwoc() };
            noteCount.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.bwod() },
                new ParameterNote() { Name = Keys.bwoe(), Type = Keys.aipx(), Note = Keys.bwof() }
            };
            noteCount.ReturnNote = Keys.bwog();
            DefineFunctionProperty(keyCount, funcCount, noteCount, PropertyAttributes.DontEnum);

            // This is the only note here that sets TypePackage as well as Type, because the result
            // is a string list built by StringListClass.WrapListIn, not a plain string.
            string keySplit = Keys.bkol();
            JsFunction funcSplit = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(SplitString));
            MemberNote noteSplit = new MemberNote() { Type = Keys.aqhd(), TypePackage = Keys.ajcs(), Note = Keys.bwoh() };
            noteSplit.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() },
                new ParameterNote() { Name = Keys.bwoi(), Type = Keys.aipx(), Note = Keys.bwoj() }
            };
            noteSplit.ReturnNote = Keys.bwok();
            DefineFunctionProperty(keySplit, funcSplit, noteSplit, PropertyAttributes.DontEnum);

            // Contains, Equal and NoCaseEqual share the same return note key and the same boolean
            // return type, and each reads exactly two null-tested string slots.
            string keyContains = Keys.bocz();
            JsFunction funcContains = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(ContainsString));
            MemberNote noteContains = new MemberNote() { Type = Keys.aksv(), Note = Keys.bwol() };
            noteContains.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.bwod() },
                new ParameterNote() { Name = Keys.akni(), Type = Keys.aipx(), Note = Keys.bwom() }
            };
            noteContains.ReturnNote = Keys.bwer();
            DefineFunctionProperty(keyContains, funcContains, noteContains, PropertyAttributes.DontEnum);

            // The equality helpers describe their two parameters with notes of their own, which
            // are separate from the source and search notes used by Contains.
            string keyEqual = Keys.akie();
            JsFunction funcEqual = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(EqualsString));
            MemberNote noteEqual = new MemberNote() { Type = Keys.aksv(), Note = Keys.bwon() };
            noteEqual.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.bwoo() },
                new ParameterNote() { Name = Keys.akni(), Type = Keys.aipx(), Note = Keys.bwop() }
            };
            noteEqual.ReturnNote = Keys.bwev();
            DefineFunctionProperty(keyEqual, funcEqual, noteEqual, PropertyAttributes.DontEnum);

            string keyNoCaseEqual = Keys.bnjw();
            JsFunction funcNoCaseEqual = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(NoCaseEqualsString));
            MemberNote noteNoCaseEqual = new MemberNote() { Type = Keys.aksv(), Note = Keys.bwoq() };
            noteNoCaseEqual.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.bwoo() },
                new ParameterNote() { Name = Keys.akni(), Type = Keys.aipx(), Note = Keys.bwop() }
            };
            noteNoCaseEqual.ReturnNote = Keys.bwev();
            DefineFunctionProperty(keyNoCaseEqual, funcNoCaseEqual, noteNoCaseEqual, PropertyAttributes.DontEnum);

            // IndexOf and LastIndexOf share parameter names, parameter notes and return note. Only
            // the description and the StringUtil call differ.
            string keyIndexOf = Keys.bwew();
            JsFunction funcIndexOf = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(IndexOfString));
            MemberNote noteIndexOf = new MemberNote() { Type = Keys.ajad(), Note = Keys.bwor() };
            noteIndexOf.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() },
                new ParameterNote() { Name = Keys.bwey(), Type = Keys.aipx(), Note = Keys.bwos() }
            };
            noteIndexOf.ReturnNote = Keys.bwot();
            DefineFunctionProperty(keyIndexOf, funcIndexOf, noteIndexOf, PropertyAttributes.DontEnum);

            // The length helper takes one argument and returns a number built with NumberClass
            // from StringUtil.StrLength.
            string keyLength = Keys.bwou();
            JsFunction funcLength = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(StringLength));
            MemberNote noteLength = new MemberNote() { Type = Keys.ajad(), Note = Keys.bwov() };
            noteLength.Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() } };
            noteLength.ReturnNote = Keys.bwow();
            DefineFunctionProperty(keyLength, funcLength, noteLength, PropertyAttributes.DontEnum);

            string keyLastIndexOf = Keys.bwfe();
            JsFunction funcLastIndexOf = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(LastIndexOfString));
            MemberNote noteLastIndexOf = new MemberNote() { Type = Keys.ajad(), Note = Keys.bwox() };
            noteLastIndexOf.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() },
                new ParameterNote() { Name = Keys.bwey(), Type = Keys.aipx(), Note = Keys.bwos() }
            };
            noteLastIndexOf.ReturnNote = Keys.bwot();
            DefineFunctionProperty(keyLastIndexOf, funcLastIndexOf, noteLastIndexOf, PropertyAttributes.DontEnum);

            // Replace documents three string parameters. The implementation converts the third one
            // differently from the first two.
            string keyReplace = Keys.bwfg();
            JsFunction funcReplace = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(ReplaceString));
            MemberNote noteReplace = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwoy() };
            noteReplace.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() },
                new ParameterNote() { Name = Keys.bwey(), Type = Keys.aipx(), Note = Keys.bwoz() },
                new ParameterNote() { Name = Keys.bwfj(), Type = Keys.aipx(), Note = Keys.bwpa() }
            };
            noteReplace.ReturnNote = Keys.bwpb();
            DefineFunctionProperty(keyReplace, funcReplace, noteReplace, PropertyAttributes.DontEnum);

            // Three parameters are documented, but SubString accepts two. When the third is absent
            // it passes -1 to StringUtil.SubString.
            string keySubString = Keys.bwpc();
            JsFunction funcSubString = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(SubString));
            MemberNote noteSubString = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwpd() };
            noteSubString.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() },
                new ParameterNote() { Name = Keys.bwfo(), Type = Keys.ajad(), Note = Keys.bwpe() },
                new ParameterNote() { Name = Keys.aiuu(), Type = Keys.ajad(), Note = Keys.bwpf() }
            };
            noteSubString.ReturnNote = Keys.bwpg();
            DefineFunctionProperty(keySubString, funcSubString, noteSubString, PropertyAttributes.DontEnum);

            // The index parameter is documented with the same numeric type as the substring
            // offsets. StringAtIndex converts it with ToInt32.
            string keyGetStringAtIndex = Keys.bwph();
            JsFunction funcGetStringAtIndex = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(StringAtIndex));
            MemberNote noteGetStringAtIndex = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwpi() };
            noteGetStringAtIndex.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() },
                new ParameterNote() { Name = Keys.bwfo(), Type = Keys.ajad(), Note = Keys.bwpj() }
            };
            noteGetStringAtIndex.ReturnNote = Keys.bwpk();
            DefineFunctionProperty(keyGetStringAtIndex, funcGetStringAtIndex, noteGetStringAtIndex, PropertyAttributes.DontEnum);

            // The substring-by-indexes helper takes a start and an end position. When the end is
            // absent, SubStringByIndexes passes 0 in its place.
            string keySubByIndexes = Keys.bwpl();
            JsFunction funcSubByIndexes = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(SubStringByIndexes));
            MemberNote noteSubByIndexes = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwpm() };
            noteSubByIndexes.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() },
                new ParameterNote() { Name = Keys.bwfo(), Type = Keys.ajad(), Note = Keys.bwpe() },
                new ParameterNote() { Name = Keys.aifr(), Type = Keys.ajad(), Note = Keys.bwpn() }
            };
            noteSubByIndexes.ReturnNote = Keys.bwpg();
            DefineFunctionProperty(keySubByIndexes, funcSubByIndexes, noteSubByIndexes, PropertyAttributes.DontEnum);

            #region UTF8取截字符串与进制编解码 -- byteArray互相转化
            // Both encoding-aware helpers take the encoding name as a string in the second slot.
            // What names are accepted is decided by StringUtil.
            string keyStringToBytes = Keys.bwpo();
            JsFunction funcStringToBytes = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(StringToBytes));
            MemberNote noteStringToBytes = new MemberNote() { Type = Keys.ajbn(), Note = Keys.bwpp() };
            noteStringToBytes.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() },
                new ParameterNote() { Name = Keys.ajws(), Type = Keys.aipx(), Note = Keys.bwpq() }
            };
            noteStringToBytes.ReturnNote = Keys.bwpr();
            DefineFunctionProperty(keyStringToBytes, funcStringToBytes, noteStringToBytes, PropertyAttributes.DontEnum);

            // The byte-array parameter's note type matches the return type of the string-to-bytes
            // helper, so the output of one can be passed straight to the other.
            string keyBytesToString = Keys.bwps();
            JsFunction funcBytesToString = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(BytesToString));
            MemberNote noteBytesToString = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwpt() };
            noteBytesToString.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.bwpu(), Type = Keys.ajbn(), Note = Keys.bwem() },
                new ParameterNote() { Name = Keys.ajws(), Type = Keys.aipx(), Note = Keys.bwpq() }
            };
            noteBytesToString.ReturnNote = Keys.bwmc();
            DefineFunctionProperty(keyBytesToString, funcBytesToString, noteBytesToString, PropertyAttributes.DontEnum);

            // The UTF-8 pair fixes the encoding and takes a single argument, unlike the general
            // pair above, which take the encoding name.
            string keyStringToUtf8 = Keys.bwpv();
            JsFunction funcStringToUtf8 = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(StringToUtf8Bytes));
            MemberNote noteStringToUtf8 = new MemberNote() { Type = Keys.ajbn(), Note = Keys.bwpw() };
            noteStringToUtf8.Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.alka() } };
            noteStringToUtf8.ReturnNote = Keys.bwpr();
            DefineFunctionProperty(keyStringToUtf8, funcStringToUtf8, noteStringToUtf8, PropertyAttributes.DontEnum);

            string keyUtf8ToString = Keys.bwpx();
            JsFunction funcUtf8ToString = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(Utf8BytesToString));
            MemberNote noteUtf8ToString = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwpy() };
            noteUtf8ToString.Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Keys.bwpu(), Type = Keys.ajbn(), Note = Keys.bwem() } };
            noteUtf8ToString.ReturnNote = Keys.bwmc();
            DefineFunctionProperty(keyUtf8ToString, funcUtf8ToString, noteUtf8ToString, PropertyAttributes.DontEnum);
            #endregion

            // The second parameter is documented with a type of its own. FormatHash expects a
            // HashObject in that slot.
            string keyHashFormat = Keys.bumx();
            JsFunction funcHashFormat = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.FormatHash));
            MemberNote noteHashFormat = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwpz() };
            noteHashFormat.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.alpw(), Type = Keys.aipx(), Note = Keys.bwqa() },
                new ParameterNote() { Name = Keys.ayad(), Type = Keys.ajbc(), Note = Keys.bwqb() }
            };
            noteHashFormat.ReturnNote = Keys.bwqc();
            DefineFunctionProperty(keyHashFormat, funcHashFormat, noteHashFormat, PropertyAttributes.DontEnum);

            #region 分割处理函数和包装处理函数
            // Four parameters are documented, but JoinWrap treats every argument from index 3
            // onward as an extra value. The fourth note therefore stands for a variable-length
            // tail.
            string keyJoinWrap = Keys.bkvp();
            JsFunction funcJoinWrap = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(JoinWrap));
            MemberNote noteJoinWrap = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwqd() };
            noteJoinWrap.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.bwqe(), Type = Keys.awut(), Note = Keys.bwqf() },
                new ParameterNote() { Name = Keys.bwqg(), Type = Keys.aipx(), Note = Keys.bwqh() },
                new ParameterNote() { Name = Keys.bwqi(), Type = Keys.aipx(), Note = Keys.bwqj() },
                new ParameterNote() { Name = Keys.bwqk(), Type = Keys.awut(), Note = Keys.bwql() }
            };
            noteJoinWrap.ReturnNote = Keys.bwqm();
            DefineFunctionProperty(keyJoinWrap, funcJoinWrap, noteJoinWrap, PropertyAttributes.DontEnum);

            // JoinSplit takes one fewer fixed argument than JoinWrap, so its extra values start at
            // index 2.
            string keyJoinSplit = Keys.bkvq();
            JsFunction funcJoinSplit = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(JoinSplit));
            MemberNote noteJoinSplit = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwqn() };
            noteJoinSplit.Parameters = new List<ParameterNote>()
            {
                new ParameterNote() { Name = Keys.bwqe(), Type = Keys.awut(), Note = Keys.bwqf() },
                new ParameterNote() { Name = Keys.bjic(), Type = Keys.aipx(), Note = Keys.bwqo() },
                new ParameterNote() { Name = Keys.bwqk(), Type = Keys.awut(), Note = Keys.bwql() }
            };
            noteJoinSplit.ReturnNote = Keys.bwqm();
            DefineFunctionProperty(keyJoinSplit, funcJoinSplit, noteJoinSplit, PropertyAttributes.DontEnum);
            #endregion

            #region 驼峰式和下划线式转换
            // Both case-conversion helpers take one string parameter and return the string
            // produced by StringUtil.
            string keyU2c = Keys.bwqp();
            JsFunction funcU2c = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(UnderScoreToCamel));
            MemberNote noteU2c = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwqq() };
            noteU2c.Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Keys.aizf(), Type = Keys.aipx(), Note = Keys.bwqr() } };
            noteU2c.ReturnNote = Keys.bwmc();
            DefineFunctionProperty(keyU2c, funcU2c, noteU2c, PropertyAttributes.DontEnum);

            string keyC2u = Keys.bwqs();
            JsFunction funcC2u = global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(CamelToUnderScore));
            MemberNote noteC2u = new MemberNote() { Type = Keys.aipx(), Note = Keys.bwqt() };
            noteC2u.Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Keys.aizf(), Type = Keys.aipx(), Note = Keys.bwqr() } };
            noteC2u.ReturnNote = Keys.bwmc();
            DefineFunctionProperty(keyC2u, funcC2u, noteC2u, PropertyAttributes.DontEnum);
            #endregion

            // The prototype is defined after every helper, as an object whose constructor is this
            // instance. ReadOnly, DontEnum and DontDelete stop scripts from replacing, listing or
            // removing it.
            DefineProperty(JsFunction.PrototypeKey,
                global.ObjectClass.CreateWithConstructor(this),
                PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal global)
        {
            GetPrototype();
        }

        internal StringUtilObject CreateDefault()
        {
            // A StringUtilObject is created on this constructor's prototype without a wrapped
            // StringUtil. Construct returns the result of this method.
            return new StringUtilObject(GetPrototype());
        }

        internal StringUtilObject CreateFromUtil(StringUtil util)
        {
            // This wraps an existing StringUtil in a new StringUtilObject that shares this
            // constructor's prototype.
            return new StringUtilObject(util, GetPrototype());
        }

        internal override JsObject Construct(JsInstance[] args, MemType[] types, IZmScriptVisitor visitor)
        {
            // The arguments, types and visitor are ignored, so a script construction always yields
            // a default object whatever it passes.
            return CreateDefault();
        }

        internal static StringUtilObject CreateFrom(IGlobal global, StringUtil util)
        {
            // The constructor is found through global.GetInstance(ClassName) with an 'as' cast. If
            // that lookup returns something that is not a StringConstructor, the cast gives null
            // and the call to CreateFromUtil throws a NullReferenceException.
            return (global.GetInstance(ClassName) as StringConstructor).CreateFromUtil(util);
        }

        #region 字符操作
        internal JsInstance FormatHash(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // The first slot is null-tested and converted with ToString. The second is cast with
            // 'as', so a value that is not a HashObject gives null, and calling GetHash on it
            // throws a NullReferenceException.
            string thisstr = args[0] == null ? null : args[0].ToString();
            HashObject hash = args[1] as HashObject;
            return Global.StringClass.CreateString(StringUtil.HashFormat(thisstr, hash.GetHash()));
        }

        internal JsInstance IndexOfString(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // A null slot becomes a null CLR string that is passed on to StringUtil. A missing
            // slot throws IndexOutOfRangeException, because args is indexed without a length
            // check.
            string thisstr = args[0] == null ? null : args[0].ToString();
            string substr = args[1] == null ? null : args[1].ToString();
            // The integer result from StringUtil is cast to double for NumberClass.CreateNumber, the same
            // as in StringLength and LastIndexOfString.
            return Global.NumberClass.CreateNumber(StringUtil.IndexOf(thisstr, substr));
        }

        internal JsInstance StringLength(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // The length is taken from the null-tested first slot only. Any other arguments are
            // ignored.
            return Global.NumberClass.CreateNumber(StringUtil.StrLength(args[0] == null ? null : args[0].ToString()));
        }

        internal JsInstance LastIndexOfString(JsDictionaryObject thisObj, JsInstance[] args)
        {
            string thisstr = args[0] == null ? null : args[0].ToString();
            string substr = args[1] == null ? null : args[1].ToString();
            // This mirrors IndexOfString in its conversions and number wrapping. Only the
            // StringUtil method it calls differs.
            return Global.NumberClass.CreateNumber(StringUtil.LastIndexOf(thisstr, substr));
        }

        internal JsInstance ReplaceString(JsDictionaryObject thisObj, JsInstance[] args)
        {
            string thisstr = args[0] == null ? null : args[0].ToString();
            string substr = args[1] == null ? null : args[1].ToString();
            // The source and search strings are null-tested, but the replacement goes through
            // ToStringValue(). The three slots are therefore converted in two different ways.
            return Global.StringClass.CreateString(StringUtil.Replace(thisstr, substr, args[2].ToStringValue()));
        }

        internal JsInstance SubString(JsDictionaryObject thisObj, JsInstance[] args)
        {
            string str = args[0] == null ? null : args[0].ToString();
            // With three or more arguments the third is passed on as the count. Otherwise -1 is
            // passed. For example, ("abcdef", 2) calls StringUtil.SubString(str, 2, -1), and
            // ("abcdef", 2, 3) calls it with (str, 2, 3). args[1] is always read, so a call with
            // one argument throws IndexOutOfRangeException.
            if (args.Length > 2)
                return Global.StringClass.CreateString(StringUtil.SubString(str, args[1].ToInt32(), args[2].ToInt32()));
            return Global.StringClass.CreateString(StringUtil.SubString(str, args[1].ToInt32(), -1));
        }

        internal JsInstance SubStringByIndexes(JsDictionaryObject thisObj, JsInstance[] args)
        {
            string str = args[0] == null ? null : args[0].ToString();
            // The branch is the same as in SubString, but the missing end index becomes 0 instead
            // of -1. For example, ("abcdef", 1, 4) passes (str, 1, 4), and ("abcdef", 1) passes
            // (str, 1, 0).
            if (args.Length > 2)
                return Global.StringClass.CreateString(StringUtil.SubStartEndIndexString(str, args[1].ToInt32(), args[2].ToInt32()));
            return Global.StringClass.CreateString(StringUtil.SubStartEndIndexString(str, args[1].ToInt32(), 0));
        }
        #endregion

        #region UTF8取截字符串与进制编解码
        internal JsInstance StringToBytes(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // The string and the encoding name are both null-tested, so either one can reach
            // StringUtil as null.
            string str = args[0] == null ? null : args[0].ToString();
            string encoding = args[1] == null ? null : args[1].ToString();
            // ByteArrayConstructor2.WrapBytes turns the CLR byte array into a script byte-array
            // object tied to this Global.
            return ByteArrayConstructor2.WrapBytes(Global, StringUtil.StringToByteArray(str, encoding));
        }

        internal JsInstance BytesToString(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // An 'as' cast is used, so an argument that is not a ByteArrayObject gives null, and
            // GetBytes then throws a NullReferenceException.
            ByteArrayObject bytes = args[0] as ByteArrayObject;
            string encoding = args[1] == null ? null : args[1].ToString();
            return Global.StringClass.CreateString(StringUtil.ByteArrayToString(bytes.GetBytes(), encoding));
        }

        internal JsInstance StringToUtf8Bytes(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // This is the same path as StringToBytes, but StringToByteArrayUTF8 takes no encoding
            // argument, so only args[0] is read.
            return ByteArrayConstructor2.WrapBytes(Global, StringUtil.StringToByteArrayUTF8(args[0] == null ? null : args[0].ToString()));
        }

        internal JsInstance Utf8BytesToString(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // The same 'as' cast rule as in BytesToString applies: the first argument must be a
            // ByteArrayObject.
            ByteArrayObject bytes = args[0] as ByteArrayObject;
            return Global.StringClass.CreateString(StringUtil.ByteArrayToStringUTF8(bytes.GetBytes()));
        }
        #endregion

        #region 分割处理函数和包装处理函数
        internal JsInstance SplitString(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // The source string and the separator are both null-tested before StringUtil.Split.
            string str = args[0] == null ? null : args[0].ToString();
            string split = args[1] == null ? null : args[1].ToString();
            // The split result is wrapped as a script string list through
            // StringListClass.WrapListIn, not as a plain array.
            return StringListClass.WrapListIn(Global, StringUtil.Split(str, split));
        }

        internal JsInstance TrimByString(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // The source string and the string to trim are both null-tested, so either can reach
            // StringUtil.TrimByString as null.
            string str = args[0] == null ? null : args[0].ToString();
            string substr = args[1] == null ? null : args[1].ToString();
            return Global.StringClass.CreateString(StringUtil.TrimByString(str, substr));
        }

        internal JsInstance Trim(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // Trim, LeftTrim, RightTrim and GetRandomChar convert through ToStringValue() rather than
            // testing args[0] for null first.
            string str = args[0].ToStringValue();
            // The trimmed CLR string from StringUtil is wrapped as a new script string.
            return Global.StringClass.CreateString(StringUtil.Trim(str));
        }

        internal JsInstance LeftTrim(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // The conversion is the same as in Trim. Only the StringUtil method differs.
            return Global.StringClass.CreateString(StringUtil.LeftTrim(args[0].ToStringValue()));
        }

        internal JsInstance RightTrim(JsDictionaryObject thisObj, JsInstance[] args)
        {
            return Global.StringClass.CreateString(StringUtil.RightTrim(args[0].ToStringValue()));
        }

        internal JsInstance GetRandomChar(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // The result comes back from StringUtil as a string and is wrapped as a script string.
            return Global.StringClass.CreateString(StringUtil.GetRandomChar(args[0].ToStringValue()));
        }

        internal JsInstance ContainsString(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // The result is a script boolean built from StringUtil.Contains on the two null-tested
            // strings.
            string str = args[0] == null ? null : args[0].ToString();
            string substr = args[1] == null ? null : args[1].ToString();
            return Global.BooleanClass.CreateBoolean(StringUtil.Contains(str, substr));
        }

        internal JsInstance CountOccurrences(JsDictionaryObject thisObj, JsInstance[] args)
        {
            string str = args[0] == null ? null : args[0].ToString();
            string substr = args[1] == null ? null : args[1].ToString();
            // IntClass.CreateInstance wraps the count, while the index and length helpers use
            // NumberClass.CreateNumber, so scripts receive a different numeric kind here.
            return Global.IntClass.CreateInstance(StringUtil.CalcCountInString(str, substr));
        }

        internal JsInstance EqualsString(JsDictionaryObject thisObj, JsInstance[] args)
        {
            string thisstr = args[0] == null ? null : args[0].ToString();
            string substr = args[1] == null ? null : args[1].ToString();
            // The comparison itself is left to StringUtil.Equal, and its boolean result is wrapped
            // as a script boolean.
            return Global.BooleanClass.CreateBoolean(StringUtil.Equal(thisstr, substr));
        }

        internal JsInstance NoCaseEqualsString(JsDictionaryObject thisObj, JsInstance[] args)
        {
            string thisstr = args[0] == null ? null : args[0].ToString();
            string substr = args[1] == null ? null : args[1].ToString();
            // This has the same shape as EqualsString. Only the StringUtil comparison differs.
            return Global.BooleanClass.CreateBoolean(StringUtil.NoCaseEqual(thisstr, substr));
        }

        internal JsInstance ToUpperCase(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // The value is not null-tested, so a null slot throws a NullReferenceException.
            // String.ToUpper() with no arguments uses the current culture's casing rules.
            string thisstr = args[0].ToString();
            return Global.StringClass.CreateString(thisstr.ToUpper());
        }

        internal JsInstance ToLowerCase(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // As in ToUpperCase, there is no null test, and String.ToLower() uses the current
            // culture.
            string thisstr = args[0].ToString();
            return Global.StringClass.CreateString(thisstr.ToLower());
        }

        internal JsInstance NewGuid(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // A new Guid is generated on every call and formatted with the specifier returned by
            // Keys.akct(). The arguments are ignored.
            string result = Guid.NewGuid().ToString(Keys.akct());
            return Global.StringClass.CreateString(result);
        }

        internal JsInstance GetLineSeparator(JsDictionaryObject thisObj, JsInstance[] args)
        {
            return Global.StringClass.CreateString(StringUtil.GetLineSeparator());
        }

        internal JsInstance IsNullOrEmpty(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // The check runs on args[0].ToString(), so the result depends on how the JsInstance
            // renders itself as text. A null slot throws before StringUtil is reached.
            bool result = StringUtil.IsNullOrEmpty(args[0].ToString());
            return Global.BooleanClass.CreateBoolean(result);
        }

        private JsInstance EscapeNewLine(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // Each call creates a fresh script string from the same StringUtil value. The
            // arguments are not read.
            return Global.StringClass.CreateString(StringUtil.GetEscapeN());
        }

        private JsInstance EscapeReturn(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // This has the same shape as EscapeNewLine and uses StringUtil.GetEscapeR.
            return Global.StringClass.CreateString(StringUtil.GetEscapeR());
        }

        private JsInstance EscapeTab(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // This has the same shape as EscapeNewLine and uses StringUtil.GetEscapeT.
            return Global.StringClass.CreateString(StringUtil.GetEscapeT());
        }

        private JsInstance DoubleQuote(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // This has the same shape as EscapeNewLine and uses StringUtil.GetDoubleQuote.
            return Global.StringClass.CreateString(StringUtil.GetDoubleQuote());
        }

        private JsInstance PrependString(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // Both slots are converted with ToStringValue. The source comes first and the prefix
            // second, which is the order StringUtil.PreAddStrNotEmpty receives them in.
            string str = args[0].ToStringValue();
            string pre = args[1].ToStringValue();
            return Global.StringClass.CreateString(StringUtil.PreAddStrNotEmpty(str, pre));
        }

        private JsInstance StringAtIndex(JsDictionaryObject thisObj, JsInstance[] args)
        {
            string str = args[0].ToStringValue();
            // The index is converted with ToInt32, and the string and index are then passed to
            // StringUtil.GetStringAtIndex.
            int index = args[1].ToInt32();
            return Global.StringClass.CreateString(StringUtil.GetStringAtIndex(str, index));
        }

        private JsInstance JoinWrap(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // The first argument is unwrapped into a CLR object, so StringUtil.JoinWrapValue gets
            // the underlying value rather than the script wrapper. The next two slots are the join
            // and wrap strings.
            object obj = ValueHolder.UnwrapValue(args[0]);
            string join = args[1].ToStringValue();
            string wrap = args[2].ToStringValue();
            List<object> list = new List<object>();
            // Every argument from index 3 onward is unwrapped into the extra-values array. For
            // example, five arguments give an array holding args[3] and args[4], and exactly three
            // arguments give an empty array.
            for (int i = 3; i < args.Length; i++)
            {
                list.Add(ValueHolder.UnwrapValue(args[i]));
            }
            // The unwrapped value, the join and wrap strings and the extra values are passed on in
            // that order.
            string str = StringUtil.JoinWrapValue(obj, join, wrap, list.ToArray());
            return Global.StringClass.CreateString(str);
        }

        private JsInstance JoinSplit(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // This is the same scheme as JoinWrap, but with a single separator string in slot 1.
            object obj = ValueHolder.UnwrapValue(args[0]);
            string split = args[1].ToStringValue();
            List<object> list = new List<object>();
            // Extras start at index 2 here. For example, four arguments pass args[2] and args[3]
            // as extra values.
            for (int i = 2; i < args.Length; i++)
            {
                list.Add(ValueHolder.UnwrapValue(args[i]));
            }
            return Global.StringClass.CreateString(StringUtil.JoinSplitValue(obj, split, list.ToArray()));
        }
        #endregion

        #region 驼峰式和下划线式转换
        private JsInstance UnderScoreToCamel(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // The argument is converted with ToStringValue, and the text is passed to
            // StringUtil.UnderScoreToCamelCase.
            return Global.StringClass.CreateString(StringUtil.UnderScoreToCamelCase(args[0].ToStringValue()));
        }

        private JsInstance CamelToUnderScore(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // This is the reverse of UnderScoreToCamel. It uses the same conversion and passes the
            // text to StringUtil.camelCaseToUnderScore.
            return Global.StringClass.CreateString(StringUtil.camelCaseToUnderScore(args[0].ToStringValue()));
        }
        #endregion
    }
}
