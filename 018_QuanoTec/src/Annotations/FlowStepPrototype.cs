/*
 * Exposes a flow-definition step to the script engine as a constructor with a prototype whose
 * accessor properties read and write fields on each step's model. The constructor installs a
 * locked prototype object, and Initialize, which must run after base initialization, attaches a
 * non-enumerable getter/setter pair for each model field. Script-side creation goes through
 * Construct, which makes an empty step and stores the visitor and member types that GetStringValue
 * later reads. Host code instead calls ResolveStep or CreateStepFromDefine to wrap an existing
 * FlowDefineStep. Each getter builds a fresh script string or integer from the model, and each
 * setter converts its first argument and writes it straight into the model.
 */
using System;
using DataAccess;
using Containers;
using Constructors;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Core2;

namespace Annotations
{
    /// <summary>
    /// Constructor object for step instances; every step it creates is given the prototype from
    /// GetPrototype, so the accessors defined on that prototype apply to steps made by any of the
    /// factory methods.
    /// </summary>
    internal class FlowStepPrototype : ModelScriptConstructor
    {
        /// <summary>
        /// Static and computed once for the type; GetClassNote uses it for both Name and Type, and
        /// ResolveStep uses it as the key passed to global.GetInstance.
        /// </summary>
        internal static string PrototypeName = NativeStrings.bktg();
        internal override ClassNote GetClassNote()
        {
            ClassNote note = new ClassNote() { Name = PrototypeName, Type = PrototypeName };
            // SetTypePackageFramework runs on the note before Note is assigned, and the same note
            // object is returned.
            note.SetTypePackageFramework();
            note.Note = NativeStrings.bzwf();
            return note;
        }

