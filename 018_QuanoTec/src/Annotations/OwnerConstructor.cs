/*
 * Exposes a script class whose instances are ExpressionHashWrapper objects bound to this
 * constructor's prototype. The static constructor fixes ClassName from a resource key. The
 * instance constructor installs a read-only prototype, and Initialize then adds two native methods
 * to that prototype, so scripts reach them through instances and not through the constructor.
 * Instances come either from script construction via Construct, which carries the visitor and
 * argument types, or from native code via Wrap and CreateFromGlobal, which carry a ResultMessage.
 */
using System;
using System.Collections.Generic;
using App.Wrappers;
using Bindings;
using Constructors;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Annotations
{
    // 类名不可更改
    class OwnerConstructor : MessageClass
    {
        /// <summary>
        /// Set once by the static constructor; used both as the class note name and as the lookup
        /// key in CreateFromGlobal.
        /// </summary>
        internal static readonly string ClassName;

        static OwnerConstructor()
        {
            ClassName = Core2.ResourceKeys.bqcl();
        }

        internal override ClassNote GetClassNote()
        {
            ClassNote classNote = new ClassNote();
            classNote.Name = ClassName;//类名
            classNote.Type = ClassName;//类型名称允许重名
            
            #region 沙箱专属代码{允许修改}
            classNote.SetTypePackageFramework();
            #endregion
            
            classNote.Note = Core2.ResourceKeys.caje();//类型注释
            return classNote;
        }

        internal OwnerConstructor(IGlobal scope)
            : base(scope)
        {
            //设置类名,不可更改
            SetFunctionName(Core2.ResourceKeys.bqcl());

            #region 继承处理
            
            // The prototype is created with this function as its constructor and marked read-only,
            // non-enumerable and non-deletable, so GetPrototype in Initialize and in the wrapper
            // factories keeps returning the same object.
            DefineProperty(JsFunction.PrototypeKey,
                scope.ObjectClass.CreateWithConstructor(this),
                PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
            #endregion
        }
        /// <summary>
        /// 沙箱下,类继承后被继承类引擎环境的定义对象
        /// <para>子类可重载该方法,进行类成员定义</para>
        /// </summary>
        /// <param name="global">全局命名空间，引擎在该对象中定义静态成员变量和方法等,定义过程不需要检测成员是否已定义</param>
        internal override void Initialize(IGlobal global)
        {
            base.Initialize(global);
            // Methods go on the prototype, not on the constructor, so every wrapper built with
            // GetPrototype() inherits them.
            JsObject classPrototype = GetPrototype();
            
            #region 类成员
            classPrototype.DefineNamedProperty(Core2.ResourceKeys.bqcq(),global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue),
                            new MemberNote { Type= Core2.ResourceKeys.ahxr(), Note= Core2.ResourceKeys.cajf(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.cajg(), Type= Core2.ResourceKeys.ajaf(), Note= Core2.ResourceKeys.cajh()} }  } ,
                            PropertyAttributes.DontEnum);
            classPrototype.DefineNamedProperty(Core2.ResourceKeys.bqcr(),global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetKey),
                            new MemberNote { Type= Core2.ResourceKeys.ahxr(), Note= Core2.ResourceKeys.caji(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.akiy(), Type=Core2.ResourceKeys.ajbc(), TypePackage=Core2.ResourceKeys.ajcs(), Note= Core2.ResourceKeys.cajj()} }  } ,
                            PropertyAttributes.DontEnum);
            #endregion
        }
        
        
        /// <summary>
        /// 代理实现绑定类对象方法
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject instance, JsInstance[] arguments)
        {
            // Expects the receiver to be an ExpressionHashWrapper and arguments[0] to be a
            // JsObject. That object's value is assigned into the wrapper's Hash, and the
            // constructor itself is returned, not the receiver.
            ExpressionHashWrapper wrapper = instance as ExpressionHashWrapper;
            wrapper.Hash.AssignValue(arguments[0] as JsObject);
            return this;
        }
        
        /// <summary>
        /// 代理实现绑定类对象方法
        /// </summary>
        internal virtual JsInstance SetKey(JsDictionaryObject instance, JsInstance[] arguments)
        {
            ExpressionHashWrapper wrapper = instance as ExpressionHashWrapper;
            // Takes the native hash out of arguments[0], which must be a HashObject, and assigns
            // it to the receiver's Hash.
            wrapper.Hash.AssignHash((arguments[0] as HashObject).GetHash());
            return this;
        }
        
        #region 沙箱专属代码{允许修改}
        internal override ExpressionHashWrapper CreateHashObject()
        {
            return new ExpressionHashWrapper(GetPrototype());
        }

        //以本库类名作用域创建该类脚本实例方法(命名空间,参数组)
         internal ExpressionHashWrapper Wrap(ResultMessage<object> param)
        {
            return new ExpressionHashWrapper(param, GetPrototype());
        }
        
        #region  重载Js函数原型方法  {特殊情况下才能使用,能用填空方法代替建议使用填空方法}
        /// <summary>
        /// 重载函数原型,函数执行生成脚本实例前执行该方法
        /// </summary>
        internal override JsObject Construct(JsInstance[] arguments, MemType[] argTypes, IZmScriptVisitor scriptVisitor)
        {
            // Script construction ignores the argument values; only the visitor and the argument
            // MemTypes are stored on the new wrapper, and no ResultMessage is attached.
            ExpressionHashWrapper wrapper = CreateHashObject();
            wrapper.Visitor = scriptVisitor;
            wrapper.SetMemTypes(argTypes);
            return wrapper;
        }
        
        internal static ExpressionHashWrapper CreateFromGlobal(IGlobal global, ResultMessage<object> param)
        {
            // Finds the instance registered under ClassName in the given global. The class must be
            // registered there, or the cast yields null and the call fails.
            return (global.GetInstance(ClassName) as OwnerConstructor).Wrap(param);
        }
        #endregion
        #endregion
    }
}
