/*
 * Fills the prototype of this script constructor with native methods and a metadata record for
 * each. The prototype is fetched once. Each handler method is then passed through the global
 * FunctionClass.Wrap and defined on that prototype under a name taken from NoteStrings. Each
 * definition carries a MemberNote: a result Type, an optional TypePackage, a Note, per-parameter
 * notes and, for most entries, a ReturnNote. Every definition uses the DontEnum attribute and the
 * same Wrap type argument, JsDictionaryObject. RegisterNotes runs last and gets the global object
 * and the fully populated prototype, and all text comes from NoteStrings calls, so one string can
 * describe many entries.
 */
using System;
using System.Collections.Generic;
using DallaRen.Native;
using Core2;

namespace Constructors
{
    internal partial class CacheStoreConstructor : DallaRen.Native.JsConstructor
    {
        /// <summary>
        /// Overrides the JsConstructor hook and takes the global environment. That environment
        /// supplies FunctionClass for wrapping every handler and is passed unchanged to
        /// RegisterNotes at the end. The body has no branches or loops, so every property below is
        /// defined unconditionally, in the order written.
        /// </summary>
        internal override void Initialize(DallaRen.Native.IGlobal global)
        {
            // Fetched once and reused for every definition, so all members land on this one
            // prototype object. RegisterNotes later receives this same reference. Replacing it
            // partway through would split the members across two objects.
            DallaRen.Native.JsObject prototype = GetPrototype();
            // GetHash is registered here and again under NoteStrings.bkqg with a field-for-field
            // identical MemberNote, so both names reach the same handler. Edit both notes together
            // or the two names will describe one method differently. Type ajbc with package ajcs
            // and return note bxrl recur on most single-record entries further down.
            prototype.DefineNamedProperty(NoteStrings.bumc(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHash), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxrk(),
                Parameters =
                    new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            // The aqnh / aipx / amax parameter triple is repeated verbatim by the
                            // first eight entries and, followed by an anfw parameter, by
                            // GetStringValue and the by-name and by-key lookups near the end.
                            // Changing what NoteStrings.amax returns changes the help for all of
                            // them.
                            Name = NoteStrings.aqnh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        }
                    },
                ReturnNote = NoteStrings.bxrl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // ListByKey is registered twice, here and under NoteStrings.bkqn, with identical
            // notes. Return note bxrn is also used by FindHashListByKey, which adds a second, anfw
            // parameter to the same aqnh parameter.
            prototype.DefineNamedProperty(NoteStrings.bumd(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(ListByKey), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajaw(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxrm(),
                Parameters =
                    new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aqnh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        }
                    },
                ReturnNote = NoteStrings.bxrn()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Second name for GetHash. Apart from the property name, this MemberNote matches the
            // one under NoteStrings.bumc in every field, and Wrap is called again rather than
            // reusing the first wrapper.
            prototype.DefineNamedProperty(NoteStrings.bkqg(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHash), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxrk(),
                Parameters =
                    new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aqnh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        }
                    },
                ReturnNote = NoteStrings.bxrl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // FindHashByPath takes the single aqnh parameter. Its return note bxrp is shared with
            // FindHashByName, which has its own Note bxxs and takes aqnh plus an anfw parameter.
            prototype.DefineNamedProperty(NoteStrings.bnhl(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(FindHashByPath), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxro(),
                Parameters =
                    new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aqnh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        }
                    },
                ReturnNote = NoteStrings.bxrp()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Second name for ListByKey. Type ajaw, Note bxrm, the single aqnh parameter and
            // return note bxrn all match the NoteStrings.bumd registration, so the two must change
            // together.
            prototype.DefineNamedProperty(NoteStrings.bkqn(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(ListByKey), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajaw(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxrm(),
                Parameters =
                    new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aqnh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        }
                    },
                ReturnNote = NoteStrings.bxrn()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // FindHashListByPath uses exactly the same Type, package, Note bxrq, parameter and
            // return note bxrr as FindHashListByName under NoteStrings.bxxt. Two different
            // handlers therefore present identical metadata.
            prototype.DefineNamedProperty(NoteStrings.blwp(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(FindHashListByPath), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajaw(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxrq(),
                Parameters =
                    new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                    {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aqnh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        }
                    },
                ReturnNote = NoteStrings.bxrr()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // First entry typed ajad. Like every other entry whose Type is not ajbc, ajaw or bxtq,
            // it leaves TypePackage unset. The exception is the procedure-call group, which sets
            // it on awut and ahwb as well.
            prototype.DefineNamedProperty(NoteStrings.bmed(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetSize), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajad(),
                Note = NoteStrings.bxrs(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aqnh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        }
                   },
                ReturnNote = NoteStrings.bxrt()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // InsertIdentity shares the ajad result type and the aqnh parameter with GetSize just
            // above. Only the Note bxru and return note bxrv set the two apart.
            prototype.DefineNamedProperty(NoteStrings.bmee(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(InsertIdentity), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajad(),
                Note = NoteStrings.bxru(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aqnh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        }
                   },
                ReturnNote = NoteStrings.bxrv()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetLength names its parameter bxrx instead of aqnh but keeps type aipx and note
            // amax. The same bxrx parameter and return note bxry appear on CountByKey,
            // ExecNonQuery and ExecNonQueryParams, all typed ajad.
            prototype.DefineNamedProperty(NoteStrings.bkpx(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetLength), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajad(),
                Note = NoteStrings.bxrw(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // The bxrx parameter name appears only on the four ajad entries that
                            // return bxry, so renaming it affects GetLength, CountByKey,
                            // ExecNonQuery and ExecNonQueryParams together.
                            Name = NoteStrings.bxrx(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        }
                   },
                ReturnNote = NoteStrings.bxry()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // SearchList takes five parameters whose types all come from the ban* family and each
            // carry package ajcs. GetHashListWithRecord repeats this list exactly, so the two
            // differ only in name, Note (bxrz vs bxst) and return note (bxsc vs bxsr).
            prototype.DefineNamedProperty(NoteStrings.bkpv(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SearchList), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajaw(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxrz(),
                Parameters =
                new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                {
                    new DallaRen.Native.ParameterNote
                    {
                        // Each parameter here sets TypePackage ajcs because its type is a ban*
                        // value. Every parameter whose type is a ban* value does so in this file.
                        // blpr, blps and blpt reappear with the same type and note in QueryList
                        // and QueryEntityList.
                        Name = NoteStrings.bkpr(),
                        Type = NoteStrings.bano(),
                        TypePackage = NoteStrings.ajcs(),
                        Note = NoteStrings.bxsa(),
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = NoteStrings.bkps(),
                        Type = NoteStrings.banp(),
                        TypePackage = NoteStrings.ajcs(),
                        Note = NoteStrings.bxsb(),
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = NoteStrings.blpr(),
                        Type = NoteStrings.bank(),
                        TypePackage = NoteStrings.ajcs(),
                        Note = NoteStrings.amnd(),
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = NoteStrings.blps(),
                        Type = NoteStrings.bann(),
                        TypePackage = NoteStrings.ajcs(),
                        Note = NoteStrings.bkza(),
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = NoteStrings.blpt(),
                        Type = NoteStrings.banq(),
                        TypePackage = NoteStrings.ajcs(),
                        Note = NoteStrings.bkzb(),
                    }
                },
                ReturnNote = NoteStrings.bxsc()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // QueryListCore takes six parameters, starting with the typed blps. Its bxsg parameter
            // is noted with amnd, the same note blpr uses, while the later entries describe bxsg
            // with bxte. Return note bxsc is shared with SearchList and QueryList.
            prototype.DefineNamedProperty(NoteStrings.bxsd(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(QueryListCore), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajaw(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxse(),
                Parameters =
                new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                {
                    new DallaRen.Native.ParameterNote
                    {
                        // blps here keeps the same type bann, package and note bkza that it has in
                        // SearchList, QueryList and QueryEntityList. The other five parameters are
                        // all plain aipx.
                        Name = NoteStrings.blps(),
                        Type = NoteStrings.bann(),
                        TypePackage = NoteStrings.ajcs(),
                        Note = NoteStrings.bkza(),
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = NoteStrings.aqmh(),
                        Type = NoteStrings.aipx(),
                        Note = NoteStrings.bxsf(),
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = NoteStrings.bxsg(),
                        Type = NoteStrings.aipx(),
                        Note = NoteStrings.amnd(),
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = NoteStrings.bxsh(),
                        Type = NoteStrings.aipx(),
                        Note = NoteStrings.arqw(),
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = NoteStrings.bxsi(),
                        Type = NoteStrings.aipx(),
                        Note = NoteStrings.bxsj(),
                    },
                     new DallaRen.Native.ParameterNote
                    {
                        Name = NoteStrings.bcmu(),
                        Type = NoteStrings.aipx(),
                        Note = NoteStrings.bxsk(),
                    }
                },
                ReturnNote = NoteStrings.bxsc()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // QueryList documents eight parameters: four aipx values, then the typed blpr, blps
            // and blpt, then the trailing bcmu. QueryEntityList below uses this exact list and
            // changes only Note and ReturnNote.
            prototype.DefineNamedProperty(NoteStrings.bpwz(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(QueryList), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajaw(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxsl(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // anga is noted with avjc in QueryList and QueryEntityList. Elsewhere
                            // the same name carries bxvq, alil or bxxf, so the note for anga
                            // depends on the entry and must be changed per entry.
                            Name = NoteStrings.anga(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.avjc(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsm(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsn(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bulk(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxso(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsj(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.blpr(),
                            Type = NoteStrings.bank(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.amnd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.blps(),
                            Type = NoteStrings.bann(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bkza(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.blpt(),
                            Type = NoteStrings.banq(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bkzb(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxsc()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // QueryEntityList mirrors QueryList parameter for parameter. Its return note bxsr is
            // shared with GetHashListWithRecord rather than QueryList's bxsc.
            prototype.DefineNamedProperty(NoteStrings.bxsp(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(QueryEntityList), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajaw(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxsq(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anga(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.avjc(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsm(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsn(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bulk(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxso(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsj(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.blpr(),
                            Type = NoteStrings.bank(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.amnd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.blps(),
                            Type = NoteStrings.bann(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bkza(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.blpt(),
                            Type = NoteStrings.banq(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bkzb(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxsr()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetHashListWithRecord reuses SearchList's five typed parameters unchanged, with Note
            // bxst and the bxsr return note it shares with QueryEntityList.
            prototype.DefineNamedProperty(NoteStrings.bxss(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithRecord), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajaw(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxst(),
                Parameters =
                new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                {
                    new DallaRen.Native.ParameterNote
                    {
                        // This bkpr / bkps / blpr / blps / blpt block is a copy of the one in
                        // SearchList, item for item.
                        Name = NoteStrings.bkpr(),
                        Type = NoteStrings.bano(),
                        TypePackage = NoteStrings.ajcs(),
                        Note = NoteStrings.bxsa(),
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = NoteStrings.bkps(),
                        Type = NoteStrings.banp(),
                        TypePackage = NoteStrings.ajcs(),
                        Note = NoteStrings.bxsb(),
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = NoteStrings.blpr(),
                        Type = NoteStrings.bank(),
                        TypePackage = NoteStrings.ajcs(),
                        Note = NoteStrings.amnd(),
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = NoteStrings.blps(),
                        Type = NoteStrings.bann(),
                        TypePackage = NoteStrings.ajcs(),
                        Note = NoteStrings.bkza(),
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = NoteStrings.blpt(),
                        Type = NoteStrings.banq(),
                        TypePackage = NoteStrings.ajcs(),
                        Note = NoteStrings.bkzb(),
                    }
                },
                ReturnNote = NoteStrings.bxsr()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Concat has a single bcmu parameter, but here it is typed bxsv with note bxsw.
            // Everywhere else bcmu is typed aipx and noted bxsk, so this entry's parameter should
            // not be merged with the shared trailing one.
            prototype.DefineNamedProperty(NoteStrings.aiud(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(Concat), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.bxsu(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // The only bcmu parameter not typed aipx. Its type bxsv and note bxsw
                            // appear nowhere else in this method.
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.bxsv(),
                            Note = NoteStrings.bxsw(),
                        }
                   },
                ReturnNote = NoteStrings.bxsx()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // ConcatPair takes two aipx parameters. The first, ajdy with note aliq, is the same
            // first parameter GetStringAt uses.
            prototype.DefineNamedProperty(NoteStrings.aiuj(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(ConcatPair), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.bxsy(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // ajdy / aliq is shared with GetStringAt's first parameter, so a note
                            // change reaches both.
                            Name = NoteStrings.ajdy(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aliq(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsz(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxta(),
                        }
                   },
                ReturnNote = NoteStrings.bxtb()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // FetchHash begins a family of single-record entries that all return Type ajbc.
            // Parameter lists come in three shapes: appi, bxsg, bxsh, bcmu; that list with a
            // leading amhl; or appi, bxsg, bcmu. FetchHash, FetchTopHash and FetchHashByKeys use
            // these shapes with return bxrl.
            prototype.DefineNamedProperty(NoteStrings.bkxf(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(FetchHash), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxtc(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // appi/bxtd, bxsg/bxte, bxsh/arqw and bcmu/bxsk form the shared tail
                            // used by most query entries below. Changing one of these notes
                            // changes the help text of every entry that lists it.
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxrl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // FetchTopHash is FetchHash with a leading amhl parameter of type ajad, note bxtg.
            // SelectTop, GetStringRanged and the other int-prefixed entries place it first in the
            // same way.
            prototype.DefineNamedProperty(NoteStrings.bnku(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(FetchTopHash), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxtf(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // amhl is always typed ajad and noted bxtg, and it always comes first,
                            // before appi.
                            Name = NoteStrings.amhl(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxtg(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxrl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // FetchHashByKeys drops bxsh and keeps appi, bxsg and bcmu. This three-parameter shape
            // recurs in FindHashByKeysPair, FindByKeys, GetHashListWithKeysPair and GetString.
            prototype.DefineNamedProperty(NoteStrings.bxth(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(FetchHashByKeys), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxti(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxrl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetHashWithRecordKeys starts the second trio of this family. It has the same three
            // shapes as FetchHash, FetchTopHash and FetchHashByKeys, but uses return note bxtl
            // instead of bxrl.
            prototype.DefineNamedProperty(NoteStrings.bxtj(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashWithRecordKeys), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxtk(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxtl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetHashWithIntRecordKeys is the amhl-prefixed member of the bxtl trio. Its parameter
            // list equals FetchTopHash's; only Note bxtm and ReturnNote differ.
            prototype.DefineNamedProperty(NoteStrings.bnhp(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashWithIntRecordKeys), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxtm(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.amhl(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxtg(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxtl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // FindHashByKeysPair is the three-parameter member of the bxtl trio. Its list equals
            // FetchHashByKeys'.
            prototype.DefineNamedProperty(NoteStrings.bxtn(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(FindHashByKeysPair), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxto(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxtl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // FindMany opens the list-returning counterpart of the single-record family, typed
            // bxtq with package ajcs. FindMany, SelectTop and FindByKeys repeat the three
            // parameter shapes with return bxts.
            prototype.DefineNamedProperty(NoteStrings.bxtp(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(FindMany), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxtr(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxts()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // SelectTop is FindMany with the leading amhl parameter. The two share type bxtq and
            // return note bxts.
            prototype.DefineNamedProperty(NoteStrings.bxtt(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SelectTop), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxtu(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.amhl(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxtg(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxts()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // FindByKeys is the three-parameter member of the bxts trio: appi, bxsg, bcmu.
            prototype.DefineNamedProperty(NoteStrings.bbef(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(FindByKeys), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxtv(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxts()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetHashListWithKeys starts a second bxtq trio with return note bxty. It mirrors
            // FindMany, SelectTop and FindByKeys in parameters.
            prototype.DefineNamedProperty(NoteStrings.bxtw(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithKeys), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxtx(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxty()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetHashListWithIntAndKeysC carries the amhl-prefixed five-parameter list, matching
            // SelectTop's, under return note bxty.
            prototype.DefineNamedProperty(NoteStrings.bxtz(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithIntAndKeysC), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxua(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.amhl(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxtg(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxty()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetHashListWithKeysPair is the three-parameter member of the bxty trio.
            prototype.DefineNamedProperty(NoteStrings.bxub(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithKeysPair), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxuc(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxty()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetString, GetStringFiltered and GetStringRanged return Type aipx with no package
            // and share return note bxuf. They take the three-, four- and amhl-prefixed
            // five-parameter shapes respectively.
            prototype.DefineNamedProperty(NoteStrings.bxud(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetString), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.bxue(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxuf()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetStringFiltered uses the four-parameter appi, bxsg, bxsh, bcmu list.
            prototype.DefineNamedProperty(NoteStrings.bxug(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetStringFiltered), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.bxuh(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxuf()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetStringRanged adds the leading amhl parameter to GetStringFiltered's list. This is
            // the only amhl-prefixed entry returning aipx.
            prototype.DefineNamedProperty(NoteStrings.bxui(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetStringRanged), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.bxuj(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.amhl(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxtg(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxuf()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetStringAt takes ajdy, shared with ConcatPair, and aiip typed ajad. SqlLeft2 and
            // SqlRight2 also have a parameter named aiip, but typed aipx with note aisq.
            prototype.DefineNamedProperty(NoteStrings.bxuk(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetStringAt), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.bxul(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.ajdy(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aliq(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aiip(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxum(),
                        },
                   },
                ReturnNote = NoteStrings.bxun()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // CaseWhen has three parameters. The third, bxuu, is typed bxuv, a type token used
            // nowhere else here, and none of them carry a package.
            prototype.DefineNamedProperty(NoteStrings.bxuo(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(CaseWhen), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.bxup(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxuq(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxur(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxus(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxut(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxuu(),
                            Type = NoteStrings.bxuv(),
                            Note = NoteStrings.bxuw(),
                        }
                   },
                ReturnNote = NoteStrings.bxux()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // SelectPage leads with two ajad parameters, bxva (note bxvb) and auhi (note bxvc),
            // followed by the four-parameter tail. GetHashListWithIntAndKeysB repeats this exact
            // list with return bxvh.
            prototype.DefineNamedProperty(NoteStrings.bxuy(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SelectPage), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxuz(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // bxva and auhi always appear together and in this order. auhi's note
                            // bxvc is also the note of aihz in the bwfo/aihz pair.
                            Name = NoteStrings.bxva(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxvb(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.auhi(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxvc(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxts()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // SelectRange replaces SelectPage's leading pair with bwfo (note bwfp) and aihz (note
            // bxvc). The tail and return note bxts are unchanged. GetHashListWithIntAndKeys
            // mirrors this list.
            prototype.DefineNamedProperty(NoteStrings.bxvd(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SelectRange), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxve(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // bwfo and aihz are the alternative leading ajad pair. Because aihz
                            // shares note bxvc with auhi, editing that note changes both pairs.
                            Name = NoteStrings.bwfo(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bwfp(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aihz(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxvc(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxts()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetHashListWithIntAndKeysB has the same six parameters as SelectPage but its own
            // Note bxvg and return note bxvh.
            prototype.DefineNamedProperty(NoteStrings.bxvf(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithIntAndKeysB), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxvg(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxva(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxvb(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.auhi(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxvc(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxvh()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetHashListWithIntAndKeys has SelectRange's six parameters, with Note bxvj and
            // return note bxvh.
            prototype.DefineNamedProperty(NoteStrings.bxvi(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithIntAndKeys), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxvj(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bwfo(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bwfp(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aihz(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxvc(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxvh()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // CountItems takes only appi and bxsg and returns ajad. CountItemsLong below has the
            // same parameters and return note bxvm but Type ajbt.
            prototype.DefineNamedProperty(NoteStrings.bxvk(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(CountItems), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajad(),
                Note = NoteStrings.bxvl(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        }
                   },
                ReturnNote = NoteStrings.bxvm()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Only Type ajbt and Note bxvo distinguish this entry from CountItems. The ReturnNote
            // is the same bxvm.
            prototype.DefineNamedProperty(NoteStrings.bxvn(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(CountItemsLong), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbt(),
                Note = NoteStrings.bxvo(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        }
                   },
                ReturnNote = NoteStrings.bxvm()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // InsertRecord is typed ahxr and has no ReturnNote, like the other ahxr entries except
            // UpdateWhereParams3 and the five zero-parameter entries. Its third parameter, anfw
            // (type bane, package ajcs, note bxvs), is the typed parameter that recurs most in the
            // rest of the file.
            prototype.DefineNamedProperty(NoteStrings.bkyo(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(InsertRecord), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahxr(),
                Note = NoteStrings.bxvp(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // Here anga is noted bxvq, and bkqs of type banr appears only in this
                            // entry.
                            Name = NoteStrings.anga(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxvq(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bkqs(),
                            Type = NoteStrings.banr(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvr(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        }
                   }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // AssignRange takes anga (note alil) and two bane-typed parameters, anfw and azms.
            // They share a type but are described separately by bxvv and bxvw.
            prototype.DefineNamedProperty(NoteStrings.bxvt(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(AssignRange), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahxr(),
                Note = NoteStrings.bxvu(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // anga with note alil is the form used by the update, delete and
                            // by-key entries that follow.
                            Name = NoteStrings.anga(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.alil(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvv(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.azms(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvw(),
                        }
                   }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // UpdateByConditions2 shares Note bxvy with UpdateWhereParams3, although their
            // parameter lists differ. Its blpr parameter is noted bwta rather than the amnd used
            // in the query entries.
            prototype.DefineNamedProperty(NoteStrings.bxvx(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(UpdateByConditions2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahxr(),
                Note = NoteStrings.bxvy(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anga(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.alil(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.blpr(),
                            Type = NoteStrings.bank(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bwta(),
                        }
                   }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // DeleteEntity takes anga and blpr. Here blpr is noted bqcv, a third description for
            // the same name and type.
            prototype.DefineNamedProperty(NoteStrings.asnw(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(DeleteEntity), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahxr(),
                Note = NoteStrings.bxvz(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anga(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.alil(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.blpr(),
                            Type = NoteStrings.bank(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bqcv(),
                        }
                   }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetStringByName, GetStringByKey and GetStringByPath each take one akez parameter
            // noted bxwc and return aipx. The latter two share return note bxwg, while this one
            // uses bxwd.
            prototype.DefineNamedProperty(NoteStrings.bxwa(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetStringByName), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.bxwb(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.akez(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxwc(),
                        }
                   },
                ReturnNote = NoteStrings.bxwd()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetStringByKey and GetStringByPath differ only in property name, handler and Note.
            prototype.DefineNamedProperty(NoteStrings.bxwe(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetStringByKey), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.bxwf(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.akez(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxwc(),
                        }
                   },
                ReturnNote = NoteStrings.bxwg()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Third single-akez string entry. Its ReturnNote matches GetStringByKey's.
            prototype.DefineNamedProperty(NoteStrings.bxwh(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetStringByPath), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.bxwi(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.akez(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxwc(),
                        }
                   },
                ReturnNote = NoteStrings.bxwg()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // SetItemFromWrapper takes one ajay parameter typed ajbc with no package. Its note
            // bxwc is the same text used for the akez and apvw parameters.
            prototype.DefineNamedProperty(NoteStrings.bnkv(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SetItemFromWrapper), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahxr(),
                Note = NoteStrings.bxwj(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // A parameter typed ajbc here carries no TypePackage, while entries
                            // whose result Type is ajbc set package ajcs.
                            Name = NoteStrings.ajay(),
                            Type = NoteStrings.ajbc(),
                            Note = NoteStrings.bxwc(),
                        }
                   }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // SetItemFromHashList takes one apvw parameter typed ajaw, noted bxwc, and has no
            // ReturnNote.
            prototype.DefineNamedProperty(NoteStrings.bxwk(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SetItemFromHashList), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahxr(),
                Note = NoteStrings.bxwl(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.apvw(),
                            Type = NoteStrings.ajaw(),
                            Note = NoteStrings.bxwc(),
                        }
                   }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Identical to SetItemFromWrapper except for the property name and Note bxwn.
            prototype.DefineNamedProperty(NoteStrings.bxwm(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SetItemFromWrapperAdd), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahxr(),
                Note = NoteStrings.bxwn(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.ajay(),
                            Type = NoteStrings.ajbc(),
                            Note = NoteStrings.bxwc(),
                        }
                   }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // This matches SetItemFromHashList except for the property name and Note bxwp.
            prototype.DefineNamedProperty(NoteStrings.bxwo(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SetItemFromHashListAdd), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahxr(),
                Note = NoteStrings.bxwp(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // apvw with type ajaw and note bxwc, as in SetItemFromHashList.
                            Name = NoteStrings.apvw(),
                            Type = NoteStrings.ajaw(),
                            Note = NoteStrings.bxwc(),
                        }
                   }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetObjectByKeyFlag adds a third parameter, bxws, typed aksv, the token that is the
            // result Type of the provider checks. It shares Note bxwr with GetObjectByKey but has
            // return note bxwu.
            prototype.DefineNamedProperty(NoteStrings.bxwq(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetObjectByKeyFlag), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.awut(),
                Note = NoteStrings.bxwr(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // anga/alil followed by anfw/bxvs is the two-parameter pair that the
                            // by-key getters below all start with.
                            Name = NoteStrings.anga(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.alil(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxws(),
                            Type = NoteStrings.aksv(),
                            Note = NoteStrings.bxwt(),
                        },
                   },
                ReturnNote = NoteStrings.bxwu()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetIdentityByKey, GetObjectByKey, GetLongByKey and GetIntByKey all take exactly anga
            // and anfw. They differ in result type (awut, awut, ahwg, ahwb) and each has its own
            // return note.
            prototype.DefineNamedProperty(NoteStrings.bxwv(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetIdentityByKey), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.awut(),
                Note = NoteStrings.bxww(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anga(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.alil(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                   },
                ReturnNote = NoteStrings.bxwx()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetObjectByKey reuses Note bxwr from GetObjectByKeyFlag and drops its bxws
            // parameter. Return note bxwy is its own.
            prototype.DefineNamedProperty(NoteStrings.aydo(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetObjectByKey), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.awut(),
                Note = NoteStrings.bxwr(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anga(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.alil(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                   },
                ReturnNote = NoteStrings.bxwy()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetLongByKey is the only entry typed ahwg.
            prototype.DefineNamedProperty(NoteStrings.axxf(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetLongByKey), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahwg(),
                Note = NoteStrings.bxwz(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anga(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.alil(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                   },
                ReturnNote = NoteStrings.bxxa()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetIntByKey is typed ahwb with no package. ExecProcNonQueryParams2 is also typed
            // ahwb but sets package ajcs.
            prototype.DefineNamedProperty(NoteStrings.axxe(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetIntByKey), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahwb(),
                Note = NoteStrings.bxxb(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anga(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.alil(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                   },
                ReturnNote = NoteStrings.bxxc()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // DeleteWhere3 returns ajad with return note bxxh. It notes anga with bxxf and bxsg
            // with bxxg, which differ from the query-entry notes for those names.
            prototype.DefineNamedProperty(NoteStrings.bxxd(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(DeleteWhere3), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajad(),
                Note = NoteStrings.bxxe(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // anga/bxxf is shared by DeleteWhere3, DeleteWhereParams3 and
                            // UpdateWhereParams3.
                            Name = NoteStrings.anga(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxxf(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxxg(),
                        }
                   },
                ReturnNote = NoteStrings.bxxh()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // DeleteWhereParams3 is DeleteWhere3 plus anfw. Its bxsg note changes to bxxk, and it
            // shares return note bxxh.
            prototype.DefineNamedProperty(NoteStrings.bxxi(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(DeleteWhereParams3), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajad(),
                Note = NoteStrings.bxxj(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anga(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxxf(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxxk(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        }
                   },
                ReturnNote = NoteStrings.bxxh()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // UpdateWhereParams3 reuses UpdateByConditions2's Note bxvy. Its anfw parameter is
            // noted bxxm instead of bxvs, and it adds a second bane parameter, bxxn. Unlike the
            // other data-changing ahxr entries, it sets ReturnNote ahpr.
            prototype.DefineNamedProperty(NoteStrings.bxxl(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(UpdateWhereParams3), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahxr(),
                Note = NoteStrings.bxvy(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // The parameter order here is anga, anfw, bxsg, bxxn. anfw comes
                            // before bxsg, whereas DeleteWhereParams3 lists bxsg first.
                            Name = NoteStrings.anga(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxxf(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxxm(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxxk(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxxn(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxxo(),
                        }
                   },
                ReturnNote = NoteStrings.ahpr()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetStringValue takes aqnh and anfw. Its Type ajbc, package and return note bxrl
            // match GetHash's.
            prototype.DefineNamedProperty(NoteStrings.bxxp(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetStringValue), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxxq(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aqnh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        }
                   },
                ReturnNote = NoteStrings.bxrl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // FindHashListByKey is ListByKey's parameter plus anfw. It shares return note bxrn but
            // has its own Note bxxr.
            prototype.DefineNamedProperty(NoteStrings.bumb(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(FindHashListByKey), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajaw(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxxr(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aqnh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        }
                   },
                ReturnNote = NoteStrings.bxrn()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // FindHashByName pairs with FindHashByPath through return note bxrp and adds the anfw
            // parameter.
            prototype.DefineNamedProperty(NoteStrings.bnjc(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(FindHashByName), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxxs(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aqnh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        }
                   },
                ReturnNote = NoteStrings.bxrp()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Same MemberNote contents as FindHashListByPath, including the single aqnh parameter,
            // so the two entries show identical metadata.
            prototype.DefineNamedProperty(NoteStrings.bxxt(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(FindHashListByName), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajaw(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxrq(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aqnh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        }
                   },
                ReturnNote = NoteStrings.bxrr()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // CountByKey takes bxrx and anfw and returns ajad with bxry. ExecNonQueryParams has
            // this same parameter list and return note, with a different Note.
            prototype.DefineNamedProperty(NoteStrings.bxxu(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(CountByKey), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajad(),
                Note = NoteStrings.bxxv(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxrx(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        }
                   },
                ReturnNote = NoteStrings.bxry()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Starts a block that mirrors FetchHash through FindHashByKeysPair. Each entry keeps
            // the same shape, result Type and ReturnNote but inserts anfw just before the trailing
            // bcmu. Example: FetchHash's four parameters become appi, bxsg, bxsh, anfw, bcmu here.
            prototype.DefineNamedProperty(NoteStrings.bxxw(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashWithArgs), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxxx(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // anfw always sits before bcmu in this block, so bcmu stays last, as
                            // it is in every list that contains it.
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxrl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Counterpart of FetchTopHash: amhl, then the five-parameter tail with anfw, returning
            // bxrl.
            prototype.DefineNamedProperty(NoteStrings.bxxy(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashWithIntArgs), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxxz(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.amhl(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxtg(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxrl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Counterpart of FetchHashByKeys: appi, bxsg, anfw, bcmu, returning bxrl.
            prototype.DefineNamedProperty(NoteStrings.bxya(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashWithTwoKeys), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxyb(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxrl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Counterpart of GetHashWithRecordKeys, with anfw added and return bxtl.
            prototype.DefineNamedProperty(NoteStrings.bxyc(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashWithThreeKeys), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxyd(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxtl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Counterpart of GetHashWithIntRecordKeys: amhl plus five parameters, return bxtl.
            prototype.DefineNamedProperty(NoteStrings.bxye(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashWithIntKeysNamed), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxyf(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.amhl(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxtg(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxtl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Counterpart of FindHashByKeysPair. It has four parameters because anfw is added to
            // appi, bxsg and bcmu, and it returns bxtl.
            prototype.DefineNamedProperty(NoteStrings.bnfg(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashWithTwoKeysFlag), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxyg(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxtl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Starts the anfw-extended mirror of FindMany through GetHashListWithKeysPair. All
            // entries are typed bxtq with package ajcs, and ReturnNotes match the originals.
            prototype.DefineNamedProperty(NoteStrings.bxyh(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithThreeKeys), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxyi(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxts()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Mirrors SelectTop, with amhl first and anfw before bcmu, returning bxts.
            prototype.DefineNamedProperty(NoteStrings.bxyj(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithIntKeys), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxyk(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.amhl(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxtg(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxts()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Mirrors FindByKeys with anfw added, giving four parameters and return bxts.
            prototype.DefineNamedProperty(NoteStrings.bxyl(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithTwoKeys), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxym(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxts()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Mirrors GetHashListWithKeys with anfw, return bxty.
            prototype.DefineNamedProperty(NoteStrings.bxyn(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithThreeKeysNamed), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxyo(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxty()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Mirrors GetHashListWithIntAndKeysC with anfw, return bxty.
            prototype.DefineNamedProperty(NoteStrings.bxyp(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithIntKeysNamed), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxyq(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.amhl(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxtg(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxty()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Mirrors GetHashListWithKeysPair with anfw, return bxty.
            prototype.DefineNamedProperty(NoteStrings.bngs(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithTwoKeysNamed), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxyr(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxty()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // SelectPage's list with anfw inserted before bcmu, so seven parameters, under return
            // bxts.
            prototype.DefineNamedProperty(NoteStrings.bxys(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithTwoIntKeysAlt), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxyt(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // The bxva/auhi pair still comes first. Adding anfw only changes the
                            // list's tail.
                            Name = NoteStrings.bxva(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxvb(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.auhi(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxvc(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxts()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // SelectRange's list with anfw added: bwfo, aihz, appi, bxsg, bxsh, anfw, bcmu.
            // Returns bxts.
            prototype.DefineNamedProperty(NoteStrings.bxyu(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithTwoIntKeys), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxyv(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bwfo(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bwfp(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aihz(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxvc(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxts()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetHashListWithIntAndKeysB's list with anfw added, keeping return note bxvh.
            prototype.DefineNamedProperty(NoteStrings.bxyw(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithTwoIntKeysAltNamed), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxyx(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxva(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxvb(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.auhi(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxvc(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxvh()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // GetHashListWithIntAndKeys' list with anfw added, keeping return note bxvh.
            prototype.DefineNamedProperty(NoteStrings.bxyy(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetHashListWithTwoIntKeysNamed), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.bxtq(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxyz(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bwfo(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bwfp(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aihz(),
                            Type = NoteStrings.ajad(),
                            Note = NoteStrings.bxvc(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsh(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.arqw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bcmu(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxsk(),
                        }
                   },
                ReturnNote = NoteStrings.bxvh()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // CountItems plus anfw. Type ajad and return note bxvm are unchanged.
            prototype.DefineNamedProperty(NoteStrings.bxza(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(CountWithKeys), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajad(),
                Note = NoteStrings.bxzb(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        },
                   },
                ReturnNote = NoteStrings.bxvm()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Typed ajbt like CountItemsLong and takes the same three parameters as CountWithKeys,
            // but returns bxze rather than bxvm.
            prototype.DefineNamedProperty(NoteStrings.bxzc(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetLongWithKeys), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbt(),
                Note = NoteStrings.bxzd(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.appi(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxtd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxsg(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxte(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        }
                   },
                ReturnNote = NoteStrings.bxze()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Entries without parameters still receive an empty list rather than leaving
            // Parameters unset, so any reader of the note can iterate it without a null check.
            prototype.DefineNamedProperty(NoteStrings.bqda(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(GetProviderName), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.bxzf(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = NoteStrings.bxzg()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // IsSupportProcedure, IsMySqlProvider, IsSqliteProvider and IsSqlServerProvider all
            // take no parameters and are typed aksv. Each has its own Note and ReturnNote.
            prototype.DefineNamedProperty(NoteStrings.bxzh(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(IsSupportProcedure), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aksv(),
                Note = NoteStrings.bxzi(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = NoteStrings.bxzj()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Same shape as the entry above, with Note bxzl and return bxzm.
            prototype.DefineNamedProperty(NoteStrings.bxzk(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(IsMySqlProvider), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aksv(),
                Note = NoteStrings.bxzl(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = NoteStrings.bxzm()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Same shape again, with Note bxzo and return bxzp.
            prototype.DefineNamedProperty(NoteStrings.bxzn(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(IsSqliteProvider), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aksv(),
                Note = NoteStrings.bxzo(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = NoteStrings.bxzp()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Last of the aksv checks, with Note bxzr and return bxzs.
            prototype.DefineNamedProperty(NoteStrings.bxzq(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(IsSqlServerProvider), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aksv(),
                Note = NoteStrings.bxzr(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = NoteStrings.bxzs()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Five procedure-call entries share the same two parameters, bxzv/bxzw and anfw, and
            // differ in result Type: ajaw, ajbc, ajbc, awut, ahwb. Every one sets TypePackage
            // ajcs, including the awut and ahwb types that appear without it elsewhere.
            prototype.DefineNamedProperty(NoteStrings.bxzt(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(ExecProcHashListParams2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajaw(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxzu(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // bxzv / aipx / bxzw is used only by these five procedure entries.
                            Name = NoteStrings.bxzv(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxzw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        }
                   },
                ReturnNote = NoteStrings.bxzx()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Single-record form, typed ajbc, with return note byaa.
            prototype.DefineNamedProperty(NoteStrings.bxzy(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(ExecProcHashParams2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.bxzz(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxzv(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxzw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        }
                   },
                ReturnNote = NoteStrings.byaa()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Also typed ajbc, like the entry above, but with its own Note byac and return byad.
            prototype.DefineNamedProperty(NoteStrings.byab(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(ExecProcMultiRecordParams), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajbc(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.byac(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxzv(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxzw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        }
                   },
                ReturnNote = NoteStrings.byad()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Typed awut with package ajcs. The by-key getters typed awut leave the package unset.
            prototype.DefineNamedProperty(NoteStrings.byae(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(ExecProcScalarParams2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.awut(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.byaf(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxzv(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxzw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        }
                   },
                ReturnNote = NoteStrings.byag()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Typed ahwb with package ajcs and return byaj.
            prototype.DefineNamedProperty(NoteStrings.byah(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(ExecProcNonQueryParams2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahwb(),
                TypePackage = NoteStrings.ajcs(),
                Note = NoteStrings.byai(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxzv(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.bxzw(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        }
                   },
                ReturnNote = NoteStrings.byaj()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Begins five zero-parameter ahxr entries. Each sets an empty Parameters list and
            // ReturnNote ahpr, the same return note UpdateWhereParams3 uses, and each has a
            // distinct Note.
            prototype.DefineNamedProperty(NoteStrings.bcvg(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(BeginTransaction), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahxr(),
                Note = NoteStrings.byak(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = NoteStrings.ahpr()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Same shape as BeginTransaction, with Note byal.
            prototype.DefineNamedProperty(NoteStrings.bcvm(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(CloseCurrent), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahxr(),
                Note = NoteStrings.byal(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = NoteStrings.ahpr()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Same shape, with Note byam.
            prototype.DefineNamedProperty(NoteStrings.bkyv(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(OpenCurrent), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahxr(),
                Note = NoteStrings.byam(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = NoteStrings.ahpr()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Same shape, with Note byan.
            prototype.DefineNamedProperty(NoteStrings.bcvj(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(RollBack2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahxr(),
                Note = NoteStrings.byan(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = NoteStrings.ahpr()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Last of the zero-parameter ahxr group, with Note byao.
            prototype.DefineNamedProperty(NoteStrings.bcvi(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(CommitTransaction), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ahxr(),
                Note = NoteStrings.byao(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = NoteStrings.ahpr()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // ExecNonQuery has GetLength's exact parameter list and return note. Only Note byaq
            // differs.
            prototype.DefineNamedProperty(NoteStrings.byap(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(ExecNonQuery), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajad(),
                Note = NoteStrings.byaq(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxrx(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        }
                   },
                ReturnNote = NoteStrings.bxry()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Same parameters and return as CountByKey, with Note byas.
            prototype.DefineNamedProperty(NoteStrings.byar(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(ExecNonQueryParams), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.ajad(),
                Note = NoteStrings.byas(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.bxrx(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.amax(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.anfw(),
                            Type = NoteStrings.bane(),
                            TypePackage = NoteStrings.ajcs(),
                            Note = NoteStrings.bxvs(),
                        }
                   },
                ReturnNote = NoteStrings.bxry()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // From here on, every entry registers a Sql* handler typed aipx with no package. Most
            // take a first parameter airr whose note changes by entry, and each has its own return
            // note.
            prototype.DefineNamedProperty(NoteStrings.airo(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlTrim2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.airq(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // airr is noted airs here. Year, month and day use aito, and other
                            // entries use aiuy, aius, byba or aitt.
                            Name = NoteStrings.airr(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.airs(),
                        }
                   },
                ReturnNote = NoteStrings.byat()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // SqlYear2, SqlMonth2 and SqlDay2 have one airr parameter with the same note aito and
            // differ in Note and ReturnNote.
            prototype.DefineNamedProperty(NoteStrings.boch(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlYear2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aivi(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.airr(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aito(),
                        },
                   },
                ReturnNote = NoteStrings.byau()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Same single airr/aito parameter as SqlYear2.
            prototype.DefineNamedProperty(NoteStrings.boci(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlMonth2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aivm(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.airr(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aito(),
                        },
                   },
                ReturnNote = NoteStrings.byav()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Same single airr/aito parameter as SqlYear2.
            prototype.DefineNamedProperty(NoteStrings.bocj(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlDay2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aivq(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.airr(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aito(),
                        },
                   },
                ReturnNote = NoteStrings.byaw()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // airr is noted aiuy here.
            prototype.DefineNamedProperty(NoteStrings.aiuv(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlLength2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aiux(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.airr(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aiuy(),
                        },
                   },
                ReturnNote = NoteStrings.byax()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // airr is noted aius here.
            prototype.DefineNamedProperty(NoteStrings.aiqf(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlCeil2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aiqi(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.airr(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aius(),
                        },
                   },
                ReturnNote = NoteStrings.byay()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // One of three Sql entries with an empty parameter list. The others are SqlUuid2 and
            // SqlNow2.
            prototype.DefineNamedProperty(NoteStrings.aiqo(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlRand2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aiqr(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = NoteStrings.byaz()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // airr is noted byba here.
            prototype.DefineNamedProperty(NoteStrings.aitx(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlRound2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aitz(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.airr(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.byba(),
                        },
                   },
                ReturnNote = NoteStrings.bybb()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Three parameters: aitm (note aitn), aiib (note aito, shared with the year/month/day
            // parameter) and aiqz (note aira, shared with the format entries).
            prototype.DefineNamedProperty(NoteStrings.aitj(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlConvertDate2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aitl(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // aitm is noted aitn here but aitu in SqlCast2, so the two
                            // descriptions are kept separate.
                            Name = NoteStrings.aitm(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aitn(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aiib(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aito(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aiqz(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aira(),
                        }
                   },
                ReturnNote = NoteStrings.bybc()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // airr is noted aitt, followed by aitm noted aitu.
            prototype.DefineNamedProperty(NoteStrings.aitq(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlCast2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aits(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.airr(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aitt(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aitm(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aitu(),
                        }
                   },
                ReturnNote = NoteStrings.bybd()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // No parameters, return bybe.
            prototype.DefineNamedProperty(NoteStrings.aisv(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlUuid2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aisz(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = NoteStrings.bybe()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // SqlLeft2 and SqlRight2 share Note aiso and an identical parameter list: airr/aisp
            // and aiip/aisq, both typed aipx. Only the return notes bybf and bybg differ.
            prototype.DefineNamedProperty(NoteStrings.aism(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlLeft2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aiso(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            // aiip is typed aipx here but ajad in GetStringAt, so this type should
                            // not be unified across entries.
                            Name = NoteStrings.airr(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aisp(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aiip(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aisq(),
                        }
                   },
                ReturnNote = NoteStrings.bybf()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Same Note and parameters as SqlLeft2.
            prototype.DefineNamedProperty(NoteStrings.aiss(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlRight2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aiso(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.airr(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aisp(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aiip(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aisq(),
                        }
                   },
                ReturnNote = NoteStrings.bybg()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // No parameters, return bybh.
            prototype.DefineNamedProperty(NoteStrings.aitc(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlNow2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aitd(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = NoteStrings.bybh()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // SqlFormat2 and SqlDateFormat2 take airb then aiqz. SqlStrftime2 takes the same two
            // parameters in the reverse order.
            prototype.DefineNamedProperty(NoteStrings.airf(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlFormat2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.airh(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.airb(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.airc(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aiqz(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aira(),
                        }
                   },
                ReturnNote = NoteStrings.bybi()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Same parameter list and order as SqlFormat2, with its own Note airl and return bybj.
            prototype.DefineNamedProperty(NoteStrings.airj(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlDateFormat2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.airl(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.airb(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.airc(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aiqz(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aira(),
                        }
                   },
                ReturnNote = NoteStrings.bybj()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Lists aiqz before airb, the reverse of SqlFormat2 and SqlDateFormat2, so the
            // parameter help appears in a different order for this entry.
            prototype.DefineNamedProperty(NoteStrings.aiqw(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlStrftime2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aiqy(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aiqz(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aira(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.airb(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.airc(),
                        }
                   },
                ReturnNote = NoteStrings.bybk()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // SqlDatediff2 and TimestampDiff share an identical three-parameter list, aisa, aisc
            // and aise, and differ in property name, Note and ReturnNote.
            prototype.DefineNamedProperty(NoteStrings.aisi(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(SqlDatediff2), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.aisk(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aisa(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aisb(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aisc(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aisd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aise(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aisf(),
                        }
                   },
                ReturnNote = NoteStrings.bybl()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Same parameter list as SqlDatediff2, with Note airz and return bybm.
            prototype.DefineNamedProperty(NoteStrings.airx(), global.FunctionClass.Wrap<DallaRen.Native.JsDictionaryObject>(TimestampDiff), new DallaRen.Native.MemberNote
            {
                Type = NoteStrings.aipx(),
                Note = NoteStrings.airz(),
                Parameters =
                   new System.Collections.Generic.List<DallaRen.Native.ParameterNote>
                   {
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aisa(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aisb(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aisc(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aisd(),
                        },
                        new DallaRen.Native.ParameterNote
                        {
                            Name = NoteStrings.aise(),
                            Type = NoteStrings.aipx(),
                            Note = NoteStrings.aisf(),
                        }
                   },
                ReturnNote = NoteStrings.bybm()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Called only after every DefineNamedProperty above, so the prototype it receives
            // already holds the full member set. A definition moved below this line would no
            // longer be on the prototype when RegisterNotes runs.
            this.RegisterNotes(global, prototype);
        }
    }
}
