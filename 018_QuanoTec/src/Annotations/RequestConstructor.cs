/*
 * Exposes a script class whose instances are EmptyResponseWrapper objects tied to this
 * constructor's prototype. Two native factory functions are defined directly on the constructor
 * before the prototype property is installed, and both return a wrapper around a fresh
 * EmptyResponseMessage. Native code reaches the same path through WrapRequest, which looks up the
 * registered constructor by ClassName.
 */
using System;
using App.Wrappers;
using Constructors;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Annotations
{
    // 类名不可更改
    class RequestConstructor : MessageClass
    {
        internal static readonly string ClassName;

        static RequestConstructor()
        {
            ClassName = Core2.ResourceKeys.bqym();
        }

        internal override ClassNote GetClassNote()
        {
            ClassNote classNote = new ClassNote();
            classNote.Name = ClassName;//大类库名
            classNote.Type = ClassName;//类型名称允许重名
            
            #region 沙箱专属代码{允许修改}
            classNote.SetTypePackageFramework();
            #endregion
            
            classNote.Note = Core2.ResourceKeys.cajk();//类型注释
            return classNote;
        }

        internal RequestConstructor(IGlobal scope)
            : base(scope)
        {
            //设置类名,不可更改
            SetFunctionName(ClassName);
            #region  类成员
            // Defined on the constructor, not on the prototype, so scripts call them as static
            // functions of the class.
            DefineFunctionProperty(Core2.ResourceKeys.cajl(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CreateDefaultRequest), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.cajm(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CreateRequest), PropertyAttributes.DontEnum);
            #endregion
            
            #region 继承处理
            
            DefineProperty(JsFunction.PrototypeKey,
                scope.ObjectClass.CreateWithConstructor(this),
                PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
            #endregion
        }
        #region  类成员实现

         internal JsInstance CreateRequest(JsDictionaryObject instance, JsInstance[] arguments) {
            // Reads arguments[0] as a string, then builds the same wrapper as
            // CreateDefaultRequest, so at least one argument must be passed.
            arguments[0].ToStringValue();
            return this.CreateWrapper(new EmptyResponseMessage());
        }

         internal JsInstance CreateDefaultRequest(JsDictionaryObject instance, JsInstance[] arguments) {
            return this.CreateWrapper(new EmptyResponseMessage());
        }
        #endregion
        
        /// <summary>
        /// 沙箱下,类继承后被继承类引擎环境的定义对象
        /// <para>子类可重载该方法,进行类成员定义</para>
        /// </summary>
        /// <param name="global">全局命名空间，引擎在该对象中定义静态成员变量和方法等,定义过程不需要检测成员是否已定义</param>
        internal override void Initialize(IGlobal global)
        {
            base.Initialize(global);
            // Only reads the prototype; no prototype members are added for this class.
            GetPrototype();
        }

        #region 沙箱专属代码{允许修改}
        /// <summary>
        /// Used by Construct; the wrapper gets the prototype and nothing else.
        /// </summary>
        internal EmptyResponseWrapper CreateWrapper()
        {
            return new EmptyResponseWrapper(GetPrototype());
        }

        /// <summary>
        /// Js基础函数字面量调用的实现方法
        /// </summary>
        internal override JsObject Construct(JsInstance[] arguments, MemType[] argTypes, IZmScriptVisitor scriptVisitor)
        {
            // Arguments are ignored and no message is attached. CreateWrapper(message) is the path
            // that attaches one.
            return CreateWrapper();
        }

        //以大类类名作用域创建该类脚本实例方法了(命名空间,参数组)
        //工具方法(作用域,参数)
        internal static EmptyResponseWrapper WrapRequest(IGlobal global, EmptyResponseMessage message)
        {
            // The class must already be registered in the global under ClassName for the cast to
            // yield a RequestConstructor.
            return (global.GetInstance(ClassName) as RequestConstructor).CreateWrapper(message);
        }

        //以本库类名作用域创建脚本实例方法
        internal EmptyResponseWrapper CreateWrapper(EmptyResponseMessage message)
        {
            // Unlike the parameterless overload, this one attaches the given message to the
            // wrapper.
            return new EmptyResponseWrapper(message, GetPrototype());
        }
        #endregion
    }
}
