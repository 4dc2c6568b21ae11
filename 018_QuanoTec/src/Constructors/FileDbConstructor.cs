/*
 * Exposes a file-backed database to scripts as a constructor whose prototype carries native
 * functions. The constructor creates a locked prototype object, and Initialize later fills it with
 * the functions, each with a MemberNote that carries its documentation text. When a script calls
 * one of them, the function resolves its this-value to a FileDbObject, passes string, hash or
 * wrapper arguments to its FileDb, and wraps the result back into a script value. Script objects
 * come from Construct (with no database attached) or from CreateFor/CreateObject (with a given
 * BaseFileDb).
 */
using Bindings;
using App.Caching;
using App.Wrappers;
using System.Collections.Generic;
using DallaRen.Native;
using DallaRen.Expressions;
using System;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Constructors
{
    internal class FileDbConstructor : JsConstructor
    {
        /// <summary>
        /// Builds the class documentation entry, using ClassName for both name and type and marking
        /// it as a database-package type.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote note = new ClassNote { Name = ClassName, Type = ClassName };
            note.SetTypePackageDb();
            note.Note = Core2.ResourceKeys.bxqd();
            return note;
        }
        internal FileDbConstructor(IGlobal global) : base(global)
        {
            SetFunctionName(ClassName);
            // The prototype is read-only, non-enumerable and non-deletable, so scripts cannot
            // replace it. Initialize relies on it already existing when it calls GetPrototype.
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }
        internal override void Initialize(IGlobal _global)
        {
            // Every function is registered with DontEnum so it does not show up when script code
            // enumerates the object. Each ParameterNote list follows the order in which the
            // matching handler reads args.
            JsObject functionPrototype = GetPrototype();
            functionPrototype.DefineNamedProperty(Core2.ResourceKeys.bxqe(), _global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetAllDataBaseNames),
             new MemberNote { Type = Core2.ResourceKeys.aqhd(),
                 Note = Core2.ResourceKeys.bxqf(),
                 Parameters = new List<ParameterNote>(), 
                 ReturnNote =Core2.ResourceKeys.bxqg()
             }, PropertyAttributes.DontEnum);
            // The single parameter note describes args[0], which DropDataBase converts to a string
            // database name.
            functionPrototype.DefineNamedProperty(Core2.ResourceKeys.bxqh(), _global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(DropDataBase),
                new MemberNote {Type=Core2.ResourceKeys.ahxr(),
                    Note =Core2.ResourceKeys.bxqi(),
                     Parameters = new List<ParameterNote> 
                    {
                        new ParameterNote {Name=Core2.ResourceKeys.bogp(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bxqj() }
                    } }, 
                    PropertyAttributes.DontEnum);
            functionPrototype.DefineNamedProperty(Core2.ResourceKeys.bxqk(), _global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetOrCreateDataBase), new MemberNote
            {
                Type = Core2.ResourceKeys.bxql(),
                Note =Core2.ResourceKeys.bxqm(),
                Parameters = new List<ParameterNote> {
                        new ParameterNote {Name=Core2.ResourceKeys.bogp(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bxqj() }
                    },
                ReturnNote =Core2.ResourceKeys.bxqn()
            }, PropertyAttributes.DontEnum);
            // The two parameter notes match args[0], a database wrapper, and args[1], a collection
            // name, as read by GetOrCreateCollection.
            functionPrototype.DefineNamedProperty(Core2.ResourceKeys.bxqo(), _global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetOrCreateCollection), new MemberNote
            {
                Type = Core2.ResourceKeys.bxqp(),
                Note =Core2.ResourceKeys.bxqq(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote{Name=Core2.ResourceKeys.bxqr(),Type=Core2.ResourceKeys.bxql(),Note=Core2.ResourceKeys.bxqs() },
                    new ParameterNote{Name=Core2.ResourceKeys.bxqt(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bxqu() },
                },
                ReturnNote =Core2.ResourceKeys.amex()
            }, PropertyAttributes.DontEnum);
            functionPrototype.DefineNamedProperty(Core2.ResourceKeys.bxqv(), _global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(DropCollection),
                new MemberNote
                {
                    Type = Core2.ResourceKeys.ahxr(),
                    Note =Core2.ResourceKeys.bxqw(),
                    Parameters = new List<ParameterNote>
                    {
                        new ParameterNote{Name=Core2.ResourceKeys.bxqr(),Type=Core2.ResourceKeys.bxql(),Note=Core2.ResourceKeys.bxqs() },
                        new ParameterNote{Name=Core2.ResourceKeys.bxqt(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bxqu() },
                    },
                    ReturnNote =Core2.ResourceKeys.ahpr()
                }
                , PropertyAttributes.DontEnum);
            // This note, like those for UpdateByStringEqual and DeleteByStringEqual, has no
            // ReturnNote; those handlers return the constructor itself.
            functionPrototype.DefineNamedProperty(Core2.ResourceKeys.bxqx(), _global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(InsertOne), new MemberNote
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note =Core2.ResourceKeys.bxqy(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote{Name=Core2.ResourceKeys.bxqz(),Type=Core2.ResourceKeys.bxqp(),Note =Core2.ResourceKeys.bxqs()},
                    new ParameterNote{Name=Core2.ResourceKeys.ajay(),Type=Core2.ResourceKeys.ajbc(),Note=Core2.ResourceKeys.bxra() },
                },
            },
                PropertyAttributes.DontEnum
            );
            // The four parameter notes match args[0] to args[3] in UpdateByStringEqual: collection
            // wrapper, key, value and the hash of fields to set.
            functionPrototype.DefineNamedProperty(Core2.ResourceKeys.bxrb(), _global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(UpdateByStringEqual),
                new MemberNote
                {
                    Type = Core2.ResourceKeys.ahxr(),
                    Note =Core2.ResourceKeys.bxrc(),
                    Parameters = new List<ParameterNote>
                    {
                        new ParameterNote{Name=Core2.ResourceKeys.bxqz(),Type=Core2.ResourceKeys.bxqp(),Note=Core2.ResourceKeys.bxqs() },
                        new ParameterNote{Name=Core2.ResourceKeys.aknj(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bkvr() },
                        new ParameterNote{Name=Core2.ResourceKeys.akni(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.awpn() },
                        new ParameterNote{Name=Core2.ResourceKeys.aijj(),Type=Core2.ResourceKeys.ajbc(),Note=Core2.ResourceKeys.bxrd() },
                    },
                }
                , PropertyAttributes.DontEnum);
            functionPrototype.DefineNamedProperty(Core2.ResourceKeys.bxre(), _global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(FindByStringEqual),
                new MemberNote
                {
                    Type = Core2.ResourceKeys.ajaw(),
                    Note =Core2.ResourceKeys.bxrf(),
                    Parameters = new List<ParameterNote>
                    {
                        new ParameterNote{Name=Core2.ResourceKeys.bxqz(),Type=Core2.ResourceKeys.bxqp(),Note=Core2.ResourceKeys.bxqs() },
                        new ParameterNote{Name=Core2.ResourceKeys.aknj(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bkvr() },
                        new ParameterNote{Name=Core2.ResourceKeys.akni(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.awpn() },
                    },
                    ReturnNote =Core2.ResourceKeys.bxrg()
                }, PropertyAttributes.DontEnum);
            functionPrototype.DefineNamedProperty(Core2.ResourceKeys.bxrh(), _global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(DeleteByStringEqual),
                new MemberNote
                {
                    Type = Core2.ResourceKeys.ahxr(),
                    Note =Core2.ResourceKeys.bxri(),
                    Parameters = new List<ParameterNote>
                    {
                        new ParameterNote{Name=Core2.ResourceKeys.bxqz(),Type=Core2.ResourceKeys.bxqp(),Note=Core2.ResourceKeys.bxqs() },
                        new ParameterNote{Name=Core2.ResourceKeys.aknj(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.bkvr() },
                        new ParameterNote{Name=Core2.ResourceKeys.akni(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.awpn() },
                    },
                }
                , PropertyAttributes.DontEnum);
        }
        /// <summary>
        /// A FileDbObject is returned as is. Otherwise the object is treated as a ClassObject and
        /// its fallback object is used. Any other type gives null from the as-cast, so the
        /// GetFallbackObject call then throws a NullReferenceException.
        /// </summary>
        FileDbObject ResolveFileDbObject(JsDictionaryObject _object)
        {
            return _object as FileDbObject ?? (_object as ClassObject).GetFallbackObject() as FileDbObject;
            
        }
        internal FileDbObject CreateEmptyObject()
        {
            // Creates a script object with no BaseFileDb attached. Construct uses it for instances
            // created from script.
            return new FileDbObject(GetPrototype());
        }
        internal FileDbObject CreateObject(BaseFileDb db)
        {
            // Wraps an existing database so script code can reach it through this class's
            // prototype.
            return new FileDbObject(db, GetPrototype());
        }
        /// <summary>
        /// The constructor arguments in jsObjects are ignored. Only the visitor and memory types
        /// are copied onto the new, empty object.
        /// </summary>
        internal override JsObject Construct(JsInstance[] jsObjects, MemType[] memTypes, IZmScriptVisitor visitor)
        {
            FileDbObject rs = CreateEmptyObject();
            rs.Visitor = visitor;
            rs.SetMemTypes(memTypes);
            return rs;
        }

        /// <summary>
        /// Finds the FileDbConstructor registered under ClassName in the global object. If no
        /// instance, or one of another type, is registered there, the as-cast yields null and the
        /// call throws.
        /// </summary>
        internal static FileDbObject CreateFor(IGlobal global, BaseFileDb db)
        {
            return (global.GetInstance(ClassName) as FileDbConstructor).CreateObject(db);
        }
        /// <summary>
        /// Used in three places: the documentation note, the script function name, and the lookup
        /// key in CreateFor. All three therefore stay consistent.
        /// </summary>
        internal static string ClassName = Core2.ResourceKeys.bkml();
        /// <summary>
        /// Unlike the other handlers, this one casts the this-value directly instead of calling
        /// ResolveFileDbObject, so a ClassObject wrapper is not unwrapped here.
        /// </summary>
        JsInstance GetAllDataBaseNames(JsDictionaryObject _thisPointer, JsInstance[] args)
        {
           ZmStringList rs = (_thisPointer as FileDbObject).FileDb.GetAllDataBaseNames();
            return StringListClass.WrapListIn(Global , rs );
        }
        /// <summary>
        /// The name in args[0] is converted to a string. The handler returns the constructor object
        /// itself, not the database object.
        /// </summary>
        JsInstance DropDataBase(JsDictionaryObject _thisPointer, JsInstance[] args)
        {
            FileDbObject _dbLibrary = ResolveFileDbObject(_thisPointer);
            _dbLibrary.FileDb.DropDataBase(args[0].ToStringValue());
            return this;
        }

        /// <summary>
        /// The database returned by FileDb is wrapped by FileDbDataBaseConstructor, so script code
        /// receives an object it can later pass as args[0] to GetOrCreateCollection or
        /// DropCollection.
        /// </summary>
        JsInstance GetOrCreateDataBase(JsDictionaryObject _thisPointer, JsInstance[] args)
        {
            FileDbObject _dbLibrary = ResolveFileDbObject(_thisPointer);

            FileDbDataBase _database=_dbLibrary.FileDb.GetOrCreateDataBase(args[0].ToStringValue());
            return FileDbDataBaseConstructor.CreateDataBase(Global, _database);
        }
        /// <summary>
        /// args[0] must be a FileDbDataBaseObject, such as one returned by GetOrCreateDataBase. Any
        /// other value becomes null, and Controller.GetDataBase then throws.
        /// </summary>
        JsInstance GetOrCreateCollection(JsDictionaryObject _thisPointer, JsInstance[] args)
        {
            FileDbObject _dbLibrary = ResolveFileDbObject(_thisPointer);
            FileDbDataBaseObject Controller = args[0] as FileDbDataBaseObject;
            String tableName = args[1].ToStringValue();
            FileDbCollection _table = _dbLibrary.FileDb.GetOrCreateCollection(Controller.GetDataBase(), tableName);
            return FileDbCollectionConstructor.CreateCollection(Global, _table);
        }
        /// <summary>
        /// Reads the same arguments as GetOrCreateCollection, a database wrapper and a collection
        /// name, and returns the constructor itself.
        /// </summary>
        JsInstance DropCollection(JsDictionaryObject _thisPointer, JsInstance[] args)
        {
            FileDbObject _dbLibrary = ResolveFileDbObject(_thisPointer);
            FileDbDataBaseObject Controller = args[0] as FileDbDataBaseObject;
            String tableName = args[1].ToStringValue();
            _dbLibrary.FileDb.DropCollection(Controller.GetDataBase(), tableName);
            return this;
        }

        /// <summary>
        /// args[0] must be a collection wrapper from GetOrCreateCollection, and args[1] a
        /// HashObject whose underlying hash is stored as one record.
        /// </summary>
        JsInstance InsertOne(JsDictionaryObject _thisPointer, JsInstance[] args)
        {
            FileDbObject _dbLibrary = ResolveFileDbObject(_thisPointer);
            FileDbCollectionObject Table = args[0] as FileDbCollectionObject;
            HashObject DataToInsert = args[1] as HashObject;
            _dbLibrary.FileDb.InsertOne(Table.GetCollection(), DataToInsert.GetHash());
            return this;
        }
        /// <summary>
        /// Records whose field named by args[1] equals the string in args[2] receive the fields in
        /// the args[3] hash. Both key and value are converted to strings before the comparison.
        /// </summary>
        JsInstance UpdateByStringEqual(JsDictionaryObject _thisPointer, JsInstance[] args)
        {
            FileDbObject _dbLibrary = ResolveFileDbObject(_thisPointer);
            FileDbCollectionObject Table = args[0] as FileDbCollectionObject;
            String Key = args[1].ToStringValue();
            String value = args[2].ToStringValue();
            HashObject DataToSet = args[3] as HashObject;
            _dbLibrary.FileDb.UpdateByStringEqual(Table.GetCollection(), Key, value, DataToSet.GetHash());
            return this;
        }
        /// <summary>
        /// Uses the same string-equality match as UpdateByStringEqual. The matching records come
        /// back as a ZmHashList, which is wrapped as a script hash list.
        /// </summary>
        JsInstance FindByStringEqual(JsDictionaryObject _thisPointer, JsInstance[] args)
        {
            FileDbObject _dbLibrary = ResolveFileDbObject(_thisPointer);
            FileDbCollectionObject Table = args[0] as FileDbCollectionObject;
            String Key = args[1].ToStringValue();
            String value = args[2].ToStringValue();
            ZmHashList list = _dbLibrary.FileDb.FindByStringEqual(Table.GetCollection(), Key, value);
            return HashListClass.WrapListIn(Global, list);
        }
        /// <summary>
        /// Removes the records matched by the same key/value string test used by FindByStringEqual,
        /// then returns the constructor itself.
        /// </summary>
        JsInstance DeleteByStringEqual(JsDictionaryObject _thisPointer, JsInstance[] args)
        {
            FileDbObject _dbLibrary = ResolveFileDbObject(_thisPointer);
            FileDbCollectionObject Table = args[0] as FileDbCollectionObject;
            String Key = args[1].ToStringValue();
            String value = args[2].ToStringValue();
            _dbLibrary.FileDb.DeleteByStringEqual(Table.GetCollection(), Key, value);
            return this;
        }
    }
}
