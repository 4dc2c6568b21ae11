/*
 * Exposes a built-in script class whose objects wrap a native ZmReturnMsg status message, so
 * scripts can build, inspect and change ok, error, finish and tips messages. The constructor
 * registers class-level factory functions that each create a fresh ZmReturnMsg and pass it to
 * WrapMessage, which attaches the class prototype. Initialize runs after construction and fills
 * that prototype with status, content and data accessors, plus methods that read or change the
 * receiver's ReturnMsg in place. Native code reaches the same wrapping through GetMessage, which
 * finds the registered class by ClassName in the global scope. Each function member carries a
 * MemberNote describing its type, parameters and return, and every member added here is
 * non-enumerable.
 */
using System;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using DallaRen.Native;
using DallaRen.Expressions;
using Core2;
using Bindings;
using Containers;
using DataAccess;
using App.Caching;

namespace Annotations
{
    /// <summary>
    /// 内置msg类。
    /// </summary>
    internal class MessageClass : App.Caching.HashScriptClass
    {
        /// <summary>
        /// Name under which the class registers itself and is looked up again in GetMessage; the
        /// class note uses it for both Name and Type.
        /// </summary>
        internal static readonly string ClassName = ResourceKeys.CoreClassName_Msg;

        /// <summary>
        /// Builds the descriptive note for the class, using the same key for name and type and
        /// tagging it with the framework type package.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote note = new ClassNote();
            note.Name = ClassName;
            note.Type = ClassName;
            note.SetTypePackageFramework();
            note.Note = ResourceKeys.CoreClassNote_Msg_Note;

            return note;
        }


