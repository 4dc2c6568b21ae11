/*
 * Registers a script-visible constructor named by ConstName with three DontEnum function
 * properties and a read-only prototype. Each function is backed by a RandomGenerator call and
 * described by a MemberNote. The handlers read integer arguments from the script call and wrap the
 * RandomGenerator result in a number or string instance. Instances are SnapshotObject values on
 * the shared prototype: empty ones from script construction, or ones wrapping a given
 * RandomGenerator through CreateInstanceFor.
 */
namespace Constructors;

using System.Collections.Generic;
using DallaRen.Native;
using DallaRen.Expressions;
using Bindings;
using Storage;
using ResourceKeys = Core2.ResourceKeys;

class MathConstructor2 : JsConstructor {
    /// <summary>
    /// Serves as the function name, the class note name and type, and the key CreateInstanceFor
    /// looks up on the global.
    /// </summary>
    internal static readonly string ConstName;

    /// <summary>
    /// Builds the note describing this constructor. It uses ConstName for both name and type and
    /// marks it with SetTypePackageUtil.
    /// </summary>
    internal override ClassNote GetClassNote() {
        ClassNote result = new ClassNote {
            Name = ConstName,
            Type = ConstName,
        };
        result.SetTypePackageUtil();
        result.Note = ResourceKeys.JsConstructor_ParseTimeString_TimePackage_TimePackage_21;
        return result;
    }
    /// <summary>
    /// The static constructor runs before any instance is built, so ConstName is already set when
    /// the instance constructor uses it.
    /// </summary>
    static MathConstructor2() {
        ConstName = ResourceKeys.TimePackage_ConstName_TimePackage_TimePackage_8;
    }
    /// <summary>
    /// Defines the three functions first, then the prototype created from this constructor.
    /// </summary>
    internal MathConstructor2(IGlobal g) : base(g) {
        SetFunctionName(ConstName);
        // This function is bound to CharFromCode and takes one numeric parameter.
        DefineFunctionProperty(ResourceKeys.TimePackage_TimePackage_TimePackage_TimePackage_9, g.FunctionClass.CreateNewFunction<JsDictionaryObject>(CharFromCode), new MemberNote {
            Type = ResourceKeys.YearPackage_YearPackage_TimePackage_TimePackage_10,
            Note = ResourceKeys.TimePackage_TimePackage_TimePackage_TimePackage_11,
            Parameters = new List<ParameterNote>() {
                new ParameterNote { 
                    Name = ResourceKeys.TimePackage_TimePackage_TimePackage_TimePackage_12, 
                    Type = ResourceKeys.NumberPackage_NumberPackage_TimePackage_TimePackage_13, 
                    Note = ResourceKeys.TimePackage_TimePackage_TimePackage_TimePackage_14,
                },
            },
            ReturnNote = ResourceKeys.Error_PackageError_TimePackage_TimePackage_15,
        }, PropertyAttributes.DontEnum);
        // This function is bound to EvaluateOneArg with one numeric parameter.
        DefineFunctionProperty(ResourceKeys.Error_PackageError_TimePackage_TimePackage_16, g.FunctionClass.CreateNewFunction<JsDictionaryObject>(EvaluateOneArg), new MemberNote {
            Type = ResourceKeys.NumberPackage_NumberPackage_TimePackage_TimePackage_13,
            Note = ResourceKeys.Error_PackageError_TimePackage_TimePackage_18,
            Parameters = new List<ParameterNote>() {
                new ParameterNote { 
                    Name = ResourceKeys.TimePackage_TimePackage_TimePackage_TimePackage_12, 
                    Type = ResourceKeys.NumberPackage_NumberPackage_TimePackage_TimePackage_13, 
                    Note = ResourceKeys.TimePackage_TimePackage_TimePackage_TimePackage_14,
                },
            },
            ReturnNote = ResourceKeys.NumberPackage_NumberPackage_TimePackage_TimePackage_22,
        }, PropertyAttributes.DontEnum);
        // This function is bound to EvaluateTwoArgs, and its note lists two numeric parameters in
        // the order the handler reads them.
        DefineFunctionProperty(ResourceKeys.NumberPackage_NumberPackage_TimePackage_TimePackage_23, g.FunctionClass.CreateNewFunction<JsDictionaryObject>(this.EvaluateTwoArgs), new MemberNote {
            Type = ResourceKeys.YearPackage_YearPackage_TimePackage_TimePackage_10,
            Note = ResourceKeys.NumberPackage_NumberPackage_TimePackage_TimePackage_25,
            Parameters = new List<ParameterNote>() {
                new ParameterNote { 
                    Name = ResourceKeys.SiteMapHtml_SiteMapHtml_TimePackage_TimePackage_26, 
                    Type = ResourceKeys.NumberPackage_NumberPackage_TimePackage_TimePackage_13, 
                    Note = ResourceKeys.Error_EncryPackage_TimePackage_TimePackage_28,
                }, 
                new ParameterNote { 
                    Name = ResourceKeys.TimePackage_TimePackage_TimePackage_TimePackage_29, 
                    Type = ResourceKeys.NumberPackage_NumberPackage_TimePackage_TimePackage_13, 
                    Note = ResourceKeys.NumberPackage_NumberPackage_TimePackage_TimePackage_31,
                },
            },
            ReturnNote = ResourceKeys.NumberPackage_NumberPackage_TimePackage_TimePackage_22,
        }, PropertyAttributes.DontEnum);
        // The prototype is read-only, non-enumerable and non-deletable.
        DefineProperty(JsFunction.PrototypeKey, g.ObjectClass.CreateObjectFromPrototype(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
    }
    /// <summary>
    /// Needs at least two arguments. Their integer values go to NextRandom in order, and the result
    /// becomes a script number.
    /// </summary>
    internal JsInstance EvaluateTwoArgs(JsDictionaryObject self, JsInstance[] args) {
        int it = args[0].IntegerValue;
        int index = args[1].IntegerValue;
        return Global.NumberClass.CreateInstance(RandomGenerator.NextRandom(it, index));
    }
    /// <summary>
    /// Needs one argument. Its integer value goes to LowerBound, and the result becomes a script
    /// number.
    /// </summary>
    internal JsInstance EvaluateOneArg(JsDictionaryObject self, JsInstance[] args) {
        return Global.NumberClass.CreateInstance(RandomGenerator.LowerBound(args[0].IntegerValue));
    }

    /// <summary>
    /// Needs one argument. Its integer value goes to NextRandomDigits, and the result becomes a
    /// script string.
    /// </summary>
    internal JsInstance CharFromCode(JsDictionaryObject self, JsInstance[] args) {
        return Global.StringClass.CreateInstance(RandomGenerator.NextRandomDigits(args[0].IntegerValue));
    }

    /// <summary>
    /// Initialization only ensures the prototype exists.
    /// </summary>
    internal override void Initialize(IGlobal g) {
        GetPrototype();
    }

    internal SnapshotObject CreateEmptyInstance() {
        return new SnapshotObject(GetPrototype());
    }
    internal SnapshotObject CreateInstance(RandomGenerator it) {
        return new SnapshotObject(it, GetPrototype());
    }

    /// <summary>
    /// Script construction ignores all arguments and returns an empty instance.
    /// </summary>
    internal override JsObject Construct(JsInstance[] args, MemType[] argTypes, IZmScriptVisitor visitor) 
    {
        return CreateEmptyInstance();
    }

    /// <summary>
    /// Requires the global to hold a MathConstructor2 under ConstName. Otherwise the as-cast yields
    /// null and the call throws.
    /// </summary>
    internal static SnapshotObject CreateInstanceFor(IGlobal g, RandomGenerator it) 
    {
        return (g.GetInstance(ConstName) as MathConstructor2).CreateInstance(it);
    }
}
