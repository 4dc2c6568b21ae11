/*
 * Defines the script class for message queues. The constructor registers its name and a prototype
 * object, Initialize fills that prototype with native functions, and Construct or WrapQueue
 * produce MessageQueueObject instances bound to it. Each native function receives the script
 * receiver, resolves it through ResolveQueueObject, and forwards to the wrapped BaseMessageQueue.
 * Results are converted into script booleans, strings or byte-array objects. The functions live on
 * the shared prototype, so every instance sees the same set. WrapQueueFromGlobal lets other code
 * wrap an existing queue using the constructor instance registered under QueueTypeName.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using System;
using System.Collections.Generic;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Constructors
{
    internal class MessageQueueConstructor : JsConstructor
    {
        /// <summary>
        /// Builds descriptive metadata for the class. Its name and type are both QueueTypeName, the
        /// same string the constructor sets as the function name.
        /// </summary>
        internal override DallaRen.Native.ClassNote GetClassNote()
        {
            DallaRen.Native.ClassNote val = new DallaRen.Native.ClassNote
            {
                Name = QueueTypeName,
                Type = QueueTypeName
            };
            val.SetTypePackageFramework();
            val.Note = Core2.ResourceKeys.bxoj();
            return val;
        }

        internal MessageQueueConstructor(DallaRen.Native.IGlobal core)
            : base(core)
        {
            // The name matches QueueTypeName, which is the key WrapQueueFromGlobal passes to
            // core.GetInstance.
            base.SetFunctionName(Core2.ResourceKeys.bknj());
            // Installs the prototype as a read-only, non-enumerable, non-deletable property, so
            // scripts cannot replace or remove it. CreateWithConstructor links the prototype back
            // to this constructor.
            this.DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, core.ObjectClass.CreateWithConstructor(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
        }

        internal override void Initialize(DallaRen.Native.IGlobal core)
        {
            // Every function below is attached to the prototype, not to instances. Each one
            // therefore receives the calling object as Parm and must resolve it before touching
            // the queue.
            DallaRen.Native.JsObject val = base.GetPrototype();
            // The three getter-style members take no parameters. They report two status flags and
            // the creation error text from the wrapped queue.
            val.DefineNamedProperty(Core2.ResourceKeys.bxok(), core.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHasGetMessageOk), new DallaRen.Native.MemberNote
            {
                Type = Core2.ResourceKeys.aksv(),
                Note = Core2.ResourceKeys.bxol(),
                Parameters = new List<DallaRen.Native.ParameterNote>(),
                ReturnNote = Core2.ResourceKeys.bxom()
            }, PropertyAttributes.DontEnum);
            val.DefineNamedProperty(Core2.ResourceKeys.bxon(), core.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetCreateQueueOk), new DallaRen.Native.MemberNote
            {
                Type = Core2.ResourceKeys.aksv(),
                Note = Core2.ResourceKeys.bxoo(),
                Parameters = new List<DallaRen.Native.ParameterNote>(),
                ReturnNote = Core2.ResourceKeys.bxop()
            }, PropertyAttributes.DontEnum);
            val.DefineNamedProperty(Core2.ResourceKeys.bxoq(), core.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetCreateQueueErrorMessage), new DallaRen.Native.MemberNote
            {
                Type = Core2.ResourceKeys.aslr(),
                TypePackage = Core2.ResourceKeys.ajct(),
                Note = Core2.ResourceKeys.bxor(),
                Parameters = new List<DallaRen.Native.ParameterNote>(),
                ReturnNote = Core2.ResourceKeys.bxos()
            }, PropertyAttributes.DontEnum);
            // The two publish members take a payload and a hash, in that order: a byte array here
            // and a string in the next one. The native implementations read them by position, as
            // Parms[0] and Parms[1], so the declared order must stay in step with them.
            val.DefineNamedProperty(Core2.ResourceKeys.bxot(), core.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(PublishByteArrayMessage), new DallaRen.Native.MemberNote
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bxou(),
                Parameters = new List<DallaRen.Native.ParameterNote>
                {
                    new DallaRen.Native.ParameterNote
                    {
                        Name = Core2.ResourceKeys.alfm(),
                        Type = Core2.ResourceKeys.ajbn(),
                        Note = Core2.ResourceKeys.bxov()
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = Core2.ResourceKeys.akqj(),
                        Type = Core2.ResourceKeys.ajbc(),
                        Note = Core2.ResourceKeys.bxow()
                    }
                }
            }, PropertyAttributes.DontEnum);
            val.DefineNamedProperty(Core2.ResourceKeys.bxox(), core.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(PublishStringMessage), new DallaRen.Native.MemberNote
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bxoy(),
                Parameters = new List<DallaRen.Native.ParameterNote>
                {
                    new DallaRen.Native.ParameterNote
                    {
                        Name = Core2.ResourceKeys.alfm(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.bxov()
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = Core2.ResourceKeys.akqj(),
                        Type = Core2.ResourceKeys.ajbc(),
                        Note = Core2.ResourceKeys.bxow()
                    }
                }
            }, PropertyAttributes.DontEnum);
            // Closing takes no arguments. Like the publish members, it returns the constructor
            // rather than the queue object.
            val.DefineNamedProperty(Core2.ResourceKeys.bxoz(), core.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CloseQueue), new DallaRen.Native.MemberNote
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bxpa(),
                Parameters = new List<DallaRen.Native.ParameterNote>()
            }, PropertyAttributes.DontEnum);
            // Both read members take only the hash argument, which the implementations read as
            // Parms[0].
            val.DefineNamedProperty(Core2.ResourceKeys.bxpb(), core.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetStringMessage), new DallaRen.Native.MemberNote
            {
                Type = Core2.ResourceKeys.aipx(),
                Note = Core2.ResourceKeys.bxpc(),
                Parameters = new List<DallaRen.Native.ParameterNote>
                {
                    new DallaRen.Native.ParameterNote
                    {
                        Name = Core2.ResourceKeys.akqj(),
                        Type = Core2.ResourceKeys.ajbc(),
                        Note = Core2.ResourceKeys.bxpd()
                    }
                },
                ReturnNote = Core2.ResourceKeys.bxpe()
            }, PropertyAttributes.DontEnum);
            val.DefineNamedProperty(Core2.ResourceKeys.bxpf(), core.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetByteArrayMessage), new DallaRen.Native.MemberNote
            {
                Type = Core2.ResourceKeys.ajbn(),
                Note = Core2.ResourceKeys.bxpg(),
                Parameters = new List<DallaRen.Native.ParameterNote>
                {
                    new DallaRen.Native.ParameterNote
                    {
                        Name = Core2.ResourceKeys.akqj(),
                        Type = Core2.ResourceKeys.ajbc(),
                        Note = Core2.ResourceKeys.bxpd()
                    }
                },
                ReturnNote = Core2.ResourceKeys.bxph()
            }, PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Accepts either a MessageQueueObject directly or a ClassObject whose fallback object is
        /// one. Callers dereference the result immediately, so the receiver must have one of these
        /// two shapes.
        /// </summary>
        private Bindings.MessageQueueObject ResolveQueueObject(DallaRen.Native.JsDictionaryObject target)
        {
            Bindings.MessageQueueObject val = target as Bindings.MessageQueueObject;
            if (val == null)
            {
                val = (target as DallaRen.Native.ClassObject).GetFallbackObject() as Bindings.MessageQueueObject;
            }
            return val;
        }

        /// <summary>
        /// Uses the prototype-only MessageQueueObject constructor, so the new object gets its own
        /// fresh BaseMessageQueue.
        /// </summary>
        internal Bindings.MessageQueueObject CreateInstance()
        {
            return new Bindings.MessageQueueObject(base.GetPrototype());
        }

        /// <summary>
        /// Wraps an existing queue so it shares the prototype's native functions.
        /// </summary>
        internal Bindings.MessageQueueObject WrapQueue(BaseMessageQueue instance)
        {
            return new Bindings.MessageQueueObject(instance, base.GetPrototype());
        }

        /// <summary>
        /// paras is not read, so arguments given to the constructor in script have no effect. The
        /// new object gets a fresh queue, the visitor and the member types.
        /// </summary>
        internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] paras, DallaRen.Expressions.MemType[] pt, DallaRen.Expressions.IZmScriptVisitor visitor)
        {
            Bindings.MessageQueueObject val = CreateInstance();
            val.SetVisitor(visitor);
            val.SetMemTypes(pt);
            return val;
        }

        /// <summary>
        /// Static string taken from the same resource key as the function name. GetClassNote and
        /// WrapQueueFromGlobal both rely on it.
        /// </summary>
        internal static string QueueTypeName = Core2.ResourceKeys.bknj();

        /// <summary>
        /// Looks up the registered constructor by QueueTypeName. If GetInstance returns anything
        /// other than a MessageQueueConstructor, the as-cast yields null and the WrapQueue call
        /// throws.
        /// </summary>
        internal static Bindings.MessageQueueObject WrapQueueFromGlobal(DallaRen.Native.IGlobal core, BaseMessageQueue messageQueue)
        {
            return (core.GetInstance(QueueTypeName) as MessageQueueConstructor).WrapQueue(messageQueue);
        }

        /// <summary>
        /// Each status getter reads the flag from the wrapped queue and converts it to a script
        /// boolean through the global BooleanClass.
        /// </summary>
        private DallaRen.Native.JsInstance GetHasGetMessageOk(DallaRen.Native.JsDictionaryObject Parm, DallaRen.Native.JsInstance[] Parms)
        {
            return this.Global.BooleanClass.CreateBoolean(ResolveQueueObject(Parm).GetMessageQueue().getHasGetMessageOk());
        }

        private DallaRen.Native.JsInstance GetCreateQueueOk(DallaRen.Native.JsDictionaryObject Parm, DallaRen.Native.JsInstance[] Parms)
        {
            return this.Global.BooleanClass.CreateBoolean(ResolveQueueObject(Parm).GetMessageQueue().getCreateQueueOk());
        }

        /// <summary>
        /// Returns the queue's creation error text as a script string built by the global
        /// StringClass.
        /// </summary>
        private DallaRen.Native.JsInstance GetCreateQueueErrorMessage(DallaRen.Native.JsDictionaryObject Parm, DallaRen.Native.JsInstance[] Parms)
        {
            return this.Global.StringClass.CreateString(ResolveQueueObject(Parm).GetMessageQueue().getCreateQueueErrorMessage());
        }

        /// <summary>
        /// Both arguments must be present and of the expected binding types. A value that is not a
        /// ByteArrayObject or HashObject becomes null through the as-casts, and the publish call
        /// then throws. Returns the constructor itself, not the receiver.
        /// </summary>
        private DallaRen.Native.JsInstance PublishByteArrayMessage(DallaRen.Native.JsDictionaryObject Parm, DallaRen.Native.JsInstance[] Parms)
        {
            Bindings.MessageQueueObject queueObject = ResolveQueueObject(Parm);
            Bindings.ByteArrayObject bytesObject = Parms[0] as Bindings.ByteArrayObject;
            Bindings.HashObject hashObject = Parms[1] as Bindings.HashObject;
            queueObject.GetMessageQueue().PublishByteArrayMessage(bytesObject.GetBytes(), hashObject.GetHash());
            return this;
        }

        private DallaRen.Native.JsInstance PublishStringMessage(DallaRen.Native.JsDictionaryObject Parm, DallaRen.Native.JsInstance[] Parms)
        {
            Bindings.MessageQueueObject queueObject = ResolveQueueObject(Parm);
            // Any script value is accepted as the message and converted with ToStringValue. The
            // byte-array variant, by contrast, requires a ByteArrayObject.
            string stringMessage = Parms[0].ToStringValue();
            Bindings.HashObject hashObject = Parms[1] as Bindings.HashObject;
            queueObject.GetMessageQueue().PublishStringMessage(stringMessage, hashObject.GetHash());
            return this;
        }

        private DallaRen.Native.JsInstance CloseQueue(DallaRen.Native.JsDictionaryObject Parm, DallaRen.Native.JsInstance[] Parms)
        {
            // Nothing from CloseQueue is passed back; the script receives the constructor object.
            ResolveQueueObject(Parm).GetMessageQueue().CloseQueue();
            return this;
        }

        /// <summary>
        /// Needs a HashObject in Parms[0]. The queue's string result is wrapped as a script string.
        /// </summary>
        private DallaRen.Native.JsInstance GetStringMessage(DallaRen.Native.JsDictionaryObject Parm, DallaRen.Native.JsInstance[] Parms)
        {
            Bindings.MessageQueueObject queueObject = ResolveQueueObject(Parm);
            Bindings.HashObject hashObject = Parms[0] as Bindings.HashObject;
            return this.Global.StringClass.CreateString(queueObject.GetMessageQueue().GetStringMessage(hashObject.GetHash()));
        }

        /// <summary>
        /// The bytes returned by the queue are wrapped as a script byte-array object through
        /// ByteArrayConstructor2, using the same global.
        /// </summary>
        private DallaRen.Native.JsInstance GetByteArrayMessage(DallaRen.Native.JsDictionaryObject Parm, DallaRen.Native.JsInstance[] Parms)
        {
            Bindings.MessageQueueObject queueObject = ResolveQueueObject(Parm);
            Bindings.HashObject hashObject = Parms[0] as Bindings.HashObject;
            return ByteArrayConstructor2.WrapBytes(this.Global, queueObject.GetMessageQueue().GetByteArrayMessage(hashObject.GetHash()));
        }
    }

}
