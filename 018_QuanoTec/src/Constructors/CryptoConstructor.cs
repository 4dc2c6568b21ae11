/*
 * Exposes hashing, encoding, encryption and byte-conversion helpers to scripts as function
 * properties of one constructor object. The instance constructor registers each native handler
 * under a resource-key name, attaches a MemberNote that describes its parameters and return value,
 * and then installs a read-only prototype. Each handler reads positional values from args and
 * converts them to strings, ints or byte-array objects. It forwards them to a static CryptUtil
 * method and wraps the result back as a script string, int, byte array or message. ClassName is
 * filled by the static constructor, and GetClassNote, the function name and the registry lookup in
 * GetInstance3 all rely on it.
 */
namespace Constructors 
{
	using DallaRen.Expressions;
	using DallaRen.Native;
	using Annotations;
	using Bindings;
	using com.jalvanix.ixritec.appcom.common.util;
	internal partial class  CryptoConstructor:JsConstructor{ 
	/// <summary>
	/// Shared by every instance; it is the function name scripts see and the key GetInstance3 uses
	/// to find this constructor in the global, so both uses must stay in step.
	/// </summary>
	internal static string ClassName;
	/// <summary>
	/// Builds the class metadata with Name and Type both set to ClassName, tags it through
	/// SetTypePackageUtil, and takes its descriptive note from a resource key.
	/// </summary>
	internal override ClassNote GetClassNote(){
			var c =  new ClassNote{ Name =ClassName ,Type =ClassName };
			c.SetTypePackageUtil();
			c.Note =Core2.ResourceKeys.bwxy();return c;}
		/// <summary>
		/// Every registration below pairs a delegate with a MemberNote whose ParameterNote list is
		/// in the same order the handler reads args, so adding or reordering a parameter means
		/// changing both the note and the handler's indexes.
		/// </summary>
		internal  CryptoConstructor(IGlobal c):base(c){
				SetFunctionName(ClassName);
				// DontEnum keeps these functions out of property enumeration on the constructor;
				// this entry binds CombineString, which reads a single string argument.
				DefineFunctionProperty(Core2.ResourceKeys.bwxz(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CombineString),  new MemberNote(){ Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bwya(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajvx(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwyb()} }, ReturnNote = Core2.ResourceKeys.bwyc()}, PropertyAttributes.DontEnum);
								// Registers CombineStringPairAlt with two parameters, the same key
								// pair as the entry below, matching the two values it reads from
								// args[0] and args[1].
								DefineFunctionProperty(Core2.ResourceKeys.bwyd(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CombineStringPairAlt),  new MemberNote(){ Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bwye(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajvx(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwyf()}, new ParameterNote(){Name=Core2.ResourceKeys.aknj(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwyg()} }, ReturnNote = Core2.ResourceKeys.bwyh()}, PropertyAttributes.DontEnum);
								// Registers CombineStringPair; it shares its first parameter note
								// with the single-argument entry above and adds a second
								// parameter.
								DefineFunctionProperty(Core2.ResourceKeys.bwyi(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CombineStringPair),  new MemberNote(){ Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bwyj(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajvx(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwyb()}, new ParameterNote(){Name=Core2.ResourceKeys.aknj(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwyk()} }, ReturnNote = Core2.ResourceKeys.bwyl()}, PropertyAttributes.DontEnum);
								// The return note of this entry is the parameter note of the
								// decoder below, and the reverse holds too, so the two entries are
								// documented as a matched encode/decode pair.
								DefineFunctionProperty(Core2.ResourceKeys.bwym(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(UrlSafeBase64Encode),  new MemberNote(){ Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bwyn(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajvx(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwyo()} }, ReturnNote = Core2.ResourceKeys.bwpb()}, PropertyAttributes.DontEnum);
								DefineFunctionProperty(Core2.ResourceKeys.bwyp(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(UrlSafeBase64Decode),  new MemberNote(){ Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bwyq(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajvx(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwpb()} }, ReturnNote = Core2.ResourceKeys.bwyo()}, PropertyAttributes.DontEnum);
								// EncodeBase64 and DecodeBase64 share the same parameter and
								// return notes; only the function name and main note differ.
								DefineFunctionProperty(Core2.ResourceKeys.bodz(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(EncodeBase64),  new MemberNote(){ Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bwyr(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajvx(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwys()} }, ReturnNote = Core2.ResourceKeys.bwmc()}, PropertyAttributes.DontEnum);
								DefineFunctionProperty(Core2.ResourceKeys.bwyt(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(DecodeBase64),  new MemberNote(){ Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bwyu(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajvx(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwys()} }, ReturnNote = Core2.ResourceKeys.bwmc()}, PropertyAttributes.DontEnum);
								// The parameter uses the same type key as every other parameter
								// read through a ByteArrayObject cast, marking that a byte-array
								// object is expected rather than a string.
								DefineFunctionProperty(Core2.ResourceKeys.bwyv(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ByteArrayToBase64),  new MemberNote(){ Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bwyw(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.bwyx(),Type=Core2.ResourceKeys.ajbn(),Note=Core2.ResourceKeys.bwyy()} }, ReturnNote = Core2.ResourceKeys.bwmc()}, PropertyAttributes.DontEnum);
								// The member type here is the byte-array type key, matching
								// ByteArrayFromBase64 returning a wrapped byte array instead of a
								// string.
								DefineFunctionProperty(Core2.ResourceKeys.bwyz(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ByteArrayFromBase64),  new MemberNote(){ Type=Core2.ResourceKeys.ajbn(), Note=Core2.ResourceKeys.bwza(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajvx(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwys()} }, ReturnNote = Core2.ResourceKeys.bwzb()}, PropertyAttributes.DontEnum);
								// Six parameters in handler order: three byte arrays read via
								// ByteArrayObject casts, one string, then two values converted
								// with ToInt32.
								DefineFunctionProperty(Core2.ResourceKeys.bwzc(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(AesEncrypt),  new MemberNote(){ Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bwzd(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.bwze(),Type=Core2.ResourceKeys.ajbn(),Note=Core2.ResourceKeys.bwzf()}, new ParameterNote(){Name=Core2.ResourceKeys.aknj(),Type=Core2.ResourceKeys.ajbn(),Note=Core2.ResourceKeys.bwzg()}, new ParameterNote(){Name=Core2.ResourceKeys.bmzm(),Type=Core2.ResourceKeys.ajbn(),Note=Core2.ResourceKeys.bwzh()}, new ParameterNote(){Name=Core2.ResourceKeys.bwzi(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwzj()}, new ParameterNote(){Name=Core2.ResourceKeys.auhi(),Type=Core2.ResourceKeys.ajad(),Note=Core2.ResourceKeys.bwzk()}, new ParameterNote(){Name=Core2.ResourceKeys.bcuo(),Type=Core2.ResourceKeys.ajad(),Note=Core2.ResourceKeys.bwzl()} }, ReturnNote = Core2.ResourceKeys.bwzm()}, PropertyAttributes.DontEnum);
								// AesDecrypt reuses every AesEncrypt parameter note except the
								// first, and has its own return note.
								DefineFunctionProperty(Core2.ResourceKeys.bwzn(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(AesDecrypt),  new MemberNote(){ Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bwzo(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.bwze(),Type=Core2.ResourceKeys.ajbn(),Note=Core2.ResourceKeys.bwzp()}, new ParameterNote(){Name=Core2.ResourceKeys.aknj(),Type=Core2.ResourceKeys.ajbn(),Note=Core2.ResourceKeys.bwzg()}, new ParameterNote(){Name=Core2.ResourceKeys.bmzm(),Type=Core2.ResourceKeys.ajbn(),Note=Core2.ResourceKeys.bwzh()}, new ParameterNote(){Name=Core2.ResourceKeys.bwzi(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwzj()}, new ParameterNote(){Name=Core2.ResourceKeys.auhi(),Type=Core2.ResourceKeys.ajad(),Note=Core2.ResourceKeys.bwzk()}, new ParameterNote(){Name=Core2.ResourceKeys.bcuo(),Type=Core2.ResourceKeys.ajad(),Note=Core2.ResourceKeys.bwzl()} }, ReturnNote = Core2.ResourceKeys.bwzq()}, PropertyAttributes.DontEnum);
								// The SHA-256 and SHA-1 string variants below share one parameter
								// note and differ in function name, main note and return note.
								DefineFunctionProperty(Core2.ResourceKeys.bwzr(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(Sha256),  new MemberNote(){ Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bwzs(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajvx(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwyb()} }, ReturnNote = Core2.ResourceKeys.bwzt()}, PropertyAttributes.DontEnum);
								DefineFunctionProperty(Core2.ResourceKeys.bwzu(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(Sha1),  new MemberNote(){ Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bwzv(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajvx(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwyb()} }, ReturnNote = Core2.ResourceKeys.bwzw()}, PropertyAttributes.DontEnum);
								DefineFunctionProperty(Core2.ResourceKeys.bwzx(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(Sha1Utf8),  new MemberNote(){ Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bwzy(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajvx(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwyb()} }, ReturnNote = Core2.ResourceKeys.bwzw()}, PropertyAttributes.DontEnum);
								// Sha1OfBytes is the only hash entry whose input is a byte array;
								// its return note matches the other SHA-1 entries.
								DefineFunctionProperty(Core2.ResourceKeys.bwzz(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(Sha1OfBytes),  new MemberNote(){ Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bxaa(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.bwpu(),Type=Core2.ResourceKeys.ajbn(),Note=Core2.ResourceKeys.bxab()} }, ReturnNote = Core2.ResourceKeys.bwzw()}, PropertyAttributes.DontEnum);
								DefineFunctionProperty(Core2.ResourceKeys.bxac(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(Sha1ToByteArray),  new MemberNote(){ Type=Core2.ResourceKeys.ajbn(), Note=Core2.ResourceKeys.bxad(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajvx(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwys()} }, ReturnNote = Core2.ResourceKeys.bxae()}, PropertyAttributes.DontEnum);
								// Sha256ToByteArray returns the byte-array type, unlike Sha256,
								// which returns a string.
								DefineFunctionProperty(Core2.ResourceKeys.bxaf(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(Sha256ToByteArray),  new MemberNote(){ Type=Core2.ResourceKeys.ajbn(), Note=Core2.ResourceKeys.bxag(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.alpw(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bwyb()} }, ReturnNote = Core2.ResourceKeys.bxah()}, PropertyAttributes.DontEnum);
								// Both parameters take the same type key as those read through
								// ToInt32 in GetPkcs7PaddingBytes, in the order that handler reads
								// them.
								DefineFunctionProperty(Core2.ResourceKeys.bxai(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetPkcs7PaddingBytes),  new MemberNote(){ Type=Core2.ResourceKeys.ajbn(), Note=Core2.ResourceKeys.bxaj(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.aihz(),Type=Core2.ResourceKeys.ajad(),Note=Core2.ResourceKeys.bxak()}, new ParameterNote(){Name=Core2.ResourceKeys.bxal(),Type=Core2.ResourceKeys.ajad(),Note=Core2.ResourceKeys.bxam()} }, ReturnNote = Core2.ResourceKeys.bxan()}, PropertyAttributes.DontEnum);
								// The first parameter is a string and the second an int, matching
								// RemovePkcs7Padding reading args[0] with ToStringValue and
								// args[1] with ToInt32.
								DefineFunctionProperty(Core2.ResourceKeys.bxao(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(RemovePkcs7Padding),  new MemberNote(){ Type=Core2.ResourceKeys.ajbn(), Note=Core2.ResourceKeys.bxap(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajtx(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bxaq()}, new ParameterNote(){Name=Core2.ResourceKeys.bxal(),Type=Core2.ResourceKeys.ajad(),Note=Core2.ResourceKeys.bxar()} }, ReturnNote = Core2.ResourceKeys.bxas()}, PropertyAttributes.DontEnum);
								// IntToBytes and BytesToInt share one return note and mirror each
								// other's input and output types.
								DefineFunctionProperty(Core2.ResourceKeys.bxat(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(IntToBytes),  new MemberNote(){ Type=Core2.ResourceKeys.ajbn(), Note=Core2.ResourceKeys.bxau(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.aihz(),Type=Core2.ResourceKeys.ajad(),Note=Core2.ResourceKeys.bxav()} }, ReturnNote = Core2.ResourceKeys.bxaw()}, PropertyAttributes.DontEnum);
								DefineFunctionProperty(Core2.ResourceKeys.bxax(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(BytesToInt),  new MemberNote(){ Type=Core2.ResourceKeys.ajad(), Note=Core2.ResourceKeys.bxay(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.bxaz(),Type=Core2.ResourceKeys.ajbn(),Note=Core2.ResourceKeys.bxav()} }, ReturnNote = Core2.ResourceKeys.bxaw()}, PropertyAttributes.DontEnum);
								// RsaVerify and RsaSign both declare the same member type key,
								// matching that both handlers return through
								// MessageClass.GetMessage rather than a plain string.
								DefineFunctionProperty(Core2.ResourceKeys.bxba(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(RsaVerify),  new MemberNote(){ Type=Core2.ResourceKeys.aqon(), Note=Core2.ResourceKeys.bxbb(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajer(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bxbc()}, new ParameterNote(){Name=Core2.ResourceKeys.bndx(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bxbd()}, new ParameterNote(){Name=Core2.ResourceKeys.bxbe(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bxbf()} }, ReturnNote = Core2.ResourceKeys.bxbg()}, PropertyAttributes.DontEnum);
								DefineFunctionProperty(Core2.ResourceKeys.bxbh(),c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(RsaSign),  new MemberNote(){ Type=Core2.ResourceKeys.aqon(), Note=Core2.ResourceKeys.bxbi(), Parameters=new System.Collections.Generic.List<ParameterNote>(){  new ParameterNote(){Name=Core2.ResourceKeys.ajer(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bxbc()}, new ParameterNote(){Name=Core2.ResourceKeys.bxbj(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bxbk()} }, ReturnNote = Core2.ResourceKeys.bxbl()}, PropertyAttributes.DontEnum);
								// The prototype is defined last and is ReadOnly, DontEnum and
								// DontDelete, so scripts can neither replace, list nor remove it;
								// it is created with this object as its constructor.
								DefineProperty(JsFunction.PrototypeKey,
		c.ObjectClass.CreateWithConstructor(this),PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
		}
		/// <summary>
		/// Reads two string arguments with ToStringValue, passes them in order to
		/// CryptUtil.RsaUtf8Sha256Sign, and hands the result to MessageClass.GetMessage, so the
		/// script receives a message object instead of a raw string.
		/// </summary>
		internal JsInstance RsaSign(JsDictionaryObject target,JsInstance[] args){var l=args[0].ToStringValue();var i=args[1].ToStringValue();var n=CryptUtil.RsaUtf8Sha256Sign(l,i);
				return MessageClass.GetMessage(Global,n);}
		/// <summary>
		/// Passes three string arguments in order to CryptUtil.RsaUtf8Sha256Verify; that order must
		/// match the three ParameterNotes registered for this function.
		/// </summary>
		internal JsInstance RsaVerify(JsDictionaryObject target,JsInstance[] args){var i=args[0].ToStringValue();var n=args[1].ToStringValue();var m=args[2].ToStringValue();var l=CryptUtil.RsaUtf8Sha256Verify(i,n,m);
				return MessageClass.GetMessage(Global,l);}
		/// <summary>
		/// Unlike the hash handlers, the string handlers from here through CombineString convert
		/// input with NativeValue().ToString() rather than ToStringValue(), so the text passed on
		/// comes from the underlying native value's ToString.
		/// </summary>
		internal JsInstance UrlSafeBase64Encode(JsDictionaryObject target,JsInstance[] args){var l=args[0].NativeValue().ToString();
				return Global.StringClass.CreateString(CryptUtil.Base64UrlSafe(l));}
		/// <summary>
		/// Feeds the argument text to CryptUtil.Base64UrlUnSafe and returns the result as a script
		/// string.
		/// </summary>
		internal JsInstance UrlSafeBase64Decode(JsDictionaryObject target,JsInstance[] args){var l=args[0].NativeValue().ToString();
				return Global.StringClass.CreateString(CryptUtil.Base64UrlUnSafe(l));}
		/// <summary>
		/// Passes the argument text to CryptUtil.ToBase64String and returns a script string, not a
		/// byte array.
		/// </summary>
		internal JsInstance EncodeBase64(JsDictionaryObject target,JsInstance[] args){var l=args[0].NativeValue().ToString();
				return Global.StringClass.CreateString(CryptUtil.ToBase64String(l));}
		/// <summary>
		/// Passes the text to CryptUtil.FromBase64String; the result comes back as a string, while
		/// ByteArrayFromBase64 returns raw bytes.
		/// </summary>
		internal JsInstance DecodeBase64(JsDictionaryObject target,JsInstance[] args){var l=args[0].NativeValue().ToString();
				return Global.StringClass.CreateString(CryptUtil.FromBase64String(l));}
		/// <summary>
		/// Forwards args[0] then args[1] as text to CryptUtil.DesEncrypt; the argument order is
		/// kept as given.
		/// </summary>
		internal JsInstance CombineStringPair(JsDictionaryObject target,JsInstance[] args){var i=args[0].NativeValue().ToString();var l=args[1].NativeValue().ToString();
				return Global.StringClass.CreateString(CryptUtil.DesEncrypt(i,l));}
		/// <summary>
		/// Same reading of two arguments as CombineStringPair, but forwards them to
		/// CryptUtil.DesDecrypt.
		/// </summary>
		internal JsInstance CombineStringPairAlt(JsDictionaryObject target,JsInstance[] args){var i=args[0].NativeValue().ToString();var l=args[1].NativeValue().ToString();
				return Global.StringClass.CreateString(CryptUtil.DesDecrypt(i,l));}
		/// <summary>
		/// Forwards the single argument's text to CryptUtil.Md5Hex and wraps the returned string.
		/// </summary>
		internal JsInstance CombineString(JsDictionaryObject target,JsInstance[] args){var i=args[0].NativeValue().ToString();
				return Global.StringClass.CreateString(CryptUtil.Md5Hex(i));}
		/// <summary>
		/// Casts the argument to ByteArrayObject and encodes its raw bytes from GetBytes through
		/// CryptUtil.ByteArrayToBase64String; from here on the handlers are virtual, so a subclass
		/// can replace them.
		/// </summary>
		internal virtual JsInstance ByteArrayToBase64(JsDictionaryObject target,JsInstance[] args){var i=args[0] as ByteArrayObject;var l=CryptUtil.ByteArrayToBase64String(i.GetBytes());
				return Global.StringClass.CreateString(l);}
		/// <summary>
		/// Hashes the string with CryptUtil.Sha1ToByteArray and returns the bytes through
		/// ByteArrayConstructor2.WrapBytes, so scripts get a byte-array object rather than text.
		/// </summary>
		internal virtual JsInstance Sha1ToByteArray(JsDictionaryObject target,JsInstance[] args){var i=args[0].ToStringValue();var l=CryptUtil.Sha1ToByteArray(i);
				return ByteArrayConstructor2.WrapBytes(Global,l);}
		/// <summary>
		/// Decodes the string with CryptUtil.ByteArrayFromBase64String and wraps the bytes as a
		/// script byte array.
		/// </summary>
		internal virtual JsInstance ByteArrayFromBase64(JsDictionaryObject target,JsInstance[] args){var i=args[0].ToStringValue();var l=CryptUtil.ByteArrayFromBase64String(i);
				return ByteArrayConstructor2.WrapBytes(Global,l);}
		/// <summary>
		/// Reads three byte-array objects, a string and two ints from args[0] to args[5] and passes
		/// them to CryptUtil.AesEncrypt in exactly that order; the ints are converted with ToInt32,
		/// so fractional script numbers reach CryptUtil as whole ints.
		/// </summary>
		internal virtual JsInstance AesEncrypt(JsDictionaryObject target,JsInstance[] args){var i=args[0] as ByteArrayObject;var t=args[1] as ByteArrayObject;var n=args[2] as ByteArrayObject;var m=args[3].ToStringValue();var o=args[4].ToInt32();var p=args[5].ToInt32();var l=CryptUtil.AesEncrypt(i.GetBytes(),t.GetBytes(),n.GetBytes(),m,o,p);
				return Global.StringClass.CreateString(l);}
		/// <summary>
		/// Same six-argument layout and conversions as AesEncrypt, forwarded to
		/// CryptUtil.AesDecrypt; the result is also returned as a script string.
		/// </summary>
		internal virtual JsInstance AesDecrypt(JsDictionaryObject target,JsInstance[] args){var i=args[0] as ByteArrayObject;var t=args[1] as ByteArrayObject;var n=args[2] as ByteArrayObject;var m=args[3].ToStringValue();var o=args[4].ToInt32();var p=args[5].ToInt32();var l=CryptUtil.AesDecrypt(i.GetBytes(),t.GetBytes(),n.GetBytes(),m,o,p);
				return Global.StringClass.CreateString(l);}
		/// <summary>
		/// Hashes the argument's string value with CryptUtil.Sha256 and returns the result as a
		/// string.
		/// </summary>
		internal virtual JsInstance Sha256(JsDictionaryObject target,JsInstance[] args){var i=args[0].ToStringValue();var l=CryptUtil.Sha256(i);
				return Global.StringClass.CreateString(l);}
		/// <summary>
		/// Uses CryptUtil.Sha1 on the string value; Sha1Utf8 below calls a separate CryptUtil
		/// method on the same input.
		/// </summary>
		internal virtual JsInstance Sha1(JsDictionaryObject target,JsInstance[] args){var i=args[0].ToStringValue();var l=CryptUtil.Sha1(i);
				return Global.StringClass.CreateString(l);}
		/// <summary>
		/// Same input handling as Sha1, but calls CryptUtil.Sha1Utf8 and returns its string result.
		/// </summary>
		internal virtual JsInstance Sha1Utf8(JsDictionaryObject target,JsInstance[] args){var i=args[0].ToStringValue();var l=CryptUtil.Sha1Utf8(i);
				return Global.StringClass.CreateString(l);}
		/// <summary>
		/// Hashes raw bytes from a ByteArrayObject with CryptUtil.Sha1Bytes rather than converting
		/// the argument to a string first.
		/// </summary>
		internal virtual JsInstance Sha1OfBytes(JsDictionaryObject target,JsInstance[] args){var i=args[0] as ByteArrayObject;var l=CryptUtil.Sha1Bytes(i.GetBytes());
				return Global.StringClass.CreateString(l);}
		/// <summary>
		/// Calls CryptUtil.SHA256ByteArray and wraps the returned bytes as a script byte array,
		/// which pairs with Sha256 returning a string.
		/// </summary>
		internal virtual JsInstance Sha256ToByteArray(JsDictionaryObject target,JsInstance[] args){var i=args[0].ToStringValue();var l=CryptUtil.SHA256ByteArray(i);
				return ByteArrayConstructor2.WrapBytes(Global,l);}
		/// <summary>
		/// Converts both arguments with ToInt32 and passes them to
		/// CryptUtil.pKCS7PaddingGetPaddingBytes in the order read; the returned bytes are wrapped
		/// as a script byte array.
		/// </summary>
		internal virtual JsInstance GetPkcs7PaddingBytes(JsDictionaryObject target,JsInstance[] args){var n=args[0].ToInt32();var i=args[1].ToInt32();var l=CryptUtil.pKCS7PaddingGetPaddingBytes(n,i);
				return ByteArrayConstructor2.WrapBytes(Global,l);}
		/// <summary>
		/// Passes a string and an int, in that order, to CryptUtil.pKCS7PaddingRemovePaddingBytes
		/// and wraps the returned bytes.
		/// </summary>
		internal virtual JsInstance RemovePkcs7Padding(JsDictionaryObject target,JsInstance[] args){var n=args[0].ToStringValue();var i=args[1].ToInt32();var l=CryptUtil.pKCS7PaddingRemovePaddingBytes(n,i);
				return ByteArrayConstructor2.WrapBytes(Global,l);}
		/// <summary>
		/// Converts the argument with ToInt32, so values beyond the int range are narrowed before
		/// CryptUtil.Int2Bytes turns them into bytes.
		/// </summary>
		internal virtual JsInstance IntToBytes(JsDictionaryObject target,JsInstance[] args){var i=args[0].ToInt32();var l=CryptUtil.Int2Bytes(i);
				return ByteArrayConstructor2.WrapBytes(Global,l);}
		/// <summary>
		/// Reads the bytes of a ByteArrayObject, converts them with CryptUtil.Bytes2int, and
		/// returns a script int through Global.IntClass.
		/// </summary>
		internal virtual JsInstance BytesToInt(JsDictionaryObject target,JsInstance[] args){var i=args[0] as ByteArrayObject;var l=CryptUtil.Bytes2int(i.GetBytes());
				return Global.IntClass.CreateInstance(l);}
		/// <summary>
		/// Calls GetPrototype only for its effect; the returned prototype is discarded.
		/// </summary>
		internal override void Initialize(IGlobal c){
				GetPrototype();
		}
		/// <summary>
		/// New instances share this constructor's prototype, so every function placed on that
		/// prototype is visible to each CryptUtilObject.
		/// </summary>
		internal CryptUtilObject CreateInstance(){
				return new CryptUtilObject(GetPrototype());
		}
		/// <summary>
		/// Wraps an existing CryptUtil in a script object with the same prototype as
		/// CreateInstance.
		/// </summary>
		internal CryptUtilObject CreateInstanceFrom(CryptUtil c){
				return new CryptUtilObject(c,GetPrototype());
		}
		/// <summary>
		/// Script construction ignores its arguments, their types and the visitor, so every
		/// construction yields the same kind of empty CryptUtilObject.
		/// </summary>
		internal override JsObject Construct(JsInstance[] c,MemType[] e,IZmScriptVisitor i){
				return CreateInstance();
		}
		/// <summary>
		/// Finds this constructor in the given global by ClassName, then wraps the supplied
		/// CryptUtil through CreateInstanceFrom.
		/// </summary>
		internal static CryptUtilObject GetInstance3(IGlobal c, CryptUtil e){
				return (c.GetInstance(ClassName) as CryptoConstructor).CreateInstanceFrom(e);
		}
		/// <summary>
		/// Runs before any instance is created, so ClassName is already set when the instance
		/// constructor calls SetFunctionName.
		/// </summary>
		static CryptoConstructor(){
			ClassName=Core2.ResourceKeys.bkrt();
		}
	}
}
