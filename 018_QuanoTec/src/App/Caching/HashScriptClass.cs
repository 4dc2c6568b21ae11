/*
 * Exposes a native keyed record (ZmHash, wrapped as HashObject) to the script engine as a class
 * that scripts can construct. The constructor names the class, creates a locked prototype and adds
 * a static emptiness test. Initialize then puts the instance methods on that prototype, each bound
 * to a handler in this class. Every handler casts its receiver to HashObject, turns args[0] into a
 * key string, calls the matching accessor on the record or its hash, and wraps the result through
 * Global. Writes go the other way through ToNativeValue, and WrapHash turns a raw hash into a
 * script object that shares the same prototype.
 */
using System;
using System.IO;
using System.Text;
using DallaRen.Native;
using DallaRen;
using DallaRen.Expressions;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using Bindings;
using Constructors;
using App.Literals;
using Utilities;

namespace App.Caching {
    /// <summary>
    /// WrapHash finds this class again through rGlobal.GetInstance(TypeName), so the instance
    /// registered under that name supplies the prototype for every record it creates or wraps.
    /// </summary>
    class HashScriptClass : AndroidWriting.ConstructorBase {
        
        /// <summary>
        /// Builds the descriptive note for the class: both its name and its type are TypeName. The
        /// note and sample text come from resource keys, and the same sample key is also attached
        /// to two prototype methods in Initialize.
        /// </summary>
        internal override ClassNote GetClassNote() {
            ClassNote r = new ClassNote() {
                Name = TypeName,
                Type = TypeName
            };
            r.SetTypePackageFramework();
            r.Note = ResourceKeys.bzre();
            r.Sample = ResourceKeys.bzrf();
            return r;
        }
        
        /// <summary>
        /// Static constructor: TypeName is read once, before any instance or static member of the
        /// class is used, so the instance constructor, GetClassNote and WrapHash always see it set.
        /// </summary>
        static HashScriptClass() {
            TypeName = ResourceKeys.ajbc();
        }
        
        /// <summary>
        /// Shared class name, used as the script function name, as the name and type in the class
        /// note, and as the lookup key in WrapHash, so changing it affects all three at once.
        /// </summary>
        static internal string TypeName;
        
