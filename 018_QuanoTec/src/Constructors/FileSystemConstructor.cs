/*
 * Exposes file-system operations to scripts as a native JS constructor. The constructor registers
 * static functions on itself. Each one reads positional script arguments, converts them to .NET
 * strings or numbers, calls a static ZmFile method, and wraps the result as a JS string, boolean,
 * number, byte array or message. The open functions instead return FileObject wrappers built by
 * CreateWrapper on this constructor's prototype. Initialize puts handle methods on that prototype:
 * close, line read/write and byte read/write. These methods cast _this back to FileObject and act
 * on the ZmFile it wraps. Functions with no useful result return the constructor object itself.
 */
using System;
using System.Collections.Generic;
using DallaRen.Native;
using DallaRen.Expressions;
using com.jalvanix.ixritec.appcom.common.framework;
using Bindings;
using Annotations;

namespace Constructors
{
    // JS构造函数类
    internal partial class FileSystemConstructor : JsConstructor
    {
        /// <summary>
        /// Registered name of the constructor. WrapFileForGlobal looks the instance up through
        /// IGlobal.GetInstance by this value, so it must stay equal to the name given to
        /// SetFunctionName in the constructor (both read bpxh).
        /// </summary>
        internal static string FunctionName = Core2.ResourceKeys.bpxh();
        /// <summary>
        /// Builds the descriptive metadata for the class. Name and Type are both FunctionName, and
        /// the note text comes from a resource key.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote cn = new ClassNote { Name = FunctionName, Type = FunctionName };
            cn.SetTypePackageFramework();
            cn.Note = Core2.ResourceKeys.bxfs();
            return cn;
        }
        /// <summary>
        /// Registers every static function as a DontEnum property. Scripts can call them, but
        /// enumeration of the constructor's properties does not list them.
        /// </summary>
        internal FileSystemConstructor(IGlobal gl) : base(gl)
        {
            SetFunctionName(Core2.ResourceKeys.bpxh());
            // This first group is registered without a MemberNote, so it carries no parameter or
            // return documentation, unlike the group after the 公共属性 comment.
            DefineFunctionProperty(Core2.ResourceKeys.bxft(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(OpenTextReadObject), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxfu(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(OpenBytesReadObject), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxfv(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(OpenBytesWriteObject), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxfw(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(OpenTextWriteObject), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxfx(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetSeparator), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxfy(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetDirName), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxfz(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(FileExists), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxga(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(DirExists), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxgb(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CreateDir), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxgc(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(DeleteDir), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxgd(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(DeleteFile), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxge(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(WriteAllBytes), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxgf(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetFileSize), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxgg(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReadAllBytes), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxgh(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReadAllTexts), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxgi(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(WriteAllTexts), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxgj(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetFileExtension), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxgk(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CombinePaths), PropertyAttributes.DontEnum);
            // 公共属性
            DefineFunctionProperty(Core2.ResourceKeys.bxgl(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue), new MemberNote { Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bxgm(), Parameters = new List<ParameterNote>() { new ParameterNote { Name = Core2.ResourceKeys.bxgn(), Note = Core2.ResourceKeys.bxgo(), Type = Core2.ResourceKeys.aipx() } }, ReturnNote = Core2.ResourceKeys.bxgp() }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxgq(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetWebRootPath), new MemberNote { Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bxgr(), Parameters = new List<ParameterNote>() { }, ReturnNote = Core2.ResourceKeys.bxgs() }, PropertyAttributes.DontEnum);
            // The two documented parameters, path and length, match _args[0] and _args[1] in
            // CreateFileWithLength.
            DefineFunctionProperty(Core2.ResourceKeys.bxgt(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CreateFileWithLength), new MemberNote { Type = Core2.ResourceKeys.aksv(), Note = Core2.ResourceKeys.bxgu(), Parameters = new List<ParameterNote>() { new ParameterNote { Name = Core2.ResourceKeys.akpt(), Note = Core2.ResourceKeys.bxgv(), Type = Core2.ResourceKeys.aipx() }, new ParameterNote { Name = Core2.ResourceKeys.aiip(), Note = Core2.ResourceKeys.bxgw(), Type = Core2.ResourceKeys.ahwg() } }, ReturnNote = Core2.ResourceKeys.bxgx() }, PropertyAttributes.DontEnum);
            // The three documented parameters match _args[0] to _args[2] in ReadBytesFromFile: the
            // path, then two numbers read with AsLong.
            DefineFunctionProperty(Core2.ResourceKeys.bxgy(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReadBytesFromFile), new MemberNote { Type = Core2.ResourceKeys.ajbn(), Note = Core2.ResourceKeys.bxgz(), Parameters = new List<ParameterNote>() { new ParameterNote { Name = Core2.ResourceKeys.akpt(), Note = Core2.ResourceKeys.bxgv(), Type = Core2.ResourceKeys.aipx() }, new ParameterNote { Name = Core2.ResourceKeys.bcnx(), Note = Core2.ResourceKeys.ajyl(), Type = Core2.ResourceKeys.ahwg() }, new ParameterNote { Name = Core2.ResourceKeys.auhi(), Note = Core2.ResourceKeys.bhsk(), Type = Core2.ResourceKeys.ahwg() } }, ReturnNote = Core2.ResourceKeys.bxha() }, PropertyAttributes.DontEnum);
            // The third parameter is documented with a byte-array type. The handler casts it to
            // ByteArrayObject, so other values fail there.
            DefineFunctionProperty(Core2.ResourceKeys.bxhb(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(WriteBytesToFile), new MemberNote { Type = Core2.ResourceKeys.aqon(), Note = Core2.ResourceKeys.bxhc(), Parameters = new List<ParameterNote>() { new ParameterNote { Name = Core2.ResourceKeys.akpt(), Note = Core2.ResourceKeys.bxgv(), Type = Core2.ResourceKeys.aipx() }, new ParameterNote { Name = Core2.ResourceKeys.bcnx(), Note = Core2.ResourceKeys.ajyl(), Type = Core2.ResourceKeys.ahwg() }, new ParameterNote { Name = Core2.ResourceKeys.bwpu(), Note = Core2.ResourceKeys.bxhd(), Type = Core2.ResourceKeys.ajbn() } }, ReturnNote = Core2.ResourceKeys.bxhe() }, PropertyAttributes.DontEnum);
            // RenameFile and MoveFile share the same two parameter notes and return note, both
            // taking a source and a destination string.
            DefineFunctionProperty(Core2.ResourceKeys.bxhf(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(RenameFile), new MemberNote { Type = Core2.ResourceKeys.aksv(), Note = Core2.ResourceKeys.bxhg(), Parameters = new List<ParameterNote>() { new ParameterNote { Name = Core2.ResourceKeys.bxhh(), Note = Core2.ResourceKeys.bxhi(), Type = Core2.ResourceKeys.aipx() }, new ParameterNote { Name = Core2.ResourceKeys.bxhj(), Note = Core2.ResourceKeys.bxhk(), Type = Core2.ResourceKeys.aipx() } }, ReturnNote = Core2.ResourceKeys.bxgx() }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxhl(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(MoveFile), new MemberNote { Type = Core2.ResourceKeys.aksv(), Note = Core2.ResourceKeys.bxhm(), Parameters = new List<ParameterNote>() { new ParameterNote { Name = Core2.ResourceKeys.bxhh(), Note = Core2.ResourceKeys.bxhi(), Type = Core2.ResourceKeys.aipx() }, new ParameterNote { Name = Core2.ResourceKeys.bxhj(), Note = Core2.ResourceKeys.bxhk(), Type = Core2.ResourceKeys.aipx() } }, ReturnNote = Core2.ResourceKeys.bxgx() }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxhn(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetFileName), new MemberNote { Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bxho(), Parameters = new List<ParameterNote>() { new ParameterNote { Name = Core2.ResourceKeys.bxhp(), Note = Core2.ResourceKeys.bxhq(), Type = Core2.ResourceKeys.aipx() } }, ReturnNote = Core2.ResourceKeys.bxhr() }, PropertyAttributes.DontEnum);
            // The prototype is created with this constructor and marked ReadOnly, DontEnum and
            // DontDelete, so scripts cannot reassign or remove it. FileObjects are created on
            // GetPrototype(), which receives the handle methods in Initialize.
            DefineProperty(JsFunction.PrototypeKey, gl.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        // 获取Web根目录
        internal virtual JsInstance GetWebRootPath(JsDictionaryObject _this, JsInstance[] _args)
        {
            // Takes no arguments, and any that are passed are ignored.
            return Global.StringClass.CreateString(ZmFile.GetWebRootPath());
        }
        // 获取WEB文件
        internal virtual JsInstance GetStringValue(JsDictionaryObject _this, JsInstance[] _args)
        {
            // Callers must pass at least one argument. With an empty _args, indexing _args[0]
            // throws IndexOutOfRangeException; the same holds for every single-path handler below.
            string strLocalFullPath = ZmFile.GetLocalFullPathByWebPath((_args[0].NativeValue().ToString()));
            return Global.StringClass.CreateString(strLocalFullPath);
        }
        // 获取文件名扩展
        internal virtual JsInstance GetFileExtension(JsDictionaryObject _this, JsInstance[] _args)
        {
            // The extension comes straight from ZmFile.GetFileExtension and is returned as a JS
            // string.
            return Global.StringClass.CreateString(ZmFile.GetFileExtension((_args[0].NativeValue().ToString())));
        }
        // 文件夹路径合并
        internal virtual JsInstance CombinePaths(JsDictionaryObject _this, JsInstance[] _args)
        {
            // Takes any number of arguments. A call with none passes an empty array to
            // ZmFile.Combine.
            List<string> lstPath = new List<string>();
            // Each argument is converted with ToStringValue and kept in call order. For example,
            // ("a","b","c") becomes Combine(["a","b","c"]).
            foreach (JsInstance ji in _args) lstPath.Add(ji.ToStringValue());
            return Global.StringClass.CreateString(ZmFile.Combine(lstPath.ToArray()));
        }
        // 删除文件
        internal virtual JsInstance DeleteFile(JsDictionaryObject _this, JsInstance[] _args)
        {
            // Returns the boolean from ZmFile.DeleteFile as a JS boolean rather than throwing a
            // script-level error.
            return Global.BooleanClass.CreateBoolean(ZmFile.DeleteFile(_args[0].NativeValue().ToString()));
        }
        // 获取文件大小
        internal virtual JsInstance GetFileSize(JsDictionaryObject _this, JsInstance[] _args)
        {
            // The size from ZmFile.GetFileSize is handed to CreateNumber, so scripts see it as a
            // JS number.
            return Global.NumberClass.CreateNumber(ZmFile.GetFileSize((_args[0].NativeValue().ToString())));
        }
        // 读取全部字节
        internal virtual JsInstance ReadAllBytes(JsDictionaryObject _this, JsInstance[] _args)
        {
            byte[] blyResult = ZmFile.ReadAllBytes(_args[0].NativeValue().ToString());
            // Wraps the raw bytes through ByteArrayConstructor2.WrapBytes, so scripts get a byte
            // array object rather than a string.
            return ByteArrayConstructor2.WrapBytes(Global, blyResult);
        }
        // 读取文件
        internal virtual JsInstance ReadAllTexts(JsDictionaryObject _this, JsInstance[] _args)
        {
            string strFilePath = _args[0].NativeValue().ToString();
            // Requires a second argument naming the encoding. Both the path and the encoding are
            // passed through as strings.
            string strEncoding = _args[1].NativeValue().ToString();
            return Global.StringClass.CreateString(ZmFile.ReadAllTexts(strFilePath, strEncoding));
        }
        // 写入字节数组
        internal virtual JsInstance WriteAllBytes(JsDictionaryObject _this, JsInstance[] _args)
        {
            string strFilePath = _args[0].NativeValue().ToString();
            // The second argument must be a ByteArrayObject. Any other value makes jsBytes null,
            // and the GetBytes call then throws NullReferenceException.
            ByteArrayObject jsBytes = _args[1] as ByteArrayObject;
            ZmFile.WriteAllBytes(strFilePath, jsBytes.GetBytes());
            // Returns the constructor object itself, not a status, so scripts get no success value
            // from this call.
            return this;
        }
        // 写入文本
        internal virtual JsInstance WriteAllTexts(JsDictionaryObject _this, JsInstance[] _args)
        {
            string strFilePath = _args[0].NativeValue().ToString();
            string content = _args[1].NativeValue().ToString();
            // Needs three arguments: path, content and encoding name. The content is stringified
            // through NativeValue().ToString() before writing.
            string strEncoding = _args[2].NativeValue().ToString();
            ZmFile.WriteAllTexts(strFilePath, content, strEncoding);
            return this;
        }
        // 取路径名分割符
        internal virtual JsInstance GetSeparator(JsDictionaryObject _this, JsInstance[] _args)
        {
            // Takes no arguments and returns the separator string from ZmFile.
            return Global.StringClass.CreateString(ZmFile.GetSeparator());
        }
        // 获取目录名
        internal virtual JsInstance GetDirName(JsDictionaryObject _this, JsInstance[] _args)
        {
            // Takes the directory part of the path given in the first argument.
            string strResult = ZmFile.GetDirName(_args[0].NativeValue().ToString());
            return Global.StringClass.CreateString(strResult);
        }
        // 文件是否存在
        internal virtual JsInstance FileExists(JsDictionaryObject _this, JsInstance[] _args)
        {
            // FileExists and DirExists below are separate checks, each backed by its own ZmFile
            // method.
            return Global.BooleanClass.CreateBoolean(ZmFile.FileExists(_args[0].NativeValue().ToString()));
        }
        // 文件夹是否存在
        internal virtual JsInstance DirExists(JsDictionaryObject _this, JsInstance[] _args)
        {
            return Global.BooleanClass.CreateBoolean(ZmFile.DirExists(_args[0].NativeValue().ToString()));
        }
        // 创建目录
        internal virtual JsInstance CreateDir(JsDictionaryObject _this, JsInstance[] _args)
        {
            // Returns the constructor rather than a boolean, unlike DeleteDir below, which reports
            // its result.
            ZmFile.CreateDir(_args[0].NativeValue().ToString());
            return this;
        }
        // 删除目录
        internal virtual JsInstance DeleteDir(JsDictionaryObject _this, JsInstance[] _args)
        {
            return Global.BooleanClass.CreateBoolean(ZmFile.DeleteDir(_args[0].NativeValue().ToString()));
        }
        // 读取文本
        internal virtual JsInstance OpenTextReadObject(JsDictionaryObject _this, JsInstance[] _args)
        {
            // Opens the file and returns a FileObject on the shared prototype. Further reading
            // goes through the prototype methods, and CloseHandle is the prototype method that
            // closes it.
            return CreateWrapper(ZmFile.OpenTextRead(_args[0].NativeValue().ToString()));
        }
        // 读取字节数组
        internal virtual JsInstance OpenBytesReadObject(JsDictionaryObject _this, JsInstance[] _args)
        {
            return CreateWrapper(ZmFile.OpenBytesRead(_args[0].NativeValue().ToString()));
        }
        // 写入文本
        JsInstance OpenTextWriteObject(JsDictionaryObject _this, JsInstance[] _args)
        {
            // Has no access modifier, so it is private. It is reached only through the function
            // property registered in the constructor; the same holds for OpenBytesWriteObject.
            return CreateWrapper(ZmFile.OpenTextWrite(_args[0].NativeValue().ToString()));
        }
        // 写入字节数组
        JsInstance OpenBytesWriteObject(JsDictionaryObject _this, JsInstance[] _args)
        {
            return CreateWrapper(ZmFile.OpenBytesWrite(_args[0].NativeValue().ToString()));
        }
        // JS成员类
        internal override void Initialize(IGlobal g)
        {
            // Installs the handle methods on the shared prototype. They act on _this, so they work
            // only when called on a FileObject; on any other object the as-cast yields null and
            // the call throws NullReferenceException.
            JsObject prototype = GetPrototype();
            // 方法
            prototype.DefineNamedProperty(Core2.ResourceKeys.beur(), g.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CloseHandle), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.ResourceKeys.bxhs(), g.FunctionClass.CreateNativeFunction<JsDictionaryObject>(WriteLineToHandle), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.ResourceKeys.bxht(), g.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReadLineFromHandle), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.ResourceKeys.bxhu(), g.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReadBytes), PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.ResourceKeys.bxhv(), g.FunctionClass.CreateNativeFunction<JsDictionaryObject>(WriteBytesToHandle), PropertyAttributes.DontEnum);
        }
        // 读取指定长度字节
        internal JsInstance ReadBytes(JsDictionaryObject _this, JsInstance[] _args)
        {
            FileObject zmFileObj = _this as FileObject;
            // The requested length is converted with ToInt32 and passed to the wrapped file's
            // ReadBytes. The returned bytes are then wrapped as a script byte array.
            int iLen = _args[0].ToInt32();
            return ByteArrayConstructor2.WrapBytes(Global, zmFileObj.GetFile().ReadBytes(iLen));
        }
        // 写入字节数组
        internal JsInstance WriteBytesToHandle(JsDictionaryObject _this, JsInstance[] _args)
        {
            FileObject jsZmFile = _this as FileObject;
            // The argument must be a ByteArrayObject, for the same reason as in WriteAllBytes.
            ByteArrayObject jsBytes = _args[0] as ByteArrayObject;
            jsZmFile.GetFile().WriteBytes(jsBytes.GetBytes());
            // Returns the FileSystemConstructor, not the handle, so calls cannot be chained on the
            // handle.
            return this;
        }
        // 写入一行文本
        internal virtual JsInstance WriteLineToHandle(JsDictionaryObject _this, JsInstance[] _args)
        {
            (_this as FileObject).GetFile().WriteLine(_args[0].NativeValue().ToString());
            // Returns the constructor, like the other handle writers.
            return this;
        }
        // 读取一行文本
        internal virtual JsInstance ReadLineFromHandle(JsDictionaryObject _this, JsInstance[] _args)
        {
            // Whatever string ZmFile.ReadLine gives is passed unchanged to CreateString.
            string sResult = (_this as FileObject).GetFile().ReadLine();
            return Global.StringClass.CreateString(sResult);
        }
        // 关闭文件，结束操作
        internal virtual JsInstance CloseHandle(JsDictionaryObject _this, JsInstance[] _args)
        {
            (_this as FileObject).GetFile().Close();
            // Closes the ZmFile held by this handle and returns the constructor.
            return this;
        }
        /// <summary>
        /// Unlike CreateWrapper, no ZmFile is given here. This is what Construct returns when a
        /// script uses the constructor with new.
        /// </summary>
        internal FileObject CreateHandle()
        {
            FileObject jsFile = new FileObject(GetPrototype());
            // Both factories call SetGlobal, so each FileObject carries the engine's global
            // object.
            jsFile.SetGlobal(Global);
            return jsFile;
        }
        // 实例对象
        internal FileObject CreateWrapper(ZmFile zmFile)
        {
            // Pairs the opened ZmFile with the prototype, so the handle methods from Initialize
            // operate on it.
            FileObject jsFile = new FileObject(zmFile, GetPrototype());
            jsFile.SetGlobal(Global);
            return jsFile;
        }
        /// <summary>
        /// Ignores the arguments, types and visitor, and always returns an empty handle.
        /// </summary>
        internal override JsObject Construct(JsInstance[] _args, MemType[] strTypes, IZmScriptVisitor visitor)
        {
            return CreateHandle();
        }
        internal static FileObject WrapFileForGlobal(IGlobal g, ZmFile zmFile)
        {
            // Lets native code that holds only an IGlobal wrap a ZmFile. If the instance
            // registered under FunctionName is not a FileSystemConstructor, the cast yields null
            // and the call throws NullReferenceException.
            return (g.GetInstance(FunctionName) as FileSystemConstructor).CreateWrapper(zmFile);
        }
        // 创建指定长度的文件
        JsInstance CreateFileWithLength(JsDictionaryObject _this, JsInstance[] _args)
        {
            string strFilePath = _args[0].ToStringValue();
            // The length is read with AsLong, so values beyond the Int32 range are passed through
            // to ZmFile.CreateFileWithLength.
            long len = _args[1].AsLong();
            return Global.BooleanClass.CreateBoolean(ZmFile.CreateFileWithLength(strFilePath, len));
        }
        // 读取指定位置字节
        JsInstance ReadBytesFromFile(JsDictionaryObject _this, JsInstance[] _args)
        {
            string strFilePath = _args[0].ToStringValue();
            // The index and size are both read as long and passed unchanged to
            // ZmFile.ReadBytesFromFile. The returned bytes are wrapped as a script byte array.
            long index = _args[1].AsLong();
            long size = _args[2].AsLong();
            return ByteArrayConstructor2.WrapBytes(Global, ZmFile.ReadBytesFromFile(strFilePath, index, size));
        }
        // 写入指定位置字节
        JsInstance WriteBytesToFile(JsDictionaryObject _this, JsInstance[] _args)
        {
            string strFilePath = _args[0].ToStringValue();
            long index = _args[1].AsLong();
            // The third argument must be a ByteArrayObject, or the GetBytes call throws
            // NullReferenceException.
            ByteArrayObject jsBytes = _args[2] as ByteArrayObject;
            ZmReturnMsg retResult = ZmFile.WriteBytesToFile(strFilePath, index, jsBytes.GetBytes());
            // Unlike the other writers, which return the constructor, this returns the ZmReturnMsg
            // converted into a script object by MessageClass.GetMessage.
            return MessageClass.GetMessage(Global, retResult);
        }
        // 重命名文件
        JsInstance RenameFile(JsDictionaryObject _this, JsInstance[] _args)
        {
            string srcFileName = _args[0].ToStringValue();
            string destFileName = _args[1].ToStringValue();
            // Both names are converted with ToStringValue rather than NativeValue().ToString(), as
            // in the newer handlers from CreateFileWithLength onward.
            bool blnResult = ZmFile.ReNameFile(srcFileName, destFileName);
            return Global.BooleanClass.CreateBoolean(blnResult);
        }
        // 移动文件并重命名
        JsInstance MoveFile(JsDictionaryObject _this, JsInstance[] _args)
        {
            string srcFilePath = _args[0].ToStringValue();
            string destFilePath = _args[1].ToStringValue();
            // Returns the boolean from ZmFile.Move as a JS boolean.
            bool blnResult = ZmFile.Move(srcFilePath, destFilePath);
            return Global.BooleanClass.CreateBoolean(blnResult);
        }
        ///<summary>
        ///获取文件名
        ///</summary>
        JsInstance GetFileName(JsDictionaryObject _this, JsInstance[] _args)
        {
            // Returns the file-name part of the path given in the first argument, as computed by
            // ZmFile.GetFileName.
            return Global.StringClass.CreateString(ZmFile.GetFileName(_args[0].ToStringValue()));
        }
    }
}
