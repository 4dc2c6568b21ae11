/*
 * Registers the script-facing cache type: a constructor whose prototype exposes native functions
 * that read, write and remove string, integer, hash and hash-list entries in the BaseCache held by
 * a CacheObject. Construct makes a CacheObject with its own new BaseCache and records the
 * constructing visitor and member types, while the static Wrap adopts an existing BaseCache. Each
 * native function converts its script arguments by position, calls the matching BaseCache method,
 * and wraps any result back into a script value through the global classes. The timed setters, the
 * hash and hash-list setters and RemoveCache resolve their receiver through ResolveCacheObject;
 * the getters and the plain string and integer setters cast it directly.
 */
using System;
using System.Collections.Generic;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.framework;
using Bindings;
using Constructors;
using Annotations;
using App.Localization;
using App.Literals;
using Core2;
using App.Caching;
using Containers;
namespace Constructors
{
    internal class CacheConstructor : JsConstructor
    {
        /// <summary>
        /// Wrap looks up the global instance by this name, and the constructor sets its function
        /// name from the same resource key.
        /// </summary>
        static internal string ClassName = ResourceKeys.bkmt();

        internal override ClassNote GetClassNote()
        {
            // Name and Type both take ClassName, the type package is set through
            // SetTypePackageFramework, and Note holds the description text.
            ClassNote note = new ClassNote() { Name = ClassName, Type = ClassName };
            note.SetTypePackageFramework();
            note.Note = ResourceKeys.bxnd();
            return note;
        }

