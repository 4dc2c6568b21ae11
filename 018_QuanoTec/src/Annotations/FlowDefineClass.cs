/*
 * Exposes a flow-definition model to the script engine as a script class whose instances are
 * FlowDefineWrapper objects. The constructor names the function and creates the prototype object.
 * Initialize must run after it, because it fetches that prototype and hangs on it twelve
 * non-enumerable accessor properties and two native methods. Each accessor reaches the underlying
 * model through the wrapper's GetFlowDefine and converts between script values and model fields:
 * strings, ints, a hash list, or typed model lists. Script-side `new` goes through Construct,
 * while host code wraps an existing model through the static Wrap. Both paths give the wrapper
 * this class's shared prototype.
 */
using System;
using System.Collections.Generic;
using DallaRen.Expressions;
using DallaRen.Native;
using Constructors;
using Containers;
using DataAccess;
using App.Literals;
using App.Caching;
using A = Core2;

namespace Annotations
{
    internal class FlowDefineClass : ModelScriptConstructor
    {
        internal override DallaRen.Native.ClassNote GetClassNote()
        {
            // Name and Type both use ClassKey, the same key that Wrap later uses to find this
            // class in the global registry.
            var note = new DallaRen.Native.ClassNote { Name = FlowDefineClass.ClassKey, Type = FlowDefineClass.ClassKey };
            note.SetTypePackageFramework();
            note.Note = A.NativeStrings.bzwf();
            return note;
        }

