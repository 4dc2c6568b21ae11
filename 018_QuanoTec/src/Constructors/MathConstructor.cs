/*
 * Builds the script-side Math constructor, which registers trigonometric, exponential, rounding
 * and min/max functions, five constants and a set of typed arithmetic helpers as DontEnum function
 * properties, each paired with a MemberNote that describes its name, parameters and return.
 * Constants such as PI are exposed as zero-argument functions rather than data properties. The
 * plain math handlers convert arguments with ToValueDouble, delegate to MathUtil and wrap the
 * result in a DoubleClass instance. Every typed arithmetic handler goes through
 * ArithmeticToValueObject, which checks the argument count, picks the operator and dispatches on a
 * target type name to a MathUtil conversion. Math objects themselves are MathUtilObject instances
 * built on this constructor's prototype.
 */
using com.jalvanix.ixritec.appcom.common.util;
using System;
using System.Collections.Generic;
using Bindings;
using Utilities;
using DallaRen.Expressions;
using DallaRen.Native;
using Core2;

namespace Constructors
{
    /// <summary>
    /// Math类
    /// </summary>
    internal class MathConstructor : JsConstructor
    {
        /// <summary>
        /// Static name shared by three call sites: SetFunctionName in the constructor, the Name and
        /// Type of the ClassNote, and the key that GetMathObject passes to
        /// globalInstance.GetInstance. Changing it changes all three together.
        /// </summary>
        internal static string ClassName = NoteStrings.MathClassName();

        /// <summary>
        /// Builds a new ClassNote on every call rather than caching one, so callers may modify the
        /// returned note without affecting later calls.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote classNote = new ClassNote();
            // The chained assignment stores ClassName into Type first and then into Name, so both
            // fields hold the same string.
            classNote.Name = classNote.Type = ClassName;
            classNote.SetTypePackageUtil();
            // The class-level note text comes from NoteStrings, just like every member note in the
            // constructor.
            classNote.Note = NoteStrings.MathClassNote();
            return classNote;
        }

