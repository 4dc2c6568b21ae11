/*
 * Exposes flow definitions to the script engine as a constructor whose prototype carries
 * flow-helper methods. The constructor defines the prototype object, a ConnectorRegistrar bound to
 * itself and four function properties that return fixed integers. Initialize later installs the
 * registrar's handlers and the flow methods on that same prototype. Script instances are
 * FlowHelperObject values built with that prototype, either empty through Construct or around an
 * existing FlowHelper through WrapFlowDefine. Every prototype method finds its FlowHelper through
 * AsFlowDefineObject, which also accepts a ClassObject whose fallback object is a
 * FlowHelperObject.
 */
using DallaRen.Native;
using DallaRen.Expressions;
using System;
using com.jalvanix.ixritec;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Constructors 
{
	internal class FlowFunctionClass: JsConstructor, DataAccess2.IClassConstructor
	{
		/// <summary>
		/// Key this constructor is known by: GetClassNote reports it as both name and type, and
		/// WrapFlowDefine uses it to look up the live instance in the global.
		/// </summary>
		internal static string ClassName = Core2.ResourceKeys.bkte(); // "FlowDefine";
		/// <summary>
		/// Builds the metadata record for this class, taking name and type from ClassName, then
		/// sets the package type and the note on that record before returning it.
		/// </summary>
		internal override DallaRen.Native.ClassNote GetClassNote()
		{
		   DallaRen.Native.ClassNote mNote = new DallaRen.Native.ClassNote { Name = ClassName, Type = ClassName };

		mNote.SetTypePackageFramework();
            mNote.Note = Core2.ResourceKeys.bygx(); // "通用-流程定义对象";

		   return mNote;
		}

		/// <summary>
		/// Created in the constructor with this constructor as owner, and read back in Initialize;
		/// if it were null by then, the Register call there would throw.
		/// </summary>
		private DataAccess2.ConnectorRegistrar handlers;

		internal DataAccess2.ConnectorRegistrar GetHandlers()
		{
			return handlers;
		}

		internal void SetHandlers(DataAccess2.ConnectorRegistrar value)
		{
			handlers = value;
		}

        // Constructor;
        
		internal FlowFunctionClass(DallaRen.Native.IGlobal global): base(global)
		{	
		   SetFunctionName(Core2.ResourceKeys.bkte()); // "FlowDefine"
		   // The prototype is a plain object made from the global Object class with this
		   // constructor. It is read-only, non-enumerable and non-deletable, so GetPrototype in
		   // Initialize, CreateEmptyObject and CreateObject all see this one object.
		   this.DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.New(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
            // The registrar has to exist before Initialize runs, because Initialize calls Register
            // on it.
            SetHandlers(new DataAccess2.ConnectorRegistrar(this));
		   // Four non-enumerable functions on the constructor itself, not on the prototype; each
		   // ignores its receiver and arguments and returns a fixed integer: 0, 2, 1 and 3, in the
		   // order defined here.
		   DefineFunctionProperty(Core2.ResourceKeys.bygy(), global.FunctionClass.New<JsDictionaryObject>(GetStringValue), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bygz(), global.FunctionClass.New<JsDictionaryObject>(GetIntTwo), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.byha(), global.FunctionClass.New<JsDictionaryObject>(GetIntOne), PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.byhb(), global.FunctionClass.New<JsDictionaryObject>(GetIntThree), PropertyAttributes.DontEnum);
		}

		/// <summary>
		/// Installs the registrar's handlers first and the flow methods second, both on the
		/// prototype, so every object built by CreateEmptyObject or CreateObject inherits them.
		/// </summary>
		internal override void Initialize(IGlobal gg_0)
		{
			JsObject thisObject = GetPrototype();
			this.GetHandlers().Register(gg_0, thisObject);
            RegisterFlowMethods(thisObject, gg_0, this);
		}

        /// <summary>
        /// Installs seven non-enumerable methods on the given prototype, each with a MemberNote
        /// describing its parameters. It uses only its arguments, not instance state: global builds
        /// the returned values, and mclass is what the setter returns. Each method resolves its
        /// receiver through AsFlowDefineObject and works on that object's FlowHelper.
        /// </summary>
        internal static void RegisterFlowMethods(JsObject thisObject, IGlobal global, JsConstructor mclass)
        {
                // Stores the FlowDefine held by the first argument as the helper's current
                // definition, and returns mclass, the constructor, rather than the receiver. If
                // the first argument is not a FlowDefineWrapper, the as cast gives null and
                // GetFlowDefine throws.
                thisObject.DefineNamedProperty(Core2.ResourceKeys.bldr(), global.FunctionClass.New<JsDictionaryObject>((thisClass, parameters) => { 
                                                          App.Wrappers.FlowHelperObject pThis = FlowFunctionClass.AsFlowDefineObject(thisClass); 
                                                          Containers.FlowDefineWrapper m_0 = parameters[0] as Containers.FlowDefineWrapper; 
                                                          pThis.GetFlowHelper().SetCurrentFlowDefine(m_0.GetFlowDefine());
                                                          return mclass; 
                                                       }), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.ahxr() /* "****" */, Note = Core2.ResourceKeys.byhc()/* "设置要转换的流程定义对象（FlowDefine）" */, Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.aqcm() /* "value" */, Type = Core2.ResourceKeys.bkth() /*"FlowDefine" */, Note = Core2.ResourceKeys.byhd() /*"要转换的流程定义对象（FlowDefine）" */ } } }, PropertyAttributes.DontEnum);

                // Reads the current definition stored by the setter above on the same helper, and
                // wraps it for scripts with FlowDefineClass.Wrap.
                thisObject.DefineNamedProperty(Core2.ResourceKeys.byhe(), global.FunctionClass.New<JsDictionaryObject>((thisClass, parameters) => { 
                                                          QuanoTec.Sys.Formula.FlowDefine pDef = FlowFunctionClass.AsFlowDefineObject(thisClass).GetFlowHelper().GetCurrentFlowDefine();
                                                          return Annotations.FlowDefineClass.Wrap(global, pDef); 
                                                       }), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.ahxr() /* "****" */, Note = Core2.ResourceKeys.byhf()/* "获取相关的流程定义对象(FlowDefine)" */, ReturnNote = Core2.ResourceKeys.byhg()/* "流程定义对象(FlowDefine)" */, Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { } }, PropertyAttributes.DontEnum);

                // Converts the first argument to a string and returns the helper's IsStartTag
                // answer as a script boolean; the next method does the same with IsStopTag.
                thisObject.DefineNamedProperty(Core2.ResourceKeys.byhh(), global.FunctionClass.New<JsDictionaryObject>((thisClass, parameters) => { 
                                                          App.Wrappers.FlowHelperObject pThis = FlowFunctionClass.AsFlowDefineObject(thisClass); 
                                                          string stepType = parameters[0].ToStringValue(); 
                                                          return global.BooleanClass.New(pThis.GetFlowHelper().IsStartTag(stepType)); 
                                                       }), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.ahxr() /* "****" */, Note = Core2.ResourceKeys.byhi()/* "指定子步骤类型是否允许多个." */, Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.awkf() /* "event" */, Type = Core2.ResourceKeys.aipx() /* "String" */, Note = Core2.ResourceKeys.awch() /* "名称" */ } }, ReturnNote = Core2.ResourceKeys.awol() /* "true/false" */ }, PropertyAttributes.DontEnum);

                thisObject.DefineNamedProperty(Core2.ResourceKeys.byhj(), global.FunctionClass.New<JsDictionaryObject>((thisClass, parameters) => { 
                                                          App.Wrappers.FlowHelperObject pThis = FlowFunctionClass.AsFlowDefineObject(thisClass); 
                                                          string stepType = parameters[0].ToStringValue(); 
                                                          return global.BooleanClass.New(pThis.GetFlowHelper().IsStopTag(stepType)); 
                                                       }), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.ahxr() /* "****" */, Note = Core2.ResourceKeys.byhk()/* "指定子步骤类型是否必选." */, Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.awkf() /* "event" */, Type = Core2.ResourceKeys.aipx() /* "String" */, Note = Core2.ResourceKeys.awch() /* "名称" */ } }, ReturnNote = Core2.ResourceKeys.awol() /* "true/false" */ }, PropertyAttributes.DontEnum);

                // Takes a FlowDefineWrapper and a step number string. It looks the step up with
                // FindStepBySno on that wrapper's definition, not on the helper's current one, and
                // passes the result to ResolveStep.
                thisObject.DefineNamedProperty(Core2.ResourceKeys.byhl(), global.FunctionClass.New<JsDictionaryObject>((thisClass, parameters) => { 
                                                          App.Wrappers.FlowHelperObject pThis = FlowFunctionClass.AsFlowDefineObject(thisClass); 
                                                          Containers.FlowDefineWrapper ddclass = parameters[0] as Containers.FlowDefineWrapper; 
                                                          string stepType = parameters[1].ToStringValue(); 
                                                          return Annotations.FlowStepPrototype.ResolveStep(global, pThis.GetFlowHelper().FindStepBySno(ddclass.GetFlowDefine(), stepType)); 
                                                       }), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.ahxr() /* "****" */, Note = Core2.ResourceKeys.byhm()/* "新增一个子步骤. 不管是否允许增加多个或是尝试增加上限值都会正常增加操作." */, Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.blcx() /* "defineStep" */, Type = Core2.ResourceKeys.bkth() /*"FlowDefine" */, Note = Core2.ResourceKeys.byhd() /*"要转换的流程定义对象（FlowDefine）" */ }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akhd() /* "sno" */, Type = Core2.ResourceKeys.aipx() /* "String" */, Note = Core2.ResourceKeys.byhn() /* "子步骤类型" */ } }, ReturnNote = Core2.ResourceKeys.byho() /* "流程活动步骤类型(FlowDefineStep)" */ }, PropertyAttributes.DontEnum);

                // Like the next method, this works on the definition passed as the first argument:
                // this one resolves FindStopStep, the next one FindStartStep.
                thisObject.DefineNamedProperty(Core2.ResourceKeys.byhp(), global.FunctionClass.New<JsDictionaryObject>((thisClass, parameters) => { 
                                                          App.Wrappers.FlowHelperObject pThis = FlowFunctionClass.AsFlowDefineObject(thisClass); 
                                                          Containers.FlowDefineWrapper ddclass = parameters[0] as Containers.FlowDefineWrapper; 
                                                          return Annotations.FlowStepPrototype.ResolveStep(global, pThis.GetFlowHelper().FindStopStep(ddclass.GetFlowDefine())); 
                                                       }), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.ahxr() /* "****" */, Note = Core2.ResourceKeys.byhq()/* "获取流程第一步." */, Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.blcx() /* "defineStep" */, Type = Core2.ResourceKeys.bkth() /*"FlowDefine" */, Note = Core2.ResourceKeys.byhd() /*"要转换的流程定义对象（FlowDefine）" */ } }, ReturnNote = Core2.ResourceKeys.byho() /* "流程活动步骤类型(FlowDefineStep)" */ }, PropertyAttributes.DontEnum);

                thisObject.DefineNamedProperty(Core2.ResourceKeys.byhr(), global.FunctionClass.New<JsDictionaryObject>((thisClass, parameters) => { 
                                                          App.Wrappers.FlowHelperObject pThis = FlowFunctionClass.AsFlowDefineObject(thisClass); 
                                                          Containers.FlowDefineWrapper ddclass = parameters[0] as Containers.FlowDefineWrapper; 
                                                          return Annotations.FlowStepPrototype.ResolveStep(global, pThis.GetFlowHelper().FindStartStep(ddclass.GetFlowDefine())); 
                                                       }), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.ahxr() /* "****" */, Note = Core2.ResourceKeys.byhs()/* "获取流程最后一个步骤." */, Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.blcx() /* "defineStep" */, Type = Core2.ResourceKeys.bkth() /*"FlowDefine" */, Note = Core2.ResourceKeys.byhd() /*"要转换的流程定义对象（FlowDefine）" */ } }, ReturnNote = Core2.ResourceKeys.byho() /* "流程活动步骤类型(FlowDefineStep)" */ }, PropertyAttributes.DontEnum);
        }
        

        /// <summary>
        /// Backs one of the constructor-level functions; it ignores receiver and arguments and
        /// always returns the integer 3.
        /// </summary>
        internal JsInstance GetIntThree(JsDictionaryObject thisObject, JsInstance[] parameters)
        {
            return Global.IntClass.CreateInstance(3);
        }

        #region [... Prototype ...]
        
        /// <summary>
        /// Returns the integer 0 whatever the receiver or arguments; it is registered in the
        /// constructor as the first of the four constant functions.
        /// </summary>
        internal JsInstance GetStringValue(JsDictionaryObject thisObject, JsInstance[] parameters)
		{
			return Global.IntClass.CreateInstance(0);
			
		}
		
		/// <summary>
		/// Constant 2, registered second in the constructor.
		/// </summary>
		internal JsInstance GetIntTwo(JsDictionaryObject thisObject, JsInstance[] parameters)
		{
			return Global.IntClass.CreateInstance(2);
			
		}
		
		/// <summary>
		/// Constant 1, registered third in the constructor.
		/// </summary>
		internal JsInstance GetIntOne(JsDictionaryObject thisObject, JsInstance[] parameters)
		{
			return Global.IntClass.CreateInstance(1);
			
		}
		
        /// <summary>
        /// Same steps as the setter in RegisterFlowMethods: stores the first argument's FlowDefine
        /// as the helper's current one, then returns this constructor. A first argument that is not
        /// a FlowDefineWrapper makes the cast null, and the call then throws.
        /// </summary>
        internal virtual JsInstance AddDefinition(JsDictionaryObject thisObject, JsInstance[] parameters)
        {
            App.Wrappers.FlowHelperObject pThis = AsFlowDefineObject(thisObject);
            Containers.FlowDefineWrapper m_0 = parameters[0] as Containers.FlowDefineWrapper;
            pThis.GetFlowHelper().SetCurrentFlowDefine(m_0.GetFlowDefine());
            return this;
        }
        
        /// <summary>
        /// Finds the FlowHelperObject behind a script receiver: the receiver itself if it is one,
        /// otherwise the fallback object of a ClassObject receiver. It returns null when that
        /// fallback is not a FlowHelperObject. A receiver of neither type makes the cast null, and
        /// GetFallbackObject then throws.
        /// </summary>
        public static App.Wrappers.FlowHelperObject AsFlowDefineObject(JsDictionaryObject thisObject)
		{
		App.Wrappers.FlowHelperObject helper = thisObject as App.Wrappers.FlowHelperObject; 

		if(helper == null) // 做为父类，给扩展使用;
			{
				helper = (thisObject as DallaRen.Native.ClassObject).GetFallbackObject() as App.Wrappers.FlowHelperObject;
			}

			return helper;
		}
		
		/// <summary>
		/// Maps a script value to a .NET object, testing in order: null stays null, a JsObject is
		/// returned as itself, a FlowHelperObject that fails the JsObject test yields its
		/// FlowHelper, and anything else yields its NativeValue.
		/// </summary>
		private object ToNativeObject(JsInstance jsValue)
		{
			if(jsValue != null)
			{
				if(jsValue is JsObject)
				{
					return jsValue as JsObject;
				}
				else if(jsValue is App.Wrappers.FlowHelperObject)
				{
					return (jsValue as App.Wrappers.FlowHelperObject).GetFlowHelper();
				}
				else
					return jsValue.NativeValue();
			}
			return null;
		}
        #endregion

		/// <summary>
		/// Object that has only the shared prototype and no FlowHelper passed in; Construct starts
		/// from this.
		/// </summary>
		internal App.Wrappers.FlowHelperObject CreateEmptyObject()
		{
			return new App.Wrappers.FlowHelperObject(this.GetPrototype());
		}

		/// <summary>
		/// Wraps an existing FlowHelper with the same prototype, so it gets the same methods as
		/// objects made by Construct.
		/// </summary>
		internal App.Wrappers.FlowHelperObject CreateObject(App.Localization.FlowHelper value)
		{
			return new App.Wrappers.FlowHelperObject(value,this.GetPrototype() /* this */);
		}

		/// <summary>
		/// Script construction path: builds an empty FlowHelperObject, gives it the visitor and
		/// memTypes passed by the caller, and returns it.
		/// </summary>
		internal override JsObject Construct(JsInstance[] pargs, DallaRen.Expressions.MemType[] memTypes, DallaRen.Expressions.IZmScriptVisitor visitor)
		{
			
			App.Wrappers.FlowHelperObject sub = this.CreateEmptyObject();
			
			sub.SetVisitor(visitor);
			
			sub.SetMemTypes(memTypes);
			
			return sub;
		}
		
		
		
		/// <summary>
		/// Static entry point for native code: finds the FlowFunctionClass registered under
		/// ClassName in the given global and wraps comm with it. If nothing is registered under
		/// that key, or the instance is of another type, the as cast yields null and the call
		/// throws.
		/// </summary>
		internal static App.Wrappers.FlowHelperObject WrapFlowDefine(DallaRen.Native.IGlobal global, App.Localization.FlowHelper comm)
		{
			return (global.GetInstance(FlowFunctionClass.ClassName/* "FlowDefine" */) as FlowFunctionClass).CreateObject(comm);
		}

		
        /// <summary>
        /// The holder is the receiver's FlowHelperObject as found by AsFlowDefineObject, so it is
        /// null in the same cases.
        /// </summary>
        public DataAccess2.IDbProviderHolder GetHolder(JsDictionaryObject thisObject)
        {
            return FlowFunctionClass.AsFlowDefineObject(thisObject);
        }
	}

}