        /// <summary>
        /// Names the script function with TypeName and adds the class-level members; the per-record
        /// methods are added separately by Initialize.
        /// </summary>
        internal HashScriptClass(IGlobal rGlobal): base(rGlobal) {
            SetFunctionName(TypeName);
            // The prototype is made from the object class and fixed as read-only, non-enumerable
            // and non-deletable, so scripts cannot replace the object that holds every record
            // method.
            DefineProperty(JsFunction.PrototypeKey, rGlobal.ObjectClass.CreatePrototype(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
            // IsEmpty goes on the constructor itself, not on the prototype, so scripts call it as
            // a static with the record as its single argument; it is hidden from enumeration.
            DefineFunctionProperty(ResourceKeys.bksa(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.IsEmpty), new MemberNote() {
                Type = ResourceKeys.aksv(),
                Note = ResourceKeys.bzrg(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.ajay(), Type = ResourceKeys.ajbc(), Note = ResourceKeys.bxku()}
                ],
                ReturnNote = ResourceKeys.byyj()
            }, PropertyAttributes.DontEnum);
        }
        
        /// <summary>
        /// Static emptiness test that takes the record from args[0], not from the receiver.
        /// Anything that is not a record, including null or a plain value, counts as empty and
        /// gives true. For a real record the answer comes from HashObject.IsEmpty over its
        /// underlying hash.
        /// </summary>
        internal JsInstance IsEmpty(JsDictionaryObject target, JsInstance[] args) {
            HashObject aarg0 = args[0] as HashObject;
            if (aarg0 == null) {
                return Global.BooleanClass.CreateBoolean(true);
            }
            bool rv = HashObject.IsEmpty(aarg0.GetHash());
            return Global.BooleanClass.CreateBoolean(rv);
        }
        
        /// <summary>
        /// Adds every instance method to the prototype from GetPrototype, each paired with a
        /// MemberNote that describes its type, parameters and return value. Every method is
        /// DontEnum, so listing a record's properties does not show them. Handlers read the record
        /// from the target receiver, so they work for any object built on this prototype.
        /// </summary>
        internal override void Initialize(IGlobal rGlobal) {
            JsObject prototype = GetPrototype();
            // This first note is filled in one field at a time, while the later ones use object
            // initialisers; the resulting notes have the same shape.
            MemberNote rMemberNote0 = new MemberNote();
            rMemberNote0.Name = ResourceKeys.ajbf();
            rMemberNote0.Type = ResourceKeys.ahxr();
            rMemberNote0.Note = ResourceKeys.bzrh();
            rMemberNote0.Parameters = [
                new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()},
                new ParameterNote() {Name = ResourceKeys.akni(), Type = ResourceKeys.ajaf(), Note = ResourceKeys.awpn()}
            ];
            rMemberNote0.Sample = ResourceKeys.bzrf();
            // This setter is backed by SetValue, which stores through HashObject.AddValue. The
            // three write names that follow go through PutValue and HashObject.SetValue instead,
            // so a change to one of these paths does not reach the other.
            prototype.DefineNamedProperty(ResourceKeys.ajbf(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.SetValue), rMemberNote0, PropertyAttributes.DontEnum);
            MemberNote rMemberNote1 = new MemberNote();
            rMemberNote1.Name = ResourceKeys.ajbx();
            rMemberNote1.Type = ResourceKeys.ahxr();
            rMemberNote1.Note = ResourceKeys.bzri();
            rMemberNote1.Parameters = [
                new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()},
                new ParameterNote() {Name = ResourceKeys.akni(), Type = ResourceKeys.ajaf(), Note = ResourceKeys.awpn()}
            ];
            // This name and the next two all bind the same PutValue handler and share one note
            // text, so they behave identically; only their property names differ.
            prototype.DefineNamedProperty(ResourceKeys.ajbx(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.PutValue), rMemberNote1, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bzrj(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.PutValue), new MemberNote() {
                Name = ResourceKeys.bzrj(),
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.bzri(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()},
                    new ParameterNote() {Name = ResourceKeys.akni(), Type = ResourceKeys.ajaf(), Note = ResourceKeys.awpn()}
                ]
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bkqj(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.PutValue), new MemberNote() {
                Name = ResourceKeys.bkqj(),
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.bzri(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()},
                    new ParameterNote() {Name = ResourceKeys.akni(), Type = ResourceKeys.ajaf(), Note = ResourceKeys.awpn()}
                ]
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.benf(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetValue), new MemberNote() {
                Name = ResourceKeys.benf(),
                Type = ResourceKeys.ajaf(),
                Note = ResourceKeys.bzrk(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzrl()
            }, PropertyAttributes.DontEnum);
            // Unlike the others, this handler is created with CreateNativeFunction, which lets it
            // receive a MemType[] of type arguments as its third parameter. A script must supply
            // at least one type argument, because CreateTypedValue reads types[0].
            prototype.DefineNamedProperty(ResourceKeys.bzrm(), rGlobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.CreateTypedValue), new MemberNote() {
                Name = ResourceKeys.benf(),
                Type = ResourceKeys.ajss(),
                Note = ResourceKeys.bzrn(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzro()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bkvm(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetSerializable), new MemberNote() {
                Name = ResourceKeys.bkvm(),
                Type = ResourceKeys.awut(),
                Note = ResourceKeys.bzrp(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzrl()
            }, PropertyAttributes.DontEnum);
            // Count takes no parameters; its handler reads only the receiver.
            prototype.DefineNamedProperty(ResourceKeys.bmrw(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetCount), new MemberNote() {
                Name = ResourceKeys.bmrw(),
                Type = ResourceKeys.ajad(),
                Note = ResourceKeys.bzrq(),
                Parameters = [],
                ReturnNote = ResourceKeys.bzrr()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.ajax(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetHashList), new MemberNote() {
                Name = ResourceKeys.ajax(),
                Type = ResourceKeys.ajaw(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.bzrs(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzrl()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bujd(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetObjectList), new MemberNote() {
                Name = ResourceKeys.bujd(),
                Type = ResourceKeys.ajaw(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.bzrt(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzrl()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.beng(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetInt), new MemberNote() {
                Name = ResourceKeys.beng(),
                Type = ResourceKeys.ajad(),
                Note = ResourceKeys.bzru(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzrv()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.buih(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetLong), new MemberNote() {
                Name = ResourceKeys.buih(),
                Type = ResourceKeys.ajbt(),
                Note = ResourceKeys.bzru(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzrv()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.aqib(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetString), new MemberNote() {
                Name = ResourceKeys.aqib(),
                Type = ResourceKeys.aipx(),
                Note = ResourceKeys.bzrw(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                Sample = ResourceKeys.bzrf(),
                ReturnNote = ResourceKeys.bzrx()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.benh(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetBool), new MemberNote() {
                Name = ResourceKeys.benh(),
                Type = ResourceKeys.aksv(),
                Note = ResourceKeys.bzry(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzrz()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.ajbh(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetHashValue), new MemberNote() {
                Name = ResourceKeys.ajbh(),
                Type = ResourceKeys.ajbd(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.bzsa(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzsb()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.ajbg(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.HasKey), new MemberNote() {
                Name = ResourceKeys.ajbg(),
                Type = ResourceKeys.aksv(),
                Note = ResourceKeys.bzsc(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzsd()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bjgv(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetDateTime), new MemberNote() {
                Name = ResourceKeys.bjgv(),
                Type = ResourceKeys.ajbp(),
                Note = ResourceKeys.bzse(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzsf()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bjgw(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetFloat), new MemberNote() {
                Name = ResourceKeys.bjgw(),
                Type = ResourceKeys.ajbs(),
                Note = ResourceKeys.bzsg(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzsh()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.buio(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetDouble), new MemberNote() {
                Name = ResourceKeys.buio(),
                Type = ResourceKeys.ajbq(),
                Note = ResourceKeys.bzsi(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzsj()
            }, PropertyAttributes.DontEnum);
            // Keys also takes no parameters, and it returns a string-list wrapper rather than a
            // plain script array.
            prototype.DefineNamedProperty(ResourceKeys.bzsk(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetKeys), new MemberNote() {
                Name = ResourceKeys.bzsk(),
                Type = ResourceKeys.aqhd(),
                TypePackage = ResourceKeys.ajcs(),
                Note = ResourceKeys.bzsl(),
                Parameters = [],
                ReturnNote = ResourceKeys.bzsm()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.buis(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetDecimal), new MemberNote() {
                Name = ResourceKeys.buis(),
                Type = ResourceKeys.ajbr(),
                Note = ResourceKeys.bzsn(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzso()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.buiw(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetBytes), new MemberNote() {
                Name = ResourceKeys.buis(),
                Type = ResourceKeys.ajbn(),
                Note = ResourceKeys.bzsp(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzsq()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.buif(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetNullableInt), new MemberNote() {
                Type = ResourceKeys.ajcl(),
                Note = ResourceKeys.bzsr(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzss()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.buij(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetNullableLong), new MemberNote() {
                Type = ResourceKeys.ajcn(),
                Note = ResourceKeys.bzst(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzss()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.buim(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetNullableBool), new MemberNote() {
                Type = ResourceKeys.bjgx(),
                Note = ResourceKeys.bzsu(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzsv()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.buiz(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetNullableDateTime), new MemberNote() {
                Type = ResourceKeys.bjgy(),
                Note = ResourceKeys.bzsw(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzsx()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bzsy(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetNullableFloat), new MemberNote() {
                Type = ResourceKeys.ajch(),
                Note = ResourceKeys.bzsz(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzta()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.buiq(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetNullableDouble), new MemberNote() {
                Type = ResourceKeys.ajcf(),
                Note = ResourceKeys.bztb(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bztc()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.buiu(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.GetNullableDecimal), new MemberNote() {
                Type = ResourceKeys.ajcr(),
                Note = ResourceKeys.bztd(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()}
                ],
                ReturnNote = ResourceKeys.bzte()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bztf(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.ClearAll), new MemberNote() {
                Name = ResourceKeys.bztf(),
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.bzee(),
                Parameters = [],
                ReturnNote = ResourceKeys.ahpr()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bztg(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.RemoveKey), new MemberNote() {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.bzth(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aqcm(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bzti()}
                ]
            }, PropertyAttributes.DontEnum);
            // The append method declares a string for its value parameter, whereas the setters
            // above accept a value of any type. Its handler converts both arguments with
            // ToStringValue.
            prototype.DefineNamedProperty(ResourceKeys.bztj(), rGlobal.FunctionClass.Create<JsDictionaryObject>(this.AppendString), new MemberNote() {
                Name = ResourceKeys.bztj(),
                Type = ResourceKeys.aipx(),
                Note = ResourceKeys.bztk(),
                Parameters = [
                    new ParameterNote() {Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr()},
                    new ParameterNote() {Name = ResourceKeys.akni(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bwnq()}
                ],
                ReturnNote = ResourceKeys.bztl()
            }, PropertyAttributes.DontEnum);
        }
        
        #region 所有按键公用的函数列表
        /// <summary>
        /// The nullable getters hand the stored value, or null, to a nullable wrapper, so a script
        /// can tell a missing key from a zero or false value. The receiver must be a record, and
        /// args[0] must be present with a non-null native value, because ToString is called on it.
        /// </summary>
        private JsInstance GetNullableDecimal(JsDictionaryObject target, JsInstance[] args) { /* 获取对象Decimal类型的值。如果对象值不存在，则返回null。 */
            // The receiver is cast with as, so calling this on a non-record leaves d null and the
            // GetHash call throws. The key is the .NET text of the argument's native value, so a
            // key passed as a number is looked up by its text form.
            HashObject d = target as HashObject;
            string key = args[0].NativeValue().ToString();
            // Unlike GetDecimal, the value stays a decimal inside the nullable wrapper instead of
            // being converted to a double.
            return JsNullableDecimalConstructor.CreateNullableDecimal(Global, d.GetHash().GetNullableDecimalValue(key));
        }
        private JsInstance GetNullableFloat(JsDictionaryObject target, JsInstance[] args) { /* 获取对象Float类型的值 。如果对象值不存在，则返回null。 */
            HashObject d = target as HashObject;
            string key = args[0].NativeValue().ToString();
            return NullableFloatConstructor.Create(Global, d.GetHash().GetNullableFloatValue(key));
        }
        private JsInstance GetNullableDateTime(JsDictionaryObject target, JsInstance[] args) { /* 获取对象DateTime类型的值 。如果对象值不存在，则返回null。 */
            HashObject d = target as HashObject;
            string key = args[0].NativeValue().ToString();
            // Nullable dates are built by CSharpDateConstructor, while GetDateTime builds its
            // result through Global.DateClass, so the two methods produce their dates through
            // different constructors.
            return CSharpDateConstructor.CreateDate(Global, d.GetHash().GetNullableDateTimeValue(key));
        }
        private JsInstance GetNullableBool(JsDictionaryObject target, JsInstance[] args) { /* 获取对象BOOL类型(用true、false描述)的值。如果对象值不存在，则返回null。 */
            HashObject d = target as HashObject;
            string key = args[0].NativeValue().ToString();
            return NullableBooleanConstructor.CreateNullable(Global, d.GetHash().GetNullableBooleanValue(key));
        }
        private JsInstance GetNullableInt(JsDictionaryObject target, JsInstance[] args) { /* 获取对象Int类型的值 。如果对象值不存在，则返回null。 */
            HashObject d = target as HashObject;
            string key = args[0].NativeValue().ToString();
            return NullableIntConstructor.Create(Global, d.GetHash().GetNullableIntValue(key));
        }
        private JsInstance GetNullableDouble(JsDictionaryObject target, JsInstance[] args) { /* 获取对象Double类型的值。如果对象值不存在，则返回null。 */
            HashObject d = target as HashObject;
            string key = args[0].NativeValue().ToString();
            return NullableDoubleConstructor.Create(Global, d.GetHash().GetNullableDoubleValue(key));
        }
        private JsInstance GetNullableLong(JsDictionaryObject target, JsInstance[] args) { /* 获取对象Long类型的值 。如果对象值不存在，则返回null。 */
            HashObject d = target as HashObject;
            string key = args[0].NativeValue().ToString();
            return NullableLongConstructor.Create(Global, d.GetHash().GetNullableLongValue(key));
        }
        private JsInstance GetBytes(JsDictionaryObject target, JsInstance[] args) { /* 获取Byte[]数组 */
            HashObject d = target as HashObject;
            string key = args[0].NativeValue().ToString();
            // Byte arrays come back as a byte-array wrapper, not as a number or string.
            return ByteArrayConstructor2.WrapBytes(Global, d.GetHash().GetByteArrayValue(key));
        }
        private JsInstance GetDecimal(JsDictionaryObject target, JsInstance[] args) { /* 获取Decimal类型的值，以数值返回 */
            HashObject d = target as HashObject;
            string key = args[0].NativeValue().ToString();
            return Global.NumberClass.CreateNumber(Convert.ToDouble(d.GetHash().GetDecimalValue(key)));
        }
        private JsInstance GetDouble(JsDictionaryObject target, JsInstance[] args) { /* 获取Double类型的值 */
            HashObject d = target as HashObject;
            string key = args[0].NativeValue().ToString();
            // The stored double is handed over unchanged, so unlike GetDecimal and GetFloat there
            // is no conversion step here.
            return Global.NumberClass.CreateNumber(d.GetHash().GetDoubleValue(key));
        }
        private JsInstance GetKeys(JsDictionaryObject target, JsInstance[] args) { /* 获取所有的Key */
            // The keys come from HashObject.GetKeyList2 on the wrapper, not from the hash, and
            // args are ignored.
            return StringListClass.WrapListIn(Global, (target as HashObject).GetKeyList2());
        }
        private JsInstance GetDateTime(JsDictionaryObject target, JsInstance[] args) { /* 获取DateTime类型的值 */
            HashObject d = target as HashObject;
            string key = args[0].NativeValue().ToString();
            // DateClass turns the stored DateTime into a script date; this non-nullable path has
            // no null wrapper around it.
            return Global.DateClass.CreateFromDateTime(d.GetHash().GetDateTimeValue(key));
        }
        private JsInstance GetFloat(JsDictionaryObject target, JsInstance[] args) { /* 获取Float类型的值 */
            HashObject d = target as HashObject;
            string key = args[0].NativeValue().ToString();
            // A float widens to double exactly, so 0.1f reaches the script as 0.10000000149011612,
            // not 0.1.
            return Global.NumberClass.CreateNumber(d.GetHash().GetFloatValue(key));
        }
        /// <summary>
        /// Returns a script boolean from HashObject.HasKey, so a script can check for a key before
        /// calling a typed getter.
        /// </summary>
        private JsInstance HasKey(JsDictionaryObject target, JsInstance[] args) { /* 判断是否包含指定的Key */
            HashObject d = target as HashObject;
            bool rv = d.HasKey(args[0].NativeValue().ToString());
            return Global.BooleanClass.CreateBoolean(rv);
        }
        private JsInstance GetBool(JsDictionaryObject target, JsInstance[] args) { /* 获取BOOL值 */
            HashObject d = target as HashObject;
            // Reads through HashObject.GetBool on the wrapper, not through the hash, and always
            // wraps the result as a non-nullable script boolean.
            bool rv = d.GetBool(args[0].NativeValue().ToString());
            return Global.BooleanClass.CreateBoolean(rv);
        }
        private JsInstance GetHashValue(JsDictionaryObject target, JsInstance[] args) {
            HashObject d = target as HashObject;
            // A nested record is read through GetHashValue2 and wrapped by the static WrapHash, so
            // it gets the same prototype, and the same methods, as its parent.
            ZmHash rv = d.GetHashValue2(args[0].NativeValue().ToString());
            return WrapHash(Global, rv);
        }
        private JsInstance GetString(JsDictionaryObject target, JsInstance[] args) {
            HashObject d = target as HashObject;
            string rv = d.GetString(args[0].NativeValue().ToString());
            // The string from HashObject.GetString is passed to StringClass.CreateString as it is,
            // with no null check in this method.
            return Global.StringClass.CreateString(rv);
        }
		
        internal virtual JsInstance GetHashList(JsDictionaryObject target, JsInstance[] args) {
			/* 以列表形式获取对象列表 */
			HashObject d = target as HashObject;
			// The nested list of records is wrapped by HashListClass. Handlers from here on are
			// virtual, so a subclass registered under TypeName can replace them.
			ZmHashList rv = d.GetHashList(args[0].NativeValue().ToString());
			return HashListClass.WrapListIn(Global, rv);
        }
		
        internal virtual JsInstance GetObjectList(JsDictionaryObject target, JsInstance[] args) { /* 以列表形式获取对象列表 */
			HashObject d = target as HashObject;
			// The object list is wrapped by ObjectListClass, the counterpart of HashListClass for
			// lists that are not lists of records.
			ZmObjectList rv = d.GetObjectList(args[0].NativeValue().ToString());
			return ObjectListClass.WrapListIn(Global, rv);
        }
        internal virtual JsInstance GetInt(JsDictionaryObject target, JsInstance[] args) { /* 获取int类型值 */
			HashObject d = target as HashObject;
			// Int goes through HashObject.GetInt on the wrapper, whereas Long below reads the
			// hash's GetLongValue directly.
			int rv = d.GetInt(args[0].NativeValue().ToString());
			return Global.NumberClass.CreateNumber(rv);
        }
        internal virtual JsInstance GetLong(JsDictionaryObject target, JsInstance[] args) { /* 获取Long的值 */
			HashObject d = target as HashObject;
			string key = args[0].NativeValue().ToString();
			return Global.NumberClass.CreateNumber(d.GetHash().GetLongValue(key));
        }
        internal virtual JsInstance GetSerializable(JsDictionaryObject target, JsInstance[] args) { /* 获取任意可序列化对象 */
			HashObject d = target as HashObject;
			string key = args[0].NativeValue().ToString();
			// The stored object is handed to Global.ObjectClass.Wrap as it is, so the script gets
			// whatever wrapper that call produces for its runtime type.
			return Global.ObjectClass.Wrap(d.GetHash().GetSerializableVal(key));
        }
		
		#region 序列化
		/// <summary>
		/// 获取指定key的值
		/// </summary>
        internal virtual JsInstance GetValue(JsDictionaryObject target, JsInstance[] args) {
			// Untyped read: the same wrapping path as GetSerializable, but the value is read
			// through HashObject.GetValue2 instead of the hash's GetSerializableVal.
			HashObject d = target as HashObject;
			object rv = d.GetValue2(args[0].NativeValue().ToString());
			return Global.ObjectClass.Wrap(rv);
        }
		
        /// <summary>
        /// Builds a script object of a type the script names, then fills it. The stored value is
        /// read first, the class name comes from the first type argument, and the execution visitor
        /// runs a NewExpression for that class. The new object is taken from visitor.Result and
        /// given the stored value with AssignValue. Global.Visitor must be an ExecutionVisitor;
        /// with any other visitor the cast gives null and Visit throws.
        /// </summary>
        internal virtual JsInstance CreateTypedValue(JsDictionaryObject target, JsInstance[] args, MemType[] types) { /* 按指定类型创建对象并设置其值 */
			HashObject d = target as HashObject;
			object v = d.GetValue2(args[0].NativeValue().ToString());
			string CSharpClassName = types[0].TypeName; // 第一个参数是用来描述是哪种可写对象类型
			ExecutionVisitor visitor = Global.Visitor as ExecutionVisitor;
			// Result is read straight after Visit, before anything else runs on the same visitor.
			visitor.Visit(new NewExpression(new ClassIdentifier(CSharpClassName)));
			JsInstance ret = visitor.Result;
			ret.AssignValue(v);
            return ret;
        }
		/// <summary>
		/// 设置序列化对象
		/// </summary>
        internal virtual JsInstance SetValue(JsDictionaryObject target, JsInstance[] args) {
			HashObject d = target as HashObject;
			string key = args[0].NativeValue().ToString();
			// The value is converted before it is stored, so records and lists go into the hash as
			// their native objects rather than as script wrappers.
			object v = ToNativeValue(args[1]);
			d.AddValue(key,v);
			return this;
        }
        internal virtual JsInstance PutValue(JsDictionaryObject target, JsInstance[] args) {
			HashObject d = target as HashObject;
			string key = args[0].NativeValue().ToString();
			// Same conversion as SetValue; only the storing call differs, HashObject.SetValue
			// instead of AddValue.
			object v = ToNativeValue(args[1]);
			d.SetValue(key,v);
			return this;
        }
        /// <summary>
        /// Maps a script value to what the hash stores. The wrapper types are tested first, so a
        /// record becomes its ZmHash and the two list wrappers become their native lists; that is
        /// what lets nested getters rewrap them later. Any other value gives its native value. A
        /// null argument gives null.
        /// </summary>
        private object ToNativeValue(JsInstance i)
        {
            if (i != null)
            {
				if(i is HashObject)
				{
					return ((HashObject)i).GetHash();
				}
				else if(i is HashListObject)
				{
					return ((HashListObject)i).HashList();
				}
				else if(i is ObjectListObject)
				{
					return ((ObjectListObject)i).ObjectList();
				}
				if (i.NativeValue() != null)
				{
					return i.NativeValue();
				}
				// When the native value is null, the script instance itself is stored, so values
				// with no native form stay engine objects inside the hash.
				return i;
			}
			return null;
        }
		#endregion 序列化
		
        internal virtual JsInstance GetCount(JsDictionaryObject target, JsInstance[] args) { /* 获取集合中数据条数,相当于size()方法 */
			// Count2 on the wrapper supplies the entry count, returned to the script as a number.
			return Global.NumberClass.CreateNumber((target as HashObject).Count2());
        }
        /// <summary>
        /// A new empty record gets this class's prototype, so it carries every method that
        /// Initialize added.
        /// </summary>
        internal virtual HashObject CreateHashObject() {
            return new HashObject(GetPrototype());
        }
        /// <summary>
        /// Wraps an existing hash with the same prototype. It is used by WrapHash, and it is
        /// virtual so a subclass can return its own record type.
        /// </summary>
        internal virtual HashObject CreateWrapper(ZmHash rv) {
            return new HashObject(rv, GetPrototype());
        }
        /// <summary>
        /// Script new ignores all arguments and generic types and returns an empty record; values
        /// are added afterwards with the setters.
        /// </summary>
        internal override JsObject Construct(JsInstance[] parameters, MemType[] genericTypes, IZmScriptVisitor visitor) {
            return CreateHashObject();
        }
        /// <summary>
        /// Finds the instance registered under TypeName and uses its CreateWrapper. If the object
        /// registered under that name is not a HashScriptClass, the as-cast gives null and the call
        /// throws NullReferenceException.
        /// </summary>
        internal static HashObject WrapHash(IGlobal rGlobal, ZmHash arg) {
            return (rGlobal.GetInstance(TypeName) as HashScriptClass).CreateWrapper(arg);
        }
        private JsInstance ClearAll(JsDictionaryObject target, JsInstance[] args) { /* 清空对象中的所有值 */
            (target as HashObject).GetHash().ClearAll();
            return this;
        }
        private JsInstance RemoveKey(JsDictionaryObject target, JsInstance[] args) { /* 删除Key对应的数据 */
            HashObject d = target as HashObject;
            // Remove and append convert their arguments with ToStringValue, whereas the getters
            // use NativeValue().ToString().
            string key = args[0].ToStringValue();
            d.GetHash().RemoveByKey(key);
            return this;
        }
        private JsInstance AppendString(JsDictionaryObject target, JsInstance[] args) { /* 在指定的key对应的数据后面添加字符串 */
            HashObject d = target as HashObject;
            string key = args[0].ToStringValue();
            string value = args[1].ToStringValue();
            // Adds the text to whatever is already stored under the key, through the hash's
            // AppendStringValue; how a missing key is handled is decided there.
            d.GetHash().AppendStringValue(key, value);
            return this;
        }
        #endregion 所有按键公用的函数列表
    }
}