        /// <summary>
        /// Registers every Math member on this function object. Each DefineFunctionProperty call
        /// wraps a handler method in a JsDictionaryObject created by globalInstance.FunctionClass
        /// and attaches a MemberNote. The name is set before any member is defined, and the
        /// prototype is defined last with ReadOnly, DontEnum and DontDelete.
        /// </summary>
        internal MathConstructor(IGlobal globalInstance) : base(globalInstance)
        {

            // 设置类名     
            SetFunctionName(ClassName);

            // Math.sin
            DefineFunctionProperty(NoteStrings.SinName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(Sin), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.SinNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // These ParameterNote entries only describe the argument. Sin
                                // never reads them and takes its value positionally from args[0].
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XParamNote()
                            }
                        },
                ReturnNote = NoteStrings.SinReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.cos
            DefineFunctionProperty(NoteStrings.CosName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathCosValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.CosNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // The cos handler is the private JsMathCosValue, whereas sin, asin
                                // and min are bound to internal methods. The registration has the
                                // same shape either way.
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XParamNote()
                            }
                        },
                ReturnNote = NoteStrings.CosReturnNote()
            }, PropertyAttributes.DontEnum);


            // Math.tan
            DefineFunctionProperty(NoteStrings.TanName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathTanValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.TanNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // The documented single parameter lines up with the handler's read
                                // of args[0]. The handler does not enforce this one-parameter
                                // contract, so extra script arguments are accepted silently.
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XParamNote()
                            }
                        },
                ReturnNote = NoteStrings.TanReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.asin
            DefineFunctionProperty(NoteStrings.AsinName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(Asin), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.AsinNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // Asin is one of the three handlers bound by a short method name.
                                // It is internal rather than private, so code elsewhere in the
                                // assembly can call it directly.
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XParamNote()
                            }
                        },
                ReturnNote = NoteStrings.AsinReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.acos
            DefineFunctionProperty(NoteStrings.AcosName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathAcosValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.AcosNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // The acos and asin notes share the same parameter name and note
                                // strings. Only the method note and return note differ between the
                                // two entries.
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XParamNote()
                            }
                        },
                ReturnNote = NoteStrings.AcosReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.atan
            DefineFunctionProperty(NoteStrings.AtanName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathAtanValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.AtanNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // The atan entry documents one argument. The two-argument form is
                                // registered separately below as atan2.
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XParamNote()
                            }
                        },
                ReturnNote = NoteStrings.AtanReturnNote()
            }, PropertyAttributes.DontEnum);


            // Math.abs绝对值
            DefineFunctionProperty(NoteStrings.AbsName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathAbsValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.AbsNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // The abs note declares the double type. The handler converts its
                                // argument with ToValueDouble, so an integer argument also comes
                                // back as a DoubleClass instance.
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XParamNote()
                            }
                        },
                ReturnNote = NoteStrings.AbsReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.log
            DefineFunctionProperty(NoteStrings.LogName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathLogValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.LogNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // The log handler passes the converted double straight to
                                // MathUtil.log without checking the range first. Zero and negative
                                // inputs produce whatever MathUtil.log returns for them.
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XParamNote()
                            }
                        },
                ReturnNote = NoteStrings.LogReturnNote()
            }, PropertyAttributes.DontEnum);


            // Math.exp
            DefineFunctionProperty(NoteStrings.ExpName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathExpValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.ExpNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // The exp note follows the same one-parameter pattern as the other
                                // unary functions and is registered with DontEnum like every other
                                // member.
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XParamNote()
                            }
                        },
                ReturnNote = NoteStrings.ExpReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.min
            DefineFunctionProperty(NoteStrings.MinName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(Min), new MemberNote()
            {
                Type = NoteStrings.ObjectTypeName(),
                Note = NoteStrings.MinNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // Min documents two parameters, but its note Type is
                                // ObjectTypeName while the handler always returns a DoubleClass
                                // instance.
                                Name= NoteStrings.FirstParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.FirstParamNote()
                            },
                            new ParameterNote(){
                                Name= NoteStrings.SecondParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.SecondParamNote()
                            }
                        },
                ReturnNote = NoteStrings.MinReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.max
            DefineFunctionProperty(NoteStrings.MaxName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathMaxValue), new MemberNote()
            {
                Type = NoteStrings.ObjectTypeName(),
                Note = NoteStrings.MaxNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // The max note mirrors min, and its handler likewise reads exactly
                                // args[0] and args[1].
                                Name= NoteStrings.FirstParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.FirstParamNote()
                            },
                            new ParameterNote(){
                                Name= NoteStrings.SecondParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.SecondParamNote()
                            }
                        },
                ReturnNote = NoteStrings.MaxReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.pow
            DefineFunctionProperty(NoteStrings.PowName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathPowValue), new MemberNote()
            {
                Type = NoteStrings.ObjectTypeName(),
                Note = NoteStrings.PowNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // The pow note reuses XParamName and YParamName with the
                                // XValueNote and YValueNote texts, not the XParamNote text used by
                                // the unary functions.
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XValueNote()
                            },
                            new ParameterNote(){
                                Name= NoteStrings.YParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.YValueNote()
                            }
                        },
                ReturnNote = NoteStrings.PowReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.atan2
            DefineFunctionProperty(NoteStrings.Atan2Name(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathAtan2Value), new MemberNote()
            {
                Type = NoteStrings.ObjectTypeName(),
                Note = NoteStrings.Atan2Note(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // In this note y is listed before x, which matches
                                // JsMathAtan2Value reading args[0] as y and args[1] as x. Swapping
                                // either side alone would reverse the angle's arguments.
                                Name= NoteStrings.YParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.YValueNote()
                            },
                            new ParameterNote(){
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XValueNote()
                            }
                        },
                ReturnNote = NoteStrings.Atan2ReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.sqrt
            DefineFunctionProperty(NoteStrings.SqrtName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathSqrtValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.SqrtNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // The sqrt handler passes negative inputs straight to
                                // MathUtil.sqrt with no check of its own.
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XParamNote()
                            }
                        },
                ReturnNote = NoteStrings.SqrtReturnNote()
            }, PropertyAttributes.DontEnum);


            // Math.round
            DefineFunctionProperty(NoteStrings.RoundName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathRoundValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.RoundNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // How values are rounded, including halves, depends entirely on
                                // MathUtil.round. The handler only converts the value and wraps
                                // the result.
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XParamNote()
                            }
                        },
                ReturnNote = NoteStrings.RoundReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.ceil向上取整

            DefineFunctionProperty(NoteStrings.CeilName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathCeilValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.CeilNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // The ceil entry follows the unary pattern: one documented
                                // parameter and a DoubleClass result.
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XParamNote()
                            }
                        },
                ReturnNote = NoteStrings.CeilReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.floor向下取整
            DefineFunctionProperty(NoteStrings.FloorName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathFloorValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.FloorNote(),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // The floor entry follows the same pattern: one documented
                                // parameter and a DoubleClass result.
                                Name= NoteStrings.XParamName(),
                                Type= NoteStrings.DoubleTypeName(),
                                Note = NoteStrings.XParamNote()
                            }
                        },
                ReturnNote = NoteStrings.FloorReturnNote()
            }, PropertyAttributes.DontEnum);


            #region 静态属性

            // PI
            DefineFunctionProperty(NoteStrings.PiName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathPIPropertyValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.PiNote(),
                Parameters = new List<ParameterNote>() { },
                ReturnNote = NoteStrings.PiReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.E自然对数的底数
            DefineFunctionProperty(NoteStrings.EName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathEPropertyValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.ENote(),
                Parameters = new List<ParameterNote>() { },
                ReturnNote = NoteStrings.EReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.Infinity 正无穷大
            DefineFunctionProperty(NoteStrings.InfinityName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathInfinityPropertyValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.InfinityNote(),
                Parameters = new List<ParameterNote>() { },
                ReturnNote = NoteStrings.InfinityReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.SQRT2 2的平方根
            DefineFunctionProperty(NoteStrings.Sqrt2Name(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathSQRT2PropertyValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.Sqrt2Note(),
                Parameters = new List<ParameterNote>() { },
                ReturnNote = NoteStrings.Sqrt2ReturnNote()
            }, PropertyAttributes.DontEnum);

            // Math.SQRT1_2 1/2的平方根
            DefineFunctionProperty(NoteStrings.Sqrt1_2Name(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathSQRT1_2PropertyValue), new MemberNote()
            {
                Type = NoteStrings.DoubleTypeName(),
                Note = NoteStrings.Sqrt1_2Note(),
                Parameters = new List<ParameterNote>() { },
                ReturnNote = NoteStrings.Sqrt1_2ReturnNote()
            }, PropertyAttributes.DontEnum);

            #endregion


            #region 一些数值转换

            // The six arithmetic entries are built by ArithmeticMethodNote and expect three
            // arguments: two values and an operator. Their handlers all pass keepAll as true, so
            // the operator comes from the script call. Here the name for the decimal entry is
            // bound to JsMathDecimalValueArithmeticValue, which targets the DecimalTypeName
            // branch.
            DefineFunctionProperty(NoteStrings.DecimalArithmeticName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathDecimalValueArithmeticValue), ArithmeticMethodNote(NoteStrings.DecimalTypeName(), NoteStrings.DecimalArithmeticNote()), PropertyAttributes.DontEnum);

            // The name for the nullable-decimal entry is bound to JsMathDecimalArithmeticValue,
            // which passes NullableDecimalTypeName. The handler's name alone does not show that it
            // produces a nullable decimal.
            DefineFunctionProperty(NoteStrings.NullableDecimalArithmeticName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathDecimalArithmeticValue), ArithmeticMethodNote(NoteStrings.NullableDecimalTypeName(), NoteStrings.NullableDecimalArithmeticNote()), PropertyAttributes.DontEnum);

            // The double arithmetic handler routes to MathUtil.ArithmeticToDouble. The note's
            // return type string is the same DoubleTypeName used by the plain math functions.
            DefineFunctionProperty(NoteStrings.DoubleArithmeticName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathDoubleArithmeticValue), ArithmeticMethodNote(NoteStrings.DoubleTypeName(), NoteStrings.DoubleArithmeticNote()), PropertyAttributes.DontEnum);

            // The float arithmetic handler routes to MathUtil.ArithmeticToFloat, and the result is
            // wrapped by Global.FloatClass.
            DefineFunctionProperty(NoteStrings.FloatArithmeticName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathFloatArithmeticValue), ArithmeticMethodNote(NoteStrings.FloatTypeName(), NoteStrings.FloatArithmeticNote()), PropertyAttributes.DontEnum);

            // The long arithmetic handler routes to MathUtil.ArithmeticToLong, and the result is
            // wrapped by Global.LongClass.
            DefineFunctionProperty(NoteStrings.LongArithmeticName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathLongArithmeticValue), ArithmeticMethodNote(NoteStrings.LongTypeName(), NoteStrings.LongArithmeticNote()), PropertyAttributes.DontEnum);

            // The int arithmetic handler routes to MathUtil.ArithmeticToInt, and the result is
            // wrapped by Global.IntClass.
            DefineFunctionProperty(NoteStrings.IntArithmeticName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathIntValueArithmeticValue), ArithmeticMethodNote(NoteStrings.IntTypeName(), NoteStrings.IntArithmeticNote()), PropertyAttributes.DontEnum);


            // The five decimal operation entries take exactly two arguments, and each handler
            // fixes its operator. DecimalOperationNote builds their notes, differing only in the
            // operation text.
            DefineFunctionProperty(NoteStrings.DecimalPlusName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathDecimalValuePlusValue), DecimalOperationNote(NoteStrings.PlusOperationNote()), PropertyAttributes.DontEnum);

            // The minus handler passes MinusOperator to ArithmeticToValueObject, which targets the
            // DecimalTypeName branch.
            DefineFunctionProperty(NoteStrings.DecimalMinusName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathDecimalValueMinusValue), DecimalOperationNote(NoteStrings.MinusOperationNote()), PropertyAttributes.DontEnum);

            // The add handler passes PlusOperator, the same operator string as the plus handler
            // registered above. The two entries therefore compute identically and differ only in
            // name and note.
            DefineFunctionProperty(NoteStrings.DecimalAddName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathDecimalValueAddValue), DecimalOperationNote(NoteStrings.AddOperationNote()), PropertyAttributes.DontEnum);

            // The multiply handler passes MultiplyOperator to ArithmeticToValueObject with the
            // decimal target.
            DefineFunctionProperty(NoteStrings.DecimalMultiplyName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathDecimalValueMulValue), DecimalOperationNote(NoteStrings.MultiplyOperationNote()), PropertyAttributes.DontEnum);

            // The divide handler passes DivideOperator. Dividing by zero is left to
            // MathUtil.ArithmeticToDecimal.
            DefineFunctionProperty(NoteStrings.DecimalDivideName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathDecimalValueDivValue), DecimalOperationNote(NoteStrings.DivideOperationNote()), PropertyAttributes.DontEnum);


            // The nullable-decimal operations mirror the decimal block but pass
            // NullableDecimalTypeName, so their results are built by
            // JsNullableDecimalConstructor.CreateNullableDecimal. Their notes come from
            // NullableDecimalOperationNote.
            DefineFunctionProperty(NoteStrings.NullableDecimalPlusName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathDecimalValueArithmeticPlusValue), NullableDecimalOperationNote(NoteStrings.PlusOperationNote()), PropertyAttributes.DontEnum);

            // The nullable minus handler passes MinusOperator with the nullable-decimal target.
            DefineFunctionProperty(NoteStrings.NullableDecimalMinusName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathDecimalValueArithmeticMinusValue), NullableDecimalOperationNote(NoteStrings.MinusOperationNote()), PropertyAttributes.DontEnum);

            // Like the decimal add entry, the nullable add handler passes PlusOperator, so it
            // matches the nullable plus entry.
            DefineFunctionProperty(NoteStrings.NullableDecimalAddName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathDecimalValueArithmeticAddValue), NullableDecimalOperationNote(NoteStrings.AddOperationNote()), PropertyAttributes.DontEnum);

            // The nullable multiply handler passes MultiplyOperator with the nullable-decimal
            // target.
            DefineFunctionProperty(NoteStrings.NullableDecimalMultiplyName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathDecimalValueArithmeticMulValue), NullableDecimalOperationNote(NoteStrings.MultiplyOperationNote()), PropertyAttributes.DontEnum);

            // The nullable divide handler passes DivideOperator with the nullable-decimal target.
            DefineFunctionProperty(NoteStrings.NullableDecimalDivideName(), globalInstance.FunctionClass.CreateJsObject<JsDictionaryObject>(JsMathDecimalValueArithmeticDivValue), NullableDecimalOperationNote(NoteStrings.DivideOperationNote()), PropertyAttributes.DontEnum);

            #endregion

            // 禁止删除属性
            DefineProperty(JsFunction.PrototypeKey, globalInstance.ObjectClass.New(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);

        }
        /// <summary>
        /// Builds the note for a two-operand nullable-decimal operation. The operation text is
        /// concatenated between a shared prefix and the nullable suffix. A new note and parameter
        /// list are created on every call, so the entries never share instances.
        /// </summary>
        private static MemberNote NullableDecimalOperationNote(string operationNote)
        {
            // The declared Type is DecimalTypeName even though these handlers return a nullable
            // decimal. Only the note suffix and the return note distinguish the nullable variant.
            return new MemberNote()
            {
                Type = NoteStrings.DecimalTypeName(),
                Note = string.Concat(NoteStrings.OperationNotePrefix(), operationNote, NoteStrings.NullableDecimalOperationNoteSuffix()),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // Both parameters are typed ValueTypeName rather than a numeric
                                // type, matching ArithmeticToValueObject, which accepts any
                                // IConvertible native value.
                                Name= NoteStrings.FirstParamName(),
                                Type= NoteStrings.ValueTypeName(),
                                Note = NoteStrings.FirstParamNote()
                            },

                                new ParameterNote(){
                                Name= NoteStrings.SecondParamName(),
                                Type= NoteStrings.ValueTypeName(),
                                Note = NoteStrings.FirstParamNote()
                            }
                        },
                ReturnNote = NoteStrings.NullableDecimalOperationReturnNote()
            };
        }
        /// <summary>
        /// This has the same shape as NullableDecimalOperationNote. Only the suffix and the return
        /// note differ, so a change to one builder usually needs the same change in the other.
        /// </summary>
        private static MemberNote DecimalOperationNote(string operationNote)
        {
            // String.Concat joins prefix, operation text and suffix with no separator. Any spacing
            // must already be part of those strings.
            return new MemberNote()
            {
                Type = NoteStrings.DecimalTypeName(),
                Note = string.Concat(NoteStrings.OperationNotePrefix(), operationNote, NoteStrings.DecimalOperationNoteSuffix()),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // The second parameter reuses FirstParamNote for its description,
                                // as in the other two note builders.
                                Name= NoteStrings.FirstParamName(),
                                Type= NoteStrings.ValueTypeName(),
                                Note = NoteStrings.FirstParamNote()
                            },

                                new ParameterNote(){
                                Name= NoteStrings.SecondParamName(),
                                Type= NoteStrings.ValueTypeName(),
                                Note = NoteStrings.FirstParamNote()
                            }
                        },
                ReturnNote = NoteStrings.DecimalOperationReturnNote()
            };
        }
        /// <summary>
        /// Builds the note for the three-argument arithmetic entries. returnType becomes the
        /// declared Type, and typeNote is used twice: after the arithmetic prefix in Note and
        /// before the return suffix in ReturnNote.
        /// </summary>
        private static MemberNote ArithmeticMethodNote(string returnType, string typeNote)
        {
            // A new MemberNote is created on every call, so each of the six arithmetic
            // registrations owns its own parameter list.
            return new MemberNote()
            {
                Type = returnType,
                Note = string.Concat(NoteStrings.ArithmeticNotePrefix(), typeNote),
                Parameters = new List<ParameterNote>() {
                            new ParameterNote(){
                                // The first two parameters are operands typed ValueTypeName. The
                                // third, typed ObjectTypeName, is the operator that
                                // ArithmeticToValueObject reads from p[2].
                                Name= NoteStrings.FirstParamName(),
                                Type= NoteStrings.ValueTypeName(),
                                Note = NoteStrings.FirstParamNote()
                            },

                                new ParameterNote(){
                                Name= NoteStrings.SecondParamName(),
                                Type= NoteStrings.ValueTypeName(),
                                Note = NoteStrings.FirstParamNote()
                            },

                            new ParameterNote(){
                                Name= NoteStrings.OperatorParamName(),
                                Type= NoteStrings.ObjectTypeName(),
                                Note = NoteStrings.OperatorParamNote()
                            }
                        },
                ReturnNote = string.Concat(typeNote, NoteStrings.ArithmeticReturnNoteSuffix())
            };
        }

        /// <summary>
        /// Shared worker for all sixteen typed arithmetic handlers. It checks the argument count,
        /// chooses the operator, unwraps both operands as IConvertible and dispatches on findNote
        /// to a MathUtil conversion. Every caller passes Global.IntClass and 0 as the fallback, and
        /// the self parameter is not used.
        /// </summary>
        private JsInstance ArithmeticToValueObject<T>(JsNumberTConstructor<T> valueObject, T defaultV, string findNote, JsDictionaryObject self, JsInstance[] p, bool keepAll, string methodType)
        {
            // methodType is the operator each fixed-operation handler supplies. In three-argument
            // mode it is overwritten below, so the DefaultArithmeticOperator value passed by those
            // handlers never reaches MathUtil.
            string methodTypeValue = methodType;
            if (keepAll)
            {
                // In keepAll mode exactly three arguments are required. For example, (1, 2) or (1,
                // 2, "+", 4) throws before any conversion happens.
                if (p.Length != 3)
                {
                    throw new Exception(NoteStrings.ParameterCountError());
                }
                // The operator is read from the third argument as a string, so a script call like
                // (6, 3, x) passes x.ToValueString() to MathUtil unchanged.
                methodTypeValue = p[2].ToValueString();
            }
            else
            {
                // The fixed-operation handlers require exactly two arguments. Passing an operator
                // as a third argument throws the parameter count error instead of overriding the
                // handler's operator.
                if (p.Length != 2)
                {
                    throw new Exception(NoteStrings.ParameterCountError());
                }
            }


            JsInstance o1 = p[0];
            JsInstance o2 = p[1];
            // The check is against C# null entries in p. If either entry is null, no conversion
            // runs and the method falls through to the default result.
            if (o1 != null && o2 != null)
            {
                // The casts throw InvalidCastException when a native value does not implement
                // IConvertible. They run before findNote is examined, so this applies to every
                // target type.
                IConvertible value1 = (IConvertible)o1.NativeValue();
                IConvertible value2 = (IConvertible)o2.NativeValue();
                // findNote is compared by string equality in a fixed order, and nullable decimal
                // is tested first. The first matching branch returns.
                if (findNote == NoteStrings.NullableDecimalTypeName())
                {
                    // MathUtil may return null here, and that null is passed as is to
                    // CreateNullableDecimal.
                    decimal? dvalue = MathUtil.ArithmeticToNullableDecimal(value1, value2, methodTypeValue);
                    // Unlike the other branches, the nullable result is built by the static
                    // JsNullableDecimalConstructor helper with Global, not by a class instance on
                    // Global.
                    return JsNullableDecimalConstructor.CreateNullableDecimal(Global, dvalue);

                }
                else if (findNote == NoteStrings.DecimalTypeName())
                {
                    // For example, a decimal plus call with operands 1 and 2 reaches this branch
                    // with PlusOperator, and the decimal result is wrapped by Global.DecimalClass.
                    return Global.DecimalClass.CreateInstance(MathUtil.ArithmeticToDecimal(value1, value2, methodTypeValue));

                }
                else if (findNote == NoteStrings.DoubleTypeName())
                {
                    // This is reached by the double arithmetic entry. MathUtil.ArithmeticToDouble
                    // receives the two unwrapped values and the operator string.
                    return Global.DoubleClass.CreateInstance(MathUtil.ArithmeticToDouble(value1, value2, methodTypeValue));

                }
                else if (findNote == NoteStrings.LongTypeName())
                {
                    // This is reached by the long arithmetic entry. Any overflow handling belongs
                    // to MathUtil.ArithmeticToLong.
                    return Global.LongClass.CreateInstance(MathUtil.ArithmeticToLong(value1, value2, methodTypeValue));

                }
                else if (findNote == NoteStrings.FloatTypeName())
                {
                    // This is reached by the float arithmetic entry, whose result
                    // Global.FloatClass wraps.
                    return Global.FloatClass.CreateInstance(MathUtil.ArithmeticToFloat(value1, value2, methodTypeValue));

                }
                else if (findNote == NoteStrings.IntTypeName())
                {
                    // This is reached by the int arithmetic entry, whose result Global.IntClass
                    // wraps.
                    return Global.IntClass.CreateInstance(MathUtil.ArithmeticToInt(value1, value2, methodTypeValue));
                }
            }
            // This runs when an operand is null or findNote matches no branch. Because every
            // caller passes IntClass and 0, a double or decimal call with a null operand returns
            // an int 0 rather than a value of the requested type.
            return valueObject.CreateInstance(defaultV);
        }


        /// <summary>
        /// Reads args[0] and args[1] without a length check. Fewer than two arguments throw
        /// IndexOutOfRangeException, and any arguments after the second are ignored. For example,
        /// min(3, 1, 0) returns 1.
        /// </summary>
        internal JsInstance Min(JsDictionaryObject self, JsInstance[] args)
        {
            // Both values go through ToValueDouble, so the comparison is always done on doubles,
            // whatever the script types of the arguments.
            double a1 = args[0].ToValueDouble();
            double a2 = args[1].ToValueDouble();
            // The result is always wrapped in a new DoubleClass instance, even though the min note
            // declares ObjectTypeName.
            return Global.DoubleClass.CreateInstance(MathUtil.min(a1, a2));
        }


        /// <summary>
        /// Single-argument handlers like this read args[0] without a length check. Calling one with no
        /// arguments throws IndexOutOfRangeException, and any extra arguments are ignored.
        /// </summary>
        internal JsInstance Sin(JsDictionaryObject self, JsInstance[] args)
        {
            // The argument is converted to double before MathUtil.sin sees it, and the result is
            // wrapped in a new DoubleClass instance.
            return Global.DoubleClass.CreateInstance(MathUtil.sin(args[0].ToValueDouble()));
        }

        internal JsInstance Asin(JsDictionaryObject self, JsInstance[] args)
        {
            // This handler follows the same convert, call and wrap steps as Sin. The valid input
            // range of asin is left to MathUtil.asin.
            return Global.DoubleClass.CreateInstance(MathUtil.asin(args[0].ToValueDouble()));
        }

        /// <summary>
        /// The globalInstance parameter is ignored. The only step is a call to GetPrototype, whose
        /// return value is discarded here.
        /// </summary>
        internal override void Initialize(IGlobal globalInstance)
        {
            GetPrototype();
        }

        internal MathUtilObject CreateDefaultMathObject()
        {
            // The default Math object is built from the prototype alone, without a MathUtil
            // argument.
            return new MathUtilObject(GetPrototype());
        }




        internal MathUtilObject CreateMathObject(MathUtil jzMathUtil)
        {
            // This overload passes the caller's MathUtil into the new MathUtilObject along with
            // the prototype. It is what GetMathObject uses.
            return new MathUtilObject(jzMathUtil, GetPrototype());
        }


        /// <summary>
        /// Construction ignores parameters, parameterTypes and visitor, so every construction call
        /// yields a default Math object, whatever arguments it is given.
        /// </summary>
        internal override JsObject Construct(JsInstance[] parameters, MemType[] parameterTypes, IZmScriptVisitor visitor)
        {
            return CreateDefaultMathObject();
        }
        //子项目科外方法获取或新建实例		
        static internal MathUtilObject GetMathObject(IGlobal globalInstance, MathUtil jzMathUtil)
        {
            // This relies on the instance registered under ClassName being a MathConstructor. The
            // as cast gives null otherwise, and the next line would then throw
            // NullReferenceException.
            MathConstructor constructor = globalInstance.GetInstance(ClassName) as MathConstructor;
            // A new MathUtilObject is created on each call, wrapping the supplied jzMathUtil
            // around this constructor's prototype.
            return constructor.CreateMathObject(jzMathUtil);
        }


        private JsInstance JsMathCosValue(JsDictionaryObject self, JsInstance[] args)
        {
            // Cos follows the unary pattern described for Sin: args[0] is read unchecked,
            // converted to double and wrapped after MathUtil.cos.
            return Global.DoubleClass.CreateInstance(MathUtil.cos(args[0].ToValueDouble()));
        }


        private JsInstance JsMathTanValue(JsDictionaryObject self, JsInstance[] args)
        {
            // The tan handler does no special handling near odd multiples of pi/2. Whatever
            // MathUtil.tan returns is wrapped.
            return Global.DoubleClass.CreateInstance(MathUtil.tan(args[0].ToValueDouble()));
        }

        private JsInstance JsMathAcosValue(JsDictionaryObject self, JsInstance[] args)
        {
            // The acos handler does not restrict its input range. Out-of-range inputs are left to
            // MathUtil.acos.
            return Global.DoubleClass.CreateInstance(MathUtil.acos(args[0].ToValueDouble()));
        }

        private JsInstance JsMathAtanValue(JsDictionaryObject self, JsInstance[] args)
        {
            // The atan handler converts args[0] to double, calls MathUtil.atan and wraps the
            // result as a double.
            return Global.DoubleClass.CreateInstance(MathUtil.atan(args[0].ToValueDouble()));
        }

        private JsInstance JsMathAbsValue(JsDictionaryObject self, JsInstance[] args)
        {
            // Because the argument is converted with ToValueDouble first, abs of an integer comes
            // back as a double.
            return Global.DoubleClass.CreateInstance(MathUtil.abs(args[0].ToValueDouble()));
        }

        private JsInstance JsMathLogValue(JsDictionaryObject self, JsInstance[] args)
        {
            // The log handler converts args[0] with ToValueDouble and wraps the MathUtil.log
            // result as a double.
            return Global.DoubleClass.CreateInstance(MathUtil.log(args[0].ToValueDouble()));
        }

        private JsInstance JsMathExpValue(JsDictionaryObject self, JsInstance[] args)
        {
            // The exp handler converts args[0] with ToValueDouble and wraps the MathUtil.exp
            // result as a double.
            return Global.DoubleClass.CreateInstance(MathUtil.exp(args[0].ToValueDouble()));
        }

        private JsInstance JsMathMaxValue(JsDictionaryObject self, JsInstance[] args)
        {
            // Like Min, max reads args[0] and args[1] unchecked. Fewer than two arguments throw
            // IndexOutOfRangeException, and later arguments are ignored.
            double a1 = args[0].ToValueDouble();
            double a2 = args[1].ToValueDouble();
            return Global.DoubleClass.CreateInstance(MathUtil.max(a1, a2));
        }

        /// <summary>
        /// args[0] is the base and args[1] the exponent, matching the x then y order of the pow parameter
        /// notes.
        /// </summary>
        private JsInstance JsMathPowValue(JsDictionaryObject self, JsInstance[] args)
        {
            double a1 = args[0].ToValueDouble();
            double a2 = args[1].ToValueDouble();
            return Global.DoubleClass.CreateInstance(MathUtil.pow(a1, a2));
        }

        private JsInstance JsMathAtan2Value(JsDictionaryObject self, JsInstance[] args)
        {
            // The first script argument is y and the second is x, so atan2(1, 0) passes y = 1 and
            // x = 0 to MathUtil.atan2.
            double y = args[0].ToValueDouble();
            double x = args[1].ToValueDouble();
            return Global.DoubleClass.CreateInstance(MathUtil.atan2(y, x));
        }

        private JsInstance JsMathSqrtValue(JsDictionaryObject self, JsInstance[] args)
        {
            // The sqrt handler converts args[0] with ToValueDouble and wraps the MathUtil.sqrt
            // result as a double.
            return Global.DoubleClass.CreateInstance(MathUtil.sqrt(args[0].ToValueDouble()));
        }

        private JsInstance JsMathRoundValue(JsDictionaryObject self, JsInstance[] args)
        {
            // The round handler converts args[0] to double before calling MathUtil.round, and the
            // rounded value is wrapped as a double, not an integer type.
            return Global.DoubleClass.CreateInstance(MathUtil.round(args[0].ToValueDouble()));
        }

        private JsInstance JsMathCeilValue(JsDictionaryObject self, JsInstance[] args)
        {
            // Like round, ceil returns its result as a DoubleClass instance.
            return Global.DoubleClass.CreateInstance(MathUtil.ceil(args[0].ToValueDouble()));
        }

        private JsInstance JsMathFloorValue(JsDictionaryObject self, JsInstance[] args)
        {
            // Like round and ceil, floor returns its result as a DoubleClass instance.
            return Global.DoubleClass.CreateInstance(MathUtil.floor(args[0].ToValueDouble()));
        }
        /// <summary>
        /// Constants go through the same function-property path as the methods, with an empty
        /// parameter list. The handler ignores self and args, so any arguments passed have no effect.
        /// </summary>
        private JsInstance JsMathPIPropertyValue(JsDictionaryObject self, JsInstance[] args)
        {
            return Global.DoubleClass.CreateInstance(MathUtil.getPI());
        }
        private JsInstance JsMathEPropertyValue(JsDictionaryObject self, JsInstance[] args)
        {
            // E follows the same zero-argument pattern as PI. The value comes from MathUtil.getE
            // on each call.
            return Global.DoubleClass.CreateInstance(MathUtil.getE());
        }
        private JsInstance JsMathInfinityPropertyValue(JsDictionaryObject self, JsInstance[] args)
        {
            // Infinity is produced by a call to MathUtil.getInfinity on each access, rather than
            // being a stored field.
            return Global.DoubleClass.CreateInstance(MathUtil.getInfinity());
        }
        private JsInstance JsMathSQRT2PropertyValue(JsDictionaryObject self, JsInstance[] args)
        {
            // The SQRT2 handler wraps the result of MathUtil.getSQRT2 in a new DoubleClass
            // instance on each call.
            return Global.DoubleClass.CreateInstance(MathUtil.getSQRT2());
        }
        private JsInstance JsMathSQRT1_2PropertyValue(JsDictionaryObject self, JsInstance[] args)
        {
            // The SQRT1_2 handler wraps the result of MathUtil.getSQRT1_2 in a new DoubleClass
            // instance on each call.
            return Global.DoubleClass.CreateInstance(MathUtil.getSQRT1_2());
        }

        private JsInstance JsMathDecimalValueArithmeticValue(JsDictionaryObject self, JsInstance[] args)
        {
            // keepAll is true, so the operator comes from the script's third argument, and the
            // DefaultArithmeticOperator passed here is replaced before use.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.DecimalTypeName(), self, args, true, NoteStrings.DefaultArithmeticOperator());
        }
        private JsInstance JsMathDecimalArithmeticValue(JsDictionaryObject self, JsInstance[] args)
        {
            // This handler is registered under the nullable-decimal arithmetic name and targets
            // NullableDecimalTypeName with a three-argument call.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.NullableDecimalTypeName(), self, args, true, NoteStrings.DefaultArithmeticOperator());
        }
        private JsInstance JsMathDoubleArithmeticValue(JsDictionaryObject self, JsInstance[] args)
        {
            // This is the three-argument double arithmetic entry point, with the operator supplied
            // by the script.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.DoubleTypeName(), self, args, true, NoteStrings.DefaultArithmeticOperator());
        }
        private JsInstance JsMathFloatArithmeticValue(JsDictionaryObject self, JsInstance[] args)
        {
            // This is the three-argument float arithmetic entry point, with the operator supplied
            // by the script.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.FloatTypeName(), self, args, true, NoteStrings.DefaultArithmeticOperator());
        }
        private JsInstance JsMathLongArithmeticValue(JsDictionaryObject self, JsInstance[] args)
        {
            // This is the three-argument long arithmetic entry point, with the operator supplied
            // by the script.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.LongTypeName(), self, args, true, NoteStrings.DefaultArithmeticOperator());
        }
        private JsInstance JsMathIntValueArithmeticValue(JsDictionaryObject self, JsInstance[] args)
        {
            // This is the three-argument int arithmetic entry point. Its target type matches the
            // IntClass fallback that all handlers pass.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.IntTypeName(), self, args, true, NoteStrings.DefaultArithmeticOperator());
        }
        private JsInstance JsMathDecimalValuePlusValue(JsDictionaryObject self, JsInstance[] args)
        {
            // keepAll is false, so exactly two arguments are required and PlusOperator is used as
            // the operator.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.DecimalTypeName(), self, args, false, NoteStrings.PlusOperator());
        }
        private JsInstance JsMathDecimalValueMinusValue(JsDictionaryObject self, JsInstance[] args)
        {
            // This is a two-argument decimal subtraction with MinusOperator fixed by the handler.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.DecimalTypeName(), self, args, false, NoteStrings.MinusOperator());
        }
        private JsInstance JsMathDecimalValueAddValue(JsDictionaryObject self, JsInstance[] args)
        {
            // The arguments are identical to the plus handler above, so both names produce the
            // same result for the same operands.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.DecimalTypeName(), self, args, false, NoteStrings.PlusOperator());
        }
        private JsInstance JsMathDecimalValueMulValue(JsDictionaryObject self, JsInstance[] args)
        {
            // This is a two-argument decimal multiplication with MultiplyOperator fixed by the
            // handler.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.DecimalTypeName(), self, args, false, NoteStrings.MultiplyOperator());
        }
        private JsInstance JsMathDecimalValueDivValue(JsDictionaryObject self, JsInstance[] args)
        {
            // This is a two-argument decimal division with DivideOperator fixed by the handler.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.DecimalTypeName(), self, args, false, NoteStrings.DivideOperator());
        }
        private JsInstance JsMathDecimalValueArithmeticPlusValue(JsDictionaryObject self, JsInstance[] args)
        {
            // This is the nullable-decimal counterpart of the decimal plus handler. The result is
            // built by CreateNullableDecimal and may hold null.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.NullableDecimalTypeName(), self, args, false, NoteStrings.PlusOperator());
        }
        private JsInstance JsMathDecimalValueArithmeticMinusValue(JsDictionaryObject self, JsInstance[] args)
        {
            // This is a two-argument nullable-decimal subtraction with MinusOperator fixed by the
            // handler.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.NullableDecimalTypeName(), self, args, false, NoteStrings.MinusOperator());
        }
        private JsInstance JsMathDecimalValueArithmeticAddValue(JsDictionaryObject self, JsInstance[] args)
        {
            // This handler passes PlusOperator, the same as the nullable plus handler.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.NullableDecimalTypeName(), self, args, false, NoteStrings.PlusOperator());
        }
        private JsInstance JsMathDecimalValueArithmeticMulValue(JsDictionaryObject self, JsInstance[] args)
        {
            // This is a two-argument nullable-decimal multiplication with MultiplyOperator fixed
            // by the handler.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.NullableDecimalTypeName(), self, args, false, NoteStrings.MultiplyOperator());
        }
        private JsInstance JsMathDecimalValueArithmeticDivValue(JsDictionaryObject self, JsInstance[] args)
        {
            // This is a two-argument nullable-decimal division with DivideOperator fixed by the
            // handler.
            return this.ArithmeticToValueObject(Global.IntClass, 0, NoteStrings.NullableDecimalTypeName(), self, args, false, NoteStrings.DivideOperator());
        }
    }

}
