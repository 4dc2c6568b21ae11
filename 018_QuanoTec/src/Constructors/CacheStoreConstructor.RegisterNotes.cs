/*
 * Attaches a set of named native functions to the script object target, and gives each one a help
 * record. Every record is built from a.NoteStrings text: a Type, usually a TypePackage, a Note, a
 * list of ParameterNote entries and usually a ReturnNote. scriptGlobal is used only to reach
 * FunctionClass. target is the only object changed, and it gains one property per call, in the
 * order written. System.Collections.Generic is imported for the List of ParameterNote that each
 * record carries. Nothing is caught, so an exception from any NoteStrings member or from
 * DefineNamedProperty ends the pass. The properties defined before it stay on target, and the ones
 * after it are never added.
 */
using System.Collections.Generic;

namespace Constructors
{
    using a = Core2;
    internal partial class CacheStoreConstructor : DallaRen.Native.JsConstructor
    {
        /// <summary>
        /// Defines every script-callable database function on target in one pass. Each call pairs a
        /// property name with a handler passed through
        /// scriptGlobal.FunctionClass.CreateNativeFunction&lt;JsDictionaryObject&gt;, a MemberNote and
        /// PropertyAttributes.DontEnum, and no entry departs from that shape. Because every handler
        /// goes in as a method group to the same generic call, each handler's signature has to fit
        /// the delegate that CreateNativeFunction&lt;JsDictionaryObject&gt; accepts. A mismatch fails at compile
        /// time, not when the script runs. Many note members are reused across entries, so changing
        /// what a shared a.NoteStrings member returns changes the help text of every entry that
        /// calls it.
        /// </summary>
        internal void RegisterNotes(DallaRen.Native.IGlobal scriptGlobal, DallaRen.Native.JsObject target)
        {
            // This first entry binds ExecHash under the name member bybn. C# evaluates the
            // arguments left to right: a.NoteStrings.bybn, then CreateNativeFunction, then every
            // NoteStrings call inside the MemberNote initializer, all before DefineNamedProperty
            // runs. If any of them throws, this property is not defined. ExecHash is bound again
            // further down under bybr, with the same Type, Note bybo and ReturnNote bxrl. Scripts
            // therefore reach one handler with identical help under two names.
            target.DefineNamedProperty(
                a.NoteStrings.bybn(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ExecHash),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bybo(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The single argument is aqnh, with Type aipx and note amax. This
                            // record recurs unchanged in the ExecHash, ExecHashList,
                            // ExecuteHashEntity, ExecuteHashEntityList, InsertIdentity,
                            // InsertLongIdentity and FindHashListByName entries. It is also the
                            // first argument of GetStringValue, FindHashListByKey and
                            // FindHashByName. No aipx-typed parameter anywhere in this method sets
                            // TypePackage.
                            Name = a.NoteStrings.aqnh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.amax()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // Binds ExecHashList under bybp with the Type ajaw, TypePackage ajcs, Note bybq and
            // ReturnNote bxrn. The same handler is registered again under bybu with all four of
            // those members unchanged, so the two names differ only in their name member. bxrn is
            // also the return note of FindHashListByKey, so editing it changes three entries.
            target.DefineNamedProperty(
                a.NoteStrings.bybp(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ExecHashList),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajaw(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bybq(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the same one-argument record as in the ExecHash entry. The
                            // help for ExecHashList and ExecHash therefore describes the input
                            // with the same amax text. The two are told apart only by Type (ajaw
                            // against ajbc), Note (bybq against bybo) and ReturnNote (bxrn against
                            // bxrl).
                            Name = a.NoteStrings.aqnh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.amax()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrn()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // This is the second name for ExecHash. It has the same Type, TypePackage, Note bybo
            // and ReturnNote bxrl as the bybn entry. CreateNativeFunction is called again here
            // instead of reusing a value from the first entry, and every note member is fetched
            // afresh. Editing one of the two entries without the other makes the help for the two
            // names diverge.
            target.DefineNamedProperty(
                a.NoteStrings.bybr(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ExecHash),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bybo(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The parameter record is written out again instead of being shared
                            // with the bybn entry. A change to this argument's description must be
                            // made in both entries, or in the aqnh, aipx and amax members
                            // themselves, for the bybn and bybr names to stay documented alike.
                            Name = a.NoteStrings.aqnh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.amax()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // Binds ExecuteHashEntity under bybs. It keeps ExecHash's Type ajbc and TypePackage
            // ajcs but has its own Note bybt and ReturnNote bxrp. bxrp is used once more, by
            // FindHashByName, so those two entries share result text even though their argument
            // lists differ.
            target.DefineNamedProperty(
                a.NoteStrings.bybs(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ExecuteHashEntity),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bybt(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // ExecHash and ExecuteHashEntity are the ajbc-typed entries whose only
                            // argument is aqnh. GetStringValue and FindHashByName also start with
                            // this record but add anfw after it. The other ajbc entries open with
                            // appi, amhl or bxzv instead.
                            Name = a.NoteStrings.aqnh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.amax()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrp()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // This is the second registration of ExecHashList, under bybu, with the same Type
            // ajaw, Note bybq and ReturnNote bxrn as the bybp entry. A script can call the handler
            // by either name. Both help records read from the same members, so one edit to bybq or
            // bxrn reaches both names.
            target.DefineNamedProperty(
                a.NoteStrings.bybu(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ExecHashList),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajaw(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bybq(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This aqnh record is repeated from the bybp entry. Keeping it
                            // identical is what makes the help for bybp and bybu show the same
                            // argument text.
                            Name = a.NoteStrings.aqnh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.amax()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrn()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // Binds ExecuteHashEntityList under bybv with Type ajaw, Note bybw and ReturnNote
            // bxrr. FindHashListByName near the end uses the same Type, Note, ReturnNote and
            // single aqnh argument. The bybv and byex help records therefore match field for
            // field, even though they call different handlers.
            target.DefineNamedProperty(
                a.NoteStrings.bybv(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ExecuteHashEntityList),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajaw(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bybw(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The single aqnh argument is the same record that FindHashListByName
                            // carries. Changing it here alone would be the only difference between
                            // the bybv and byex help records.
                            Name = a.NoteStrings.aqnh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.amax()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrr()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // Binds InsertIdentity under bybx with Type ajad and Note byby. This MemberNote sets
            // no TypePackage, so that property keeps whatever MemberNote gives it by default.
            // Every entry typed ajad, ajbt, ahxr, ahwg, awut or ahwb also leaves it unset, except
            // ExecProcScalar (awut) and ExecProcNonQuery (ahwb) at the end.
            target.DefineNamedProperty(
                a.NoteStrings.bybx(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(InsertIdentity),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajad(),
                    Note = a.NoteStrings.byby(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The argument is the same aqnh record the one-argument query entries
                            // use. InsertIdentity's input is therefore described by the shared
                            // amax text, and only the Note byby and ReturnNote bxrt are specific
                            // to this entry.
                            Name = a.NoteStrings.aqnh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.amax()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrt()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // InsertLongIdentity under bybz has the same Type ajad and the same missing
            // TypePackage as InsertIdentity, with its own Note byca and ReturnNote bxrv. The later
            // InsertLongIdentity2 entry uses Type ahwg and takes anga and anfw instead of aqnh.
            // The two long-identity names therefore document different inputs.
            target.DefineNamedProperty(
                a.NoteStrings.bybz(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(InsertLongIdentity),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajad(),
                    Note = a.NoteStrings.byca(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the single aqnh argument again. InsertIdentity and
                            // InsertLongIdentity are the only ajad-typed entries in this form.
                            // SelectCount and CountWithKeys open with appi, and DeleteWhere2 and
                            // DeleteWhereParams2 open with anga.
                            Name = a.NoteStrings.aqnh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.amax()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrv()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // Binds SearchList under bycb with Type ajaw, TypePackage ajcs, Note bycc and
            // ReturnNote bxsc. It is the first entry with more than one argument. SearchEntityList
            // below takes the same five arguments but returns through bxsr. bxsc is shared with
            // SearchListCore2 and SearchListSql2, so it describes the result of three search
            // entries at once.
            target.DefineNamedProperty(
                a.NoteStrings.bycb(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SearchList),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajaw(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bycc(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // All five arguments have a ban-prefixed Type (bano, banp, bank, bann,
                            // banq), and each carries TypePackage ajcs. Across this method, every
                            // parameter with a ban-prefixed Type sets that package, and every
                            // aipx, ajad or aksv parameter sets none. bkpr and bkps appear only
                            // here and in SearchEntityList. blpr, blps and blpt recur in the SQL
                            // search entries.
                            Name = a.NoteStrings.bkpr(),
                            Type = a.NoteStrings.bano(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxsa()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bkps(),
                            Type = a.NoteStrings.banp(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxsb()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.blpr(),
                            Type = a.NoteStrings.bank(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.amnd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.blps(),
                            Type = a.NoteStrings.bann(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bkza()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.blpt(),
                            Type = a.NoteStrings.banq(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bkzb()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxsc()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // Binds SearchListCore2 under bycd. It shares Type ajaw, TypePackage ajcs and
            // ReturnNote bxsc with SearchList but not its arguments. Its list opens with
            // SearchList's blps record (bann, note bkza) and continues with five aipx strings,
            // giving six. The Note byce is used only here.
            target.DefineNamedProperty(
                a.NoteStrings.bycd(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SearchListCore2),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajaw(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byce(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // In this entry bxsg carries the note amnd, the same text blpr uses in
                            // the search entries. Most other bxsg records use bxte instead. aqmh
                            // appears only here. The bxsi record with note bxsj is shared with
                            // SearchListSql2 and SearchEntityListSql. bcmu with bxsk closes the
                            // list, as in the select entries further down.
                            Name = a.NoteStrings.blps(),
                            Type = a.NoteStrings.bann(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bkza()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.aqmh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsf()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.amnd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsj()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxsc()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // Binds SearchListSql2 under bycf. It returns through bxsc like the other two list
            // searches. Its eight arguments tie with SearchEntityListSql for the longest list in
            // this method. SearchEntityListSql copies these eight records in the same order and
            // differs only in Note (byci) and ReturnNote (bxsr).
            target.DefineNamedProperty(
                a.NoteStrings.bycf(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SearchListSql2),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajaw(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bycg(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The first four records are aipx strings: anga with note avjc, bxsm,
                            // bulk and bxsi. Next come SearchList's blpr, blps and blpt with
                            // TypePackage ajcs, and bcmu ends the list: 4 + 3 + 1 = 8. Only the
                            // two SQL search entries describe anga with avjc. Other entries use
                            // bxvq, alil or bxxf for it.
                            Name = a.NoteStrings.anga(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.avjc()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsm(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsn()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bulk(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxso()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsj()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.blpr(),
                            Type = a.NoteStrings.bank(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.amnd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.blps(),
                            Type = a.NoteStrings.bann(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bkza()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.blpt(),
                            Type = a.NoteStrings.banq(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bkzb()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxsc()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // Binds SearchEntityListSql under bych. Its arguments mirror SearchListSql2's, but it
            // returns through bxsr, the return note it shares with SearchEntityList. The two
            // entity searches therefore document one result text, and the two list searches
            // document another (bxsc).
            target.DefineNamedProperty(
                a.NoteStrings.bych(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SearchEntityListSql),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajaw(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byci(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These are the same eight records in the same order as
                            // SearchListSql2. List keeps the order in which items are added, so
                            // reordering them here changes only this entry's stored sequence and
                            // leaves it out of step with its twin.
                            Name = a.NoteStrings.anga(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.avjc()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsm(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsn()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bulk(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxso()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsj()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.blpr(),
                            Type = a.NoteStrings.bank(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.amnd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.blps(),
                            Type = a.NoteStrings.bann(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bkza()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.blpt(),
                            Type = a.NoteStrings.banq(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bkzb()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxsr()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // Binds SearchEntityList under bycj, pairing SearchList's five arguments with Note
            // byck and ReturnNote bxsr. The four search entries form a two-by-two set by argument
            // form and return note. SearchList and SearchEntityList take the bkpr form.
            // SearchListSql2 and SearchEntityListSql take the anga form. The bxsc/bxsr split
            // crosses both pairs.
            target.DefineNamedProperty(
                a.NoteStrings.bycj(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SearchEntityList),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajaw(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byck(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This list matches SearchList's five records one for one, each
                            // ban-typed and carrying TypePackage ajcs. A change to any of them has
                            // to be repeated in SearchList for the two entries to stay aligned.
                            Name = a.NoteStrings.bkpr(),
                            Type = a.NoteStrings.bano(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxsa()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bkps(),
                            Type = a.NoteStrings.banp(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxsb()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.blpr(),
                            Type = a.NoteStrings.bank(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.amnd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.blps(),
                            Type = a.NoteStrings.bann(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bkza()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.blpt(),
                            Type = a.NoteStrings.banq(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bkzb()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxsr()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectHash2 under bycl opens the select family with the base list appi, bxsg, bxsh,
            // bcmu. The variants that follow change that base in set ways. The Top forms add amhl
            // in front (4 + 1 = 5), and the where forms drop bxsh (3). The page and start-limit
            // forms add two ajad values in front (6). The key forms insert anfw before bcmu (one
            // more than their base).
            target.DefineNamedProperty(
                a.NoteStrings.bycl(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectHash2),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bycm(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // In every entry that takes appi, bxsg uses the note bxte and bxsh
                            // uses arqw. One edit to bxte or arqw therefore changes the help of
                            // the whole select, count and key family at once. appi always carries
                            // the note bxtd.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectTopHash2 under bycn is SelectHash2 with one extra leading argument. Type ajbc,
            // TypePackage ajcs and ReturnNote bxrl are unchanged, so apart from amhl only the Note
            // byco tells the two help records apart.
            target.DefineNamedProperty(
                a.NoteStrings.bycn(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectTopHash2),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byco(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // In every entry that takes amhl, it comes first, has Type ajad and
                            // uses the note bxtg. The documented order therefore places this
                            // numeric value before the appi string that the base form starts with.
                            Name = a.NoteStrings.amhl(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxtg()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectHashWhere under bycp keeps SelectHash2's Type ajbc and ReturnNote bxrl but
            // lists only three arguments. The bxsh/arqw record is the one left out, so the where
            // shape is appi, bxsg, bcmu.
            target.DefineNamedProperty(
                a.NoteStrings.bycp(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectHashWhere),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bycq(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This three-record where shape is shared by
                            // SelectHashEntityWhereArray, SelectHashListWhere and
                            // SelectHashEntityListWhereArray. GetHashWithTwoKeys,
                            // GetHashWithTwoKeysFlag, GetHashListWithTwoKeys and
                            // GetHashListWithTwoKeysNamed use it with anfw inserted before bcmu.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectHashEntityArray under bycr has SelectHash2's four arguments and Type ajbc but
            // returns through bxtl. Five other entries also close with bxtl:
            // SelectTopHashEntityArray, SelectHashEntityWhereArray, GetHashWithThreeKeys,
            // SelectTopHashEntityWithParams and GetHashWithTwoKeysFlag. Editing bxtl changes six
            // help records.
            target.DefineNamedProperty(
                a.NoteStrings.bycr(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectHashEntityArray),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bycs(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This base four-argument list is the same as SelectHash2's, record
                            // for record. The entity and plain single forms differ in help only
                            // through Note (bycs against bycm) and ReturnNote (bxtl against bxrl).
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxtl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectTopHashEntityArray under byct is the Top form of SelectHashEntityArray. amhl
            // is added in front, while Type ajbc and ReturnNote bxtl stay the same and Note bycu
            // is its own.
            target.DefineNamedProperty(
                a.NoteStrings.byct(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectTopHashEntityArray),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bycu(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The five records are amhl with bxtg followed by the base four. The
                            // same five, in the same order, appear in SelectTopHash2,
                            // SelectTopHashList and SelectTopHashEntityListArray.
                            Name = a.NoteStrings.amhl(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxtg()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxtl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectHashEntityWhereArray under bycv is the where form for entity results. It has
            // three arguments and ReturnNote bxtl. That matches SelectHashWhere's argument list
            // but not its return note (bxrl).
            target.DefineNamedProperty(
                a.NoteStrings.bycv(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectHashEntityWhereArray),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bycw(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the three-record where shape, with no bxsh. Adding anfw
                            // before bcmu gives exactly the parameter list of
                            // GetHashWithTwoKeysFlag.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxtl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectHashList under bycx introduces the Type bxtq. Every bxtq entry in this method
            // also sets TypePackage ajcs. Its ReturnNote bxts is shared by ten entries, including
            // the page, start-limit and several key-list forms, so editing bxts reaches all of
            // them.
            target.DefineNamedProperty(
                a.NoteStrings.bycx(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectHashList),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bycy(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These are the same base four arguments as SelectHash2. SelectHash2
                            // and SelectHashList differ in help only by Type (ajbc against bxtq),
                            // Note and ReturnNote.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxts()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectTopHashList under bycz is the Top form of SelectHashList, with amhl first and
            // ReturnNote bxts. The later SelectTopHashList2 has the same Type and ReturnNote but
            // inserts anfw before bcmu, growing the list from five to six.
            target.DefineNamedProperty(
                a.NoteStrings.bycz(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectTopHashList),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byda(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The Top shape runs amhl, appi, bxsg, bxsh, bcmu. Its records are
                            // identical to those of SelectTopHash2, so both entries show the same
                            // argument text.
                            Name = a.NoteStrings.amhl(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxtg()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxts()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectHashListWhere under bydb documents the three-argument where list with Type
            // bxtq and ReturnNote bxts. It is the list counterpart of SelectHashWhere.
            target.DefineNamedProperty(
                a.NoteStrings.bydb(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectHashListWhere),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bydc(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the where shape again, appi, bxsg and bcmu without bxsh.
                            // GetHashListWithTwoKeys adds anfw to it.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxts()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectHashEntityListArray under bydd uses Type bxtq but returns through bxty. bxty
            // is shared with SelectTopHashEntityListArray, SelectHashEntityListWhereArray,
            // GetHashListWithThreeKeysNamed, GetHashListWithIntKeysNamed and
            // GetHashListWithTwoKeysNamed.
            target.DefineNamedProperty(
                a.NoteStrings.bydd(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectHashEntityListArray),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byde(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These are the base four arguments. GetHashListWithThreeKeysNamed
                            // carries the same four plus anfw before bcmu.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxty()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectTopHashEntityListArray under bydf is the Top form of
            // SelectHashEntityListArray. amhl is added in front, and Type bxtq and ReturnNote bxty
            // are kept.
            target.DefineNamedProperty(
                a.NoteStrings.bydf(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectTopHashEntityListArray),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bydg(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the five-record Top shape, amhl first.
                            // GetHashListWithIntKeysNamed uses the same five plus anfw, which
                            // makes six.
                            Name = a.NoteStrings.amhl(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxtg()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxty()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectHashEntityListWhereArray under bydh is the where form for entity lists, with
            // three arguments and ReturnNote bxty.
            target.DefineNamedProperty(
                a.NoteStrings.bydh(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectHashEntityListWhereArray),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bydi(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These are three records without bxsh. GetHashListWithTwoKeysNamed
                            // adds anfw before bcmu.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxty()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectPageHashList under bydj puts two ajad arguments, bxva then auhi, in front of
            // the base four, which makes 2 + 4 = 6. The start-limit entry that follows uses bwfo
            // and aihz instead. auhi and aihz both carry note bxvc, so the second number in both
            // forms is described by the same text.
            target.DefineNamedProperty(
                a.NoteStrings.bydj(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectPageHashList),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bydk(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // bxva has note bxvb and auhi has note bxvc. This pair opens, in this
                            // order, SelectPageNoSizeHashEntityListByArray,
                            // GetHashListWithTwoIntKeysAlt and SelectPageNoSizeHashEntityList as
                            // well.
                            Name = a.NoteStrings.bxva(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxvb()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.auhi(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxvc()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxts()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectStartLimitHashList under bydl is the start-limit counterpart of
            // SelectPageHashList. It has the same Type bxtq and ReturnNote bxts but different
            // leading arguments and the Note bydm.
            target.DefineNamedProperty(
                a.NoteStrings.bydl(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectStartLimitHashList),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bydm(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // bwfo with note bwfp and aihz with note bxvc open the list. The same
                            // pair leads SelectStartLimitHashEntityListByArray,
                            // GetHashListWithTwoIntKeys and SelectStartLimitHashEntityList.
                            Name = a.NoteStrings.bwfo(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bwfp()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.aihz(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxvc()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxts()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectPageNoSizeHashEntityListByArray under bydn shares SelectPageHashList's six
            // arguments but returns through bxvh. That return note is also used by
            // SelectStartLimitHashEntityListByArray, SelectPageNoSizeHashEntityList and
            // SelectStartLimitHashEntityList.
            target.DefineNamedProperty(
                a.NoteStrings.bydn(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectPageNoSizeHashEntityListByArray),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bydo(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These six records are the same as in SelectPageHashList: bxva and
                            // auhi, then the base four.
                            Name = a.NoteStrings.bxva(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxvb()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.auhi(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxvc()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxvh()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectStartLimitHashEntityListByArray under bydp pairs the start-limit arguments
            // with ReturnNote bxvh and Note bydq.
            target.DefineNamedProperty(
                a.NoteStrings.bydp(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectStartLimitHashEntityListByArray),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bydq(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These six records match SelectStartLimitHashList's: bwfo and aihz,
                            // then the base four.
                            Name = a.NoteStrings.bwfo(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bwfp()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.aihz(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxvc()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxvh()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectCount under bydr has Type ajad with no TypePackage and only two arguments,
            // appi and bxsg. The bxsh and bcmu records found in most select entries are absent.
            // ReturnNote bxvm is shared with SelectCountLong and CountWithKeys.
            target.DefineNamedProperty(
                a.NoteStrings.bydr(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectCount),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajad(),
                    Note = a.NoteStrings.byds(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // There are two records: appi with bxtd and bxsg with bxte.
                            // CountWithKeys adds anfw after them.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxvm()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectCountLong under bydt differs from SelectCount in Type (ajbt against ajad) and
            // Note (bydu) but keeps ReturnNote bxvm. GetLongWithKeys, the other ajbt entry, uses
            // bxze instead.
            target.DefineNamedProperty(
                a.NoteStrings.bydt(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectCountLong),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbt(),
                    Note = a.NoteStrings.bydu(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These are the same two records as SelectCount. GetLongWithKeys
                            // carries these plus anfw.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxvm()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // InsertByParamToKeyValues under bydv has Type ahxr and no ReturnNote set. It is one
            // of four such entries, with UpdateByParamsAndKey, UpdateByConditions and
            // DeleteEntity2. UpdateWhereParams2 shares the ahxr Type but does set a ReturnNote.
            target.DefineNamedProperty(
                a.NoteStrings.bydv(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(InsertByParamToKeyValues),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ahxr(),
                    Note = a.NoteStrings.bydw(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // Only this entry describes anga with bxvq, and bkqs with Type banr
                            // and note bxvr appears nowhere else. anfw closes the list with bxvs,
                            // the note most anfw records use.
                            Name = a.NoteStrings.anga(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxvq()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bkqs(),
                            Type = a.NoteStrings.banr(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvr()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    }
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // UpdateByParamsAndKey under bydx has Type ahxr, Note bydy and no ReturnNote. Its
            // three arguments are anga and two bane-typed values.
            target.DefineNamedProperty(
                a.NoteStrings.bydx(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(UpdateByParamsAndKey),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ahxr(),
                    Note = a.NoteStrings.bydy(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // anga uses alil here. anfw uses bxvv, seen only in this entry, and
                            // azms uses bxvw. Most anfw records use bxvs. This entry and
                            // UpdateWhereParams2, whose anfw uses bxxm, are the two exceptions.
                            Name = a.NoteStrings.anga(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.alil()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvv()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.azms(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvw()
                        }
                    }
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // UpdateByConditions under bydz has Type ahxr and no ReturnNote. Its Note byea is also
            // the Note of UpdateWhereParams2, so editing byea changes the summary text of both
            // update entries.
            target.DefineNamedProperty(
                a.NoteStrings.bydz(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(UpdateByConditions),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ahxr(),
                    Note = a.NoteStrings.byea(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The list is anga with alil, anfw with bxvs, then blpr with Type bank
                            // and note bwta. blpr is described by amnd in the search entries and
                            // by bqcv in DeleteEntity2, so this note is specific to this entry.
                            Name = a.NoteStrings.anga(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.alil()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.blpr(),
                            Type = a.NoteStrings.bank(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bwta()
                        }
                    }
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // DeleteEntity2 under byeb has Type ahxr, Note byec and no ReturnNote. It is the only
            // entry with exactly the arguments anga and blpr.
            target.DefineNamedProperty(
                a.NoteStrings.byeb(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(DeleteEntity2),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ahxr(),
                    Note = a.NoteStrings.byec(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // anga uses alil, and blpr uses bqcv, a note used only here.
                            Name = a.NoteStrings.anga(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.alil()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.blpr(),
                            Type = a.NoteStrings.bank(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bqcv()
                        }
                    }
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // InsertByParamListCore under byed has Type awut with no TypePackage and ReturnNote
            // bxwu. Its Note byee is also used by InsertIdentityByParamList, so those two share
            // summary text while their return notes differ.
            target.DefineNamedProperty(
                a.NoteStrings.byed(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(InsertByParamListCore),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.awut(),
                    Note = a.NoteStrings.byee(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // There are three records: anga with alil, anfw with bxvs, and bxws
                            // with Type aksv and note bxwt. bxws is the only aksv-typed parameter
                            // in this method and, like the aipx and ajad ones, sets no
                            // TypePackage.
                            Name = a.NoteStrings.anga(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.alil()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxws(),
                            Type = a.NoteStrings.aksv(),
                            Note = a.NoteStrings.bxwt()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxwu()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // InsertByParamList under byef has Type awut, Note byeg and ReturnNote bxwx, and no
            // TypePackage.
            target.DefineNamedProperty(
                a.NoteStrings.byef(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(InsertByParamList),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.awut(),
                    Note = a.NoteStrings.byeg(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The pair anga (alil) and anfw (bxvs) is the whole argument list
                            // here. It is also the whole list of InsertIdentityByParamList,
                            // InsertLongIdentity2 and InsertIntIdentity, and those four entries
                            // differ only in Type, Note and ReturnNote.
                            Name = a.NoteStrings.anga(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.alil()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxwx()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // InsertIdentityByParamList under byeh reuses InsertByParamListCore's Note byee but
            // documents one argument fewer (no bxws) and returns through bxwy.
            target.DefineNamedProperty(
                a.NoteStrings.byeh(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(InsertIdentityByParamList),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.awut(),
                    Note = a.NoteStrings.byee(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the anga/anfw pair shared by the list-insert entries.
                            Name = a.NoteStrings.anga(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.alil()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxwy()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // InsertLongIdentity2 under byei is the only entry with Type ahwg. It has Note byej,
            // ReturnNote bxxa and no TypePackage.
            target.DefineNamedProperty(
                a.NoteStrings.byei(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(InsertLongIdentity2),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ahwg(),
                    Note = a.NoteStrings.byej(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the same anga/anfw pair. The earlier InsertLongIdentity
                            // takes aqnh instead.
                            Name = a.NoteStrings.anga(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.alil()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxxa()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // InsertIntIdentity under byek has Type ahwb and no TypePackage. ExecProcNonQuery at
            // the end has the same Type ahwb but does set TypePackage ajcs, so the two help
            // records differ in that field.
            target.DefineNamedProperty(
                a.NoteStrings.byek(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(InsertIntIdentity),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ahwb(),
                    Note = a.NoteStrings.byel(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the anga/anfw pair again, matching InsertByParamList,
                            // InsertIdentityByParamList and InsertLongIdentity2.
                            Name = a.NoteStrings.anga(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.alil()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxxc()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // DeleteWhere2 under byem has Type ajad, Note byen and ReturnNote bxxh, and no
            // TypePackage. bxxh is shared with DeleteWhereParams2.
            target.DefineNamedProperty(
                a.NoteStrings.byem(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(DeleteWhere2),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajad(),
                    Note = a.NoteStrings.byen(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // anga uses bxxf and bxsg uses bxxg. bxxg appears only in this entry,
                            // while the select entries describe bxsg with bxte.
                            Name = a.NoteStrings.anga(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxxf()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxxg()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxxh()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // DeleteWhereParams2 under byeo is DeleteWhere2 with an anfw argument added. It shares
            // Type ajad and ReturnNote bxxh but has its own Note byep.
            target.DefineNamedProperty(
                a.NoteStrings.byeo(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(DeleteWhereParams2),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajad(),
                    Note = a.NoteStrings.byep(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The list is anga with bxxf, bxsg with bxxk (not bxxg as in
                            // DeleteWhere2), then anfw with bxvs. UpdateWhereParams2 uses the same
                            // bxxk note for bxsg.
                            Name = a.NoteStrings.anga(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxxf()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxxk()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxxh()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // UpdateWhereParams2 under byeq has Type ahxr with ReturnNote ahpr, the one ahxr entry
            // that sets a return note. It borrows Note byea from UpdateByConditions.
            target.DefineNamedProperty(
                a.NoteStrings.byeq(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(UpdateWhereParams2),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ahxr(),
                    Note = a.NoteStrings.byea(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // There are four records: anga with bxxf, anfw with bxxm, bxsg with
                            // bxxk, and bxxn with Type bane and note bxxo. Here anfw comes before
                            // bxsg, while DeleteWhereParams2 lists bxsg first. bxxm and bxxn
                            // appear only in this entry.
                            Name = a.NoteStrings.anga(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxxf()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxxm()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxxk()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxxn(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxxo()
                        }
                    },
                    ReturnNote = a.NoteStrings.ahpr()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // GetStringValue under byer has Type ajbc, Note byes and ReturnNote bxrl, the return
            // note of ExecHash and the SelectHash forms.
            target.DefineNamedProperty(
                a.NoteStrings.byer(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetStringValue),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byes(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // aqnh followed by anfw is the argument list here and in
                            // FindHashListByKey and FindHashByName. It is the one-argument aqnh
                            // form with anfw appended.
                            Name = a.NoteStrings.aqnh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.amax()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // FindHashListByKey under byet has Type ajaw and ReturnNote bxrn, both matching
            // ExecHashList. Only Note byeu and the extra anfw argument separate their help.
            target.DefineNamedProperty(
                a.NoteStrings.byet(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(FindHashListByKey),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajaw(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byeu(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the aqnh/anfw pair, identical to GetStringValue's.
                            Name = a.NoteStrings.aqnh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.amax()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrn()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // FindHashByName under byev has Type ajbc and ReturnNote bxrp, matching
            // ExecuteHashEntity. It differs in Note byew and the anfw argument.
            target.DefineNamedProperty(
                a.NoteStrings.byev(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(FindHashByName),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byew(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the aqnh/anfw pair again.
                            Name = a.NoteStrings.aqnh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.amax()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrp()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // FindHashListByName under byex reuses Type ajaw, Note bybw and ReturnNote bxrr from
            // ExecuteHashEntityList. With the same single argument, its help is indistinguishable
            // from the bybv entry's.
            target.DefineNamedProperty(
                a.NoteStrings.byex(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(FindHashListByName),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajaw(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bybw(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This single aqnh record is the same as ExecuteHashEntityList's. It
                            // takes no anfw, unlike the other Find entries.
                            Name = a.NoteStrings.aqnh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.amax()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrr()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // GetHashWithArgs under byey is SelectHash2 with anfw inserted before bcmu, which
            // makes 4 + 1 = 5 arguments. Type ajbc and ReturnNote bxrl are the same as
            // SelectHash2's.
            target.DefineNamedProperty(
                a.NoteStrings.byey(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHashWithArgs),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byez(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The list is appi, bxsg, bxsh, anfw, bcmu. GetHashWithThreeKeys,
                            // GetHashListWithThreeKeys and GetHashListWithThreeKeysNamed carry
                            // exactly these five records.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // GetHashWithIntArgs under byfa is SelectTopHash2 with anfw before bcmu. It has six
            // arguments, with amhl first, and keeps ReturnNote bxrl.
            target.DefineNamedProperty(
                a.NoteStrings.byfa(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHashWithIntArgs),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byfb(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The list is amhl, appi, bxsg, bxsh, anfw, bcmu.
                            // SelectTopHashEntityWithParams, SelectTopHashList2 and
                            // GetHashListWithIntKeysNamed share this six-record shape.
                            Name = a.NoteStrings.amhl(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxtg()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // GetHashWithTwoKeys under byfc is the where shape of SelectHashWhere with anfw added
            // before bcmu. It has four arguments and ReturnNote bxrl.
            target.DefineNamedProperty(
                a.NoteStrings.byfc(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHashWithTwoKeys),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byfd(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The list is appi, bxsg, anfw, bcmu, with no bxsh.
                            // GetHashWithTwoKeysFlag, GetHashListWithTwoKeys and
                            // GetHashListWithTwoKeysNamed use the same four.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxrl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // GetHashWithThreeKeys under byfe has the same five arguments as GetHashWithArgs but
            // returns through bxtl. It is the anfw-bearing counterpart of SelectHashEntityArray.
            target.DefineNamedProperty(
                a.NoteStrings.byfe(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHashWithThreeKeys),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byff(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These are the five records with anfw, matching GetHashWithArgs
                            // record for record.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxtl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectTopHashEntityWithParams under byfg is SelectTopHashEntityArray with anfw
            // before bcmu. It has six arguments and ReturnNote bxtl.
            target.DefineNamedProperty(
                a.NoteStrings.byfg(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectTopHashEntityWithParams),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byfh(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the six-record shape with amhl first and anfw before bcmu.
                            Name = a.NoteStrings.amhl(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxtg()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxtl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // GetHashWithTwoKeysFlag under byfi is SelectHashEntityWhereArray with anfw added. It
            // has four arguments and ReturnNote bxtl, and only Note byfj and the return note set
            // it apart from GetHashWithTwoKeys.
            target.DefineNamedProperty(
                a.NoteStrings.byfi(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHashWithTwoKeysFlag),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byfj(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These are the four where-with-anfw records.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxtl()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // GetHashListWithThreeKeys under byfk is SelectHashList with anfw before bcmu. It has
            // Type bxtq and ReturnNote bxts.
            target.DefineNamedProperty(
                a.NoteStrings.byfk(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHashListWithThreeKeys),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byfl(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These are the five records with anfw.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxts()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectTopHashList2 under byfm is SelectTopHashList with anfw inserted, making 5 + 1
            // = 6 arguments. Type bxtq and ReturnNote bxts are kept, and the Note is byfn.
            target.DefineNamedProperty(
                a.NoteStrings.byfm(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectTopHashList2),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byfn(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the six-record Top shape with anfw before bcmu.
                            Name = a.NoteStrings.amhl(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxtg()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxts()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // GetHashListWithTwoKeys under byfo is SelectHashListWhere with anfw added. It has
            // four arguments and ReturnNote bxts.
            target.DefineNamedProperty(
                a.NoteStrings.byfo(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHashListWithTwoKeys),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byfp(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These are the four where-with-anfw records.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxts()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // GetHashListWithThreeKeysNamed under byfq is SelectHashEntityListArray with anfw. It
            // has five arguments and ReturnNote bxty.
            target.DefineNamedProperty(
                a.NoteStrings.byfq(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHashListWithThreeKeysNamed),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byfr(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These are the five records with anfw, the same as GetHashWithArgs.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxty()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // GetHashListWithIntKeysNamed under byfs is SelectTopHashEntityListArray with anfw. It
            // has six arguments and ReturnNote bxty.
            target.DefineNamedProperty(
                a.NoteStrings.byfs(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHashListWithIntKeysNamed),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byft(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the six-record Top shape with anfw.
                            Name = a.NoteStrings.amhl(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxtg()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxty()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // GetHashListWithTwoKeysNamed under byfu is SelectHashEntityListWhereArray with anfw.
            // It has four arguments and ReturnNote bxty.
            target.DefineNamedProperty(
                a.NoteStrings.byfu(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHashListWithTwoKeysNamed),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byfv(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These are the four where-with-anfw records.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxty()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // GetHashListWithTwoIntKeysAlt under byfw is SelectPageHashList with anfw before bcmu,
            // which makes 6 + 1 = 7 arguments. Type bxtq and ReturnNote bxts are the same as
            // SelectPageHashList's.
            target.DefineNamedProperty(
                a.NoteStrings.byfw(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHashListWithTwoIntKeysAlt),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byfx(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The list is bxva, auhi, appi, bxsg, bxsh, anfw, bcmu.
                            // SelectPageNoSizeHashEntityList repeats these seven records.
                            Name = a.NoteStrings.bxva(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxvb()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.auhi(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxvc()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxts()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // GetHashListWithTwoIntKeys under byfy is SelectStartLimitHashList with anfw added. It
            // has seven arguments and ReturnNote bxts.
            target.DefineNamedProperty(
                a.NoteStrings.byfy(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHashListWithTwoIntKeys),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.byfz(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The list is bwfo, aihz, then the base four with anfw before bcmu.
                            // SelectStartLimitHashEntityList repeats it.
                            Name = a.NoteStrings.bwfo(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bwfp()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.aihz(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxvc()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxts()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectPageNoSizeHashEntityList under byga is SelectPageNoSizeHashEntityListByArray
            // with anfw. It has seven arguments and ReturnNote bxvh.
            target.DefineNamedProperty(
                a.NoteStrings.byga(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectPageNoSizeHashEntityList),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bygb(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These are the seven page records with anfw, matching
                            // GetHashListWithTwoIntKeysAlt.
                            Name = a.NoteStrings.bxva(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxvb()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.auhi(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxvc()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxvh()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // SelectStartLimitHashEntityList under bygc is SelectStartLimitHashEntityListByArray
            // with anfw. It has seven arguments and ReturnNote bxvh.
            target.DefineNamedProperty(
                a.NoteStrings.bygc(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SelectStartLimitHashEntityList),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.bxtq(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bygd(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These are the seven start-limit records with anfw, matching
                            // GetHashListWithTwoIntKeys.
                            Name = a.NoteStrings.bwfo(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bwfp()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.aihz(),
                            Type = a.NoteStrings.ajad(),
                            Note = a.NoteStrings.bxvc()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsh(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.arqw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bcmu(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxsk()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxvh()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // CountWithKeys under byge is SelectCount with anfw appended. It keeps Type ajad, no
            // TypePackage and ReturnNote bxvm.
            target.DefineNamedProperty(
                a.NoteStrings.byge(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CountWithKeys),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajad(),
                    Note = a.NoteStrings.bygf(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The list is appi, bxsg, anfw, with no bcmu, as in the other count
                            // entries.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxvm()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // GetLongWithKeys under bygg is SelectCountLong with anfw appended. It keeps Type ajbt
            // but returns through bxze instead of bxvm, so its result text differs from both count
            // entries.
            target.DefineNamedProperty(
                a.NoteStrings.bygg(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetLongWithKeys),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbt(),
                    Note = a.NoteStrings.bygh(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // These are the same three records as CountWithKeys.
                            Name = a.NoteStrings.appi(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxtd()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.bxsg(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxte()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxze()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // ExecProcHashList under bygi opens the five bxzv entries. It has Type ajaw,
            // TypePackage ajcs, Note bygj and ReturnNote bxzx.
            target.DefineNamedProperty(
                a.NoteStrings.bygi(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ExecProcHashList),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajaw(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bygj(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // bxzv with note bxzw, then anfw with bxvs, is the whole list here and
                            // in ExecProcHash, ExecProcMultiRecord, ExecProcScalar and
                            // ExecProcNonQuery. Those five entries differ only in Type, Note and
                            // ReturnNote.
                            Name = a.NoteStrings.bxzv(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxzw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.bxzx()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // ExecProcHash under bygk has Type ajbc and ReturnNote byaa.
            target.DefineNamedProperty(
                a.NoteStrings.bygk(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ExecProcHash),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bygl(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the bxzv/anfw pair.
                            Name = a.NoteStrings.bxzv(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxzw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.byaa()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // ExecProcMultiRecord under bygm has the same Type ajbc as ExecProcHash. It is told
            // apart only by Note bygn and ReturnNote byad.
            target.DefineNamedProperty(
                a.NoteStrings.bygm(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ExecProcMultiRecord),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ajbc(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bygn(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the bxzv/anfw pair again.
                            Name = a.NoteStrings.bxzv(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxzw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.byad()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // ExecProcScalar under bygo has Type awut and sets TypePackage ajcs. The awut-typed
            // insert entries above leave TypePackage unset, so this help record shows a
            // TypePackage value that theirs do not.
            target.DefineNamedProperty(
                a.NoteStrings.bygo(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ExecProcScalar),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.awut(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bygp(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the bxzv/anfw pair.
                            Name = a.NoteStrings.bxzv(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxzw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.byag()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );

            // ExecProcNonQuery under bygq is the last entry. It has Type ahwb with TypePackage
            // ajcs, unlike InsertIntIdentity, whose Type is also ahwb. Once this call returns,
            // RegisterNotes ends, and target holds every property defined above.
            target.DefineNamedProperty(
                a.NoteStrings.bygq(),
                scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ExecProcNonQuery),
                new DallaRen.Native.MemberNote
                {
                    Type = a.NoteStrings.ahwb(),
                    TypePackage = a.NoteStrings.ajcs(),
                    Note = a.NoteStrings.bygr(),
                    Parameters = new List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // This is the bxzv/anfw pair, the same two records as the other four
                            // bxzv entries.
                            Name = a.NoteStrings.bxzv(),
                            Type = a.NoteStrings.aipx(),
                            Note = a.NoteStrings.bxzw()
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = a.NoteStrings.anfw(),
                            Type = a.NoteStrings.bane(),
                            TypePackage = a.NoteStrings.ajcs(),
                            Note = a.NoteStrings.bxvs()
                        }
                    },
                    ReturnNote = a.NoteStrings.byaj()
                },
                DallaRen.Native.PropertyAttributes.DontEnum
            );
        }
    }
}