        internal FlowDefineClass(IGlobal g) : base(g)
        {
            this.SetFunctionName(A.NativeStrings.bkth());
            // The prototype property is read-only, non-enumerable and non-deletable, so scripts
            // cannot swap out the object that CreateWrapper hands to every new wrapper.
            this.DefineProperty(JsFunction.PrototypeKey, g.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal g)
        {
            // base.Initialize runs first, and GetPrototype then returns the object defined in the
            // constructor, so the accessors below land on the shared prototype.
            base.Initialize(g);
            var p = this.GetPrototype();

            // Each descriptor is typed to FlowDefineWrapper and binds a getter/setter pair.
            // SetEnumerable(false) keeps the property out of enumeration of instances.
            var snoDescriptor = new TypedAccessorDescriptor<FlowDefineWrapper>(g, p, A.NativeStrings.axkh(), GetSno, SetSno);
            snoDescriptor.SetEnumerable(false);
            p.DefineOwnProperty(snoDescriptor);

            var nameDescriptor = new TypedAccessorDescriptor<FlowDefineWrapper>(g, p, A.NativeStrings.akez(), GetName, SetName);
            nameDescriptor.SetEnumerable(false);
            p.DefineOwnProperty(nameDescriptor);

            var remarkDescriptor = new TypedAccessorDescriptor<FlowDefineWrapper>(g, p, A.NativeStrings.atls(), GetRemark, SetRemark);
            remarkDescriptor.SetEnumerable(false);
            p.DefineOwnProperty(remarkDescriptor);

            var defaultFormSnoDescriptor = new TypedAccessorDescriptor<FlowDefineWrapper>(g, p, A.NativeStrings.blde(), GetDefaultFormSno, SetDefaultFormSno);
            defaultFormSnoDescriptor.SetEnumerable(false);
            p.DefineOwnProperty(defaultFormSnoDescriptor);

            // LevelType and the three flags after it are integers on the model, so their accessors
            // go through IntClass and ToInt32 rather than strings.
            var levelTypeDescriptor = new TypedAccessorDescriptor<FlowDefineWrapper>(g, p, A.NativeStrings.blcz(), GetLevelType, SetLevelType);
            levelTypeDescriptor.SetEnumerable(false);
            p.DefineOwnProperty(levelTypeDescriptor);

            var cancelEnableDescriptor = new TypedAccessorDescriptor<FlowDefineWrapper>(g, p, A.NativeStrings.blda(), GetCancelEnable, SetCancelEnable);
            cancelEnableDescriptor.SetEnumerable(false);
            p.DefineOwnProperty(cancelEnableDescriptor);

            var supportAttachDescriptor = new TypedAccessorDescriptor<FlowDefineWrapper>(g, p, A.NativeStrings.bldb(), GetSupportAttach, SetSupportAttach);
            supportAttachDescriptor.SetEnumerable(false);
            p.DefineOwnProperty(supportAttachDescriptor);

            var supportImageDescriptor = new TypedAccessorDescriptor<FlowDefineWrapper>(g, p, A.NativeStrings.bldc(), GetSupportImage, SetSupportImage);
            supportImageDescriptor.SetEnumerable(false);
            p.DefineOwnProperty(supportImageDescriptor);

            var cusFieldDescriptor = new TypedAccessorDescriptor<FlowDefineWrapper>(g, p, A.NativeStrings.bldd(), GetCusField, SetCusField);
            cusFieldDescriptor.SetEnumerable(false);
            p.DefineOwnProperty(cusFieldDescriptor);

            // OtherNodes is exposed as a script hash list, and its setter accepts only a
            // HashListObject.
            var otherNodesDescriptor = new TypedAccessorDescriptor<FlowDefineWrapper>(g, p, A.NativeStrings.bldq(), GetOtherNodes, SetOtherNodes);
            otherNodesDescriptor.SetEnumerable(false);
            p.DefineOwnProperty(otherNodesDescriptor);

            // The step and line lists are exposed as typed script lists. A setter replaces the
            // model's whole list instead of merging into it.
            var stepListDescriptor = new TypedAccessorDescriptor<FlowDefineWrapper>(g, p, A.NativeStrings.bzwg(), GetFlowDefineStepList, SetFlowDefineStepList);
            stepListDescriptor.SetEnumerable(false);
            p.DefineOwnProperty(stepListDescriptor);

            var lineListDescriptor = new TypedAccessorDescriptor<FlowDefineWrapper>(g, p, A.NativeStrings.bzwh(), GetFlowDefineLineList, SetFlowDefineLineList);
            lineListDescriptor.SetEnumerable(false);
            p.DefineOwnProperty(lineListDescriptor);

            // Registers GetStringValue as a method that appends one step. Its single parameter is
            // described with the same type string that GetFlowDefineStepList uses as its list
            // element type.
            p.DefineNamedProperty(A.NativeStrings.blho(), g.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue), new MemberNote { Type = A.NativeStrings.ahxr(), Note = A.NativeStrings.bzwi(), Parameters = new List<ParameterNote> {
                    new ParameterNote { Name = A.NativeStrings.blkt(), Type = A.NativeStrings.bktg(), Note = A.NativeStrings.bzwj() }
                } }, PropertyAttributes.DontEnum);
            // Registers SetInstance2 as a method that appends one line. Its parameter type string
            // matches the element type used by GetFlowDefineLineList. Only DontEnum is set, so
            // unlike the prototype property this slot stays writable and deletable.
            p.DefineNamedProperty(A.NativeStrings.blgg(), g.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetInstance2), new MemberNote { Type = A.NativeStrings.ahxr(), Note = A.NativeStrings.bzwk(), Parameters = new List<ParameterNote> {
                    new ParameterNote { Name = A.NativeStrings.ajtd(), Type = A.NativeStrings.bktf(), Note = A.NativeStrings.bzwl() }
                } }, PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Resolves the wrapper, casts the first argument to FlowDefineStepObject and passes its
        /// model to AddStep on the flow definition. It returns the class object, not the wrapper.
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject target, JsInstance[] arguments)
        {
            var wrapper = this.GetWrapper(target);
            var step = arguments[0] as FlowDefineStepObject;
            wrapper.GetFlowDefine().AddStep(step.GetModel());
            return this;
        }

        /// <summary>
        /// This is the line counterpart of GetStringValue: it casts the first argument to
        /// FlowDefineLineWrapper and passes its model to AddLine.
        /// </summary>
        internal virtual JsInstance SetInstance2(JsDictionaryObject target, JsInstance[] arguments)
        {
            var wrapper = this.GetWrapper(target);
            var line = arguments[0] as FlowDefineLineWrapper;
            wrapper.GetFlowDefine().AddLine(line.GetModel());
            return this;
        }

