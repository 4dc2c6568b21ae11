/*
 * Exposes a script-visible data layer for model classes defined in script. It is a JsConstructor
 * whose prototype carries native functions that read, insert, update and delete rows for a model
 * class. Construct creates a ScriptArray wrapper on the shared prototype and stores the visitor
 * and member types on it. Most handlers get that wrapper back as the fallback object of the
 * ClassObject they are called on, treat member type 0 as the model class, and read its table
 * definition through the class constructor's CollectMetadata. Reads turn each returned ZmHash row
 * into a new model by evaluating a NewExpression and calling the member named by ResourceKeys.ajat
 * with the wrapped row; model writes call the ResourceKeys.ajau member to fill an empty ZmHash,
 * which FillParams and AddParam turn into typed parameter lists. Handlers use either the business
 * database from the wrapper's items or a provider passed in by the caller, and calls on a caller's
 * provider go through its Cur-prefixed methods.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.db;
using QuanoTec.Sys.Formula;

namespace Constructors {
        /// <summary>
        /// 类ORM数据处理层类
        /// </summary>
        internal class DbModelConstructor : JsConstructor {
                /// <summary>
                /// CreateModelObject passes this value to global.GetInstance and casts the result
                /// to DbModelConstructor. The constructor names its function from the same
                /// ResourceKeys.auzr key, and GetClassNote uses this value as both the note's name
                /// and its type.
                /// </summary>
                internal static String ModelTypeName = Core2.ResourceKeys.auzr();
                /// <summary>
                /// Builds the documentation note for this type. The name and type both come from
                /// ModelTypeName, SetTypePackageFramework is applied next, and the note text from
                /// ResourceKeys.bynj is assigned last.
                /// </summary>
                internal override ClassNote GetClassNote() {
                        ClassNote classNote = new ClassNote { Name = ModelTypeName, Type = ModelTypeName };
                        classNote.SetTypePackageFramework();
                        classNote.Note = Core2.ResourceKeys.bynj();
                        return classNote;
                }

                /// <summary>
                /// Names the function, then defines its prototype property as an object that
                /// global.ObjectClass creates with this constructor. ReadOnly, DontEnum and
                /// DontDelete keep scripts from replacing, listing or removing it. Initialize later
                /// calls GetPrototype and attaches every handler to the object it returns.
                /// </summary>
                internal DbModelConstructor(IGlobal global): base(global) {
                        SetFunctionName(Core2.ResourceKeys.auzr());
                        this.DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
                }

                /// <summary>
                /// Attaches the native handlers to the prototype, each under a name from
                /// ResourceKeys and each with DontEnum. A MemberNote only documents a call (return
                /// type, parameter names, types and notes); the handler alone decides how many
                /// arguments it reads and whether it checks their count. SaveRecordList,
                /// SelectByConditions and GetStringValue are each registered under two names with
                /// different notes, so a change to one of those handlers changes both script
                /// functions.
                /// </summary>
                internal override void Initialize(IGlobal global) {
                        // All registrations below go onto this single object. Wrappers built by
                        // Construct, the parameterless UpdateWithValues and CreateWrapper are all
                        // created from GetPrototype(), so they share these functions.
                        var prototype = GetPrototype();
                        // CloneModel gets no MemberNote. Unlike the data handlers, it treats its
                        // receiver as the ScriptArray itself rather than as a ClassObject that has
                        // one as its fallback object.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bykl(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CloneModel), PropertyAttributes.DontEnum);
                        // SelectAllRecords loads one model by primary key. It formats args[0] as a
                        // SQL literal and matches it against the key column. When the value has no
                        // native value, it returns an instance with isInitialized set to false.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bykm(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SelectAllRecords), new MemberNote {
                                Type = Core2.ResourceKeys.ajss(),
                                Note = Core2.ResourceKeys.bykn(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.ajwg(),
                                                        Type = Core2.ResourceKeys.awut(),
                                                        Note = Core2.ResourceKeys.aljg(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bkxa(),
                        }, PropertyAttributes.DontEnum);
                        // SelectAllRecordsProxy forwards its arguments unchanged to
                        // SelectAllRecords, so this name and the previous one behave identically
                        // and differ only in their notes.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkxg(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SelectAllRecordsProxy), new MemberNote {
                                Type = Core2.ResourceKeys.ajss(),
                                Note = Core2.ResourceKeys.bykp(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.ajwg(),
                                                        Type = Core2.ResourceKeys.awut(),
                                                        Note = Core2.ResourceKeys.aljg(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bkxa(),
                        }, PropertyAttributes.DontEnum);
                        // InsertOne reads only args[0], casts it to ClassObject and inserts it
                        // through the business database. When the key column's GetKeyType() is 1,
                        // the generated id is written back into the model.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.aiij(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(InsertOne), new MemberNote {
                                Type = Core2.ResourceKeys.aksv(),
                                Note = Core2.ResourceKeys.bykq(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.apys(),
                                                        Type = Core2.ResourceKeys.ajss(),
                                                        Note = Core2.ResourceKeys.bkxa(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bxgx(),
                        }, PropertyAttributes.DontEnum);
                        // SaveRecordList updates the single model in args[0] through the business
                        // database. Key columns become the condition and the other non-foreign-key
                        // columns become the new values.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.aiji(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SaveRecordList), new MemberNote {
                                Type = Core2.ResourceKeys.aksv(),
                                Note = Core2.ResourceKeys.bykr(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.apys(),
                                                        Type = Core2.ResourceKeys.ajss(),
                                                        Note = Core2.ResourceKeys.bkxa(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bxgx(),
                        }, PropertyAttributes.DontEnum);
                        // The same SaveRecordList handler is registered again here. Although this
                        // note lists three parameters, the handler reads only args[0].
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bles(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SaveRecordList), new MemberNote {
                                Type = Core2.ResourceKeys.aksv(),
                                Note = Core2.ResourceKeys.byks(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.apys(),
                                                        Type = Core2.ResourceKeys.ajss(),
                                                        Note = Core2.ResourceKeys.bkxa(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bykt(),
                                                        Type = Core2.ResourceKeys.aqhd(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.byku(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.awuc(),
                                                        Type = Core2.ResourceKeys.aqon(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bnjp(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bxgx(),
                        }, PropertyAttributes.DontEnum);
                        // NoOperation returns the constructor itself and reads none of its
                        // arguments.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bykw(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(NoOperation), new MemberNote {
                                Type = Core2.ResourceKeys.aksv(),
                                Note = Core2.ResourceKeys.byip(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.apys(),
                                                        Type = Core2.ResourceKeys.ajss(),
                                                        Note = Core2.ResourceKeys.bkxa(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bxgx(),
                        }, PropertyAttributes.DontEnum);
                        // SaveLinkedRecords formats args[0] as a key literal and deletes the rows
                        // whose key column equals it, using the business database. It returns a
                        // script boolean that is true when the provider reports at least one
                        // deleted row.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bykx(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SaveLinkedRecords), new MemberNote {
                                Type = Core2.ResourceKeys.aksv(),
                                Note = Core2.ResourceKeys.byir(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.ajwg(),
                                                        Type = Core2.ResourceKeys.awut(),
                                                        Note = Core2.ResourceKeys.aljg(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bxgx(),
                        }, PropertyAttributes.DontEnum);
                        // SelectPagedList throws unless it gets exactly four arguments. It writes
                        // its output into the ScriptHost passed first (pager with record count,
                        // models, sorters) and returns the constructor rather than the data.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.aqfp(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SelectPagedList), new MemberNote {
                                Type = Core2.ResourceKeys.blrd(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.byky(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkor(),
                                                        Type = Core2.ResourceKeys.bank(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.amnd(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bepk(),
                                                        Type = Core2.ResourceKeys.banq(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bkzb(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkpp(),
                                                        Type = Core2.ResourceKeys.bann(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bkza(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bykz(),
                        }, PropertyAttributes.DontEnum);
                        // SelectPagedWithCount works like SelectPagedList but takes a fifth
                        // argument: a HashObject of search values. When that hash is not empty,
                        // the search query replaces the plain page query.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkyx(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SelectPagedWithCount), new MemberNote {
                                Type = Core2.ResourceKeys.ahxr(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.byla(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bbnl(),
                                                        Type = Core2.ResourceKeys.blrd(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bykz(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkor(),
                                                        Type = Core2.ResourceKeys.bank(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.amnd(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bepk(),
                                                        Type = Core2.ResourceKeys.banq(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bkzb(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkpp(),
                                                        Type = Core2.ResourceKeys.bann(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bylb(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkzc(),
                                                        Type = Core2.ResourceKeys.ajbc(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bylc(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.ahpr(),
                        }, PropertyAttributes.DontEnum);
                        // SelectByKeyProxy forwards to CountRecordsCore. Both names therefore
                        // select, through the business database, the models whose named column
                        // equals the formatted value.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkxt(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SelectByKeyProxy), new MemberNote {
                                Type = Core2.ResourceKeys.byit(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.byiu(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        // This column name is later mapped to its database
                                                        // name by db.ToDbName inside SelectByKey.
                                                        Name = Core2.ResourceKeys.bkzg(),
                                                        Type = Core2.ResourceKeys.aipx(),
                                                        Note = Core2.ResourceKeys.avje(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.akni(),
                                                        Type = Core2.ResourceKeys.awut(),
                                                        Note = Core2.ResourceKeys.byiv(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.byiw(),
                        }, PropertyAttributes.DontEnum);
                        // CountRecordsCore ends in SelectByKey with curNoLock false, so it returns
                        // a model list filtered by one column, exactly like the previous
                        // registration.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.byle(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CountRecordsCore), new MemberNote {
                                Type = Core2.ResourceKeys.byit(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.bylf(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkzg(),
                                                        Type = Core2.ResourceKeys.aipx(),
                                                        Note = Core2.ResourceKeys.avje(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.akni(),
                                                        Type = Core2.ResourceKeys.awut(),
                                                        Note = Core2.ResourceKeys.byiv(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkxj(),
                                                        Type = Core2.ResourceKeys.byld(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.byiv(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.byiw(),
                        }, PropertyAttributes.DontEnum);
                        // SelectAll takes no parameters. It returns every row of the model's table
                        // as models, in a list that carries the wrapper's visitor and member
                        // types.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bpxd(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SelectAll), new MemberNote {
                                Type = Core2.ResourceKeys.byit(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.byiy(),
                                Parameters = new(){},
                                ReturnNote = Core2.ResourceKeys.byiw(),
                        }, PropertyAttributes.DontEnum);
                        // MergeTableUpdate takes exactly three arguments. It serialises the first
                        // two model lists to hash lists and passes them, with the column parameter
                        // lists, to the provider's MergeTableUpdate.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bylg(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(MergeTableUpdate), new MemberNote {
                                Type = Core2.ResourceKeys.ahxr(),
                                Note = Core2.ResourceKeys.byja(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.byjb(),
                                                        Type = Core2.ResourceKeys.byit(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.byjc(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.byjd(),
                                                        Type = Core2.ResourceKeys.byit(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.byje(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.awuc(),
                                                        Type = Core2.ResourceKeys.aqon(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bnjp(),
                                                },
                                        },
                        }, PropertyAttributes.DontEnum);
                        // JoinTables takes exactly five ListInstance arguments and only moves
                        // items between them by comparing key values in memory. No statement is
                        // sent to a provider.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkxx(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(JoinTables), new MemberNote {
                                Type = Core2.ResourceKeys.ahxr(),
                                Note = Core2.ResourceKeys.bylh(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.byjb(),
                                                        Type = Core2.ResourceKeys.byit(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.byjc(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.byjd(),
                                                        Type = Core2.ResourceKeys.byit(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.byje(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.byli(),
                                                        Type = Core2.ResourceKeys.byit(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bylj(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bylk(),
                                                        Type = Core2.ResourceKeys.byit(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.byll(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkxw(),
                                                        Type = Core2.ResourceKeys.byit(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bylm(),
                                                },
                                        },
                        }, PropertyAttributes.DontEnum);
                        // ApplyEachProvider inserts each model of args[0] through the business
                        // database. The ReturnMsgObject in args[1] is read once per item.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkyb(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyEachProvider), new MemberNote {
                                Type = Core2.ResourceKeys.aksv(),
                                Note = Core2.ResourceKeys.byln(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.apys(),
                                                        Type = Core2.ResourceKeys.byit(),
                                                        Note = Core2.ResourceKeys.bkwu(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.awuc(),
                                                        Type = Core2.ResourceKeys.aqon(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bnjp(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bxgx(),
                        }, PropertyAttributes.DontEnum);
                        // UpdateList updates each model of args[0] through the business database,
                        // matching on key columns.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkyc(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(UpdateList), new MemberNote {
                                Type = Core2.ResourceKeys.aksv(),
                                Note = Core2.ResourceKeys.bylo(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.apys(),
                                                        Type = Core2.ResourceKeys.byit(),
                                                        Note = Core2.ResourceKeys.bkwu(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.awuc(),
                                                        Type = Core2.ResourceKeys.aqon(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bnjp(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bxgx(),
                        }, PropertyAttributes.DontEnum);
                        // DeleteLinkedRecords deletes, through the business database, the row of
                        // each model in args[0], matching on that model's key value.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkyd(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(DeleteLinkedRecords), new MemberNote {
                                Type = Core2.ResourceKeys.aksv(),
                                Note = Core2.ResourceKeys.bylp(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.apys(),
                                                        Type = Core2.ResourceKeys.byit(),
                                                        Note = Core2.ResourceKeys.bkwu(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.awuc(),
                                                        Type = Core2.ResourceKeys.aqon(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bnjp(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bxgx(),
                        }, PropertyAttributes.DontEnum);
                        // DeleteWhereKey deletes rows whose named column (args[0], mapped by
                        // db.ToDbName) equals args[1] formatted by FormatSqlValue. It returns the
                        // constructor, not a count.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bylq(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(DeleteWhereKey), new MemberNote {
                                Type = Core2.ResourceKeys.ahxr(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.byji(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkzg(),
                                                        Type = Core2.ResourceKeys.aipx(),
                                                        Note = Core2.ResourceKeys.avje(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.akni(),
                                                        Type = Core2.ResourceKeys.awut(),
                                                        Note = Core2.ResourceKeys.byiv(),
                                                },
                                        },
                        }, PropertyAttributes.DontEnum);
                        // DeleteByConditions takes exactly one ConditionListObject and returns the
                        // number of deleted rows that DeleteWhere reports, as a script integer.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bylr(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(DeleteByConditions), new MemberNote {
                                Type = Core2.ResourceKeys.ahwb(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.byls(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkzg(),
                                                        Type = Core2.ResourceKeys.bank(),
                                                        Note = Core2.ResourceKeys.bylt(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bylu(),
                        }, PropertyAttributes.DontEnum);
                        // SelectByConditions returns every row that matches the condition list,
                        // with no paging. This registration documents only the conditions.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bylv(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SelectByConditions), new MemberNote {
                                Type = Core2.ResourceKeys.byit(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.bylw(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkor(),
                                                        Type = Core2.ResourceKeys.bank(),
                                                        Note = Core2.ResourceKeys.bylt(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bylx(),
                        }, PropertyAttributes.DontEnum);
                        // This is the same SelectByConditions handler. Here the note adds the
                        // optional sorter that the handler reads from args[1].
                        prototype.DefineNamedProperty(Core2.ResourceKeys.byly(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SelectByConditions), new MemberNote {
                                Type = Core2.ResourceKeys.byit(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.bylz(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkor(),
                                                        Type = Core2.ResourceKeys.bank(),
                                                        Note = Core2.ResourceKeys.bylt(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkxj(),
                                                        Type = Core2.ResourceKeys.banq(),
                                                        Note = Core2.ResourceKeys.byma(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bylx(),
                        }, PropertyAttributes.DontEnum);
                        // SelectTopRecords takes exactly two arguments: a row count and a
                        // condition list. No ordering is passed to the provider.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bymb(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SelectTopRecords), new MemberNote {
                                Type = Core2.ResourceKeys.byit(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.byls(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        // This value is read with ToInt32 and handed to
                                                        // SelectTopHashList unchanged.
                                                        Name = Core2.ResourceKeys.amhl(),
                                                        Type = Core2.ResourceKeys.ahwb(),
                                                        Note = Core2.ResourceKeys.bymc(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkor(),
                                                        Type = Core2.ResourceKeys.bank(),
                                                        Note = Core2.ResourceKeys.bylt(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bylx(),
                        }, PropertyAttributes.DontEnum);
                        // GetStringValue returns one page of models. It reads the page index, the
                        // page size and the conditions from the first three arguments.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bymd(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue), new MemberNote {
                                Type = Core2.ResourceKeys.byit(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.byme(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        // Page index and page size are converted with
                                                        // ToInt32 and passed unchanged to
                                                        // SelectPageNoSizeHashList.
                                                        Name = Core2.ResourceKeys.akmh(),
                                                        Type = Core2.ResourceKeys.ahwb(),
                                                        Note = Core2.ResourceKeys.bxvb(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.auhi(),
                                                        Type = Core2.ResourceKeys.ahwb(),
                                                        Note = Core2.ResourceKeys.bymf(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkor(),
                                                        Type = Core2.ResourceKeys.bank(),
                                                        Note = Core2.ResourceKeys.bylt(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bylx(),
                        }, PropertyAttributes.DontEnum);
                        // This is the same GetStringValue handler. This note adds the fourth,
                        // optional sorter argument.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bymg(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue), new MemberNote {
                                Type = Core2.ResourceKeys.byit(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.bymh(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.akmh(),
                                                        Type = Core2.ResourceKeys.ahwb(),
                                                        Note = Core2.ResourceKeys.bxvb(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.auhi(),
                                                        Type = Core2.ResourceKeys.ahwb(),
                                                        Note = Core2.ResourceKeys.bymf(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkor(),
                                                        Type = Core2.ResourceKeys.bank(),
                                                        Note = Core2.ResourceKeys.bylt(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkxj(),
                                                        Type = Core2.ResourceKeys.banq(),
                                                        Note = Core2.ResourceKeys.byma(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bylx(),
                        }, PropertyAttributes.DontEnum);
                        // UpdateFields takes exactly two arguments: a ParamListObject and a
                        // ConditionListObject. It issues a single provider Update on the model's
                        // table.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bymi(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(UpdateFields), new MemberNote {
                                Type = Core2.ResourceKeys.ahwb(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.byls(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkzg(),
                                                        Type = Core2.ResourceKeys.bank(),
                                                        Note = Core2.ResourceKeys.bylt(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bylu(),
                        }, PropertyAttributes.DontEnum);
                        // SaveOneRecord inserts args[0] through the provider taken from the
                        // ScriptDataAccess in args[1], and writes back a generated id when the key
                        // type is 1.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkyj(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SaveOneRecord), new MemberNote {
                                Type = Core2.ResourceKeys.aksv(),
                                Note = Core2.ResourceKeys.bkyk(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.apys(),
                                                        Type = Core2.ResourceKeys.ajss(),
                                                        Note = Core2.ResourceKeys.bkxa(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkwd(),
                                                        Type = Core2.ResourceKeys.aslr(),
                                                        TypePackage = Core2.ResourceKeys.ajct(),
                                                        Note = Core2.ResourceKeys.bkwf(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.awuc(),
                                                        Type = Core2.ResourceKeys.aqon(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bkwg(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bxgx(),
                        }, PropertyAttributes.DontEnum);
                        // The three-argument UpdateWithValues handler updates args[0] through the
                        // provider from args[1]. It shares its name with the parameterless
                        // overload further down but runs different code.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkxn(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(UpdateWithValues), new MemberNote {
                                Type = Core2.ResourceKeys.aksv(),
                                Note = Core2.ResourceKeys.bymj(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.apys(),
                                                        Type = Core2.ResourceKeys.ajss(),
                                                        Note = Core2.ResourceKeys.bkxa(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkwd(),
                                                        Type = Core2.ResourceKeys.aslr(),
                                                        TypePackage = Core2.ResourceKeys.ajct(),
                                                        Note = Core2.ResourceKeys.bkwf(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.awuc(),
                                                        Type = Core2.ResourceKeys.aqon(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bkwg(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bxgx(),
                        }, PropertyAttributes.DontEnum);
                        // UpdateWithProvider deletes by primary key through the provider from
                        // args[1]. The key value in args[0] is formatted by FormatSqlValue.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkyp(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(UpdateWithProvider), new MemberNote {
                                Type = Core2.ResourceKeys.aksv(),
                                Note = Core2.ResourceKeys.bymk(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.ajwg(),
                                                        Type = Core2.ResourceKeys.awut(),
                                                        Note = Core2.ResourceKeys.aljg(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkwd(),
                                                        Type = Core2.ResourceKeys.aslr(),
                                                        TypePackage = Core2.ResourceKeys.ajct(),
                                                        Note = Core2.ResourceKeys.bkwf(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.awuc(),
                                                        Type = Core2.ResourceKeys.aqon(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bkwg(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bxgx(),
                        }, PropertyAttributes.DontEnum);
                        // SelectWithSorter selects by one column through a caller-supplied
                        // provider. It always passes an empty sorter list.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkzl(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SelectWithSorter), new MemberNote {
                                Type = Core2.ResourceKeys.byit(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.byml(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkzg(),
                                                        Type = Core2.ResourceKeys.aipx(),
                                                        Note = Core2.ResourceKeys.avje(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.akni(),
                                                        Type = Core2.ResourceKeys.awut(),
                                                        Note = Core2.ResourceKeys.byiv(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkwd(),
                                                        Type = Core2.ResourceKeys.aslr(),
                                                        TypePackage = Core2.ResourceKeys.ajct(),
                                                        Note = Core2.ResourceKeys.bkwf(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.awuc(),
                                                        Type = Core2.ResourceKeys.aqon(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bkwg(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.byiw(),
                        }, PropertyAttributes.DontEnum);
                        // SelectSortedWithProvider is SelectWithSorter plus a sorter list in
                        // args[2], which moves the provider and the return message to args[3] and
                        // args[4].
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bymm(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SelectSortedWithProvider), new MemberNote {
                                Type = Core2.ResourceKeys.byit(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.bymn(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkzg(),
                                                        Type = Core2.ResourceKeys.aipx(),
                                                        Note = Core2.ResourceKeys.avje(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.akni(),
                                                        Type = Core2.ResourceKeys.awut(),
                                                        Note = Core2.ResourceKeys.byiv(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkxj(),
                                                        Type = Core2.ResourceKeys.byld(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.byiv(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkwd(),
                                                        Type = Core2.ResourceKeys.aslr(),
                                                        TypePackage = Core2.ResourceKeys.ajct(),
                                                        Note = Core2.ResourceKeys.bkwf(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.awuc(),
                                                        Type = Core2.ResourceKeys.aqon(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bkwg(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.byiw(),
                        }, PropertyAttributes.DontEnum);
                        // ApplyEachCondition inserts each model of args[0] through the provider
                        // from args[1].
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkxy(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyEachCondition), new MemberNote {
                                Type = Core2.ResourceKeys.aksv(),
                                Note = Core2.ResourceKeys.bymo(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.apys(),
                                                        Type = Core2.ResourceKeys.byit(),
                                                        Note = Core2.ResourceKeys.bkwu(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkwd(),
                                                        Type = Core2.ResourceKeys.aslr(),
                                                        TypePackage = Core2.ResourceKeys.ajct(),
                                                        Note = Core2.ResourceKeys.bkwf(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.awuc(),
                                                        Type = Core2.ResourceKeys.aqon(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bnjp(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bxgx(),
                        }, PropertyAttributes.DontEnum);
                        // UpdateListWithProvider updates each model of args[0] through the
                        // provider from args[1], using the provider's CurUpdate.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkxz(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(UpdateListWithProvider), new MemberNote {
                                Type = Core2.ResourceKeys.aksv(),
                                Note = Core2.ResourceKeys.bymp(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.apys(),
                                                        Type = Core2.ResourceKeys.byit(),
                                                        Note = Core2.ResourceKeys.bkwu(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkwd(),
                                                        Type = Core2.ResourceKeys.aslr(),
                                                        TypePackage = Core2.ResourceKeys.ajct(),
                                                        Note = Core2.ResourceKeys.bkwf(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.awuc(),
                                                        Type = Core2.ResourceKeys.aqon(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bnjp(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bxgx(),
                        }, PropertyAttributes.DontEnum);
                        // ApplyMergeUpdates deletes, through the provider from args[1], the row of
                        // each model in args[0], matching on its key value.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkya(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyMergeUpdates), new MemberNote {
                                Type = Core2.ResourceKeys.aksv(),
                                Note = Core2.ResourceKeys.bymq(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.apys(),
                                                        Type = Core2.ResourceKeys.byit(),
                                                        Note = Core2.ResourceKeys.bkwu(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkwd(),
                                                        Type = Core2.ResourceKeys.aslr(),
                                                        TypePackage = Core2.ResourceKeys.ajct(),
                                                        Note = Core2.ResourceKeys.bkwf(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.awuc(),
                                                        Type = Core2.ResourceKeys.aqon(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bnjp(),
                                                },
                                        },
                                ReturnNote = Core2.ResourceKeys.bxgx(),
                        }, PropertyAttributes.DontEnum);
                        // UpdateLinkedRecords deletes rows through the caller's provider whose
                        // named column equals the formatted value. It reads four arguments.
                        prototype.DefineNamedProperty(Core2.ResourceKeys.bkys(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(UpdateLinkedRecords), new MemberNote {
                                Type = Core2.ResourceKeys.ahxr(),
                                TypePackage = Core2.ResourceKeys.ajcs(),
                                Note = Core2.ResourceKeys.bymr(),
                                Parameters = new() {
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkzg(),
                                                        Type = Core2.ResourceKeys.aipx(),
                                                        Note = Core2.ResourceKeys.avje(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.akni(),
                                                        Type = Core2.ResourceKeys.awut(),
                                                        Note = Core2.ResourceKeys.byiv(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.bkwd(),
                                                        Type = Core2.ResourceKeys.aslr(),
                                                        TypePackage = Core2.ResourceKeys.ajct(),
                                                        Note = Core2.ResourceKeys.bkwf(),
                                                },
                                                new ParameterNote {
                                                        Name = Core2.ResourceKeys.awuc(),
                                                        Type = Core2.ResourceKeys.aqon(),
                                                        TypePackage = Core2.ResourceKeys.ajcs(),
                                                        Note = Core2.ResourceKeys.bnjp(),
                                                },
                                        },
                        }, PropertyAttributes.DontEnum);
                        return ;
                }

                /// <summary>
                /// Updates the model's table with one provider call. args[0] must be a
                /// ParamListObject, whose GetParamList supplies the first list, and args[1] a
                /// ConditionListObject, whose ConditionList supplies the second. Any other argument
                /// count throws before the database is touched. The table name comes from resolving
                /// member type 0 through the visitor, not from a model instance.
                /// </summary>
                internal JsInstance UpdateFields(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        if (args == null || args.Length != 2) {
                                throw new Exception(Core2.ResourceKeys.bynk());
                        }
                        Containers.ParamListObject keyList = args[0] as Containers.ParamListObject;
                        Containers.ConditionListObject fieldList = args[1] as Containers.ConditionListObject;
                        ExecutionVisitor context = o.GetVisitor() as ExecutionVisitor;
                        // Visiting a ClassIdentifier for member type 0 is how the class
                        // constructor is found. The next line reads it back from context.Result
                        // and casts it to ClassConstructor to get the table definition.
                        context.Visit(new ClassIdentifier(o.GetMemTypes()[0].TypeName));
                        Utilities.TableDefinition classDef = (context.Result as ClassConstructor).CollectMetadata();
                        o.GetItems().FindBusinessDb().Update(classDef.Name, keyList.GetParamList(), fieldList.ConditionList);
                        int ret = 0;
                        return Global.IntClass.CreateInstance(ret);
                }

                /// <summary>
                /// Returns one page of models. args[0] is the page index, args[1] the page size,
                /// args[2] a ConditionListObject and args[3] an optional SorterListWrapper; fewer
                /// than three arguments throw. If args[2] is not a ConditionListObject,
                /// parameterList is null and BuildWhere returns its no-condition value. Rows come
                /// from SelectPageNoSizeHashList with the ResourceKeys.ajsi column list and become
                /// models in BuildModelList.
                /// </summary>
                internal JsInstance GetStringValue(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        if (args == null || args.Length < 3) {
                                throw new Exception(Core2.ResourceKeys.bynl());
                        }
                        // For example, script values 2 and 20 arrive as the ints 2 and 20 and
                        // reach the provider unchanged; no range check is applied here.
                        int pageIndex = args[0].ToInt32();
                        int pageSize = args[1].ToInt32();
                        Containers.ConditionListObject parameterList = args[2] as Containers.ConditionListObject;
                        ZmSorterList sorterList = null;
                        // A fourth argument that is not a SorterListWrapper is ignored, and
                        // sorterList stays null.
                        if (args.Length > 3) {
                                Containers.SorterListWrapper sortList = args[3] as Containers.SorterListWrapper;
                                if (sortList != null) {
                                        sorterList = sortList.GetSorterList();
                                }
                        }
                        ExecutionVisitor context = o.GetVisitor() as ExecutionVisitor;
                        ClassIdentifier classType = new ClassIdentifier(o.GetMemTypes()[0].TypeName);
                        context.Visit(classType);
                        Utilities.TableDefinition classDef = (context.Result as ClassConstructor).CollectMetadata();
                        BaseProvider db = o.GetItems().FindBusinessDb();
                        // 条件语句组装
                        string where = BuildWhere(db, parameterList);
                        // 排序字段
                        string orderByField = db.BuilderSorterList(sorterList, Core2.ResourceKeys.ahpr());
                        // The sort text is wrapped in the ResourceKeys.aiym string only when a
                        // sorter list exists and produced text. Otherwise the fixed
                        // ResourceKeys.bynm value is used, so an empty sorter list and a missing
                        // one produce the same order argument.
                        if (sorterList != null && !String.IsNullOrEmpty(orderByField)) {
                                orderByField = Core2.ResourceKeys.aiym() + orderByField + Core2.ResourceKeys.aiym();
                        } else {
                                orderByField = Core2.ResourceKeys.bynm();
                        }
                        ZmHashList hashList = db.SelectPageNoSizeHashList(pageIndex, pageSize, classDef.Name, where, orderByField, new string[] { Core2.ResourceKeys.ajsi() });
                        return BuildModelList(hashList, o, classType, context);
                }

                /// <summary>
                /// Turns each row into a model. The same NewExpression is evaluated once per row
                /// through the wrapper's visitor, the resulting ClassObject is read from the
                /// visitor's Result, and the member named by ResourceKeys.ajat is called with the
                /// row wrapped by HashScriptClass.WrapHash. Models keep the row order of hashList,
                /// and an empty hashList yields an empty list instance. Unlike SelectAll and
                /// SelectByKey, this method sets no visitor or member types on the list it returns.
                /// </summary>
                private JsInstance BuildModelList(ZmHashList hashList, App.Wrappers.ScriptArray obj, ClassIdentifier classType, ExecutionVisitor context) {
                        NewExpression newExp = new NewExpression(classType);
                        QuanoTec.Sys.Formula.ZmModelList<object> list = new QuanoTec.Sys.Formula.ZmModelList<object>();
                        foreach (ZmHash hash in hashList) {
                                newExp.Accept(obj.GetVisitor() as Storage.IStatementVisitor);
                                // Result is read directly after Accept, so each iteration takes
                                // the object produced by its own evaluation of the expression.
                                ClassObject classObj = obj.GetVisitor().Result as ClassObject;
                                JsInstance jsHash = App.Caching.HashScriptClass.WrapHash(context.Global, hash);
                                Call(context, classObj, Core2.ResourceKeys.ajat(), new JsInstance[] { jsHash });
                                list.Add(classObj);
                        }
                        return Annotations.ModelListConstructor.CreateListInstance(Global, list);
                }

                /// <summary>
                /// Produces the where text for a condition list. A null list, a null ConditionList
                /// or zero conditions give the ResourceKeys.ahpr value; otherwise the provider's
                /// BuilderQueryConditionList writes the rendered conditions into a StringBuilder.
                /// GetStringValue, SelectTopRecords, DeleteByConditions and SelectByConditions call
                /// it, while the two paged handlers repeat the same steps inline.
                /// </summary>
                private string BuildWhere(BaseProvider db, Containers.ConditionListObject parameterList) {
                        String where = Core2.ResourceKeys.ahpr();
                        if (parameterList != null && parameterList.ConditionList != null && parameterList.ConditionList.Count > 0) {
                                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                                db.BuilderQueryConditionList(parameterList.ConditionList, sb);
                                where = sb.ToString();
                        }
                        return where;
                }

                /// <summary>
                /// Takes exactly two arguments. args[0], converted with ToInt32, is the row count
                /// handed to SelectTopHashList, and args[1] is the condition list. The order
                /// argument is the same ResourceKeys.ahpr value that BuildWhere returns when there
                /// are no conditions. Rows are turned into models by BuildModelList.
                /// </summary>
                internal JsInstance SelectTopRecords(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        if (args == null || args.Length != 2) {
                                throw new Exception(Core2.ResourceKeys.bynn());
                        }
                        int topSize = args[0].ToInt32();
                        Containers.ConditionListObject parameterList = args[1] as Containers.ConditionListObject;
                        ExecutionVisitor context = o.GetVisitor() as ExecutionVisitor;
                        ClassIdentifier classType = new ClassIdentifier(o.GetMemTypes()[0].TypeName);
                        context.Visit(classType);
                        Utilities.TableDefinition classDef = (context.Result as ClassConstructor).CollectMetadata();
                        BaseProvider db = o.GetItems().FindBusinessDb();
                        string where = BuildWhere(db, parameterList);
                        ZmHashList hashList = db.SelectTopHashList(topSize, classDef.Name, where, Core2.ResourceKeys.ahpr(), new string[] { Core2.ResourceKeys.ajsi() });
                        return BuildModelList(hashList, o, classType, context);
                }

                /// <summary>
                /// Deletes the rows selected by the condition list in args[0] and returns the count
                /// from DeleteWhere as a script integer. The where text comes from BuildWhere, so
                /// an empty condition list yields the same where value that the select handlers use
                /// for no conditions.
                /// </summary>
                internal JsInstance DeleteByConditions(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        if (args == null || args.Length != 1) {
                                throw new Exception(Core2.ResourceKeys.byno());
                        }
                        Containers.ConditionListObject parameterList = args[0] as Containers.ConditionListObject;
                        ExecutionVisitor context = o.GetVisitor() as ExecutionVisitor;
                        context.Visit(new ClassIdentifier(o.GetMemTypes()[0].TypeName));
                        Utilities.TableDefinition classDef = (context.Result as ClassConstructor).CollectMetadata();
                        BaseProvider db = o.GetItems().FindBusinessDb();
                        int count = db.DeleteWhere(classDef.Name, BuildWhere(db, parameterList));
                        return Global.IntClass.CreateInstance(count);
                }

                /// <summary>
                /// Requires at least one argument. args[1], when present and a SorterListWrapper,
                /// supplies the ordering. All matching rows come back as models through
                /// BuildModelList, with no paging and the ResourceKeys.ajsi column list.
                /// </summary>
                internal JsInstance SelectByConditions(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        if (args == null || args.Length < 1) {
                                throw new Exception(Core2.ResourceKeys.bynp());
                        }
                        Containers.ConditionListObject parameterList = args[0] as Containers.ConditionListObject;
                        ZmSorterList sorterList = null;
                        if (args.Length > 1) {
                                Containers.SorterListWrapper order = args[1] as Containers.SorterListWrapper;
                                if (order != null) {
                                        sorterList = order.GetSorterList();
                                }
                        }
                        ExecutionVisitor context = o.GetVisitor() as ExecutionVisitor;
                        ClassIdentifier classType = new ClassIdentifier(o.GetMemTypes()[0].TypeName);
                        context.Visit(classType);
                        Utilities.TableDefinition classDef = (context.Result as ClassConstructor).CollectMetadata();
                        BaseProvider db = o.GetItems().FindBusinessDb();
                        string where = BuildWhere(db, parameterList);
                        string orderByField = db.BuilderSorterList(sorterList, Core2.ResourceKeys.ahpr());
                        if (sorterList != null && !String.IsNullOrEmpty(orderByField)) {
                                orderByField = Core2.ResourceKeys.aiym() + orderByField + Core2.ResourceKeys.aiym();
                        } else {
                                orderByField = Core2.ResourceKeys.bynm();
                        }
                        ZmHashList hashList = db.SelectHashList(classDef.Name, where, orderByField, new string[] { Core2.ResourceKeys.ajsi() });
                        return BuildModelList(hashList, o, classType, context);
                }

                /// <summary>
                /// Pure forward, so the two script names run identical code.
                /// </summary>
                internal JsInstance SelectAllRecordsProxy(JsDictionaryObject obj, JsInstance[] args) {
                        return SelectAllRecords(obj, args);
                }

                /// <summary>
                /// Loads a single model by its key column. The instance is created first, and its
                /// own class constructor supplies the table name and key column. args[0] passes
                /// through FormatSqlValue: a script string becomes a quoted, escaped literal,
                /// another value its native ToString, and a value with a null native value gives
                /// null. With a literal, SelectHashWhere fetches one row and the ajat member loads
                /// it into the instance; with null, the instance is returned with isInitialized set
                /// to false. The caller must pass the key value as the first argument.
                /// </summary>
                internal JsInstance SelectAllRecords(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray classXml = (obj as ClassObject).GetFallbackObject() as App.Wrappers.ScriptArray;
                        BaseProvider db = classXml.GetItems().FindBusinessDb();
                        new NewExpression(new ClassIdentifier(classXml.GetMemTypes()[0].TypeName)).Accept(classXml.GetVisitor() as Storage.IStatementVisitor);
                        ClassObject classObj = classXml.GetVisitor().Result as ClassObject;
                        Utilities.TableDefinition classDef = classObj.GetClassConstructor().CollectMetadata();
                        // 条件语句组装
                        string where = FormatSqlValue(args[0]);
                        if (where != null) {
                                // The filter is ResourceKeys.aiym, the key column's DisplayName,
                                // ResourceKeys.ahyg, the literal and aiym again, in that order. A
                                // script number whose native value prints as 42 contributes 42
                                // unquoted, while the script string abc contributes abc between
                                // two ResourceKeys.aiyr quotes.
                                ZmHash hash = db.SelectHashWhere(classDef.Name, Core2.ResourceKeys.aiym() + classDef.KeyColumn.DisplayName + Core2.ResourceKeys.ahyg() + where + Core2.ResourceKeys.aiym(), new string[] { Core2.ResourceKeys.bynq() });
                                ExecutionVisitor context = classXml.GetVisitor() as ExecutionVisitor;
                                JsInstance jsHash = App.Caching.HashScriptClass.WrapHash(context.Global, hash);
                                Call(context, classObj, Core2.ResourceKeys.ajat(), new JsInstance[] { jsHash });
                        } else {
                                classObj.isInitialized = false;
                        }
                        return classObj;
                }
                
                /// <summary>
                /// Formats one script value as SQL literal text for the key filters in
                /// SelectAllRecords, SelectByKey, UpdateLinkedRecords, DeleteWhereKey and the
                /// delete-by-key handlers. A null return tells SelectAllRecords to skip the query.
                /// </summary>
                private string FormatSqlValue(JsInstance obj) {
                        if (obj is DallaRen.Native.JsString) {
                                // Only JsString values are quoted and escaped. Numbers, booleans
                                // and other natives go through their native ToString as they are.
                                return Core2.ResourceKeys.aiyr() + EscapeSqlText(obj.ToStringValue()) + Core2.ResourceKeys.aiyr();
                        } else if (obj.NativeValue() != null) {
                                return obj.NativeValue().ToString();
                        }
                        return null;
                }

                /// <summary>
                /// Formats a value read from a model property for the key filter in
                /// ApplyMergeUpdates and DeleteLinkedRecords. Null stays null, script values reuse
                /// FormatSqlValue, .NET strings get the same quoting and escaping as script
                /// strings, and anything else uses ToString.
                /// </summary>
                private string FormatKeyValue(object obj) {
                        if (obj == null) {
                                return null;
                        }
                        if (obj is JsInstance) {
                                return FormatSqlValue(obj as JsInstance);
                        }
                        if (obj is string) {
                                return Core2.ResourceKeys.aiyr() + EscapeSqlText((string)obj) + Core2.ResourceKeys.aiyr();
                        }
                        return obj.ToString();
                }

                /// <summary>
                /// Doubles every occurrence of the quote string so it can sit inside a literal;
                /// with quote Q, the text aQb becomes aQQb. Empty or null text is returned
                /// unchanged. The empty-quote check also keeps string.Replace from being called
                /// with an empty search value, which throws ArgumentException.
                /// </summary>
                private static string EscapeSqlText(string text) {
                        string quote = Core2.ResourceKeys.aiyr();
                        if (String.IsNullOrEmpty(text) || String.IsNullOrEmpty(quote)) {
                                return text;
                        }
                        return text.Replace(quote, quote + quote);
                }
                
                /// <summary>
                /// Looks a member up by name on the object's ClassConstructor, not on the instance,
                /// and runs it through the visitor with classObj as this. This file uses it for the
                /// row-loading member (ResourceKeys.ajat) and the row-dumping member
                /// (ResourceKeys.ajau), each called with one wrapped ZmHash.
                /// </summary>
                internal static void Call(ExecutionVisitor context, ClassObject classObj, string name, JsInstance[] values) {
                        JsInstance function = null;
                        classObj.GetClassConstructor().TryGetValue(name, out function);
                        context.ExecuteFunction(function as JsFunction, classObj, values);
                }

                /// <summary>
                /// Puts each item of findList into newList when some item of classList has equal
                /// values for every key, and into oldList otherwise; classList is only read.
                /// Matching is a nested scan, so the cost grows with the product of the two sizes,
                /// and the inner loop stops at the first full match. With an empty keys list every
                /// pair matches, so each findList item goes to newList whenever classList is
                /// non-empty. Example with one key: classList ids {1,2} and findList ids {2,3} give
                /// newList {2} and oldList {3}.
                /// </summary>
                public void SplitByKeys(Containers.ListInstance classList, Containers.ListInstance findList, Containers.ListInstance newList, Containers.ListInstance oldList, List<string> keys) {
                        foreach (ClassObject findClassItem in findList.Items) {
                                bool hasEqual = false;
                                foreach (ClassObject classItem in classList.Items) {
                                        bool classEquals = true;
                                        foreach (string key in keys) {
                                                // ValuesEqual compares string forms and treats null
                                                // as unequal to everything. An item whose key value
                                                // is null therefore goes to oldList even when the
                                                // other side is null too.
                                                if (!ValuesEqual(findClassItem.GetValue(key), classItem.GetValue(key))) {
                                                        classEquals = false;
                                                        break;
                                                }
                                        }
                                        if (classEquals) {
                                                hasEqual = true;
                                                break;
                                        }
                                }
                                if (hasEqual) {
                                        newList.Add2(findClassItem);
                                } else {
                                        oldList.Add2(findClassItem);
                                }
                        }
                }
                /// <summary>
                /// An int 5 and a string "5" compare equal here, because both print as "5".
                /// </summary>
                private bool ValuesEqual(object obj1, object obj2) {
                        if (obj1 == null || obj2 == null) {
                                return false;
                        }
                        return obj1.ToString() == obj2.ToString();
                }
                
                /// <summary>
                /// Partitions model lists in memory by the model's key property, using its declared
                /// name. The arguments must be exactly five ListInstance values, in this order:
                /// classList, findList, spList, newList, oldList. The first pass puts classList
                /// items found in findList into newList and the rest into spList. The second pass
                /// puts findList items missing from classList into oldList. Example: classList ids
                /// {1,2} and findList ids {2,3} give newList {2, the classList item}, spList {1}
                /// and oldList {3}. The constructor is returned; the results live in the passed
                /// lists.
                /// </summary>
                internal JsInstance JoinTables(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        if (args == null || args.Length != 5) {
                                throw new Exception(Core2.ResourceKeys.bynr());
                        }
                        Containers.ListInstance classList = args[0] as Containers.ListInstance;
                        Containers.ListInstance findList = args[1] as Containers.ListInstance;
                        Containers.ListInstance spList = args[2] as Containers.ListInstance;
                        Containers.ListInstance newList = args[3] as Containers.ListInstance;
                        Containers.ListInstance oldList = args[4] as Containers.ListInstance;
                        Utilities.TableDefinition classDef = CreateModel(o).GetClassConstructor().CollectMetadata();
                        List<string> keys = new List<string>();
                        // Only one key is used, so two models match when their key values print
                        // the same.
                        keys.Add(classDef.KeyColumn.Declaration.Name);     // 比较用主键都应作为匹配字段
                        BaseProvider db = o.GetItems().FindBusinessDb();
                        
                        // Here findList is passed as the reference list and classList as the list
                        // being sorted, so the items placed in newList and spList come from
                        // classList.
                        SplitByKeys(findList, classList, newList, spList, keys);
                        // otherList only receives the findList items that have a partner in
                        // classList, and it is not returned.
                        Containers.ListInstance otherList = Annotations.ModelListConstructor.CreateListInstance(Global, new QuanoTec.Sys.Formula.ZmModelList<object>());
                        SplitByKeys(classList, findList, otherList, oldList, keys);

                        return this;
                }

                /// <summary>
                /// Creates an instance of member type 0 by evaluating a NewExpression through the
                /// wrapper's visitor and returns it from the visitor's Result. Its callers use it
                /// to reach the class constructor's metadata.
                /// </summary>
                private ClassObject CreateModel(App.Wrappers.ScriptArray obj) {
                        new NewExpression(new ClassIdentifier(obj.GetMemTypes()[0].TypeName)).Accept(obj.GetVisitor() as Storage.IStatementVisitor);
                        return obj.GetVisitor().Result as ClassObject;
                }

                /// <summary>
                /// Requires exactly three arguments. args[0] and args[1] are serialised through
                /// ToHashList and handed, with the table name and two parameter lists, to the
                /// provider's MergeTableUpdate. FillParams receives condParamList first, so key
                /// columns end up in condParamList and the other non-foreign-key columns in
                /// paramList.
                /// </summary>
                internal JsInstance MergeTableUpdate(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        if (args == null || args.Length != 3) {
                                throw new Exception(Core2.ResourceKeys.byns());
                        }
                        Containers.ListInstance newList = args[0] as Containers.ListInstance;
                        Containers.ListInstance oldList = args[1] as Containers.ListInstance;
                        new NewExpression(new ClassIdentifier(o.GetMemTypes()[0].TypeName)).Accept(o.GetVisitor() as Storage.IStatementVisitor);
                        ClassObject updateModel = o.GetVisitor().Result as ClassObject;

                        ExecutionVisitor context = o.GetVisitor() as ExecutionVisitor;
                        BaseProvider db = o.GetItems().FindBusinessDb();
                        // tmpHash is new, and nothing writes to it before FillParams reads it. The
                        // row data for the merge travels in newHashList and oldHashList.
                        ZmHash tmpHash = new ZmHash();
                        ZmHashList newHashList = ToHashList(newList, context);
                        ZmHashList oldHashList = ToHashList(oldList, context);

                        Utilities.TableDefinition classDef = updateModel.GetClassConstructor().CollectMetadata();
                        TalreViaParamList paramList = new TalreViaParamList();
                        TalreViaParamList condParamList = new TalreViaParamList();
                        FillParams(condParamList, paramList, classDef, tmpHash);

                        db.MergeTableUpdate(newHashList, oldHashList, classDef.Name, condParamList, paramList);
                        return this;
                }

                /// <summary>
                /// Serialises each model into its own new ZmHash by calling the ajau member with
                /// the wrapped empty hash, then replaces script objects in the hash with native
                /// values. Hashes keep list order. The typed foreach casts each element to
                /// ClassObject, so any other element type throws InvalidCastException.
                /// </summary>
                private ZmHashList ToHashList(Containers.ListInstance arrayModel, ExecutionVisitor context) {
                        ZmHashList hashList = new ZmHashList();
                        foreach (ClassObject classObj in arrayModel.Items) {
                                // 转对应实体
                                ZmHash tmpHash = new ZmHash();
                                JsInstance jsHash = App.Caching.HashScriptClass.WrapHash(context.Global, tmpHash);
                                Call(context, classObj, Core2.ResourceKeys.ajau(), new JsInstance[] { jsHash });
                                ConvertObjectValues(tmpHash);
                                hashList.Add(tmpHash);
                        }
                        return hashList;
                }
                /// <summary>
                /// A JsObject value is replaced by its NativeValue so the provider sees plain .NET
                /// values; other values are left as they are.
                /// </summary>
                private void ConvertObjectValues(ZmHash hash) {
                        foreach(string key in hash.Keys) {
                                object value = hash[key];
                                if (value is JsObject) {
                                        hash[key] = (value as JsObject).NativeValue();
                                }
                        }
                }

                /// <summary>
                /// Reads every row with no filter and no ordering (both arguments are the
                /// ResourceKeys.ahpr value). It uses the ResourceKeys.bynq column list, the same as
                /// SelectAllRecords and SelectByKey, while the paged and conditional selects use
                /// ResourceKeys.ajsi. Rows become models as in BuildModelList, and the list then
                /// receives the wrapper's visitor and member types.
                /// </summary>
                internal JsInstance SelectAll(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray classXml = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        ExecutionVisitor context = classXml.GetVisitor() as ExecutionVisitor;
                        ClassIdentifier classType = new ClassIdentifier(classXml.GetMemTypes()[0].TypeName);
                        context.Visit(classType);
                        Utilities.TableDefinition classDef = (context.Result as ClassConstructor).CollectMetadata();

                        ZmHashList hashList = classXml.GetItems().FindBusinessDb().SelectHashList(classDef.Name, Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr(), new string[] { Core2.ResourceKeys.bynq() });

                        NewExpression newExp = new NewExpression(classType);
                        QuanoTec.Sys.Formula.ZmModelList<object> list = new QuanoTec.Sys.Formula.ZmModelList<object>();
                        foreach (ZmHash hash in hashList) {
                                newExp.Accept(classXml.GetVisitor() as Storage.IStatementVisitor);
                                ClassObject classObj = classXml.GetVisitor().Result as ClassObject;
                                JsInstance jsHash = App.Caching.HashScriptClass.WrapHash(context.Global, hash);
                                Call(context, classObj, Core2.ResourceKeys.ajat(), new JsInstance[] { jsHash });
                                list.Add(classObj);
                        }
                        Containers.ListInstance arrayClass = Annotations.ModelListConstructor.CreateListInstance(Global, list);
                        // The visitor and member types are copied from the wrapper so the returned
                        // list carries the same model class as the one the query ran for.
                        arrayClass.SetVisitor(classXml.GetVisitor());
                        arrayClass.SetMemTypes(classXml.GetMemTypes());
                        return arrayClass;
                }

                /// <summary>
                /// Selects by one column through a caller-supplied provider. args[0] is the column
                /// name, args[1] the value formatted by FormatSqlValue, args[2] a ScriptDataAccess
                /// whose provider is used, and args[3] a ReturnMsgObject. The sorter list is always
                /// new and empty here. Four arguments are required, because the indexes are read
                /// without a count check.
                /// </summary>
                internal JsInstance SelectWithSorter(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        string key = args[0].ToStringValue();
                        string where = FormatSqlValue(args[1]);
                        ZmSorterList sortList = new ZmSorterList();
                        Bindings.ScriptDataAccess ao_ModelList = args[2] as Bindings.ScriptDataAccess;
                        Containers.ReturnMsgObject ao_Context = args[3] as Containers.ReturnMsgObject;
                        return SelectByKey(o, key, where, sortList, true, ao_ModelList.GetProvider(), ao_Context.ReturnMsg);
                }

                /// <summary>
                /// Same as SelectWithSorter, except that args[2] may carry a SorterListWrapper; any
                /// other value keeps the empty sorter list. The provider and the return message
                /// shift to args[3] and args[4].
                /// </summary>
                internal JsInstance SelectSortedWithProvider(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        string key = args[0].ToStringValue();
                        string where = FormatSqlValue(args[1]);
                        ZmSorterList sortList = new ZmSorterList();
                        if (args[2] is Containers.SorterListWrapper) {
                                sortList = (args[2] as Containers.SorterListWrapper).GetSorterList();
                        }
                        Bindings.ScriptDataAccess ao_ModelList = args[3] as Bindings.ScriptDataAccess;
                        Containers.ReturnMsgObject ao_Context = args[4] as Containers.ReturnMsgObject;
                        return SelectByKey(o, key, where, sortList, true, ao_ModelList.GetProvider(), ao_Context.ReturnMsg);
                }

                /// <summary>
                /// Pure forward to CountRecordsCore, so both script names behave identically.
                /// </summary>
                internal JsInstance SelectByKeyProxy(JsDictionaryObject obj, JsInstance[] args) {
                        return CountRecordsCore(obj, args);
                }

                /// <summary>
                /// Selects by one column through the business database: args[0] is the column name,
                /// args[1] the value, and args[2] an optional sorter. A new OkMsg return message
                /// and a null provider are passed on; with curNoLock false, ResolveProvider ignores
                /// that null and uses FindBusinessDb. The result is the model list from
                /// SelectByKey, not a count.
                /// </summary>
                internal JsInstance CountRecordsCore(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        string key = args[0].ToStringValue();
                        string where = FormatSqlValue(args[1]);
                        ZmSorterList sortList = new ZmSorterList();
                        if (args.Length > 2) {
                                Containers.SorterListWrapper order = args[2] as Containers.SorterListWrapper;
                                if (order != null) {
                                        sortList = order.GetSorterList();
                                }
                        }
                        ZmReturnMsg ao_Context = ZmReturnMsg.OkMsg();
                        BaseProvider ctx = null;
                        return SelectByKey(o, key, where, sortList, false, ctx, ao_Context);
                }

                /// <summary>
                /// Common query path for the single-column selects. The filter is
                /// ResourceKeys.aiym, then db.ToDbName(key), ResourceKeys.ahyg, the already
                /// formatted value and aiym again. curNoLock chooses both the provider (through
                /// ResolveProvider) and the call: CurSelectHashList on the supplied provider or
                /// SelectHashList on the business database. The order text from BuilderSorterList
                /// is passed without the aiym wrapping that the other selects add. The returned
                /// list carries the wrapper's visitor and member types.
                /// </summary>
                private Containers.ListInstance SelectByKey(App.Wrappers.ScriptArray o, String key, String where, ZmSorterList sortList, bool curNoLock, BaseProvider ctx, ZmReturnMsg ao_Context) {
                        ExecutionVisitor context = o.GetVisitor() as ExecutionVisitor;
                        ClassIdentifier classType = new ClassIdentifier(o.GetMemTypes()[0].TypeName);
                        context.Visit(classType);
                        Utilities.TableDefinition classDef = (context.Result as ClassConstructor).CollectMetadata();
                        // When curNoLock is true, ctx must be non-null, because db is dereferenced
                        // on the following lines.
                        BaseProvider db = ResolveProvider(o, curNoLock, ctx);
                        ZmHashList hashList = new ZmHashList();
                        string orderByField = db.BuilderSorterList(sortList, Core2.ResourceKeys.ahpr());
                        if (curNoLock) {
                                hashList = db.CurSelectHashList(classDef.Name, Core2.ResourceKeys.aiym() + db.ToDbName(key) + Core2.ResourceKeys.ahyg() + where + Core2.ResourceKeys.aiym(), orderByField, new string[] { Core2.ResourceKeys.bynq() });
                        } else {
                                hashList = db.SelectHashList(classDef.Name, Core2.ResourceKeys.aiym() + db.ToDbName(key) + Core2.ResourceKeys.ahyg() + where + Core2.ResourceKeys.aiym(), orderByField, new string[] { Core2.ResourceKeys.bynq() });
                        }
                        NewExpression newExp = new NewExpression(classType);
                        QuanoTec.Sys.Formula.ZmModelList<object> list = new QuanoTec.Sys.Formula.ZmModelList<object>();
                        foreach (ZmHash hash in hashList) {
                                newExp.Accept(o.GetVisitor() as Storage.IStatementVisitor);
                                ClassObject classObj = o.GetVisitor().Result as ClassObject;
                                JsInstance jsHash = App.Caching.HashScriptClass.WrapHash(context.Global, hash);
                                Call(context, classObj, Core2.ResourceKeys.ajat(), new JsInstance[] { jsHash });
                                list.Add(classObj);
                        }
                        Containers.ListInstance arrayClass = Annotations.ModelListConstructor.CreateListInstance(Global, list);
                        arrayClass.SetVisitor(o.GetVisitor());
                        arrayClass.SetMemTypes(o.GetMemTypes());
                        return arrayClass;
                }

                /// <summary>
                /// Requires exactly five arguments: a ScriptHost that receives the results, a
                /// condition list, a PagerObject, a SorterListWrapper and a HashObject of search
                /// values. It stores the pager on returnModel.Result, sets RecordCount from
                /// SelectCount over the same where text, and then runs one of three queries. The
                /// return value is the constructor; callers read the models, sorters, pager and,
                /// for searches, the hash from returnModel.Result.
                /// </summary>
                internal JsInstance SelectPagedWithCount(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        if (args == null || args.Length != 5) {
                                throw new Exception(Core2.ResourceKeys.bynt());
                        }
                        App.Scripting.ScriptHost returnModel = args[0] as App.Scripting.ScriptHost;
                        Containers.ConditionListObject parameterList = args[1] as Containers.ConditionListObject;
                        App.Wrappers.PagerObject pageModel = args[2] as App.Wrappers.PagerObject;
                        Containers.SorterListWrapper sortList = args[3] as Containers.SorterListWrapper;
                        Bindings.HashObject searchHash = args[4] as Bindings.HashObject;
                        ExecutionVisitor context = o.GetVisitor() as ExecutionVisitor;
                        ClassIdentifier classType = new ClassIdentifier(o.GetMemTypes()[0].TypeName);
                        context.Visit(classType);
                        Utilities.TableDefinition classDef = (context.Result as ClassConstructor).CollectMetadata();
                        BaseProvider db = o.GetItems().FindBusinessDb();
                        // 条件语句组装
                        string where = Core2.ResourceKeys.ahpr();
                        if (parameterList != null && parameterList.ConditionList != null && parameterList.ConditionList.Count > 0) {
                                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                                db.BuilderQueryConditionList(parameterList.ConditionList, sb);
                                where = sb.ToString();
                        }
                        returnModel.Result.Pager = pageModel.Pager;
                        // The count is taken over the whole filtered table before any page is
                        // fetched, so it does not depend on PageSize or PageNumber.
                        returnModel.Result.Pager.RecordCount = db.SelectCount(classDef.Name, where);
                        ZmSorterList sorterList = sortList != null ? sortList.GetSorterList() : null;
                        // 排序字段
                        string orderByField = db.BuilderSorterList(sorterList, Core2.ResourceKeys.ahpr());
                        // The wrapping test checks sortList, the wrapper, rather than sorterList.
                        // A wrapper that yields no sort text still falls back to
                        // ResourceKeys.bynm.
                        if (sortList != null && !String.IsNullOrEmpty(orderByField)) {
                                orderByField = Core2.ResourceKeys.aiym() + orderByField + Core2.ResourceKeys.aiym();
                        } else {
                                orderByField = Core2.ResourceKeys.bynm();
                        }
                        ZmHashList hashList = new ZmHashList();
                        // A non-empty search hash takes precedence over the paging settings.
                        // SearchListParamsCore gets the pager, where text, order and hash, and the
                        // hash is copied onto the result. Otherwise a PageSize of 0 or less
                        // returns every matching row, and a positive PageSize fetches page
                        // PageNumber. For example, PageSize 0 with an empty search hash runs
                        // SelectHashList over all matching rows.
                        if (!ZmHash.IsNullOrEmpty(searchHash.GetHash())) {
                                // args[4] must be a HashObject, because GetHash is called on it
                                // before any branch is chosen.
                                hashList = db.SearchListParamsCore(pageModel.Pager, classDef.Name, where, orderByField, Core2.ResourceKeys.ahpr(), new TalreViaParamList(), searchHash.GetHash(), new string[] { Core2.ResourceKeys.ajsi() });
                                returnModel.Result.Hash = searchHash.GetHash();
                        } else if (pageModel.Pager.PageSize <= 0) {
                                hashList = db.SelectHashList(classDef.Name, where, orderByField, new string[] { Core2.ResourceKeys.ajsi() });
                        } else {
                                hashList = db.SelectPageNoSizeHashList(pageModel.Pager.PageNumber, pageModel.Pager.PageSize, classDef.Name, where, orderByField, new string[] { Core2.ResourceKeys.ajsi() });
                        }

                        NewExpression newExp = new NewExpression(classType);
                        QuanoTec.Sys.Formula.ZmModelList<object> list = new QuanoTec.Sys.Formula.ZmModelList<object>();
                        // Rows become models in the same way as in BuildModelList, but the list is
                        // stored on the result instead of being wrapped and returned.
                        foreach (ZmHash hash in hashList) {
                                newExp.Accept(o.GetVisitor() as Storage.IStatementVisitor);
                                ClassObject classObj = o.GetVisitor().Result as ClassObject;
                                JsInstance jsHash = App.Caching.HashScriptClass.WrapHash(context.Global, hash);
                                Call(context, classObj, Core2.ResourceKeys.ajat(), new JsInstance[] { jsHash });
                                list.Add(classObj);
                        }

                        returnModel.Result.Models = list;
                        returnModel.Result.Sorters = sorterList;
                        return this;
                }

                /// <summary>
                /// Same flow as SelectPagedWithCount without the search branch. It requires exactly
                /// four arguments, takes RecordCount from SelectCount, and then returns all rows
                /// when PageSize is 0 or less or one page otherwise. The models and the sorter list
                /// are stored on returnModel.Result, and the constructor is returned.
                /// </summary>
                internal JsInstance SelectPagedList(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        if (args == null || args.Length != 4) {
                                throw new Exception(Core2.ResourceKeys.bynu());
                        }
                        App.Scripting.ScriptHost returnModel = args[0] as App.Scripting.ScriptHost;
                        Containers.ConditionListObject parameterList = args[1] as Containers.ConditionListObject;
                        App.Wrappers.PagerObject pageModel = args[2] as App.Wrappers.PagerObject;
                        Containers.SorterListWrapper sortList = args[3] as Containers.SorterListWrapper;
                        ExecutionVisitor context = o.GetVisitor() as ExecutionVisitor;
                        ClassIdentifier classType = new ClassIdentifier(o.GetMemTypes()[0].TypeName);
                        context.Visit(classType);
                        Utilities.TableDefinition classDef = (context.Result as ClassConstructor).CollectMetadata();
                        BaseProvider db = o.GetItems().FindBusinessDb();
                        // 条件语句组装
                        string where = Core2.ResourceKeys.ahpr();
                        if (parameterList != null && parameterList.ConditionList != null && parameterList.ConditionList.Count > 0) {
                                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                                db.BuilderQueryConditionList(parameterList.ConditionList, sb);
                                where = sb.ToString();
                        }
                        returnModel.Result.Pager = pageModel.Pager;
                        returnModel.Result.Pager.RecordCount = db.SelectCount(classDef.Name, where);
                        // sorterList stays null when no SorterListWrapper was passed, and it is
                        // stored on the result as null.
                        ZmSorterList sorterList = sortList != null ? sortList.GetSorterList() : null;
                        // 排序字段
                        string orderByField = db.BuilderSorterList(sorterList, Core2.ResourceKeys.ahpr());
                        if (sortList != null && !String.IsNullOrEmpty(orderByField)) {
                                orderByField = Core2.ResourceKeys.aiym() + orderByField + Core2.ResourceKeys.aiym();
                        } else {
                                orderByField = Core2.ResourceKeys.bynm();
                        }
                        ZmHashList hashList = null;
                        // A pager with PageSize 0 or less skips paging and returns every matching
                        // row.
                        if (pageModel.Pager.PageSize <= 0) {
                                hashList = db.SelectHashList(classDef.Name, where, orderByField, new string[] { Core2.ResourceKeys.ajsi() });
                        } else {
                                hashList = db.SelectPageNoSizeHashList(pageModel.Pager.PageNumber, pageModel.Pager.PageSize, classDef.Name, where, orderByField, new string[] { Core2.ResourceKeys.ajsi() });
                        }

                        NewExpression newExp = new NewExpression(classType);
                        QuanoTec.Sys.Formula.ZmModelList<object> list = new QuanoTec.Sys.Formula.ZmModelList<object>();
                        foreach (ZmHash hash in hashList) {
                                newExp.Accept(o.GetVisitor() as Storage.IStatementVisitor);
                                ClassObject classObj = o.GetVisitor().Result as ClassObject;
                                JsInstance jsHash = App.Caching.HashScriptClass.WrapHash(context.Global, hash);
                                Call(context, classObj, Core2.ResourceKeys.ajat(), new JsInstance[] { jsHash });
                                list.Add(classObj);
                        }

                        returnModel.Result.Models = list;
                        returnModel.Result.Sorters = sorterList;
                        return this;
                }

                /// <summary>
                /// Inserts every model of args[0] through the provider from the ScriptDataAccess in
                /// args[1], with args[2] supplying the ReturnMsg. A missing or empty list does
                /// nothing. targetModel and ctxModel are only dereferenced inside the loop, so they
                /// are never touched when the list is empty.
                /// </summary>
                internal JsInstance ApplyEachCondition(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        Containers.ListInstance list = args[0] as Containers.ListInstance;
                        Bindings.ScriptDataAccess targetModel = args[1] as Bindings.ScriptDataAccess;
                        Containers.ReturnMsgObject ctxModel = args[2] as Containers.ReturnMsgObject;
                        if (list != null && list.Items != null && list.Items.Count > 0) {
                                foreach (ClassObject item in list.Items) {
                                        InsertModel(o, item, true, targetModel.GetProvider(), ctxModel.ReturnMsg);
                                }
                        }
                        return this;
                }

                /// <summary>
                /// Inserts every model of args[0] through the business database. As in
                /// ApplyEachCondition, the ReturnMsgObject in args[1] is dereferenced only inside
                /// the loop.
                /// </summary>
                internal JsInstance ApplyEachProvider(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        Containers.ListInstance list = args[0] as Containers.ListInstance;
                        Containers.ReturnMsgObject ctxModel = args[1] as Containers.ReturnMsgObject;
                        if (list != null && list.Items != null && list.Items.Count > 0) {
                                foreach (ClassObject item in list.Items) {
                                        InsertModel(o, item, false, null, ctxModel.ReturnMsg);
                                }
                        }
                        return this;
                }

                /// <summary>
                /// Requires exactly three arguments: the model, a ScriptDataAccess supplying the
                /// provider, and a ReturnMsgObject. It inserts through the provider's CurInsert.
                /// </summary>
                internal JsInstance SaveOneRecord(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        if (args == null || args.Length != 3) {
                                throw new Exception(Core2.ResourceKeys.bynv());
                        }
                        ClassObject model = args[0] as ClassObject;
                        Bindings.ScriptDataAccess targetModel = args[1] as Bindings.ScriptDataAccess;
                        Containers.ReturnMsgObject ctxModel = args[2] as Containers.ReturnMsgObject;
                        return InsertModel(o, model, true, targetModel.GetProvider(), ctxModel.ReturnMsg);
                }

                /// <summary>
                /// Requires at least one argument. Only args[0] is used, and the insert goes
                /// through the business database.
                /// </summary>
                internal JsInstance InsertOne(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        if (args == null || args.Length < 1) {
                                throw new Exception(Core2.ResourceKeys.bynw());
                        }
                        return InsertModel(o, args[0] as ClassObject, false, null, null);
                }

                /// <summary>
                /// Inserts one model. The ajau member writes the model's values into a new ZmHash,
                /// FillParams builds a single parameter list from it, and Insert or CurInsert runs
                /// depending on curNoLock. The table definition comes from the model's own class
                /// constructor, not from the wrapper's member type. The constructor is returned,
                /// not the new id.
                /// </summary>
                private JsInstance InsertModel(App.Wrappers.ScriptArray o, ClassObject model, bool curNoLock, BaseProvider ctx, ZmReturnMsg ao_Context) {
                        ExecutionVisitor context = o.GetVisitor() as ExecutionVisitor;
                        BaseProvider db = ResolveProvider(o, curNoLock, ctx);
                        Utilities.TableDefinition classDef = model.GetClassConstructor().CollectMetadata();
                        ZmHash tmpHash = new ZmHash();
                        JsInstance jsHash = App.Caching.HashScriptClass.WrapHash(context.Global, tmpHash);
                        Call(context, model, Core2.ResourceKeys.ajau(), new JsInstance[] { jsHash });
                        TalreViaParamList paramList = new TalreViaParamList();
                        // Passing the same list twice puts key and non-key columns into one
                        // parameter list, in column order, skipping foreign-key columns; key
                        // parameters also receive their KeyType.
                        this.FillParams(paramList, paramList, classDef, tmpHash);
                        object newId = null;
                        if (curNoLock) {
                                newId = db.CurInsert(classDef.Name, paramList);
                        } else {
                                newId = db.Insert(classDef.Name, paramList);
                        }
                        // The id is written back through the setter that the class constructor's
                        // AccessorDescriptor holds for the key property. A key Description exactly
                        // equal to ResourceKeys.ahwg or aizk gets a long instance; this comparison
                        // applies no prefix strip or lowering, unlike AddParam. Any other
                        // Description goes through Convert.ToInt32, which throws OverflowException
                        // above Int32.MaxValue (for example, 3000000000) and turns a null newId
                        // into 0.
                        if (classDef.KeyColumn.GetKeyType() == 1) {
                                // 如果是自增的
                                JsFunction function = (model.GetClassConstructor().GetDescriptor(classDef.KeyColumn.Declaration.Name) as Binding.AccessorDescriptor).GetSetter();
                                JsInstance newIdJs = null;
                                if (classDef.KeyColumn.Description == Core2.ResourceKeys.ahwg() || classDef.KeyColumn.Description == Core2.ResourceKeys.aizk()) {
                                        newIdJs = context.Global.LongClass.CreateInstance(System.Convert.ToInt64(newId));
                                } else {
                                        newIdJs = context.Global.IntClass.CreateInstance(System.Convert.ToInt32(newId));
                                }
                                context.ExecuteFunction(function, model, new JsInstance[] { newIdJs });
                        }
                        return this;
                }

                /// <summary>
                /// With curNoLock true, the caller's provider is returned as is; with false, the
                /// wrapper's business database is returned and ctx is ignored. The handlers in this
                /// file that pass true all take their provider from a ScriptDataAccess argument.
                /// </summary>
                private BaseProvider ResolveProvider(App.Wrappers.ScriptArray o, bool curNoLock, BaseProvider ctx) {
                        return curNoLock ? ctx : o.GetItems().FindBusinessDb();
                }

                /// <summary>
                /// Distributes table columns over two lists. Key columns go to the first list with
                /// their KeyType set. Required columns go to the second list under DefaultValue as
                /// name and Comment as type, and all other columns go to the second list under
                /// DisplayName and Description. Foreign-key columns are skipped. Callers depend on
                /// the argument order: UpdateModel and MergeTableUpdate pass their condition list
                /// first, so keys become conditions, while InsertModel passes the same list twice.
                /// </summary>
                private void FillParams(TalreViaParamList paramList, TalreViaParamList condParamList, Utilities.TableDefinition classDef, ZmHash hash) {
                        foreach (Utilities.ColumnDefinition tItem in classDef.Columns) {
                                if (tItem.HasForeignKey) {
                                        continue;
                                }
                                if (tItem.IsKey) {
                                        AddParam(paramList, tItem.DisplayName, tItem.Description, hash).KeyType = tItem.GetKeyType();
                                } else if (tItem.IsRequired) {
                                        // For required columns, AddParam also uses DefaultValue as
                                        // the key when it reads the value from the hash.
                                        AddParam(condParamList, tItem.DefaultValue, tItem.Comment, hash);
                                } else {
                                        AddParam(condParamList, tItem.DisplayName, tItem.Description, hash);
                                }
                        }
                }

                /// <summary>
                /// Creates one typed parameter named dbName, whose value is hash.GetVal(dbName)
                /// passed through ScriptHelpers.UnwrapValue. The type text is matched in lower case
                /// after an optional ResourceKeys.ajbv prefix is cut off, and each group of
                /// accepted names maps to one Add*Param call. Any other type throws, with the
                /// original, unstripped fieldType appended to the message. The created parameter is
                /// returned so FillParams can set KeyType on key columns.
                /// </summary>
                private TalreViaParam AddParam(TalreViaParamList paramList, string dbName, string fieldType, ZmHash hash) {
                        TalreViaParam sqlParam = null;
                        string type = fieldType;
                        if (type.StartsWith(Core2.ResourceKeys.ajbv())) {
                                // Once the prefix check succeeds, Substring(8) removes the first
                                // eight characters of the type text.
                                type = type.Substring(8);
                        }

                        // ToLower applies the current culture's casing rules before the
                        // comparisons below.
                        string lowerType = type.ToLower();
                        if (lowerType == Core2.ResourceKeys.ahwb()) {
                                sqlParam = paramList.AddIntParam(dbName, Utilities.ScriptHelpers.UnwrapValue(hash.GetVal(dbName)));
                        } else if (lowerType == Core2.ResourceKeys.ahvs() || lowerType == Core2.ResourceKeys.ahvj()) {
                                // Double and float parameters both receive 18 and 6 as their extra
                                // arguments.
                                sqlParam = paramList.AddDoubleParam(dbName, Utilities.ScriptHelpers.UnwrapValue(hash.GetVal(dbName)), 18, 6);
                        } else if (lowerType == Core2.ResourceKeys.avqj() || lowerType == Core2.ResourceKeys.ajbm() || lowerType == Core2.ResourceKeys.ajbl()) {
                                sqlParam = paramList.AddFloatParam(dbName, Utilities.ScriptHelpers.UnwrapValue(hash.GetVal(dbName)), 18, 6);
                        } else if (lowerType == Core2.ResourceKeys.boqf() || lowerType == Core2.ResourceKeys.aizk() || lowerType == Core2.ResourceKeys.ahwg()) {
                                sqlParam = paramList.AddLongParam(dbName, Utilities.ScriptHelpers.UnwrapValue(hash.GetVal(dbName)));
                        } else if (lowerType == Core2.ResourceKeys.aizm() || lowerType == Core2.ResourceKeys.aiib()) {
                                sqlParam = paramList.AddDateTimeParam(dbName, Utilities.ScriptHelpers.UnwrapValue(hash.GetVal(dbName)));
                        } else if (lowerType == Core2.ResourceKeys.aizl()) {
                                // String parameters get 8000 as their size argument; the LOB
                                // branch below passes 0.
                                sqlParam = paramList.AddStringParam(dbName, Utilities.ScriptHelpers.UnwrapValue(hash.GetVal(dbName)), 8000);
                        } else if (lowerType == Core2.ResourceKeys.ahuu() || lowerType == Core2.ResourceKeys.aizj()) {
                                sqlParam = paramList.AddBoolParam(dbName, Utilities.ScriptHelpers.UnwrapValue(hash.GetVal(dbName)));
                        } else if (lowerType == Core2.ResourceKeys.ajbo() || lowerType == Core2.ResourceKeys.ajbk()) {
                                sqlParam = paramList.AddLobParam(dbName, Utilities.ScriptHelpers.UnwrapValue(hash.GetVal(dbName)), 0);
                        } else {
                                throw new Exception(Core2.ResourceKeys.bynx() + fieldType);
                        }
                        return sqlParam;
                }

                /// <summary>
                /// Updates each model of args[0] through the business database. A null argument, a
                /// non-list argument or an empty list makes the call do nothing. The constructor is
                /// returned.
                /// </summary>
                internal JsInstance UpdateList(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        Containers.ListInstance list = args[0] as Containers.ListInstance;
                        if (list != null && list.Items != null && list.Items.Count > 0) {
                                foreach (ClassObject item in list.Items) {
                                        UpdateModel(o, item, false, null, null);
                                }
                        }
                        return this;
                }

                /// <summary>
                /// Updates each model of args[0] through the provider from args[1], with args[2]
                /// supplying the ReturnMsg. Both are dereferenced only inside the loop, so an empty
                /// list touches neither.
                /// </summary>
                internal JsInstance UpdateListWithProvider(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        Containers.ListInstance list = args[0] as Containers.ListInstance;
                        Bindings.ScriptDataAccess targetModel = args[1] as Bindings.ScriptDataAccess;
                        Containers.ReturnMsgObject ctxModel = args[2] as Containers.ReturnMsgObject;
                        if (list != null && list.Items != null && list.Items.Count > 0) {
                                foreach (ClassObject item in list.Items) {
                                        UpdateModel(o, item, true, targetModel.GetProvider(), ctxModel.ReturnMsg);
                                }
                        }
                        return this;
                }

                /// <summary>
                /// Requires at least one argument. Only args[0] is updated, through the business
                /// database.
                /// </summary>
                internal JsInstance SaveRecordList(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        if (args == null || args.Length < 1) {
                                throw new Exception(Core2.ResourceKeys.byny());
                        }
                        return UpdateModel(o, args[0] as ClassObject, false, null, null);
                }

                /// <summary>
                /// Requires exactly three arguments: the model, a ScriptDataAccess supplying the
                /// provider, and a ReturnMsgObject. It updates through the provider's CurUpdate.
                /// </summary>
                internal JsInstance UpdateWithValues(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        if (args == null || args.Length != 3) {
                                throw new Exception(Core2.ResourceKeys.bynz());
                        }
                        ClassObject model = args[0] as ClassObject;
                        Bindings.ScriptDataAccess targetModel = args[1] as Bindings.ScriptDataAccess;
                        Containers.ReturnMsgObject ctxModel = args[2] as Containers.ReturnMsgObject;
                        return UpdateModel(o, model, true, targetModel.GetProvider(), ctxModel.ReturnMsg);
                }

                /// <summary>
                /// Serialises the model the same way InsertModel does (ajau into a new hash), but
                /// FillParams splits the columns: keys go into conditionParamList and the rest into
                /// updateParamList. Update or CurUpdate then receives the table name, the values to
                /// set and the key conditions. Nothing is written back into the model. When
                /// curNoLock is true, ctx must be non-null.
                /// </summary>
                private JsInstance UpdateModel(App.Wrappers.ScriptArray o, ClassObject model, bool curNoLock, BaseProvider ctx, ZmReturnMsg ao_Context) {
                        ExecutionVisitor context = o.GetVisitor() as ExecutionVisitor;
                        BaseProvider db = ResolveProvider(o, curNoLock, ctx);
                        Utilities.TableDefinition classDef = model.GetClassConstructor().CollectMetadata();
                        ZmHash tmpHash = new ZmHash();
                        JsInstance jsHash = App.Caching.HashScriptClass.WrapHash(context.Global, tmpHash);
                        Call(context, model, Core2.ResourceKeys.ajau(), new JsInstance[] { jsHash });
                        TalreViaParamList updateParamList = new TalreViaParamList();
                        TalreViaParamList conditionParamList = new TalreViaParamList();
                        this.FillParams(conditionParamList, updateParamList, classDef, tmpHash);
                        if (curNoLock) {
                                db.CurUpdate(classDef.Name, updateParamList, conditionParamList);
                        } else {
                                db.Update(classDef.Name, updateParamList, conditionParamList);
                        }
                        return this;
                }

                /// <summary>
                /// Returns the constructor without reading args, so any number of arguments is
                /// accepted.
                /// </summary>
                internal JsInstance NoOperation(JsDictionaryObject obj, JsInstance[] args) {
                        return this;
                }

                /// <summary>
                /// Deletes rows through the caller's provider with CurDeleteWhere. args[0] is a
                /// model property name mapped by db.ToDbName, args[1] the value formatted by
                /// FormatSqlValue, and args[2] a ScriptDataAccess supplying the provider. The table
                /// comes from member type 0 through the visitor, and the constructor is returned.
                /// </summary>
                internal JsInstance UpdateLinkedRecords(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray classInfo = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        String key = args[0].ToStringValue();
                        string where = FormatSqlValue(args[1]);
                        ExecutionVisitor context = classInfo.GetVisitor() as ExecutionVisitor;
                        context.Visit(new ClassIdentifier(classInfo.GetMemTypes()[0].TypeName));
                        Utilities.TableDefinition classDef = (context.Result as ClassConstructor).CollectMetadata();
                        Bindings.ScriptDataAccess ao_Context = args[2] as Bindings.ScriptDataAccess;
                        // Reading args[3] makes a call with fewer than four arguments fail with
                        // IndexOutOfRangeException; the value itself is discarded.
                        _ = args[3];
                        BaseProvider db = ao_Context.GetProvider();
                        db.CurDeleteWhere(classDef.Name, Core2.ResourceKeys.aiym() + db.ToDbName(key) + Core2.ResourceKeys.ahyg() + where + Core2.ResourceKeys.aiym());
                        return this;
                }

                /// <summary>
                /// Same filter shape as UpdateLinkedRecords, but the delete runs on the business
                /// database with DeleteWhere, and the deleted count is not returned.
                /// </summary>
                internal JsInstance DeleteWhereKey(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray classInfo = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        String key = args[0].ToStringValue();
                        string where = FormatSqlValue(args[1]);
                        ExecutionVisitor context = classInfo.GetVisitor() as ExecutionVisitor;
                        context.Visit(new ClassIdentifier(classInfo.GetMemTypes()[0].TypeName));
                        Utilities.TableDefinition classDef = (context.Result as ClassConstructor).CollectMetadata();
                        BaseProvider db = classInfo.GetItems().FindBusinessDb();
                        db.DeleteWhere(classDef.Name, Core2.ResourceKeys.aiym() + db.ToDbName(key) + Core2.ResourceKeys.ahyg() + where + Core2.ResourceKeys.aiym());
                        return this;
                }

                /// <summary>
                /// Deletes by primary key through the business database. The key value comes from
                /// args[0] through FormatSqlValue, so a script string is quoted and escaped. The
                /// script boolean from DeleteByKey is returned.
                /// </summary>
                internal JsInstance SaveLinkedRecords(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = (obj as ClassObject).GetFallbackObject() as App.Wrappers.ScriptArray;
                        string where = FormatSqlValue(args[0]);
                        return DeleteByKey(o, where, false, null, null);
                }

                /// <summary>
                /// Requires exactly three arguments: the key value, a ScriptDataAccess supplying
                /// the provider, and a ReturnMsgObject. The delete runs through DeleteByKey with
                /// the provider's CurDeleteWhere.
                /// </summary>
                internal JsInstance UpdateWithProvider(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        if (args == null || args.Length != 3) {
                                throw new Exception(Core2.ResourceKeys.byoa());
                        }
                        String key = FormatSqlValue(args[0]);
                        Bindings.ScriptDataAccess ao_ModelList = args[1] as Bindings.ScriptDataAccess;
                        Containers.ReturnMsgObject ao_Context = args[2] as Containers.ReturnMsgObject;
                        return DeleteByKey(o, key, true, ao_ModelList.GetProvider(), ao_Context.ReturnMsg);
                }

                /// <summary>
                /// Deletes, through the provider from args[1], the row of each model in args[0],
                /// matching on the key column. The key property name is read once from a new
                /// instance made by CreateModel, and each model's value for it is formatted by
                /// FormatKeyValue. Each model costs one DeleteByKey call, which creates another
                /// instance to read the metadata.
                /// </summary>
                internal JsInstance ApplyMergeUpdates(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray xml = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        Containers.ListInstance arrayModel = args[0] as Containers.ListInstance;
                        Bindings.ScriptDataAccess targetModel = args[1] as Bindings.ScriptDataAccess;
                        Containers.ReturnMsgObject ctxModel = args[2] as Containers.ReturnMsgObject;
                        // Models are read by the key's Declaration.Name, the script property name.
                        // DeleteByKey filters on KeyColumn.DisplayName.
                        string key = CreateModel(xml).GetClassConstructor().CollectMetadata().KeyColumn.Declaration.Name;
                        if (arrayModel != null && arrayModel.Items != null && arrayModel.Items.Count > 0) {
                                foreach(ClassObject o in arrayModel.Items) {
                                        string where = FormatKeyValue(o.GetValue(key));
                                        DeleteByKey(xml, where, true, targetModel.GetProvider(), ctxModel.ReturnMsg);
                                }
                        }
                        return this;
                }

                /// <summary>
                /// Same per-model delete as ApplyMergeUpdates, but through the business database
                /// with DeleteWhere. A missing or empty list does nothing.
                /// </summary>
                internal JsInstance DeleteLinkedRecords(JsDictionaryObject obj, JsInstance[] args) {
                        App.Wrappers.ScriptArray xml = ((ClassObject)obj).GetFallbackObject() as App.Wrappers.ScriptArray;
                        string key = CreateModel(xml).GetClassConstructor().CollectMetadata().KeyColumn.Declaration.Name;
                        Containers.ListInstance obj_Array = (args[0]) as Containers.ListInstance;
                        if (obj_Array != null && obj_Array.Items != null && obj_Array.Items.Count > 0) {
                                foreach (ClassObject o in obj_Array.Items) {
                                        string where = FormatKeyValue(o.GetValue(key));
                                        DeleteByKey(xml, where, false, null, null);
                                }
                        }
                        return this;
                }

                /// <summary>
                /// Deletes the rows whose key column DisplayName equals the literal in where, using
                /// the metadata of a new instance of member type 0. curNoLock selects both the
                /// provider and the call: CurDeleteWhere on ctx or DeleteWhere on the business
                /// database. The result is a script boolean that is true when the provider reports
                /// at least one deleted row; a count of 2 gives true and 0 gives false.
                /// </summary>
                private JsInstance DeleteByKey(App.Wrappers.ScriptArray o, String where, bool curNoLock, BaseProvider ctx, ZmReturnMsg ao_Context) {
                        BaseProvider db = ResolveProvider(o, curNoLock, ctx);
                        new NewExpression(new ClassIdentifier(o.GetMemTypes()[0].TypeName)).Accept(o.GetVisitor() as Storage.IStatementVisitor);
                        Utilities.TableDefinition classDef = (o.GetVisitor().Result as ClassObject).GetClassConstructor().CollectMetadata();
                        int count = 0;
                        if (curNoLock) {
                                count = db.CurDeleteWhere(classDef.Name, Core2.ResourceKeys.aiym() + classDef.KeyColumn.DisplayName + Core2.ResourceKeys.ahyg() + where + Core2.ResourceKeys.aiym());
                        } else {
                                count = db.DeleteWhere(classDef.Name, Core2.ResourceKeys.aiym() + classDef.KeyColumn.DisplayName + Core2.ResourceKeys.ahyg() + where + Core2.ResourceKeys.aiym());
                        }
                        return Global.BooleanClass.CreateBoolean(count > 0);
                }

                /// <summary>
                /// The receiver here is the wrapper itself. It is asked to instantiate member type
                /// 0 with its own visitor, and that new instance is returned.
                /// </summary>
                internal JsInstance CloneModel(JsDictionaryObject fun, JsInstance[] args) {
                        App.Wrappers.ScriptArray o = fun as App.Wrappers.ScriptArray;
                        return o.InstantiateType(o.GetMemTypes()[0], o.GetVisitor());
                }

                /// <summary>
                /// Parameterless overload that only creates a ScriptArray on the shared prototype.
                /// Construct sets the visitor and member types on it afterwards.
                /// </summary>
                internal App.Wrappers.ScriptArray UpdateWithValues() {
                        return new App.Wrappers.ScriptArray(GetPrototype());
                }

                /// <summary>
                /// Creates a ScriptArray bound to a request context and the shared prototype. This
                /// method sets no visitor or member types on it, unlike Construct.
                /// </summary>
                internal App.Wrappers.ScriptArray CreateWrapper(DataAccess2.RequestContext<object> requestContext) {
                        return new App.Wrappers.ScriptArray(requestContext, GetPrototype());
                }

                /// <summary>
                /// The wrapper receives the visitor and member types that the data handlers later
                /// read through GetVisitor and GetMemTypes()[0], so memTypes needs at least one
                /// entry before any data call.
                /// </summary>
                internal override JsObject Construct(JsInstance[] args, MemType[] memTypes, IZmScriptVisitor visitor) {
                        App.Wrappers.ScriptArray obj = UpdateWithValues();
                        obj.SetVisitor(visitor);
                        obj.SetMemTypes(memTypes);
                        return obj;
                }

                /// <summary>
                /// Finds the registered instance in the global by ModelTypeName and builds a
                /// request-bound wrapper with it. If that instance is not a DbModelConstructor, the
                /// as-cast yields null.
                /// </summary>
                internal static App.Wrappers.ScriptArray CreateModelObject(IGlobal global, DataAccess2.RequestContext<object> requestContext) {
                        return (global.GetInstance(ModelTypeName) as DbModelConstructor).CreateWrapper(requestContext);
                }
        }
}
