/*
 * Exposes a database parameter list to the embedded script engine as a script class whose
 * prototype methods add, look up, read and set parameters. The constructor installs a read-only
 * prototype, and Initialize then attaches each native method to it together with the documentation
 * metadata the scripting layer reads. Every handler casts its receiver to ParamListObject and
 * forwards to the wrapped TalreViaParamList. Where a call returns a parameter, the handler wraps
 * it back into a script object through DbParamConstructor.CreateParamObject. Instances come either
 * from script construction, which starts with no list passed in, or from Wrap, which adopts a list
 * built on the native side.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.Scripting;
using Containers;
using com.jalvanix.ixritec.appcom.common.db;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Annotations
{
    /// <summary>
    /// Script-visible constructor for parameter-list objects. Its prototype methods are native
    /// delegates over a TalreViaParamList held inside each ParamListObject.
    /// </summary>
    internal class SqlParamClass : ListConstructor
    {
        /// <summary>
        /// Returns the class-level documentation entry, using TypeName as both the name and the
        /// type so it matches the name the function is registered under.
        /// </summary>
        override internal ClassNote GetClassNote()
        {
            ClassNote result;

            result = new ClassNote() { Name = TypeName, Type = TypeName };
            // SetTypePackageDb files the entry under the database package grouping, which places
            // the class there in the generated notes.
            result.SetTypePackageDb();
            result.Note = Core2.NativeStrings.bzxo();

            return result;
        }

        /// <summary>
        /// Only the prototype object is created here. Its methods are added later by Initialize, so
        /// an instance is not usable from script until Initialize has run.
        /// </summary>
        internal SqlParamClass(IGlobal global) : base(global)
        {
            // Uses the shared static TypeName, so this function's name matches the key that Wrap
            // later passes to global.GetInstance.
            SetFunctionName(TypeName);

            // The prototype is read-only, non-enumerable and non-deletable, so scripts cannot
            // replace or remove it. Because of that, every ParamListObject built from GetPrototype
            // shares the methods that Initialize adds.
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreatePrototype(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        /// <summary>
        /// Registers each native handler on the prototype as a non-enumerable named property with
        /// its MemberNote metadata. Each delegate is built from an instance method group, and for
        /// the virtual handlers it dispatches to any override in a subclass.
        /// </summary>
        override internal void Initialize(IGlobal global)
        {
            // The base class runs first so the constructor's own setup is finished before the
            // prototype returned by GetPrototype is extended.
            base.Initialize(global);
            
            JsObject prototype = GetPrototype();

            // Registers AddParam2, the general form in which the script passes the type by name.
            // The metadata documents seven parameters, matching the three required and four
            // optional arguments the handler reads.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzxp(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(AddParam2)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzxq(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote
                {
                    // The first two documented parameters use the same name, type and note strings
                    // in every registration below, because every handler reads the name from
                    // args[0] and, where it needs one, the value from args[1].
                    Name = Core2.NativeStrings.bulr(),
                    Type = Core2.NativeStrings.aipx(),
                    Note = Core2.NativeStrings.bzgn()
                },
                new ParameterNote
                {
                    Name = Core2.NativeStrings.blvi(),
                    Type = Core2.NativeStrings.ajaf(),
                    Note = Core2.NativeStrings.bltz()
                },
                new ParameterNote
                {
                    Name = Core2.NativeStrings.bdez(),
                    Type = Core2.NativeStrings.aipx(),
                    Note = Core2.NativeStrings.bzgo()
                },
                new ParameterNote
                {
                    Name = Core2.NativeStrings.bzgp(),
                    Type = Core2.NativeStrings.ajad(),
                    Note = Core2.NativeStrings.bzgq()
                },
                new ParameterNote
                {
                    Name = Core2.NativeStrings.bkul(),
                    Type = Core2.NativeStrings.ajad(),
                    Note = Core2.NativeStrings.bzgr()
                },
                new ParameterNote
                {
                    Name = Core2.NativeStrings.astk(),
                    Type = Core2.NativeStrings.ajad(),
                    Note = Core2.NativeStrings.bzgs()
                },
                new ParameterNote
                {
                    Name = Core2.NativeStrings.buls(),
                    Type = Core2.NativeStrings.aipx(),
                    Note = Core2.NativeStrings.bzgt()
                }
            },
                ReturnNote = Core2.NativeStrings.bzxr()
            }, PropertyAttributes.DontEnum);

            // Registers AddFloatParam2. The metadata documents four parameters, the last two being
            // the optional precision and decimals that the handler defaults to 18 and 6.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzxs(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(AddFloatParam2)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzxt(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote
                {
                    Name = Core2.NativeStrings.bulr(),
                    Type = Core2.NativeStrings.aipx(),
                    Note = Core2.NativeStrings.bzgn()
                },
                new ParameterNote
                {
                    Name = Core2.NativeStrings.blvi(),
                    Type = Core2.NativeStrings.ajaf(),
                    Note = Core2.NativeStrings.bltz()
                },
                new ParameterNote
                {
                    Name = Core2.NativeStrings.bzgp(),
                    Type = Core2.NativeStrings.ajad(),
                    Note = Core2.NativeStrings.bzhm()
                },
                new ParameterNote
                {
                    Name = Core2.NativeStrings.bkul(),
                    Type = Core2.NativeStrings.ajad(),
                    Note = Core2.NativeStrings.bzhg()
                }
            },
                ReturnNote = Core2.NativeStrings.bzxr()
            }, PropertyAttributes.DontEnum);

            // Registers AddStringParam2 with three documented parameters. The third, the length,
            // may be left out, and the handler then uses 50.
            prototype.DefineNamedProperty(Core2.NativeStrings.bnft(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(AddStringParam2)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzxu(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.blvi(),
                       Type =   Core2.NativeStrings.ajaf() ,
                       Note =   Core2.NativeStrings.bltz()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bzgp(),
                       Type =   Core2.NativeStrings.ajad() ,
                       Note =   Core2.NativeStrings.bzxv()
                   }
               },
                ReturnNote = Core2.NativeStrings.bzxr()
            }, PropertyAttributes.DontEnum);

            // Registers AddStringKeyParam2. Its third documented parameter, the length, is read by
            // the handler without a length check, so it must be supplied.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzxw(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(AddStringKeyParam2)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzxx(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.blvi(),
                       Type =   Core2.NativeStrings.ajaf() ,
                       Note =   Core2.NativeStrings.bltz()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bzgp(),
                       Type =   Core2.NativeStrings.ajad() ,
                       Note =   Core2.NativeStrings.bzhm()
                   }
               },
                ReturnNote = Core2.NativeStrings.bzxr()
            }, PropertyAttributes.DontEnum);

            // Registers GetLength, whose handler adds a parameter through AddIntParam using the
            // name and value arguments.
            prototype.DefineNamedProperty(Core2.NativeStrings.bnff(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(GetLength)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzxy(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.blvi(),
                       Type =   Core2.NativeStrings.ajaf() ,
                       Note =   Core2.NativeStrings.bltz()
                   }
               },
                ReturnNote = Core2.NativeStrings.bzxr()
            }, PropertyAttributes.DontEnum);

            // Registers AddLongParam2, which takes the name and value only.
            prototype.DefineNamedProperty(Core2.NativeStrings.bnlu(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(AddLongParam2)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzxz(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.blvi(),
                       Type =   Core2.NativeStrings.ajaf() ,
                       Note =   Core2.NativeStrings.bltz()
                   }
               },
                ReturnNote = Core2.NativeStrings.bzxr()
            }, PropertyAttributes.DontEnum);

            // Registers AddDecimalParam2. The metadata lists two parameters, and the handler also
            // accepts optional precision and decimals at positions 2 and 3.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzya(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(AddDecimalParam2)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzyb(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.blvi(),
                       Type =   Core2.NativeStrings.ajaf() ,
                       Note =   Core2.NativeStrings.bltz()
                   }
               },
                ReturnNote = Core2.NativeStrings.bzxr()
            }, PropertyAttributes.DontEnum);

            // Registers AddDoubleParam2. The metadata lists two parameters, and the handler also
            // accepts optional precision and decimals at positions 2 and 3.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzyc(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(AddDoubleParam2)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzyd(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.blvi(),
                       Type =   Core2.NativeStrings.ajaf() ,
                       Note =   Core2.NativeStrings.bltz()
                   }
               },
                ReturnNote = Core2.NativeStrings.bzxr()
            }, PropertyAttributes.DontEnum);

            // Registers AddBoolParam2, which takes the name and value only.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzye(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(AddBoolParam2)), new MemberNote()
              {
                  Type = Core2.NativeStrings.banf(),
                  TypePackage = Core2.NativeStrings.ajct(),
                  Note = Core2.NativeStrings.bzyf(),
                  Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.blvi(),
                       Type =   Core2.NativeStrings.ajaf() ,
                       Note =   Core2.NativeStrings.bltz()
                   }
               },
                  ReturnNote = Core2.NativeStrings.bzxr()
              }, PropertyAttributes.DontEnum);

            // Registers AddIntKeyParam2, which forwards the name and value to AddIntKeyParam.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzyg(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(AddIntKeyParam2)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzyh(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.blvi(),
                       Type =   Core2.NativeStrings.ajaf() ,
                       Note =   Core2.NativeStrings.bltz()
                   }
               },
                ReturnNote = Core2.NativeStrings.bzxr()
            }, PropertyAttributes.DontEnum);

            // Registers Insert2, whose handler forwards the name and value to
            // AddIntIncrementKeyParam.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzyi(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(Insert2)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzyj(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.blvi(),
                       Type =   Core2.NativeStrings.ajaf() ,
                       Note =   Core2.NativeStrings.bltz()
                   }
               },
                ReturnNote = Core2.NativeStrings.bzxr()
            }, PropertyAttributes.DontEnum);

            // Registers RemoveAt2, whose handler forwards the name and value to AddDateTimeParam.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzyk(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(RemoveAt2)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzyl(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.blvi(),
                       Type =   Core2.NativeStrings.ajaf() ,
                       Note =   Core2.NativeStrings.bltz()
                   }
               },
                ReturnNote = Core2.NativeStrings.bzxr()
            }, PropertyAttributes.DontEnum);

            // Registers IndexOf2, whose handler forwards the name, value and a required length to
            // AddCharParam.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzym(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(IndexOf2)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzyn(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.blvi(),
                       Type =   Core2.NativeStrings.ajaf() ,
                       Note =   Core2.NativeStrings.bltz()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bzgp(),
                       Type =   Core2.NativeStrings.ajad() ,
                       Note =   Core2.NativeStrings.bzhm()
                   }
               },
                ReturnNote = Core2.NativeStrings.bzxr()
            }, PropertyAttributes.DontEnum);

            // Registers AddTextParam2, which takes the name and value only and passes no length.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzyo(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(AddTextParam2)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzyp(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.blvi(),
                       Type =   Core2.NativeStrings.ajaf() ,
                       Note =   Core2.NativeStrings.bltz()
                   }
               },
                ReturnNote = Core2.NativeStrings.bzxr()
            }, PropertyAttributes.DontEnum);

            // Registers GetStringValue, which takes only a name and looks up an existing
            // parameter. Its return note differs from the add methods above.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzyq(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(GetStringValue)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzyr(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   }
               },
                ReturnNote = Core2.NativeStrings.amox()
            }, PropertyAttributes.DontEnum);

            // Registers SetParamValue2, which changes the value of a named parameter. It has its
            // own return note, even though the handler returns the parameter object just as the
            // add methods do.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzys(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(SetParamValue2)), new MemberNote()
            {
                Type = Core2.NativeStrings.banf(),
                TypePackage = Core2.NativeStrings.ajct(),
                Note = Core2.NativeStrings.bzyt(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   },
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.blvi(),
                       Type =   Core2.NativeStrings.ajaf() ,
                       Note =   Core2.NativeStrings.bltz()
                   }
               },
                ReturnNote = Core2.NativeStrings.bzyu()
            }, PropertyAttributes.DontEnum);

            // Registers GetParamValue2. Unlike the methods above, it sets no TypePackage, and its
            // declared type reuses the value parameter's type string, because it returns the raw
            // value rather than a parameter object.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzyv(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(GetParamValue2)), new MemberNote()
            {
                Type = Core2.NativeStrings.ajaf(),
                Note = Core2.NativeStrings.bzyw(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   }
               },
                ReturnNote = Core2.NativeStrings.bltz()
            }, PropertyAttributes.DontEnum);

            // Registers HasParam2, whose declared type differs from the rest because it returns a
            // script boolean.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzyx(), global.FunctionClass.CreateDelegate<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(HasParam2)), new MemberNote()
            {
                Type = Core2.NativeStrings.aksv(),
                Note = Core2.NativeStrings.bzyy(),
                Parameters = new List<ParameterNote>
               {
                   new ParameterNote
                   {
                       Name = Core2.NativeStrings.bulr(),
                       Type =   Core2.NativeStrings.aipx() ,
                       Note =   Core2.NativeStrings.bzgn()
                   }
               },
                ReturnNote = Core2.NativeStrings.bxln()
            }, PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Looks up an existing parameter by name and returns it wrapped as a script parameter
        /// object. What happens for a missing name depends on GetParam and CreateParamObject.
        /// </summary>
        virtual internal JsInstance GetStringValue(JsDictionaryObject thisObject, JsInstance[] args)
        {
            // The `as` cast gives null for a receiver that is not a ParamListObject, so the
            // GetParamList call that follows would throw NullReferenceException. The same holds in
            // every handler below.
            ParamListObject paramList = thisObject as ParamListObject;

            // args[0] is read without a length check, so calling with no arguments throws
            // IndexOutOfRangeException. The name is whatever ToString gives for the native value,
            // so a number 5 becomes the name "5".
            String paramName = args[0].NativeValue().ToString();


            return DbParamConstructor.CreateParamObject(Global, paramList.GetParamList().GetParam(paramName));
        }
        /// <summary>
        /// Adds a parameter through AddCharParam. It needs three arguments: name, value and length.
        /// </summary>
        virtual internal JsInstance IndexOf2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();
            // The length is required here. If a caller passes only two arguments, args[2] throws
            // IndexOutOfRangeException, unlike AddStringParam2, which falls back to a default.
            int stringLength = args[2].ToInt32();


            return DbParamConstructor.CreateParamObject(Global, paramList.GetParamList().AddCharParam(paramName, value, stringLength));
        }
        /// <summary>
        /// Adds a parameter through AddDateTimeParam from the name and value. The value is passed
        /// as its native object, so any conversion happens inside the list.
        /// </summary>
        virtual internal JsInstance RemoveAt2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();


            return DbParamConstructor.CreateParamObject(Global, paramList.GetParamList().AddDateTimeParam(paramName, value));
        }
        /// <summary>
        /// Adds a parameter through AddIntIncrementKeyParam from the name and value, and returns
        /// the new parameter wrapped for script.
        /// </summary>
        virtual internal JsInstance Insert2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();


            return DbParamConstructor.CreateParamObject(Global, paramList.GetParamList().AddIntIncrementKeyParam(paramName, value));
        }
        /// <summary>
        /// Adds a parameter through AddIntKeyParam from the name and value, and returns the new
        /// parameter wrapped for script.
        /// </summary>
        virtual internal JsInstance AddIntKeyParam2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();


            return DbParamConstructor.CreateParamObject(Global, paramList.GetParamList().AddIntKeyParam(paramName, value));
        }
        /// <summary>
        /// Adds a parameter through AddIntParam. It reads two arguments and returns the new
        /// parameter, not a count.
        /// </summary>
        virtual internal JsInstance GetLength(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();


            return DbParamConstructor.CreateParamObject(Global, paramList.GetParamList().AddIntParam(paramName, value));
        }
        /// <summary>
        /// Adds a parameter through AddBoolParam. The script value is passed as its native object,
        /// not converted to bool here.
        /// </summary>
        virtual internal JsInstance AddBoolParam2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();


            return DbParamConstructor.CreateParamObject(Global, paramList.GetParamList().AddBoolParam(paramName, value));
        }
        /// <summary>
        /// Adds a parameter through AddLongParam from the name and value, with no conversion in
        /// this method.
        /// </summary>
        virtual internal JsInstance AddLongParam2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();


            return DbParamConstructor.CreateParamObject(Global, paramList.GetParamList().AddLongParam(paramName, value));
        }
        /// <summary>
        /// Adds a parameter through AddStringKeyParam. Name, value and length are all required.
        /// </summary>
        virtual internal JsInstance AddStringKeyParam2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();
            // The length goes through the script-level ToInt32 conversion, whereas AddParam2 uses
            // Convert.ToInt32 on the native value.
            int stringLength = args[2].ToInt32();


            return DbParamConstructor.CreateParamObject(Global, paramList.GetParamList().AddStringKeyParam(paramName, value, stringLength));
        }
        /// <summary>
        /// Adds a parameter through AddStringParam with an optional third argument for the length.
        /// </summary>
        virtual internal JsInstance AddStringParam2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();
            // Default length used when the caller passes only a name and value. For example,
            // addString(name, "abc") is given length 50, while addString(name, "abc", 200) is
            // given 200.
            int stringLength = 50;
            if (args.Length > 2)
            {
                stringLength = args[2].ToInt32();
            }


            return DbParamConstructor.CreateParamObject(Global, paramList.GetParamList().AddStringParam(paramName, value, stringLength));
        }
        /// <summary>
        /// Adds a parameter through AddFloatParam. Precision and decimals are optional positional
        /// arguments, and decimals can only be given if precision is given too.
        /// </summary>
        virtual internal JsInstance AddFloatParam2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();
            // With two arguments the result is precision 18 and decimals 6. With three, precision
            // comes from args[2] and decimals stays 6. With four, both come from the arguments.
            int precision = 18;
            if (args.Length > 2)
            {
                precision = args[2].ToInt32();
            }
            int decimals = 6;
            if (args.Length > 3)
            {
                decimals = args[3].ToInt32();
            }

            // Unlike the shorter handlers, the new parameter is kept in a local and only then
            // wrapped, which makes no difference to the result.
            TalreViaParam p = paramList.GetParamList().AddFloatParam(paramName, value, precision, decimals);

            return DbParamConstructor.CreateParamObject(Global, p);
        }
        /// <summary>
        /// Same argument handling and defaults as AddFloatParam2 (precision 18, decimals 6),
        /// forwarded to AddDoubleParam.
        /// </summary>
        virtual internal JsInstance AddDoubleParam2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();
            int precision = 18;
            if (args.Length > 2)
            {
                precision = args[2].ToInt32();
            }
            int decimals = 6;
            if (args.Length > 3)
            {
                decimals = args[3].ToInt32();
            }

            TalreViaParam p = paramList.GetParamList().AddDoubleParam(paramName, value, precision, decimals);

            return DbParamConstructor.CreateParamObject(Global, p);
        }
        /// <summary>
        /// Same argument handling and defaults as AddFloatParam2 (precision 18, decimals 6),
        /// forwarded to AddDecimalParam.
        /// </summary>
        virtual internal JsInstance AddDecimalParam2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();
            int precision = 18;
            if (args.Length > 2)
            {
                precision = args[2].ToInt32();
            }
            int decimals = 6;
            if (args.Length > 3)
            {
                decimals = args[3].ToInt32();
            }

            TalreViaParam p = paramList.GetParamList().AddDecimalParam(paramName, value, precision, decimals);

            return DbParamConstructor.CreateParamObject(Global, p);
        }
        /// <summary>
        /// Adds a parameter of a type named by the script. Name, value and type are required.
        /// Precision, length, decimals and character set follow in that order, each optional only
        /// if everything after it is left out too.
        /// </summary>
        virtual internal JsInstance AddParam2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();
            // The type is passed to AddParam as text, and AddParam decides how to interpret it.
            String type = args[2].NativeValue().ToString();
            // Numeric options default to 0 when left out. The order of these declarations differs
            // from the argument order, which is precision, then length, then decimals.
            int decimals = 0;
            int precision = 0;
            int stringLength = 0;
            // Default character set, used unless a seventh argument is given.
            String charSet = Core2.NativeStrings.ahqq();
            if (args.Length > 3)
            {
                // Convert.ToInt32 on the native value returns 0 for null, parses numeric strings,
                // and rounds a fractional number half to even, so 2.5 becomes 2 and 3.5 becomes 4.
                // A non-numeric string throws FormatException.
                precision = Convert.ToInt32(args[3].NativeValue());
            }
            if (args.Length > 4)
            {
                stringLength = Convert.ToInt32(args[4].NativeValue());
            }
            if (args.Length > 5)
            {
                decimals = Convert.ToInt32(args[5].NativeValue());
            }
            if (args.Length > 6)
            {
                // The character set uses the script string conversion rather than
                // NativeValue().ToString().
                charSet = args[6].ToStr();
            }

            // The arguments are passed to AddParam in the order precision, length, decimals,
            // character set. This order must stay aligned with AddParam's signature, because all
            // four numeric values are ints and a swap would still compile.
            TalreViaParam p = paramList.GetParamList().AddParam(paramName, value, type, precision, stringLength, decimals, charSet);

            return DbParamConstructor.CreateParamObject(Global, p);
        }

        /// <summary>
        /// Adds a parameter through AddTextParam. Like the other private handlers, it cannot be
        /// overridden.
        /// </summary>
        private JsInstance AddTextParam2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();


            return DbParamConstructor.CreateParamObject(Global, paramList.GetParamList().AddTextParam(paramName, value));
        }

        /// <summary>
        /// Replaces the value of a named parameter through SetParamValue and returns the parameter
        /// that call gives back, wrapped for script.
        /// </summary>
        private JsInstance SetParamValue2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();
            Object value = args[1].NativeValue();


            return DbParamConstructor.CreateParamObject(Global, paramList.GetParamList().SetParamValue(paramName, value));
        }

        /// <summary>
        /// Returns the stored value of a named parameter, not a parameter object.
        /// </summary>
        private JsInstance GetParamValue2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();


            // ObjectClass.Wrap turns the native value into a script value, so the script receives
            // a primitive or wrapped object rather than a parameter.
            return Global.ObjectClass.Wrap(paramList.GetParamList().GetParamValue(paramName));
        }

        /// <summary>
        /// Reports whether a parameter with the given name exists, as a script boolean.
        /// </summary>
        private JsInstance HasParam2(JsDictionaryObject thisObject, JsInstance[] args)
        {
            ParamListObject paramList = thisObject as ParamListObject;

            String paramName = args[0].NativeValue().ToString();


            return Global.BooleanClass.CreateBoolean(paramList.GetParamList().HasParam(paramName));
        }

        /// <summary>
        /// Builds an instance with no list passed in. Construct relies on it, and a subclass can
        /// override it to return a derived ParamListObject.
        /// </summary>
        [PreserveBaseOverrides]
        virtual internal ParamListObject CreateEmptyInstance()
        {
            return new ParamListObject(GetPrototype());
        }
        /// <summary>
        /// Script construction ignores all arguments, argument types and the visitor, so `new`
        /// always gives an instance built by CreateEmptyInstance.
        /// </summary>
        override internal JsObject Construct(JsInstance[] args, MemType[] argTypes, IZmScriptVisitor visitor)
        {
            return CreateEmptyInstance();
        }

        /// <summary>
        /// Turns a native parameter list into a script object. It finds the registered constructor
        /// by TypeName so the wrapper gets the same prototype as script-created instances.
        /// </summary>
        internal static ParamListObject Wrap(IGlobal global, TalreViaParamList sqlParamList)
        {
            // GetInstance must return this class's registered instance. If it returns null, or an
            // object of another type, the `as` cast gives null and the CreateWrapper call throws
            // NullReferenceException.
            return (global.GetInstance(TypeName) as SqlParamClass).CreateWrapper(sqlParamList);
        }
        /// <summary>
        /// Wraps an existing list without copying it through this class, so changes made from
        /// script go to the list the caller passed in.
        /// </summary>
        internal ParamListObject CreateWrapper(TalreViaParamList sqlParamList)
        {
            return new ParamListObject(sqlParamList, GetPrototype());
        }


        /// <summary>
        /// Static and not readonly. It is set once by the static initializer, before the
        /// constructor uses it as the function name and before Wrap uses it as the lookup key.
        /// </summary>
        internal static String TypeName = Core2.NativeStrings.bane();
    }
}