        /// <summary>
        /// The target may be the wrapper itself or a ClassObject whose fallback object is the
        /// wrapper. Both forms resolve to the same FlowDefineWrapper.
        /// </summary>
        private FlowDefineWrapper GetWrapper(JsDictionaryObject target)
        {
            var wrapper = target as FlowDefineWrapper;
            if (wrapper == null)
                wrapper = ((target as ClassObject).GetFallbackObject() as FlowDefineWrapper);
            return wrapper;
        }

        /// <summary>
        /// Every setter in this class stores a converted copy of values[0] and returns the class
        /// object rather than the wrapper.
        /// </summary>
        private JsInstance SetSno(FlowDefineWrapper wrapper, JsInstance[] values)
        {
            wrapper.GetFlowDefine().Sno = values[0].ToStringValue();
            return this;
        }

        /// <summary>
        /// Every getter builds a fresh script value from the model field on each read, so later
        /// model changes show up on the next read.
        /// </summary>
        private JsInstance GetSno(FlowDefineWrapper wrapper)
        {
            return Global.StringClass.CreateString(wrapper.GetFlowDefine().Sno);
        }

        /// <summary>
        /// Instantiates the first class type argument that Construct recorded on the wrapper, using
        /// the script visitor stored at the same time. This assumes at least one class argument was
        /// given.
        /// </summary>
        internal virtual JsInstance LoadFromDb(JsDictionaryObject target, JsInstance[] arguments)
        {
            var wrapper = target as FlowDefineWrapper;
            return wrapper.InstantiateType(wrapper.GetMemTypes()[0], wrapper.GetScriptVisitor());
        }

        internal FlowDefineWrapper CreateWrapper()
        {
            return new FlowDefineWrapper(this.GetPrototype());
        }

        internal FlowDefineWrapper CreateWrapper(QuanoTec.Sys.Formula.FlowDefine o)
        {
            return new FlowDefineWrapper(o, this.GetPrototype());
        }

        /// <summary>
        /// Runs for a script-side `new`. The constructor arguments are ignored. The visitor and
        /// class type arguments are stored on the wrapper, which is where LoadFromDb reads them
        /// back.
        /// </summary>
        internal override JsObject Construct(JsInstance[] arguments, MemType[] classArguments, IZmScriptVisitor visitor)
        {
            var o = this.CreateWrapper();
            o.SetScriptVisitor(visitor);
            o.SetMemTypes(classArguments);
            return o;
        }

        /// <summary>
        /// Relies on a FlowDefineClass having been registered in g under ClassKey, and reuses that
        /// instance's prototype for the new wrapper around o.
        /// </summary>
        internal static FlowDefineWrapper Wrap(IGlobal g, QuanoTec.Sys.Formula.FlowDefine o)
        {
            return ((g.GetInstance(ClassKey) as FlowDefineClass).CreateWrapper(o));
        }

        /// <summary>
        /// This static key is shared by GetClassNote and Wrap, so it must match the name the class
        /// is registered under in the global.
        /// </summary>
        internal static string ClassKey = A.NativeStrings.bkth();

        private JsInstance GetName(FlowDefineWrapper wrapper)
        {
            return Global.StringClass.CreateString(wrapper.GetFlowDefine().Name);
        }

        private JsInstance SetName(FlowDefineWrapper wrapper, JsInstance[] values)
        {
            wrapper.GetFlowDefine().Name = values[0].ToStringValue();
            return this;
        }

        private JsInstance GetRemark(FlowDefineWrapper wrapper)
        {
            return Global.StringClass.CreateString(wrapper.GetFlowDefine().Remark);
        }

        private JsInstance SetRemark(FlowDefineWrapper wrapper, JsInstance[] values)
        {
            wrapper.GetFlowDefine().Remark = values[0].ToStringValue();
            return this;
        }

        private JsInstance GetDefaultFormSno(FlowDefineWrapper wrapper)
        {
            return Global.StringClass.CreateString(wrapper.GetFlowDefine().DefaultFormSno);
        }

        private JsInstance SetDefaultFormSno(FlowDefineWrapper wrapper, JsInstance[] values)
        {
            wrapper.GetFlowDefine().DefaultFormSno = values[0].ToStringValue();
            return this;
        }

        private JsInstance GetLevelType(FlowDefineWrapper wrapper)
        {
            return Global.IntClass.CreateInstance(wrapper.GetFlowDefine().LevelType);
        }

