/*
 * Exposes a mail class to scripts. Unlike the other constructors, its one native function,
 * SendMail, is defined directly on the constructor rather than on the prototype, so scripts call
 * it on the class itself; the prototype is created afterwards and nothing is added to it. SendMail
 * reads twelve positional arguments, converts the hash and hash-list ones into framework types,
 * calls the static EMailUtil.SendMail and wraps its result as a script message. MailUtilObject
 * instances come from Construct, or from GetMailObject when host code already has an EMailUtil.
 */
using System;
using System.Collections.Generic;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Constructors
{
    class MailConstructor : JsConstructor
    {
        /// <summary>
        /// Files the class under the util package, as RequestStoreConstructor does.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            var note = new ClassNote()
            {
                Name = MailConstructor.MailClassName,
                Type = MailConstructor.MailClassName,
            };
            note.SetTypePackageUtil();
            note.Note = Core2.ResourceKeys.byos();
            return note;
        }

        /// <summary>
        /// Serves as the function name and as the GetInstance key for GetMailObject.
        /// </summary>
        static internal string MailClassName = Core2.ResourceKeys.bytf();

        internal MailConstructor(IGlobal gb) : base(gb)
        {
            this.SetFunctionName(MailConstructor.MailClassName);
            #region EMailUtil.SendMail(...)

            // The twelve ParameterNote entries below match, in order, the twelve JsArgs positions
            // that SendMail reads.
            this.DefineFunctionProperty(Core2.ResourceKeys.bysr(), gb.FunctionClass.CreateNativeFunction(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.SendMail)), new MemberNote()
            {
                Type = Core2.ResourceKeys.aqon(),
                TypePackage = Core2.ResourceKeys.ajcs(),
                Note = Core2.ResourceKeys.bype(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.byss(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.byst(),
                    },

                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.bysu(),
                        Type = Core2.ResourceKeys.ajad(),
                        Note = Core2.ResourceKeys.bysv(),
                    },

                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.bysw(),
                        Type = Core2.ResourceKeys.aksv(),
                        Note = Core2.ResourceKeys.bysx(),
                    },

                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.bysy(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.bysz(),
                    },

                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.byta(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.bytb(),
                    },

                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.bytc(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.bytd(),
                    },

                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.bxmk(),
                        Type = Core2.ResourceKeys.ajbc(),
                        Note = Core2.ResourceKeys.bxml(),
                    },

                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.bxmm(),
                        Type = Core2.ResourceKeys.ajbc(),
                        Note = Core2.ResourceKeys.bxmn(),
                    },

                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.bxmo(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.bxmp(),
                    },

                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.bxmq(),
                        Type = Core2.ResourceKeys.aksv(),
                        Note = Core2.ResourceKeys.bxmr(),
                    },

                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.bxms(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.bxmt(),
                    },

                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.bxmu(),
                        Type = Core2.ResourceKeys.ajaw(),
                        TypePackage = Core2.ResourceKeys.ajcs(),
                        Note = Core2.ResourceKeys.bxmv(),
                    },
                },
                ReturnNote = Core2.ResourceKeys.bypc(),
            }, PropertyAttributes.DontEnum);

            #endregion

            // Created after the function property, with the same read-only, hidden and undeletable
            // attributes as the other constructors' prototypes.
            this.DefineProperty(JsFunction.PrototypeKey, gb.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        /// <summary>
        /// Expects at least twelve arguments; an array shorter than that throws
        /// IndexOutOfRangeException at the first missing index. The receiver is never read.
        /// </summary>
        internal JsInstance SendMail(JsDictionaryObject JsThis, JsInstance[] JsArgs)
        {
            // Positions 0 to 5 are converted directly: text, an integer, a boolean, then three
            // texts.
            string to = JsArgs[0].ToStringValue();
            int type = JsArgs[1].ToInt32();
            bool flag = JsArgs[2].AsBoolean();
            string fromName = JsArgs[3].ToStringValue();
            string subject = JsArgs[4].ToStringValue();
            string body = JsArgs[5].ToStringValue();
            // Positions 6 and 7 are each null unless they are a Bindings.HashObject. Only non-null
            // ones are turned into a ZmHash, so a missing attachment reaches SendMail as null.
            Bindings.HashObject attachment_0 = JsArgs[6] as Bindings.HashObject;
            Bindings.HashObject attachment = JsArgs[7] as Bindings.HashObject;
            com.jalvanix.ixritec.appcom.common.framework.ZmHash attachment_dictionary = null;
            if (attachment != null)
            {
                attachment_dictionary = attachment.GetHash();
            }
            // Positions 8 to 10 are text, a boolean, then text.
            string sender = JsArgs[8].ToStringValue();
            bool cc = JsArgs[9].AsBoolean();
            string CC = JsArgs[10].ToStringValue();
            // Position 11 becomes a ZmHashList only when it is an App.Literals.HashListObject, and
            // null otherwise.
            App.Literals.HashListObject attachments = JsArgs[11] as App.Literals.HashListObject;
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList attachments_list = null;
            if (attachments != null)
            {
                attachments_list = attachments.HashList();
            }
            // The static EMailUtil.SendMail is called, so no MailUtilObject or its held EMailUtil
            // takes part. MessageClass.GetMessage turns the result into a script value.
            var result = com.jalvanix.ixritec.appcom.common.framework.EMailUtil.SendMail(to, type, flag, fromName, subject, body, attachment_0 != null ? attachment_0.GetHash() : null, attachment_dictionary, sender, cc, CC, attachments_list);
            return Annotations.MessageClass.GetMessage(this.Global, result);
        }

        /// <summary>
        /// Only fetches the prototype and adds nothing to it.
        /// </summary>
        internal override void Initialize(IGlobal global)
        {
            this.GetPrototype();
        }

        /// <summary>
        /// The wrapper builds its own EMailUtil.
        /// </summary>
        internal App.Wrappers.MailUtilObject CreateObject()
        {
            return new App.Wrappers.MailUtilObject(this.GetPrototype());
        }

        internal App.Wrappers.MailUtilObject CreateObject(com.jalvanix.ixritec.appcom.common.framework.EMailUtil value)
        {
            return new App.Wrappers.MailUtilObject(value, this.GetPrototype());
        }

        /// <summary>
        /// Needs a MailConstructor registered under MailClassName, and stores the given EMailUtil
        /// in the wrapper without copying it.
        /// </summary>
        static internal App.Wrappers.MailUtilObject GetMailObject(IGlobal gb, com.jalvanix.ixritec.appcom.common.framework.EMailUtil value)
        {
            return (gb.GetInstance(MailConstructor.MailClassName) as MailConstructor).CreateObject(value);
        }

        /// <summary>
        /// Script arguments are ignored; construction always goes through the parameterless
        /// CreateObject.
        /// </summary>
        internal override JsObject Construct(JsInstance[] Args, MemType[] ArgsTypes, IZmScriptVisitor visitor)
        {
            return this.CreateObject();
        }
    }
}