        internal FlowStepPrototype(IGlobal global) : base(global)
        {
            // Uses the same NativeStrings call that fills PrototypeName, so the function name
            // matches the note name and the lookup key.
            SetFunctionName(NativeStrings.bktg());
            // Creates an object bound to this constructor and stores it under the prototype key as
            // read-only, non-enumerable and non-deletable, so scripts cannot reassign, list or
            // delete it.
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal global)
        {
            // Base initialization runs first so its setup is complete before the prototype is read
            // and extended below.
            base.Initialize(global);
            var prototype = GetPrototype();
            // Every property here follows the same three steps: build a descriptor whose getter
            // and setter take a FlowDefineStepObject, mark it non-enumerable, then define it on
            // the prototype; a new field needs all three plus a matching Get/Set pair further
            // down.
            var sno = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.axkh(), GetSno, SetSno);
            // Hides the property from enumeration; each descriptor in this method gets the same
            // call.
            sno.SetEnumerable(false);
            prototype.DefineOwnProperty(sno);
            var name = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.akez(), GetName, SetName);
            name.SetEnumerable(false);
            prototype.DefineOwnProperty(name);
            var remark = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.atls(), GetRemark, SetRemark);
            remark.SetEnumerable(false);
            prototype.DefineOwnProperty(remark);
            var formSno = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blgo(), GetFormSno, SetFormSno);
            formSno.SetEnumerable(false);
            prototype.DefineOwnProperty(formSno);
            // Script type is chosen by the getter, not the descriptor: this and several later
            // fields return IntClass instances while the string fields return StringClass values.
            var actorType = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blgp(), GetActorType, SetActorType);
            actorType.SetEnumerable(false);
            prototype.DefineOwnProperty(actorType);
            var roleJoinModel = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blgr(), GetRoleJoinModel, SetRoleJoinModel);
            roleJoinModel.SetEnumerable(false);
            prototype.DefineOwnProperty(roleJoinModel);
            var cancelEnable = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blda(), GetCancelEnable, SetCancelEnable);
            cancelEnable.SetEnumerable(false);
            prototype.DefineOwnProperty(cancelEnable);
            var px = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blgj(), GetPx, SetPx);
            px.SetEnumerable(false);
            prototype.DefineOwnProperty(px);
            var py = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blgk(), GetPy, SetPy);
            py.SetEnumerable(false);
            prototype.DefineOwnProperty(py);
            var defineSno = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blga(), GetDefineSno, SetDefineSno);
            defineSno.SetEnumerable(false);
            prototype.DefineOwnProperty(defineSno);
            var actorSno = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blgq(), GetActorSno, SetActorSno);
            actorSno.SetEnumerable(false);
            prototype.DefineOwnProperty(actorSno);
            var tag = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.ajuc(), GetTag, SetTag);
            tag.SetEnumerable(false);
            prototype.DefineOwnProperty(tag);
            var cusField = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.bldd(), GetCusField, SetCusField);
            cusField.SetEnumerable(false);
            prototype.DefineOwnProperty(cusField);
            var actorField = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blgx(), GetActorField, SetActorField);
            actorField.SetEnumerable(false);
            prototype.DefineOwnProperty(actorField);
            var actorLevel = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blgy(), GetActorLevel, SetActorLevel);
            actorLevel.SetEnumerable(false);
            prototype.DefineOwnProperty(actorLevel);
            var approverNull = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blhm(), GetApproverNull, SetApproverNull);
            approverNull.SetEnumerable(false);
            prototype.DefineOwnProperty(approverNull);
            var needActor = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blhk(), GetNeedActor, SetNeedActor);
            needActor.SetEnumerable(false);
            prototype.DefineOwnProperty(needActor);
            var isJump = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blha(), GetIsJump, SetIsJump);
            isJump.SetEnumerable(false);
            prototype.DefineOwnProperty(isJump);
            var isEndorse = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blhg(), GetIsEndorse, SetIsEndorse);
            isEndorse.SetEnumerable(false);
            prototype.DefineOwnProperty(isEndorse);
            var isReject = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blhi(), GetIsReject, SetIsReject);
            isReject.SetEnumerable(false);
            prototype.DefineOwnProperty(isReject);
            var isTransfer = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blhe(), GetIsTransfer, SetIsTransfer);
            isTransfer.SetEnumerable(false);
            prototype.DefineOwnProperty(isTransfer);
            var isWithdraw = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blhc(), GetIsWithdraw, SetIsWithdraw);
            isWithdraw.SetEnumerable(false);
            prototype.DefineOwnProperty(isWithdraw);
            var isVirtual = new TypedAccessorDescriptor<FlowDefineStepObject>(global, prototype, NativeStrings.blgu(), GetIsVirtual, SetIsVirtual);
            isVirtual.SetEnumerable(false);
            prototype.DefineOwnProperty(isVirtual);
        }

        /// <summary>
        /// Setters read only args[0]: extra arguments are ignored and an empty array throws
        /// IndexOutOfRangeException. The converted value is written to the model at once, and the
        /// method returns this constructor, not the step.
        /// </summary>
        JsInstance SetSno(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().Sno = args[0].ToStringValue();
            return this;
        }

        /// <summary>
        /// Each read wraps the model's current value in a new script string, so a value written by
        /// SetSno is seen on the next read.
        /// </summary>
        JsInstance GetSno(FlowDefineStepObject step)
        {
            return Global.StringClass.CreateString(step.GetModel().Sno);
        }

        /// <summary>
        /// Instantiates the first stored member type with the stored visitor; both are set only by
        /// Construct in this class, so a step from CreateStepObject or CreateStepFromDefine alone
        /// lacks them. A target that is not a FlowDefineStepObject makes the cast yield null and
        /// the call throws.
        /// </summary>
        virtual internal JsInstance GetStringValue(JsDictionaryObject target, JsInstance[] args)
        {
            var step = target as FlowDefineStepObject;
            return step.InstantiateType(step.GetMemTypes()[0], step.GetVisitor());
        }

        /// <summary>
        /// Creates a step with the prototype and no define passed in; Construct uses this for
        /// script-side creation.
        /// </summary>
        internal FlowDefineStepObject CreateStepObject()
        {
            return new FlowDefineStepObject(GetPrototype());
        }

        /// <summary>
        /// Wraps an existing FlowDefineStep with the prototype; unlike Construct it sets no visitor
        /// or member types.
        /// </summary>
        internal FlowDefineStepObject CreateStepFromDefine(QuanoTec.Sys.Formula.FlowDefineStep define)
        {
            return new FlowDefineStepObject(define, GetPrototype());
        }

        /// <summary>
        /// Script-side construction ignores args, so fields are set afterwards through the
        /// accessors; the visitor and member types are kept for GetStringValue.
        /// </summary>
        internal override JsObject Construct(JsInstance[] args, MemType[] memTypes, IZmScriptVisitor visitor)
        {
            var step = CreateStepObject();
            step.SetVisitor(visitor);
            step.SetMemTypes(memTypes);
            return step;
        }
        /// <summary>
        /// Host-side entry point: finds the instance stored under PrototypeName on the given global
        /// and delegates to CreateStepFromDefine. If that lookup yields anything other than a
        /// FlowStepPrototype, the as cast gives null and the call throws NullReferenceException.
        /// </summary>
        internal static FlowDefineStepObject ResolveStep(IGlobal global, QuanoTec.Sys.Formula.FlowDefineStep define)
        {
            return (global.GetInstance(PrototypeName) as FlowStepPrototype).CreateStepFromDefine(define);
        }

        JsInstance GetName(FlowDefineStepObject step)
        {
            return Global.StringClass.CreateString(step.GetModel().Name);
        }

        /// <summary>
        /// Same pattern as SetSno: only args[0] is used, converted with ToStringValue, and the
        /// constructor is returned.
        /// </summary>
        JsInstance SetName(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().Name = args[0].ToStringValue();
            return this;
        }

        JsInstance GetRemark(FlowDefineStepObject step)
        {
            return Global.StringClass.CreateString(step.GetModel().Remark);
        }

        JsInstance SetRemark(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().Remark = args[0].ToStringValue();
            return this;
        }

        JsInstance GetFormSno(FlowDefineStepObject step)
        {
            return Global.StringClass.CreateString(step.GetModel().FormSno);
        }

        JsInstance SetFormSno(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().FormSno = args[0].ToStringValue();
            return this;
        }

        /// <summary>
        /// Integer-backed fields convert through ToInt32 on set and come back as IntClass instances
        /// on get; setting the property to 3 stores 3 in ActorType, and a later read returns an int
        /// instance holding 3.
        /// </summary>
        JsInstance GetActorType(FlowDefineStepObject step)
        {
            return Global.IntClass.CreateInstance(step.GetModel().ActorType);
        }

        JsInstance SetActorType(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().ActorType = args[0].ToInt32();
            return this;
        }

        /// <summary>
        /// No range check is made here or in the other integer setters; any value ToInt32 yields is
        /// stored as is.
        /// </summary>
        JsInstance GetRoleJoinModel(FlowDefineStepObject step)
        {
            return Global.IntClass.CreateInstance(step.GetModel().RoleJoinModel);
        }

        JsInstance SetRoleJoinModel(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().RoleJoinModel = args[0].ToInt32();
            return this;
        }

        JsInstance GetCancelEnable(FlowDefineStepObject step)
        {
            return Global.IntClass.CreateInstance(step.GetModel().CancelEnable);
        }

        JsInstance SetCancelEnable(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().CancelEnable = args[0].ToInt32();
            return this;
        }

        /// <summary>
        /// Px and Py follow the same integer pattern with no bounds applied, so negative values are
        /// stored unchanged.
        /// </summary>
        JsInstance GetPx(FlowDefineStepObject step)
        {
            return Global.IntClass.CreateInstance(step.GetModel().Px);
        }

        JsInstance SetPx(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().Px = args[0].ToInt32();
            return this;
        }

        JsInstance GetPy(FlowDefineStepObject step)
        {
            return Global.IntClass.CreateInstance(step.GetModel().Py);
        }

        JsInstance SetPy(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().Py = args[0].ToInt32();
            return this;
        }

        /// <summary>
        /// String fields like this one take whatever ToStringValue yields from args[0], with no
        /// trimming or length check before it reaches the model.
        /// </summary>
        JsInstance GetDefineSno(FlowDefineStepObject step)
        {
            return Global.StringClass.CreateString(step.GetModel().DefineSno);
        }

        JsInstance SetDefineSno(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().DefineSno = args[0].ToStringValue();
            return this;
        }

        JsInstance GetActorSno(FlowDefineStepObject step)
        {
            return Global.StringClass.CreateString(step.GetModel().ActorSno);
        }

        JsInstance SetActorSno(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().ActorSno = args[0].ToStringValue();
            return this;
        }

        JsInstance GetTag(FlowDefineStepObject step)
        {
            return Global.StringClass.CreateString(step.GetModel().Tag);
        }

        JsInstance SetTag(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().Tag = args[0].ToStringValue();
            return this;
        }

        /// <summary>
        /// Reads and writes go to the model on every call, so nothing is cached on the step object
        /// itself.
        /// </summary>
        JsInstance GetCusField(FlowDefineStepObject step)
        {
            return Global.StringClass.CreateString(step.GetModel().CusField);
        }

        JsInstance SetCusField(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().CusField = args[0].ToStringValue();
            return this;
        }

        JsInstance GetActorField(FlowDefineStepObject step)
        {
            return Global.StringClass.CreateString(step.GetModel().ActorField);
        }

        JsInstance SetActorField(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().ActorField = args[0].ToStringValue();
            return this;
        }

        JsInstance GetActorLevel(FlowDefineStepObject step)
        {
            return Global.IntClass.CreateInstance(step.GetModel().ActorLevel);
        }

        JsInstance SetActorLevel(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().ActorLevel = args[0].ToInt32();
            return this;
        }

        /// <summary>
        /// Stored as an int, not a bool; reads always return an int instance, so scripts see a
        /// number even if they assigned another type.
        /// </summary>
        JsInstance GetApproverNull(FlowDefineStepObject step)
        {
            return Global.IntClass.CreateInstance(step.GetModel().ApproverNull);
        }

        JsInstance SetApproverNull(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().ApproverNull = args[0].ToInt32();
            return this;
        }

        JsInstance GetNeedActor(FlowDefineStepObject step)
        {
            return Global.IntClass.CreateInstance(step.GetModel().NeedActor);
        }

        JsInstance SetNeedActor(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().NeedActor = args[0].ToInt32();
            return this;
        }

        /// <summary>
        /// The Is* flags share this int pattern; each getter and setter touches only its own model
        /// field, so setting one flag leaves the others as they were.
        /// </summary>
        JsInstance GetIsJump(FlowDefineStepObject step)
        {
            return Global.IntClass.CreateInstance(step.GetModel().IsJump);
        }

        JsInstance SetIsJump(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().IsJump = args[0].ToInt32();
            return this;
        }

        JsInstance GetIsEndorse(FlowDefineStepObject step)
        {
            return Global.IntClass.CreateInstance(step.GetModel().IsEndorse);
        }

        JsInstance SetIsEndorse(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().IsEndorse = args[0].ToInt32();
            return this;
        }

        JsInstance GetIsReject(FlowDefineStepObject step)
        {
            return Global.IntClass.CreateInstance(step.GetModel().IsReject);
        }

        JsInstance SetIsReject(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().IsReject = args[0].ToInt32();
            return this;
        }

        JsInstance GetIsTransfer(FlowDefineStepObject step)
        {
            return Global.IntClass.CreateInstance(step.GetModel().IsTransfer);
        }

        JsInstance SetIsTransfer(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().IsTransfer = args[0].ToInt32();
            return this;
        }

        JsInstance GetIsWithdraw(FlowDefineStepObject step)
        {
            return Global.IntClass.CreateInstance(step.GetModel().IsWithdraw);
        }

        JsInstance SetIsWithdraw(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().IsWithdraw = args[0].ToInt32();
            return this;
        }

        JsInstance GetIsVirtual(FlowDefineStepObject step)
        {
            return Global.IntClass.CreateInstance(step.GetModel().IsVirtual);
        }

        /// <summary>
        /// Last accessor pair; it matches the last descriptor defined in Initialize, and adding a
        /// field means adding code in both places.
        /// </summary>
        JsInstance SetIsVirtual(FlowDefineStepObject step, JsInstance[] args)
        {
            step.GetModel().IsVirtual = args[0].ToInt32();
            return this;
        }
    }
}