        internal CacheConstructor(IGlobal gl) : base(gl)
        {
            SetFunctionName(ResourceKeys.bkmt());
            // The prototype is read-only, non-enumerable and undeletable, so every CacheObject
            // built by CreateCacheObject or WrapCache shares the functions that Initialize
            // installs on it.
            DefineProperty(JsFunction.PrototypeKey, gl.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal gl)
        {
            // Every function is registered DontEnum, with a MemberNote giving its return type,
            // description and parameters; the parameter order in each note matches the ps indices
            // its native method reads, so notes and methods must change together.
            JsObject prototype = GetPrototype();
            prototype.DefineNamedProperty(ResourceKeys.bxne(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetCacheString), new MemberNote
            {
                Type = ResourceKeys.aipx(),
                Note = ResourceKeys.bxnf(),
                Parameters = new List<ParameterNote>{
                    new ParameterNote{
                        // All functions below use this same resource key for their first parameter
                        // name, the cache key read from ps[0].
                        Name = ResourceKeys.bxng(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bkvr()
                    }
                },
                ReturnNote = ResourceKeys.bxnh()
            }, PropertyAttributes.DontEnum);
            // The plain string setter takes a key and a value and declares a ReturnNote; the timed
            // variants below declare none.
            prototype.DefineNamedProperty(ResourceKeys.bxni(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetCacheString), new MemberNote
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.bxnj(),
                Parameters = new List<ParameterNote>{
                    new ParameterNote{
                        Name = ResourceKeys.bxng(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bkvr()
                    }, new ParameterNote{
                        Name = ResourceKeys.bxnk(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.ammv()
                    }
                },
                ReturnNote = ResourceKeys.ahpr()
            }, PropertyAttributes.DontEnum);
            // Timed string setter: its third parameter is an integer that is passed unchanged as
            // the time argument.
            prototype.DefineNamedProperty(ResourceKeys.bxnl(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetCacheStringSeconds), new MemberNote
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.bxnm(),
                Parameters = new List<ParameterNote>{
                    new ParameterNote{
                        Name = ResourceKeys.bxng(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bxnn()
                    }, new ParameterNote{
                        Name = ResourceKeys.bxnk(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bxno()
                    }, new ParameterNote{
                        Name = ResourceKeys.bxnp(),
                        Type = ResourceKeys.ajad(),
                        Note = ResourceKeys.bxnq()
                    }
                }
            }, PropertyAttributes.DontEnum);
            // The hash getter's result comes back as a HashScriptClass wrapper around the stored
            // hash.
            prototype.DefineNamedProperty(ResourceKeys.bxnr(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetCacheHash), new MemberNote
            {
                Type = ResourceKeys.ajbc(),
                Note = ResourceKeys.bxns(),
                Parameters = new List<ParameterNote>{
                    new ParameterNote{
                        Name = ResourceKeys.bxng(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bkvr()
                    }
                },
                ReturnNote = ResourceKeys.bxnt()
            }, PropertyAttributes.DontEnum);
            // Timed hash setter: the value parameter uses the hash type, and the third is the
            // integer time.
            prototype.DefineNamedProperty(ResourceKeys.bxnu(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetCacheHashSeconds), new MemberNote
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.bxnv(),
                Parameters = new List<ParameterNote>{
                    new ParameterNote{
                        Name = ResourceKeys.bxng(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bxnn()
                    }, new ParameterNote{
                        Name = ResourceKeys.ajay(),
                        Type = ResourceKeys.ajbc(),
                        Note = ResourceKeys.bxno()
                    }, new ParameterNote{
                        Name = ResourceKeys.bxnp(),
                        Type = ResourceKeys.ajad(),
                        Note = ResourceKeys.bxnq()
                    }
                }
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bxnw(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetCacheHash), new MemberNote
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.bxnx(),
                Parameters = new List<ParameterNote>{
                    new ParameterNote{
                        Name = ResourceKeys.bxng(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bxnn()
                    }, new ParameterNote{
                        Name = ResourceKeys.ajay(),
                        Type = ResourceKeys.ajbc(),
                        Note = ResourceKeys.bxno()
                    }
                }
            }, PropertyAttributes.DontEnum);
            // Integer getter and setter pair, followed by the timed integer setter with the same
            // three-parameter shape as the other timed setters.
            prototype.DefineNamedProperty(ResourceKeys.bnkk(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetCacheInt), new MemberNote
            {
                Type = ResourceKeys.ajad(),
                Note = ResourceKeys.bxny(),
                Parameters = new List<ParameterNote>{
                    new ParameterNote{
                        Name = ResourceKeys.bxng(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bkvr()
                    }
                },
                ReturnNote = ResourceKeys.bxnz()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bxoa(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetCacheInt), new MemberNote
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.bxob(),
                Parameters = new List<ParameterNote>{
                    new ParameterNote{
                        Name = ResourceKeys.bxng(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bkvr()
                    }, new ParameterNote{
                        Name = ResourceKeys.bxnk(),
                        Type = ResourceKeys.ajad(),
                        Note = ResourceKeys.ammw()
                    }
                },
                ReturnNote = ResourceKeys.ahpr()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bnjx(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetCacheIntSeconds), new MemberNote
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.bxoc(),
                Parameters = new List<ParameterNote>{
                    new ParameterNote{
                        Name = ResourceKeys.bxng(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bxnn()
                    }, new ParameterNote{
                        Name = ResourceKeys.bxnk(),
                        Type = ResourceKeys.ajad(),
                        Note = ResourceKeys.bxno()
                    }, new ParameterNote{
                        Name = ResourceKeys.bxnp(),
                        Type = ResourceKeys.ajad(),
                        Note = ResourceKeys.bxnq()
                    }
                }
            }, PropertyAttributes.DontEnum);
            // The hash-list functions mirror the hash group but use the hash-list type for the
            // value parameter.
            prototype.DefineNamedProperty(ResourceKeys.bxod(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetCacheHashList), new MemberNote
            {
                Type = ResourceKeys.ajaw(),
                Note = ResourceKeys.bxoe(),
                Parameters = new List<ParameterNote>{
                    new ParameterNote{
                        Name = ResourceKeys.bxng(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bkvr()
                    }
                },
                ReturnNote = ResourceKeys.bxof()
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bxog(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetCacheHashListSeconds), new MemberNote
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.bxnv(),
                Parameters = new List<ParameterNote>{
                    new ParameterNote{
                        Name = ResourceKeys.bxng(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bxnn()
                    }, new ParameterNote{
                        Name = ResourceKeys.ajay(),
                        Type = ResourceKeys.ajaw(),
                        Note = ResourceKeys.bxno()
                    }, new ParameterNote{
                        Name = ResourceKeys.bxnp(),
                        Type = ResourceKeys.ajad(),
                        Note = ResourceKeys.bxnq()
                    }
                }
            }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bxoh(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetCacheHashList), new MemberNote
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.bxnx(),
                Parameters = new List<ParameterNote>{
                    new ParameterNote{
                        Name = ResourceKeys.bxng(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bxnn()
                    }, new ParameterNote{
                        Name = ResourceKeys.ajay(),
                        Type = ResourceKeys.ajaw(),
                        Note = ResourceKeys.bxno()
                    }
                }
            }, PropertyAttributes.DontEnum);
            // RemoveCache is the only note here that also sets TypePackage.
            prototype.DefineNamedProperty(ResourceKeys.bncz(), gl.FunctionClass.CreateNativeFunction<JsDictionaryObject>(RemoveCache), new MemberNote
            {
                Type = ResourceKeys.ahxr(),
                TypePackage = ResourceKeys.ajct(),
                Note = ResourceKeys.bxoi(),
                Parameters = new List<ParameterNote>{
                    new ParameterNote{
                        Name = ResourceKeys.bxng(),
                        Type = ResourceKeys.aipx(),
                        Note = ResourceKeys.bxnn()
                    }
                },
                ReturnNote = ResourceKeys.ahpr()
            }, PropertyAttributes.DontEnum);
        }



        /// <summary>
        /// Returns thisobj itself when it is a CacheObject; otherwise it treats thisobj as a
        /// ClassObject and takes its fallback object. A receiver that is neither makes the cast
        /// null and this call throws. A ClassObject whose fallback is not a CacheObject yields
        /// null, and the caller then throws when it calls GetCache.
        /// </summary>
        private CacheObject ResolveCacheObject(JsDictionaryObject thisobj)
        {
            CacheObject baseCacheObj = thisobj as CacheObject;
            if (baseCacheObj == null)
            {
                baseCacheObj = (thisobj as ClassObject).GetFallbackObject() as CacheObject;
            }
            return baseCacheObj;
        }

        internal CacheObject CreateCacheObject()
        {
            return new CacheObject(GetPrototype());
        }

        internal CacheObject WrapCache(BaseCache baseCache)
        {
            return new CacheObject(baseCache, GetPrototype());
        }

        /// <summary>
        /// Script-side construction gives the object a fresh BaseCache and stores the visitor and
        /// the member types ts; the arguments js are not read.
        /// </summary>
        internal override JsObject Construct(DallaRen.Native.JsInstance[] js, DallaRen.Expressions.MemType[] ts, DallaRen.Expressions.IZmScriptVisitor gl)
        {
            CacheObject baseCacheObj = CreateCacheObject();
            baseCacheObj.SetVisitor(gl);
            baseCacheObj.SetMemTypes(ts);
            return baseCacheObj;
        }

        /// <summary>
        /// Throws if the global instance named ClassName is missing or is not a CacheConstructor,
        /// because the as-cast then yields null.
        /// </summary>
        internal static CacheObject Wrap(IGlobal gl, BaseCache baseCache)
        {
            return (gl.GetInstance(ClassName) as CacheConstructor).WrapCache(baseCache);
        }

        private JsInstance GetCacheString(JsDictionaryObject thisobj, JsInstance[] ps)
        {
            // The receiver must itself be a CacheObject, since this direct cast has no ClassObject
            // fallback; any other receiver throws at GetCache.
            CacheObject baseCacheObj = thisobj as CacheObject;
            string key = ps[0].ToStringValue();
            // The key is the first argument's string value, and the stored string is wrapped as a
            // script string.
            return Global.StringClass.CreateString(baseCacheObj.GetCache().GetCacheString(key));
        }

        private JsInstance SetCacheString(JsDictionaryObject thisobj, JsInstance[] ps)
        {
            CacheObject baseCacheObj = thisobj as CacheObject;
            string key = ps[0].ToStringValue();
            string data = ps[1].ToStringValue();
            baseCacheObj.GetCache().SetCacheString(key, data);
            // Returns this constructor, not the receiver object; all the other setters and
            // RemoveCache do the same.
            return this;
        }

        private JsInstance SetCacheStringSeconds(JsDictionaryObject thisobj, JsInstance[] ps)
        {
            CacheObject baseCacheObj = ResolveCacheObject(thisobj);
            string key = ps[0].ToStringValue();
            string data = ps[1].ToStringValue();
            // ToInt32 converts the third argument, and its value goes unchanged to
            // SetCacheStringSeconds.
            int time = ps[2].ToInt32();
            baseCacheObj.GetCache().SetCacheStringSeconds(key, data, time);
            return this;
        }

        private JsInstance GetCacheHash(JsDictionaryObject thisobj, JsInstance[] ps)
        {
            CacheObject baseCacheObj = thisobj as CacheObject;
            string key = ps[0].ToStringValue();
            // HashScriptClass.WrapHash turns the hash read from BaseCache into a script hash
            // object.
            return App.Caching.HashScriptClass.WrapHash(Global, baseCacheObj.GetCache().GetCacheHash(key));
        }

        private JsInstance SetCacheHashSeconds(JsDictionaryObject thisobj, JsInstance[] ps)
        {
            CacheObject baseCacheObj = ResolveCacheObject(thisobj);
            string key = ps[0].ToStringValue();
            // A second argument that is not a HashObject leaves data null, and data.GetHash() then
            // throws.
            HashObject data = ps[1] as HashObject;
            int time = ps[2].ToInt32();
            baseCacheObj.GetCache().SetCacheHashSeconds(key, data.GetHash(), time);
            return this;
        }


        private JsInstance SetCacheHash(JsDictionaryObject thisobj, JsInstance[] ps)
        {
            CacheObject baseCacheObj = ResolveCacheObject(thisobj);
            string key = ps[0].ToStringValue();
            HashObject data = ps[1] as HashObject;
            // Same as the timed hash setter, without a time argument.
            baseCacheObj.GetCache().SetCacheHash(key, data.GetHash());
            return this;
        }

        private JsInstance GetCacheInt(JsDictionaryObject thisobj, JsInstance[] ps)
        {
            CacheObject baseCacheObj = thisobj as CacheObject;
            string key = ps[0].ToStringValue();
            // The stored integer is returned through Global.IntClass.CreateInstance.
            return Global.IntClass.CreateInstance(baseCacheObj.GetCache().GetCacheInt(key));
        }

        private JsInstance SetCacheInt(JsDictionaryObject thisobj, JsInstance[] ps)
        {
            // Direct cast, like SetCacheString: a ClassObject receiver is not resolved to its
            // fallback here.
            CacheObject baseCacheObj = thisobj as CacheObject;
            string key = ps[0].ToStringValue();
            int data = ps[1].ToInt32();
            baseCacheObj.GetCache().SetCacheInt(key, data);
            return this;
        }

        private JsInstance SetCacheIntSeconds(JsDictionaryObject thisobj, JsInstance[] ps)
        {
            CacheObject baseCacheObj = ResolveCacheObject(thisobj);
            string key = ps[0].ToStringValue();
            int data = ps[1].ToInt32();
            int time = ps[2].ToInt32();
            baseCacheObj.GetCache().SetCacheIntSeconds(key, data, time);
            return this;
        }

        private JsInstance GetCacheHashList(JsDictionaryObject thisobj, JsInstance[] ps)
        {
            CacheObject baseCacheObj = thisobj as CacheObject;
            string key = ps[0].ToStringValue();
            // HashListClass.WrapListIn turns the stored list into a script list object.
            return HashListClass.WrapListIn(Global, baseCacheObj.GetCache().GetCacheHashList(key));
        }

        private JsInstance SetCacheHashListSeconds(JsDictionaryObject thisobj, JsInstance[] ps)
        {
            CacheObject baseCacheObj = ResolveCacheObject(thisobj);
            string key = ps[0].ToStringValue();
            // The second argument must be a HashListObject; any other value leaves data null, and
            // HashList() then throws.
            HashListObject data = ps[1] as HashListObject;
            int time = ps[2].ToInt32();
            baseCacheObj.GetCache().SetCacheHashListSeconds(key, data.HashList(), time);
            return this;
        }

        private JsInstance SetCacheHashList(JsDictionaryObject thisobj, JsInstance[] ps)
        {
            CacheObject baseCacheObj = ResolveCacheObject(thisobj);
            string key = ps[0].ToStringValue();
            HashListObject data = ps[1] as HashListObject;
            baseCacheObj.GetCache().SetCacheHashList(key, data.HashList());
            return this;
        }

        private JsInstance RemoveCache(JsDictionaryObject thisobj, JsInstance[] ps)
        {
            CacheObject baseCacheObj = ResolveCacheObject(thisobj);
            string key = ps[0].ToStringValue();
            // Deletes the entry for the key taken from the first argument's string value.
            baseCacheObj.GetCache().RemoveCache(key);
            return this;
        }
    }
}