        /// <summary>
        /// Sets the function name, then adds five class-level factories: ok, error, finish, tips
        /// and error-from-exception. Each is a DontEnum function property whose MemberNote lists
        /// its parameters. Last, it installs a read-only, non-deletable, non-enumerable prototype
        /// object created from this class.
        /// </summary>
        internal MessageClass(IGlobal global)
            : base(global)
        {
            SetFunctionName(ClassName);

            // The ok factory declares no parameters in its note, yet ReturnOk still accepts an
            // optional content string.
            DefineFunctionProperty(ResourceKeys.CoreClassNote_Msg_PropertyName_OkMsg, global.FunctionClass.New<JsDictionaryObject>(ReturnOk), new MemberNote()
            {
                Type = ResourceKeys.CoreClassName_Msg,
                TypePackage = ResourceKeys.CoreClassNoteTypePackage_Framework,
                Note = ResourceKeys.CoreClassNote_Msg_PropertyName_OkMsg_Note,
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.CoreClassNoteAnyTypeNote_Return
            }, PropertyAttributes.DontEnum);
            // The error, finish and tips factories share the same one-parameter note shape: a
            // message content string.
            DefineFunctionProperty(ResourceKeys.CoreClassNote_Msg_PropertyName_ErrorMsg, global.FunctionClass.New<JsDictionaryObject>(ReturnErrorMessage), new MemberNote()
            {
                Type = ResourceKeys.CoreClassName_Msg,
                TypePackage = ResourceKeys.CoreClassNoteTypePackage_Framework,
                Note = ResourceKeys.CoreClassNote_Msg_PropertyName_ErrorMsg_Note,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote(){
                        Name=ResourceKeys.ParameterName_MsgContent_Note,
                        Type=ResourceKeys.ParameterType_MsgContent,
                        Note=ResourceKeys.ParameterType_MsgContent_Note
                    }
                },
                ReturnNote = ResourceKeys.CoreClassNoteAnyTypeNote_Return
            }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(ResourceKeys.CoreClassNote_Msg_PropertyName_FinishMsg, global.FunctionClass.New<JsDictionaryObject>(Fun_FinishMsg), new MemberNote()
            {
                Type = ResourceKeys.CoreClassName_Msg,
                TypePackage = ResourceKeys.CoreClassNoteTypePackage_Framework,
                Note = ResourceKeys.CoreClassNote_Msg_PropertyName_FinishMsg_Note,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote(){
                        Name=ResourceKeys.ParameterName_MsgContent_Note,
                        Type=ResourceKeys.ParameterType_MsgContent,
                        Note=ResourceKeys.ParameterType_MsgContent_Note
                    }
                },
                ReturnNote = ResourceKeys.CoreClassNoteAnyTypeNote_Return
            }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(ResourceKeys.CoreClassNote_Msg_PropertyName_TipsMsg, global.FunctionClass.New<JsDictionaryObject>(Fun_TipsMsg), new MemberNote()
            {
                Type = ResourceKeys.CoreClassName_Msg,
                TypePackage = ResourceKeys.CoreClassNoteTypePackage_Framework,
                Note = ResourceKeys.CoreClassNote_Msg_PropertyName_TipsMsg_Note,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote(){
                        Name=ResourceKeys.ParameterName_MsgContent_Note,
                        Type=ResourceKeys.ParameterType_MsgContent,
                        Note=ResourceKeys.ParameterType_MsgContent_Note
                    }
                },
                ReturnNote = ResourceKeys.CoreClassNoteAnyTypeNote_Return
            }, PropertyAttributes.DontEnum);
            // Unlike the other factories, this one takes a script error object rather than a
            // string; GetException turns it into an Exception.
            DefineFunctionProperty(ResourceKeys.CoreClassNote_Msg_PropertyName_ErrorException, global.FunctionClass.New<JsDictionaryObject>(ReturnErrorException), new MemberNote()
            {
                Type = ResourceKeys.CoreClassName_Msg,
                TypePackage = ResourceKeys.CoreClassNoteTypePackage_Framework,
                Note = ResourceKeys.CoreClassNote_Msg_PropertyName_ErrorException_Note,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote(){
                        Name=ResourceKeys.ParameterName_Exception_ErrorMsg,
                        Type=ResourceKeys.ParameterType_Exception,
                        Note=ResourceKeys.ParameterType_Exception_Note
                    }
                },
                ReturnNote = ResourceKeys.CoreClassNoteAnyTypeNote_Return
            }, PropertyAttributes.DontEnum);



            //隐藏原型
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.New(this), (PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete));
        }


        /// <summary>
        /// 原型调用：把异常参数记入原型消息。
        /// </summary>
        public virtual JsInstance GetStringValue(JsDictionaryObject instance, JsInstance[] arguments)
        {
            // Prototype method registered under the set-error-exception member name. The receiver
            // must be a ReturnMsgObject, because the result of the as-cast is used without a
            // check.
            ReturnMsgObject msgObject = instance as ReturnMsgObject;
            // Records the error on the receiver's existing message, whereas ReturnErrorException
            // creates a new one.
            msgObject.ReturnMsg.CurErrorException(GetException(arguments, 0));
            // Returns the class object, not the receiver.
            return this;
        }

        /// <summary>
        /// 方法：由异常构建错误消息。
        /// </summary>
        internal JsInstance ReturnErrorException(JsDictionaryObject instance, JsInstance[] arguments)
        {
            // Builds a new error message from the first argument, which must be a script error
            // object; the receiver instance is not read.
            ZmReturnMsg returnMsg = ZmReturnMsg.ErrorException(GetException(arguments, 0));
            return WrapMessage(returnMsg);
        }

        /// <summary>
        /// 把脚本错误对象转换为异常。
        /// </summary>
        private Exception GetException(JsInstance[] arguments, int index)
        {
            // Precondition: arguments[index] is an ErrorInstance whose native value is a string.
            // Only that string becomes the Exception message, so no other field of the script
            // error is carried over.
            ErrorInstance error = arguments[index] as ErrorInstance;
            return new Exception((string)error.NativeValue());
        }

        /// 方法：构建错误消息。
        internal JsInstance ReturnErrorMessage(JsDictionaryObject instance, JsInstance[] arguments)
        {
            // arguments[0] must exist; its string form becomes the error content, e.g. the number
            // 42 becomes "42".
            ZmReturnMsg returnMsg = ZmReturnMsg.ErrorMsg(arguments[0].ToStringValue());
            return WrapMessage(returnMsg);
        }

        /// 方法：构建成功消息，可带消息内容。
        internal JsInstance ReturnOk(JsDictionaryObject instance, JsInstance[] arguments)
        {
            // Content is optional: msg.OkMsg() keeps whatever OkMsg() sets, while
            // msg.OkMsg("saved") overwrites MsgContent with "saved".
            ZmReturnMsg returnMsg = ZmReturnMsg.OkMsg();
            // Guards against both a null array and a zero-length one; the finish, tips and error
            // factories have no such guard and read arguments[0] directly.
            if (arguments != null && arguments.Length > 0)
                returnMsg.MsgContent = arguments[0].ToStringValue();
            return WrapMessage(returnMsg);
        }

        /// 方法：构建完成消息。
        private JsInstance Fun_FinishMsg(JsDictionaryObject instance, JsInstance[] arguments)
        {
            // Requires one argument; its string form is passed to FinishMsg, and the resulting
            // message is wrapped with the prototype.
            ZmReturnMsg returnMsg = ZmReturnMsg.FinishMsg(arguments[0].ToStringValue());
            return WrapMessage(returnMsg);
        }

        /// 方法：构建提示消息。
        private JsInstance Fun_TipsMsg(JsDictionaryObject instance, JsInstance[] arguments)
        {
            // Same shape as Fun_FinishMsg, with TipsMsg as the factory.
            return WrapMessage(ZmReturnMsg.TipsMsg(arguments[0].ToStringValue()));
        }


        /// <summary>
        /// 初始化原型属性与方法。
        /// </summary>
        internal override void Initialize(IGlobal global)
        {
            // Base initialization runs first, before the prototype is fetched and filled. Members
            // defined below land on that prototype, so every object made by WrapMessage or
            // CreateHashObject from the same GetPrototype() result shares them.
            base.Initialize(global);
            // 对 JzMsg 类，设置(替换)静态原型方法：
            JsObject proto = GetPrototype();

            // protoMsg refers to the same object as proto; the accessors are defined through one
            // name and the methods through the other, but all land on the one prototype.
            JsObject protoMsg = proto;

            // 设置消息状态
            TypedAccessorDescriptor<ReturnMsgObject> statusDescriptor = new TypedAccessorDescriptor<ReturnMsgObject>(global, proto, ResourceKeys.MemberName_Msg_GetStatus, Fun_GetStatus, Fun_SetStatus);
            // Each accessor pairs a getter with a setter typed on ReturnMsgObject and is made
            // non-enumerable before it is defined.
            statusDescriptor.SetEnumerable(false);
            protoMsg.DefineOwnProperty(statusDescriptor);

            // The content accessor maps to ReturnMsg.MsgContent through Fun_GetContent and
            // Fun_SetContent.
            TypedAccessorDescriptor<ReturnMsgObject> contentDescriptor = new TypedAccessorDescriptor<ReturnMsgObject>(global, proto, ResourceKeys.MemberName_Msg_GetContent, Fun_GetContent, Fun_SetContent);
            contentDescriptor.SetEnumerable(false);
            protoMsg.DefineOwnProperty(contentDescriptor);

            // The data accessor maps to ReturnMsg.OtherData, which is stored and returned as a
            // string.
            TypedAccessorDescriptor<ReturnMsgObject> dataDescriptor = new TypedAccessorDescriptor<ReturnMsgObject>(global, proto, ResourceKeys.MemberName_Msg_GetData, Fun_GetData, Fun_SetData);
            dataDescriptor.SetEnumerable(false);
            protoMsg.DefineOwnProperty(dataDescriptor);

            // The four status tests take no parameters and return a script boolean.
            proto.DefineNamedProperty(ResourceKeys.MemberName_Msg_IsOkStatus, global.FunctionClass.New<JsDictionaryObject>(IsSuccessful), new MemberNote()
            {
                Type = ResourceKeys.CoreClassNoteTypeName_Status,
                Note = ResourceKeys.CoreClassNoteMethodNoteMsgOkStatus,
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.CoreClassNoteReturnNoteMsgOkStatus
            }, (PropertyAttributes.DontEnum));

            proto.DefineNamedProperty(ResourceKeys.MemberName_Msg_IsErrorStatus, global.FunctionClass.New<JsDictionaryObject>(IsFailure), new MemberNote()
            {
                Type = ResourceKeys.CoreClassNoteTypeName_Status,
                Note = ResourceKeys.CoreClassNoteMethodNoteMsgErrorStatus,
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.CoreClassNoteReturnNoteMsgErrorStatus
            }, (PropertyAttributes.DontEnum));

            proto.DefineNamedProperty(ResourceKeys.MemberName_Msg_IsFinishStatus, global.FunctionClass.New<JsDictionaryObject>(Fun_IsFinish), new MemberNote()
            {
                Type = ResourceKeys.CoreClassNoteTypeName_Status,
                Note = ResourceKeys.CoreClassNoteMethodNoteMsgFinishStatus,
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.CoreClassNoteReturnNoteMsgFinishStatus
            },
                           (PropertyAttributes.DontEnum));

            proto.DefineNamedProperty(ResourceKeys.MemberName_Msg_IsTipsStatus, global.FunctionClass.New<JsDictionaryObject>(Fun_IsTips), new MemberNote()
            {
                Type = ResourceKeys.CoreClassNoteTypeName_Status,
                Note = ResourceKeys.CoreClassNoteMethodNoteMsgTipsStatus,
                Parameters = new List<ParameterNote>(),
                ReturnNote = ResourceKeys.CoreClassNoteReturnNoteMsgTipsStatus
            }, (PropertyAttributes.DontEnum));

            // The four setters each take one content argument and change the receiver's status and
            // content in place.
            proto.DefineNamedProperty(ResourceKeys.MemberName_Msg_SetOkMsg, global.FunctionClass.New<JsDictionaryObject>(Fun_SetOkMsg), new MemberNote()
            {
                Type = ResourceKeys.CoreClassNoteTypeName_MsgObject,
                Note = ResourceKeys.CoreClassNoteMethodNoteMsgSetOkMsg,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote(){
                        Name=ResourceKeys.ParameterName_MsgContent_Note,
                        Note=ResourceKeys.ParameterType_MsgContent_Note
                    }
                },
                ReturnNote = ResourceKeys.DefaultText()
            }, (PropertyAttributes.DontEnum));

            proto.DefineNamedProperty(ResourceKeys.MemberName_Msg_SetErrorMsg, global.FunctionClass.New<JsDictionaryObject>(Fun_SetErrorMsg), new MemberNote()
            {
                Type = ResourceKeys.CoreClassNoteTypeName_MsgObject,
                Note = ResourceKeys.CoreClassNoteMethodNoteMsgSetErrorMsg,
                Parameters = new List<ParameterNote>()
                {
                        new ParameterNote(){
                        Name=ResourceKeys.ParameterName_MsgContent_Note,
                        Note=ResourceKeys.ParameterType_MsgContent_Note
                    }
                },
                ReturnNote = ResourceKeys.DefaultText()
            }, (PropertyAttributes.DontEnum));

            proto.DefineNamedProperty(ResourceKeys.MemberName_Msg_SetFinishMsg, global.FunctionClass.New<JsDictionaryObject>(Fun_SetFinishMsg), new MemberNote()
            {
                Type = ResourceKeys.CoreClassNoteTypeName_MsgObject,
                Note = ResourceKeys.CoreClassNoteMethodNoteMsgSetfinishMsg,
                Parameters = new List<ParameterNote>()
                {
                        new ParameterNote(){
                        Name=ResourceKeys.ParameterName_MsgContent_Note,
                        Note=ResourceKeys.ParameterType_MsgContent_Note
                    }
                },
                ReturnNote = ResourceKeys.DefaultText()
            }, (PropertyAttributes.DontEnum));
            proto.DefineNamedProperty(ResourceKeys.MemberName_Msg_SetTipsMsg, global.FunctionClass.New<JsDictionaryObject>(Fun_SetTipsMsg), new MemberNote()
            {
                Type = ResourceKeys.CoreClassNoteTypeName_MsgObject,
                Note = ResourceKeys.CoreClassNoteMethodNoteMsgTipsMsg,
                Parameters = new List<ParameterNote>()
                {
                        new ParameterNote(){
                        Name=ResourceKeys.ParameterName_MsgContent_Note,
                        Note=ResourceKeys.ParameterType_MsgContent_Note
                    }
                },
                ReturnNote = ResourceKeys.DefaultText()
            }, (PropertyAttributes.DontEnum));


            // Copy takes another message object as its only argument; Fun_Copy shows which message
            // is passed to which.
            proto.DefineNamedProperty(ResourceKeys.MemberName_Msg_Copy, global.FunctionClass.New<JsDictionaryObject>(Fun_Copy), new MemberNote()
            {
                Type = ResourceKeys.CoreClassNoteTypeName_MsgObject,
                Note = ResourceKeys.CoreClassNoteAnyStaticMethodHelpNoteCopy,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote(){
                        Name=ResourceKeys.CoreClassAnyStaticMethodHelpParamsCopy_Msg_Name,
                        Note=ResourceKeys.CoreClassAnyStaticMethodHelpParamsCopy_Msg_Note
                    }
                },
                ReturnNote = ResourceKeys.DefaultText()
            }, (PropertyAttributes.DontEnum));

            // Unlike the setters, append returns the resulting content string. That is why its
            // note type is the content type rather than the message object type.
            proto.DefineNamedProperty(ResourceKeys.MemberName_Msg_Append, global.FunctionClass.New<JsDictionaryObject>(AppendContent2), new MemberNote()
            {
                Type = ResourceKeys.ParameterType_MsgContent,
                Note = ResourceKeys.CoreClassNoteMethodNoteMsgAppend,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote(){
                        Name=ResourceKeys.ParameterName_MsgContent_Note,
                        Note=ResourceKeys.CoreClassNoteParamNoteMsgAppend
                    }
                },
                ReturnNote = ResourceKeys.CoreClassNoteReturnNoteMsgAppend
            }, (PropertyAttributes.DontEnum));

            // The set-error-exception member is bound to GetStringValue, which takes a script
            // error object rather than a string.
            proto.DefineNamedProperty(ResourceKeys.MemberName_Msg_SetErrorException, global.FunctionClass.New<JsDictionaryObject>(GetStringValue), new MemberNote()
            {
                Type = ResourceKeys.CoreClassNoteTypeName_MsgObject,
                TypePackage = ResourceKeys.CoreClassNoteTypePackage_Framework,
                Note = ResourceKeys.CoreClassNoteMethodNoteMsgSetErrorException,
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote(){
                        Name=ResourceKeys.ParameterName_Exception_ErrorMsg,
                        Type=ResourceKeys.ParameterType_Exception,
                        Note=ResourceKeys.ParameterType_Exception_Note
                    }
                },
                ReturnNote = ResourceKeys.DefaultText()
            }, (PropertyAttributes.DontEnum));
        }

        /// <summary>
        /// 公共方法，把消息包装为脚本消息对象。
        /// </summary>
        internal ReturnMsgObject WrapMessage(ZmReturnMsg returnMsg)
        {
            // Attaches the same GetPrototype() object that Initialize fills, so the wrapped
            // message gets the accessors and methods defined there. Every class-level factory and
            // GetMessage goes through this method.
            ReturnMsgObject messages = new ReturnMsgObject(returnMsg, GetPrototype());
            return messages;
        }


        #region 原型调用

        /// <summary>
        /// Getter for the status accessor; the status is handed to the script as a string.
        /// </summary>
        private JsInstance Fun_GetStatus(ReturnMsgObject msgObject)
        {
            return Global.StringClass.Create(msgObject.ReturnMsg.MsgStatus);
        }

        /// <summary>
        /// Setter for the status accessor: stores the string form of the first assigned value and
        /// returns the class object.
        /// </summary>
        private JsInstance Fun_SetStatus(ReturnMsgObject msgObject, JsInstance[] arguments)
        {
            msgObject.ReturnMsg.MsgStatus = arguments[0].ToStringValue();
            return this;
        }

        private JsInstance Fun_GetContent(ReturnMsgObject msgObject)
        {
            return Global.StringClass.Create(msgObject.ReturnMsg.MsgContent);
        }

        private JsInstance Fun_SetContent(ReturnMsgObject msgObject, JsInstance[] arguments)
        {
            msgObject.ReturnMsg.MsgContent = arguments[0].ToStringValue();
            return this;
        }

        /// <summary>
        /// OtherData is exposed as a script string, so any value assigned through the data setter
        /// reads back as its string form; e.g. assigning 5 reads back "5".
        /// </summary>
        private JsInstance Fun_GetData(ReturnMsgObject msgObject)
        {
            return Global.StringClass.Create(msgObject.ReturnMsg.OtherData);
        }

        private JsInstance Fun_SetData(ReturnMsgObject msgObject, JsInstance[] arguments)
        {
            msgObject.ReturnMsg.OtherData = arguments[0].ToStringValue();
            return this;
        }

        /// <summary>
        /// 原型调用：追加消息。  
        /// </summary>
        public virtual JsInstance AppendContent2(JsDictionaryObject instance, JsInstance[] arguments)
        {
            // The receiver must be a ReturnMsgObject, and arguments[0] must exist.
            ReturnMsgObject msgObject = instance as ReturnMsgObject;
            // AppendContent returns the content after appending, and the script receives that
            // string rather than the message.
            string content = msgObject.ReturnMsg.AppendContent(arguments[0].ToStringValue());

            return Global.StringClass.Create(content);
        }

        /// <summary>
        /// 原型调用：判断原型消息是否成功。
        /// </summary>
        public virtual JsInstance IsSuccessful(JsDictionaryObject instance, JsInstance[] arguments)
        {
            // Reads the status through the wrapper's HasOkStatus, while the tips and finish tests
            // below ask the inner ReturnMsg directly.
            bool value = (instance as ReturnMsgObject).HasOkStatus();
            return Global.BooleanClass.Create(value);
        }

        /// <summary>
        /// 原型调用：判断原型消息是否错误。
        /// </summary>
        public virtual JsInstance IsFailure(JsDictionaryObject instance, JsInstance[] arguments)
        {
            // Error test that goes through HasErrorStatus on the wrapper, like the ok test.
            return Global.BooleanClass.Create((instance as ReturnMsgObject).HasErrorStatus());
        }

        /// <summary>
        /// 原型调用：判断原型消息是否正常，不影响流程。    
        /// </summary>
        private JsInstance Fun_IsTips(JsDictionaryObject instance, JsInstance[] arguments)
        {
            // Tips test that asks the inner message through IsStatusTips.
            return Global.BooleanClass.Create((instance as ReturnMsgObject).ReturnMsg.IsStatusTips());
        }

        /// <summary>
        /// 原型调用：判断原型消息是否完成，类似停止不影响流程。  
        /// </summary>
        private JsInstance Fun_IsFinish(JsDictionaryObject instance, JsInstance[] arguments)
        {
            // Finish test that asks the inner message through IsStatusFinish.
            return Global.BooleanClass.Create((instance as ReturnMsgObject).ReturnMsg.IsStatusFinish());
        }

        /// <summary>
        /// 原型调用：设置原型成功消息。  
        /// </summary>
        private JsInstance Fun_SetOkMsg(JsDictionaryObject instance, JsInstance[] arguments)
        {
            // Changes the receiver's message in place with the string form of arguments[0], then
            // returns the class object rather than the receiver.
            ReturnMsgObject msgObject = instance as ReturnMsgObject;
            msgObject.ReturnMsg.SetOkMsg(arguments[0].ToStringValue());
            return this;
        }

        /// <summary>
        /// 原型调用：  设置原型错误消息。    
        /// </summary>
        private JsInstance Fun_SetErrorMsg(JsDictionaryObject instance, JsInstance[] arguments)
        {
            ReturnMsgObject msgObject = instance as ReturnMsgObject;
            // Same pattern as the ok setter, using SetErrorMsg.
            msgObject.ReturnMsg.SetErrorMsg(arguments[0].ToStringValue());
            return this;
        }

        /// <summary>
        /// 原型调用：设置原型完成消息。   
        /// </summary>
        private JsInstance Fun_SetFinishMsg(JsDictionaryObject instance, JsInstance[] arguments)
        {
            ReturnMsgObject msgObject = instance as ReturnMsgObject;
            // Same pattern, using SetFinishMsg.
            msgObject.ReturnMsg.SetFinishMsg(arguments[0].ToStringValue());
            return this;
        }

        /// <summary>
        /// 原型调用：设置原型提示消息。   
        /// </summary>
        private JsInstance Fun_SetTipsMsg(JsDictionaryObject instance, JsInstance[] arguments)
        {
            ReturnMsgObject msgObject = instance as ReturnMsgObject;
            // Same pattern, using SetTipsMsg.
            msgObject.ReturnMsg.SetTipsMsg(arguments[0].ToStringValue());
            return this;
        }


        /// <summary>
        /// 原型调用：拷贝原型消息 
        /// </summary>
        private JsInstance Fun_Copy(JsDictionaryObject instance, JsInstance[] arguments)
        {
            // Both the receiver and arguments[0] must be ReturnMsgObject instances.
            // copyStatusAndContent is called on the receiver's message with the argument's message
            // as its parameter.
            ReturnMsgObject msgObject = instance as ReturnMsgObject;
            msgObject.ReturnMsg.copyStatusAndContent((arguments[0] as ReturnMsgObject).ReturnMsg);
            return this;
        }


        #endregion


        #region  实例创建
        /// <summary>
        /// New objects come from the shared prototype, and no ZmReturnMsg is supplied here;
        /// ReturnMsgObject decides what ReturnMsg then holds.
        /// </summary>
        internal override HashObject CreateHashObject()
        {
            return new ReturnMsgObject(GetPrototype());
        }
        #endregion


        #region 操作符

        /// <summary>
        /// Script construction does not read instances, ts or visitor, so new on this class always
        /// yields a message object from CreateHashObject with no initial content passed in.
        /// </summary>
        internal override JsObject Construct(JsInstance[] instances, MemType[] ts, IZmScriptVisitor visitor)
        {
            ReturnMsgObject zm = CreateHashObject() as ReturnMsgObject;
            return zm;
        }
        /// <summary>
        /// Native entry point: wraps an already-built ZmReturnMsg with the prototype of the class
        /// registered under ClassName. The result has the same members as objects from the script
        /// factories.
        /// </summary>
        internal static ReturnMsgObject GetMessage(IGlobal global, ZmReturnMsg returnMsg)
        {
            // The lookup result is cast with as, so the class must already be registered in global
            // under ClassName before this is called.
            MessageClass msgClass = (global.GetInstance(ClassName)) as MessageClass;
            return msgClass.WrapMessage(returnMsg);
        }
        #endregion
    }
}