        private JsInstance SetLevelType(FlowDefineWrapper wrapper, JsInstance[] values)
        {
            wrapper.GetFlowDefine().LevelType = values[0].ToInt32();
            return this;
        }

        private JsInstance GetCancelEnable(FlowDefineWrapper wrapper)
        {
            return Global.IntClass.CreateInstance(wrapper.GetFlowDefine().CancelEnable);
        }

        private JsInstance SetCancelEnable(FlowDefineWrapper wrapper, JsInstance[] values)
        {
            wrapper.GetFlowDefine().CancelEnable = values[0].ToInt32();
            return this;
        }

        private JsInstance GetSupportAttach(FlowDefineWrapper wrapper)
        {
            return Global.IntClass.CreateInstance(wrapper.GetFlowDefine().SupportAttach);
        }

        private JsInstance SetSupportAttach(FlowDefineWrapper wrapper, JsInstance[] values)
        {
            wrapper.GetFlowDefine().SupportAttach = values[0].ToInt32();
            return this;
        }

        private JsInstance GetSupportImage(FlowDefineWrapper wrapper)
        {
            return Global.IntClass.CreateInstance(wrapper.GetFlowDefine().SupportImage);
        }

        private JsInstance SetSupportImage(FlowDefineWrapper wrapper, JsInstance[] values)
        {
            wrapper.GetFlowDefine().SupportImage = values[0].ToInt32();
            return this;
        }

        private JsInstance GetCusField(FlowDefineWrapper wrapper)
        {
            return Global.StringClass.CreateString(wrapper.GetFlowDefine().CusField);
        }

        private JsInstance SetCusField(FlowDefineWrapper wrapper, JsInstance[] values)
        {
            wrapper.GetFlowDefine().CusField = values[0].ToStringValue();
            return this;
        }

        /// <summary>
        /// The getter wraps the model's OtherNodes through HashListClass.WrapListIn. The setter at
        /// the next member stores whatever HashList() returns from the script object.
        /// </summary>
        private JsInstance GetOtherNodes(FlowDefineWrapper wrapper)
        {
            return HashListClass.WrapListIn(Global, wrapper.GetFlowDefine().OtherNodes);
        }

        private JsInstance SetOtherNodes(FlowDefineWrapper wrapper, JsInstance[] values)
        {
            wrapper.GetFlowDefine().OtherNodes = (values[0] as HashListObject).HashList();
            return this;
        }

        private JsInstance GetFlowDefineStepList(FlowDefineWrapper wrapper)
        {
            // Builds a script list over the model's step list, typed with a single MemType and
            // bound to the global visitor.
            return ModelListConstructor.CreateInitializedList(Global, wrapper.GetFlowDefine().FlowDefineStepList, new MemType[] { new MemType(A.NativeStrings.bktg()) }, Global.Visitor);
        }

        private JsInstance SetFlowDefineStepList(FlowDefineWrapper wrapper, JsInstance[] values)
        {
            // ToModelList converts the script list into FlowDefineStep models, and the result
            // replaces FlowDefineStepList wholesale.
            wrapper.GetFlowDefine().FlowDefineStepList = (values[0] as ListInstance).ToModelList<QuanoTec.Sys.Formula.FlowDefineStep>();
            return this;
        }

        private JsInstance GetFlowDefineLineList(FlowDefineWrapper wrapper)
        {
            // This is the same construction as the step list, but it uses the line element type
            // that SetInstance2's parameter note declares.
            return ModelListConstructor.CreateInitializedList(Global, wrapper.GetFlowDefine().FlowDefineLineList, new MemType[] { new MemType(A.NativeStrings.bktf()) }, Global.Visitor);
        }

        private JsInstance SetFlowDefineLineList(FlowDefineWrapper wrapper, JsInstance[] values)
        {
            // The script list is converted to FlowDefineLine models and assigned in one step, so
            // any lines added earlier through AddLine are replaced.
            wrapper.GetFlowDefine().FlowDefineLineList = (values[0] as ListInstance).ToModelList<QuanoTec.Sys.Formula.FlowDefineLine>();
            return this;
        }
    }
}
