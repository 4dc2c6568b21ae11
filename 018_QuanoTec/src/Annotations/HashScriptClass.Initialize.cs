/*
 * Builds the script-side surface of this class for a given script global. It takes the prototype,
 * registers it with the scope, and then attaches each handler method as a script function made by
 * scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>, always with
 * PropertyAttributes.DontEnum. Most members carry a MemberNote (return type, type package, note,
 * parameters, return note), while some are registered bare with no description at all. One member
 * goes on the constructor object itself and every other one goes on the prototype, and a few
 * handlers are bound under two different names. The prototype has to be fetched before Register
 * and before any definition, because all of them share that one reference.
 */
using System.Collections.Generic;
using DallaRen.Native;
using Core2;
namespace Annotations
{
	internal partial class HashScriptClass : SnippetClassConstructor, IScriptBinding, IScriptExportable
	{
		/// <summary>
		/// Every function below is created from scriptGlobal.FunctionClass, so the members built
		/// here are tied to the global passed in. The method only adds properties and returns
		/// nothing, and the same prototype reference flows through every step.
		/// </summary>
		internal override void Initialize(IGlobal scriptGlobal)
		{
			// Held in a local so that Register and each of the prototype definitions below all act
			// on one reference rather than on repeated GetPrototype results.
			JsObject prototype = GetPrototype();
			// Register receives the same prototype reference that the members below are added to.
			// Members defined after this call still land on the bound object.
			GetScope().Register(scriptGlobal, prototype);
			// The only member defined through this object's own DefineNamedProperty rather than
			// prototype.DefineNamedProperty, so it lands on the constructor object and not on the
			// prototype. Its single parameter note (name blqu, type aqge, package ajcs, note bnbk)
			// is the same string set used later by ImportItem and RemoveRequestEntry. The Type is
			// ahxr with no ReturnNote.
			DefineNamedProperty(NativeStrings.bwrk(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(BindRequest), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.bwxr(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.blqu(), Type = NativeStrings.aqge(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bnbk() }
				}
			}, PropertyAttributes.DontEnum);
			// First of seven single-argument lookups whose parameter is described as
			// aqnh/aipx/amax. Here the return is Type ajbc in package ajcs. The same FindOneByName
			// handler is bound again under a second name further down.
			prototype.DefineNamedProperty(NativeStrings.bumc(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(FindOneByName), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxrk(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aqnh(), Type = NativeStrings.aipx(), Note = NativeStrings.amax() }
				},
				ReturnNote = NativeStrings.bxrl()
			}, PropertyAttributes.DontEnum);
			// ExecHashListBySql is described with Type ajaw and package ajcs, a different return
			// description from the ajbc lookups. The handler is bound a second time below with an
			// identical note.
			prototype.DefineNamedProperty(NativeStrings.bumd(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(ExecHashListBySql), new MemberNote
			{
				Type = NativeStrings.ajaw(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxrm(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aqnh(), Type = NativeStrings.aipx(), Note = NativeStrings.amax() }
				},
				ReturnNote = NativeStrings.bxrn()
			}, PropertyAttributes.DontEnum);
			// A second name for FindOneByName. Its MemberNote matches the earlier registration
			// field for field. This is a separate CreateFunction call bound to the same method, so
			// a change to the handler affects both names, while a change to either note affects
			// only that name.
			prototype.DefineNamedProperty(NativeStrings.bkqg(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(FindOneByName), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxrk(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aqnh(), Type = NativeStrings.aipx(), Note = NativeStrings.amax() }
				},
				ReturnNote = NativeStrings.bxrl()
			}, PropertyAttributes.DontEnum);
			// FindOneByCode uses the same parameter triple and return type as the name-based
			// lookup, but its own note and return note strings (bxro, bxrp).
			prototype.DefineNamedProperty(NativeStrings.bnhl(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(FindOneByCode), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxro(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aqnh(), Type = NativeStrings.aipx(), Note = NativeStrings.amax() }
				},
				ReturnNote = NativeStrings.bxrp()
			}, PropertyAttributes.DontEnum);
			// A second name for ExecHashListBySql. Its note, parameter and return note repeat the
			// earlier registration exactly.
			prototype.DefineNamedProperty(NativeStrings.bkqn(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(ExecHashListBySql), new MemberNote
			{
				Type = NativeStrings.ajaw(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxrm(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aqnh(), Type = NativeStrings.aipx(), Note = NativeStrings.amax() }
				},
				ReturnNote = NativeStrings.bxrn()
			}, PropertyAttributes.DontEnum);
			// ReadHashListBySql shares the ajaw return type and the aqnh parameter with
			// ExecHashListBySql but has its own note and return note (bxrq, bxrr). Script callers
			// therefore see them as distinct operations.
			prototype.DefineNamedProperty(NativeStrings.blwp(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(ReadHashListBySql), new MemberNote
			{
				Type = NativeStrings.ajaw(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxrq(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aqnh(), Type = NativeStrings.aipx(), Note = NativeStrings.amax() }
				},
				ReturnNote = NativeStrings.bxrr()
			}, PropertyAttributes.DontEnum);
			// CountByCode returns Type ajad and gives no TypePackage. The other ajad-returning
			// members (CountByName, GetIntByKey, GetQueryIntValue) are also registered without a
			// package.
			prototype.DefineNamedProperty(NativeStrings.bmed(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(CountByCode), new MemberNote
			{
				Type = NativeStrings.ajad(),
				Note = NativeStrings.caca(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aqnh(), Type = NativeStrings.aipx(), Note = NativeStrings.amax() }
				},
				ReturnNote = NativeStrings.cacb()
			}, PropertyAttributes.DontEnum);
			// CountByName reuses the aipx type and amax note for its argument, but names the
			// parameter bxrx instead of the aqnh used by the six lookups above.
			prototype.DefineNamedProperty(NativeStrings.bkpx(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(CountByName), new MemberNote
			{
				Type = NativeStrings.ajad(),
				Note = NativeStrings.bxrw(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bxrx(), Type = NativeStrings.aipx(), Note = NativeStrings.amax() }
				},
				ReturnNote = NativeStrings.bxry()
			}, PropertyAttributes.DontEnum);
			// Introduces the five-parameter block bkpr/bkps/blpr/blps/blpt, each with its own type
			// (bano, banp, bank, bann, banq) in package ajcs. That block recurs unchanged in
			// QueryRecords, FillQueryResult, FillQueryResultFromDb, StoreEightArgEntry and
			// FillResultFromDb.
			prototype.DefineNamedProperty(NativeStrings.bkpv(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(SearchRecords), new MemberNote
			{
				Type = NativeStrings.ajaw(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxrz(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bkpr(), Type = NativeStrings.bano(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxsa() },
					new ParameterNote { Name = NativeStrings.bkps(), Type = NativeStrings.banp(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxsb() },
					new ParameterNote { Name = NativeStrings.blpr(), Type = NativeStrings.bank(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.amnd() },
					new ParameterNote { Name = NativeStrings.blps(), Type = NativeStrings.bann(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bkza() },
					new ParameterNote { Name = NativeStrings.blpt(), Type = NativeStrings.banq(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bkzb() }
				},
				ReturnNote = NativeStrings.bxsc()
			}, PropertyAttributes.DontEnum);
			// QueryRecords takes the same five parameters in the same order as SearchRecords. Only
			// the note (bxst) and return note (bxsr) differ, and both list Type ajaw in package
			// ajcs.
			prototype.DefineNamedProperty(NativeStrings.bxss(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(QueryRecords), new MemberNote
			{
				Type = NativeStrings.ajaw(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxst(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bkpr(), Type = NativeStrings.bano(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxsa() },
					new ParameterNote { Name = NativeStrings.bkps(), Type = NativeStrings.banp(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxsb() },
					new ParameterNote { Name = NativeStrings.blpr(), Type = NativeStrings.bank(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.amnd() },
					new ParameterNote { Name = NativeStrings.blps(), Type = NativeStrings.bann(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bkza() },
					new ParameterNote { Name = NativeStrings.blpt(), Type = NativeStrings.banq(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bkzb() }
				},
				ReturnNote = NativeStrings.bxsr()
			}, PropertyAttributes.DontEnum);
			// FillQueryResult puts bbnl (type bqdx, package ajcs) ahead of the five-parameter
			// block, giving six in total. With Type ahxr and no ReturnNote, the description
			// presents it as returning nothing of interest.
			prototype.DefineNamedProperty(NativeStrings.byoh(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(FillQueryResult), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.byoi(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bbnl(), Type = NativeStrings.bqdx(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.byoj() },
					new ParameterNote { Name = NativeStrings.bkpr(), Type = NativeStrings.bano(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxsa() },
					new ParameterNote { Name = NativeStrings.bkps(), Type = NativeStrings.banp(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxsb() },
					new ParameterNote { Name = NativeStrings.blpr(), Type = NativeStrings.bank(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.amnd() },
					new ParameterNote { Name = NativeStrings.blps(), Type = NativeStrings.bann(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bkza() },
					new ParameterNote { Name = NativeStrings.blpt(), Type = NativeStrings.banq(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bkzb() }
				}
			}, PropertyAttributes.DontEnum);
			// FillQueryResultFromDb is FillQueryResult's six parameters with bndv prepended, for
			// seven in total. bndv is typed aslr in package ajct, the same Type and TypePackage
			// strings that GetDbProvider below declares for its return.
			prototype.DefineNamedProperty(NativeStrings.byok(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(FillQueryResultFromDb), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.byol(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bndv(), Type = NativeStrings.aslr(), TypePackage = NativeStrings.ajct(), Note = NativeStrings.byom() },
					new ParameterNote { Name = NativeStrings.bbnl(), Type = NativeStrings.bqdx(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.byoj() },
					new ParameterNote { Name = NativeStrings.bkpr(), Type = NativeStrings.bano(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxsa() },
					new ParameterNote { Name = NativeStrings.bkps(), Type = NativeStrings.banp(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxsb() },
					new ParameterNote { Name = NativeStrings.blpr(), Type = NativeStrings.bank(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.amnd() },
					new ParameterNote { Name = NativeStrings.blps(), Type = NativeStrings.bann(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bkza() },
					new ParameterNote { Name = NativeStrings.blpt(), Type = NativeStrings.banq(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bkzb() }
				}
			}, PropertyAttributes.DontEnum);
			// StoreEightArgEntry extends FillQueryResult's six parameters with bqbm (type bane,
			// package ajct) and bkzc (type ajbc, package ajcs), for the eight that the handler's
			// name refers to.
			prototype.DefineNamedProperty(NativeStrings.cafh(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(StoreEightArgEntry), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.cafi(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bbnl(), Type = NativeStrings.bqdx(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.byoj() },
					new ParameterNote { Name = NativeStrings.bkpr(), Type = NativeStrings.bano(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxsa() },
					new ParameterNote { Name = NativeStrings.bkps(), Type = NativeStrings.banp(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxsb() },
					new ParameterNote { Name = NativeStrings.blpr(), Type = NativeStrings.bank(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.amnd() },
					new ParameterNote { Name = NativeStrings.blps(), Type = NativeStrings.bann(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bkza() },
					new ParameterNote { Name = NativeStrings.blpt(), Type = NativeStrings.banq(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bkzb() },
					new ParameterNote { Name = NativeStrings.bqbm(), Type = NativeStrings.bane(), TypePackage = NativeStrings.ajct(), Note = NativeStrings.cafj() },
					new ParameterNote { Name = NativeStrings.bkzc(), Type = NativeStrings.ajbc(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.cafk() }
				}
			}, PropertyAttributes.DontEnum);
			// FillResultFromDb relates to StoreEightArgEntry the way FillQueryResultFromDb relates
			// to FillQueryResult: bndv (aslr/ajct) is placed first, giving nine parameters in the
			// same order.
			prototype.DefineNamedProperty(NativeStrings.bqdg(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(FillResultFromDb), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.cafl(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bndv(), Type = NativeStrings.aslr(), TypePackage = NativeStrings.ajct(), Note = NativeStrings.byom() },
					new ParameterNote { Name = NativeStrings.bbnl(), Type = NativeStrings.bqdx(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.byoj() },
					new ParameterNote { Name = NativeStrings.bkpr(), Type = NativeStrings.bano(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxsa() },
					new ParameterNote { Name = NativeStrings.bkps(), Type = NativeStrings.banp(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxsb() },
					new ParameterNote { Name = NativeStrings.blpr(), Type = NativeStrings.bank(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.amnd() },
					new ParameterNote { Name = NativeStrings.blps(), Type = NativeStrings.bann(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bkza() },
					new ParameterNote { Name = NativeStrings.blpt(), Type = NativeStrings.banq(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bkzb() },
					new ParameterNote { Name = NativeStrings.bqbm(), Type = NativeStrings.bane(), TypePackage = NativeStrings.ajct(), Note = NativeStrings.cafj() },
					new ParameterNote { Name = NativeStrings.bkzc(), Type = NativeStrings.ajbc(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.cafk() }
				}
			}, PropertyAttributes.DontEnum);
			// UpdateRecordByKeys reuses the name bkpr but describes it as type ajaw with note
			// aqds, not as the bano/bxsa used in the search block. It keeps only blps and blpt
			// from that block and drops bkps and blpr.
			prototype.DefineNamedProperty(NativeStrings.bpxa(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(UpdateRecordByKeys), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.byon(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bbnl(), Type = NativeStrings.bqdx(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.byoj() },
					new ParameterNote { Name = NativeStrings.bkpr(), Type = NativeStrings.ajaw(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.aqds() },
					new ParameterNote { Name = NativeStrings.blps(), Type = NativeStrings.bann(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bkza() },
					new ParameterNote { Name = NativeStrings.blpt(), Type = NativeStrings.banq(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bkzb() }
				}
			}, PropertyAttributes.DontEnum);
			// UpdateRecordByName takes just the first two parameters of UpdateRecordByKeys,
			// described identically (bbnl of type bqdx, then bkpr of type ajaw).
			prototype.DefineNamedProperty(NativeStrings.bqbs(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(UpdateRecordByName), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.byoo(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bbnl(), Type = NativeStrings.bqdx(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.byoj() },
					new ParameterNote { Name = NativeStrings.bkpr(), Type = NativeStrings.ajaw(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.aqds() }
				}
			}, PropertyAttributes.DontEnum);
			// This and the next two registrations use the overload without a MemberNote.
			// StoreDualEntries, InsertEntry and StoreFlaggedEntry therefore expose no type, note
			// or parameter description to scripts.
			prototype.DefineNamedProperty(NativeStrings.bkqy(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(StoreDualEntries), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.cacc(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(InsertEntry), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.bkrk(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(StoreFlaggedEntry), PropertyAttributes.DontEnum);
			// Starts a group of four handlers that share the parameters ajay (type ajbc, package
			// ajcs, note bxkh), bkvd, bxkj and bkoq. Each is described with Type ahxr in package
			// ajcs and ReturnNote ahpr.
			prototype.DefineNamedProperty(NativeStrings.bxkf(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(ModifyEntry), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxkg(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.ajay(), Type = NativeStrings.ajbc(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxkh() },
					new ParameterNote { Name = NativeStrings.bkvd(), Type = NativeStrings.aipx(), Note = NativeStrings.bxki() },
					new ParameterNote { Name = NativeStrings.bxkj(), Type = NativeStrings.aipx(), Note = NativeStrings.bxkk() },
					new ParameterNote { Name = NativeStrings.bkoq(), Type = NativeStrings.aipx(), Note = NativeStrings.bxkl() }
				},
				ReturnNote = NativeStrings.ahpr()
			}, PropertyAttributes.DontEnum);
			// DeleteEntryWithScope has exactly ModifyEntry's four parameters. Only its note (bxkn)
			// tells the two apart in the description.
			prototype.DefineNamedProperty(NativeStrings.bxkm(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(DeleteEntryWithScope), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxkn(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.ajay(), Type = NativeStrings.ajbc(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxkh() },
					new ParameterNote { Name = NativeStrings.bkvd(), Type = NativeStrings.aipx(), Note = NativeStrings.bxki() },
					new ParameterNote { Name = NativeStrings.bxkj(), Type = NativeStrings.aipx(), Note = NativeStrings.bxkk() },
					new ParameterNote { Name = NativeStrings.bkoq(), Type = NativeStrings.aipx(), Note = NativeStrings.bxkl() }
				},
				ReturnNote = NativeStrings.ahpr()
			}, PropertyAttributes.DontEnum);
			// StoreEntryOrList appends a fifth parameter, bkvf of type aksv, to the ModifyEntry
			// parameter list. The other four keep their order.
			prototype.DefineNamedProperty(NativeStrings.bxko(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(StoreEntryOrList), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxkp(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.ajay(), Type = NativeStrings.ajbc(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxkh() },
					new ParameterNote { Name = NativeStrings.bkvd(), Type = NativeStrings.aipx(), Note = NativeStrings.bxki() },
					new ParameterNote { Name = NativeStrings.bxkj(), Type = NativeStrings.aipx(), Note = NativeStrings.bxkk() },
					new ParameterNote { Name = NativeStrings.bkoq(), Type = NativeStrings.aipx(), Note = NativeStrings.bxkl() },
					new ParameterNote { Name = NativeStrings.bkvf(), Type = NativeStrings.aksv(), Note = NativeStrings.bxkq() }
				},
				ReturnNote = NativeStrings.ahpr()
			}, PropertyAttributes.DontEnum);
			// ReplaceEntryOrList repeats StoreEntryOrList's five parameters. Only the note (bxks)
			// differs.
			prototype.DefineNamedProperty(NativeStrings.bxkr(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(ReplaceEntryOrList), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxks(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.ajay(), Type = NativeStrings.ajbc(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxkh() },
					new ParameterNote { Name = NativeStrings.bkvd(), Type = NativeStrings.aipx(), Note = NativeStrings.bxki() },
					new ParameterNote { Name = NativeStrings.bxkj(), Type = NativeStrings.aipx(), Note = NativeStrings.bxkk() },
					new ParameterNote { Name = NativeStrings.bkoq(), Type = NativeStrings.aipx(), Note = NativeStrings.bxkl() },
					new ParameterNote { Name = NativeStrings.bkvf(), Type = NativeStrings.aksv(), Note = NativeStrings.bxkq() }
				},
				ReturnNote = NativeStrings.ahpr()
			}, PropertyAttributes.DontEnum);
			// AddEntryByKey takes akiy (type ajbc, package ajcs) and bkoq, described the same as
			// the last parameter of the ModifyEntry group.
			prototype.DefineNamedProperty(NativeStrings.aqik(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(AddEntryByKey), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxkt(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.akiy(), Type = NativeStrings.ajbc(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bxku() },
					new ParameterNote { Name = NativeStrings.bkoq(), Type = NativeStrings.aipx(), Note = NativeStrings.bxkl() }
				},
				ReturnNote = NativeStrings.ahpr()
			}, PropertyAttributes.DontEnum);
			// An explicitly empty Parameters list is passed, so the description shows a function
			// with no arguments rather than an omitted parameter list.
			prototype.DefineNamedProperty(NativeStrings.blwi(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetChildren), new MemberNote
			{
				Type = NativeStrings.ajaw(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxkv(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.bxkw()
			}, PropertyAttributes.DontEnum);
			// GetAllRecords matches GetChildren's shape: no parameters, Type ajaw in package ajcs,
			// and its own note and return note.
			prototype.DefineNamedProperty(NativeStrings.blwh(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetAllRecords), new MemberNote
			{
				Type = NativeStrings.ajaw(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxkx(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.bxky()
			}, PropertyAttributes.DontEnum);
			// Opens a run of keyed members whose first parameter is aknj (type aipx, note bxpx).
			// Here the second parameter akni is described as aipx with note cafn.
			prototype.DefineNamedProperty(NativeStrings.bxni(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(SetStringValue), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.cafm(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aknj(), Type = NativeStrings.aipx(), Note = NativeStrings.bxpx() },
					new ParameterNote { Name = NativeStrings.akni(), Type = NativeStrings.aipx(), Note = NativeStrings.cafn() }
				}
			}, PropertyAttributes.DontEnum);
			// SetIntValue keeps the aknj key but describes the value akni as type ajad with note
			// cafp, in place of SetStringValue's aipx/cafn.
			prototype.DefineNamedProperty(NativeStrings.bxoa(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(SetIntValue), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.cafo(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aknj(), Type = NativeStrings.aipx(), Note = NativeStrings.bxpx() },
					new ParameterNote { Name = NativeStrings.akni(), Type = NativeStrings.ajad(), Note = NativeStrings.cafp() }
				}
			}, PropertyAttributes.DontEnum);
			// SetTypedValue adds a third parameter bebs (type ajad, note cafr) after a value
			// described exactly as in SetStringValue.
			prototype.DefineNamedProperty(NativeStrings.bxnl(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(SetTypedValue), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.cafq(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aknj(), Type = NativeStrings.aipx(), Note = NativeStrings.bxpx() },
					new ParameterNote { Name = NativeStrings.akni(), Type = NativeStrings.aipx(), Note = NativeStrings.cafn() },
					new ParameterNote { Name = NativeStrings.bebs(), Type = NativeStrings.ajad(), Note = NativeStrings.cafr() }
				}
			}, PropertyAttributes.DontEnum);
			// SetRangeValues describes akni as ajad with note bxqb, differing from SetIntValue's
			// cafp, and adds bebs as its third parameter. The same handler is bound under a second
			// name next.
			prototype.DefineNamedProperty(NativeStrings.bnjx(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(SetRangeValues), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.cafs(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aknj(), Type = NativeStrings.aipx(), Note = NativeStrings.bxpx() },
					new ParameterNote { Name = NativeStrings.akni(), Type = NativeStrings.ajad(), Note = NativeStrings.bxqb() },
					new ParameterNote { Name = NativeStrings.bebs(), Type = NativeStrings.ajad(), Note = NativeStrings.cafr() }
				}
			}, PropertyAttributes.DontEnum);
			// A second name for SetRangeValues with identical parameters but a different note
			// (caft rather than cafs). Both names call the same method, so the difference exists
			// only in the descriptions.
			prototype.DefineNamedProperty(NativeStrings.cacd(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(SetRangeValues), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.caft(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aknj(), Type = NativeStrings.aipx(), Note = NativeStrings.bxpx() },
					new ParameterNote { Name = NativeStrings.akni(), Type = NativeStrings.ajad(), Note = NativeStrings.bxqb() },
					new ParameterNote { Name = NativeStrings.bebs(), Type = NativeStrings.ajad(), Note = NativeStrings.cafr() }
				}
			}, PropertyAttributes.DontEnum);
			// GetStringByKey returns Type aipx with no package and takes only the aknj key that is
			// shared with the setters above.
			prototype.DefineNamedProperty(NativeStrings.bxne(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetStringByKey), new MemberNote
			{
				Type = NativeStrings.aipx(),
				Note = NativeStrings.cace(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aknj(), Type = NativeStrings.aipx(), Note = NativeStrings.bxpx() }
				},
				ReturnNote = NativeStrings.cacf()
			}, PropertyAttributes.DontEnum);
			// GetIntByKey takes the same single key and returns Type ajad, matching the ajad type
			// that SetIntValue accepts for its value.
			prototype.DefineNamedProperty(NativeStrings.bnkk(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetIntByKey), new MemberNote
			{
				Type = NativeStrings.ajad(),
				Note = NativeStrings.cacg(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aknj(), Type = NativeStrings.aipx(), Note = NativeStrings.bxpx() }
				},
				ReturnNote = NativeStrings.cach()
			}, PropertyAttributes.DontEnum);
			// GetHashListByKey differs from the two getters above in returning Type ajaw in
			// package ajcs.
			prototype.DefineNamedProperty(NativeStrings.bxod(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetHashListByKey), new MemberNote
			{
				Type = NativeStrings.ajaw(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.caci(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aknj(), Type = NativeStrings.aipx(), Note = NativeStrings.bxpx() }
				},
				ReturnNote = NativeStrings.cacj()
			}, PropertyAttributes.DontEnum);
			// GetHashByKey returns Type ajbc in package ajcs. Its return note bxpy is its own, not
			// shared with the other keyed getters.
			prototype.DefineNamedProperty(NativeStrings.bxnr(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetHashByKey), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cack(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aknj(), Type = NativeStrings.aipx(), Note = NativeStrings.bxpx() }
				},
				ReturnNote = NativeStrings.bxpy()
			}, PropertyAttributes.DontEnum);
			// RemoveByKey is described with Type ahxr and no ReturnNote, taking only the aknj key.
			prototype.DefineNamedProperty(NativeStrings.bncz(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(RemoveByKey), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.cacl(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aknj(), Type = NativeStrings.aipx(), Note = NativeStrings.bxpx() }
				}
			}, PropertyAttributes.DontEnum);
			// This and the following seven lines register handlers with no MemberNote, so scripts
			// get no type or parameter description for any of them.
			prototype.DefineNamedProperty(NativeStrings.bnmi(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetHashResult), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.cacm(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(RemoveHashEntry), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.cacn(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(DeleteEntry), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.bmsd(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(SetEntryFields), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.bmsc(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(ClearEntry), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.caco(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(StoreEntryWithOptions), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.cacp(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetHashByTwoKeys), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.cafu(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetActiveRequest), PropertyAttributes.DontEnum);
			// GetPendingRequest returns Type aqge in package ajcs, the same type strings used for
			// the blqu parameter of BindRequest, ImportItem and RemoveRequestEntry.
			prototype.DefineNamedProperty(NativeStrings.aqgg(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetPendingRequest), new MemberNote
			{
				Type = NativeStrings.aqge(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cafv(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.bmsf()
			}, PropertyAttributes.DontEnum);
			// ImportItem and RemoveRequestEntry carry the same note (cafw) and the same single
			// blqu parameter, so their descriptions are identical apart from the property name.
			prototype.DefineNamedProperty(NativeStrings.bjbc(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(ImportItem), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.cafw(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.blqu(), Type = NativeStrings.aqge(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bnbk() }
				}
			}, PropertyAttributes.DontEnum);
			// RemoveRequestEntry is bound to its own handler even though its MemberNote duplicates
			// ImportItem's.
			prototype.DefineNamedProperty(NativeStrings.cafx(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(RemoveRequestEntry), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.cafw(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.blqu(), Type = NativeStrings.aqge(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bnbk() }
				}
			}, PropertyAttributes.DontEnum);
			// QueryHashByThreeKeys describes ajay as ajbc in package ajcs, like the ModifyEntry
			// group, but with note cafz instead of bxkh. It then takes three string-typed
			// parameters: ajwu, cagb and alex.
			prototype.DefineNamedProperty(NativeStrings.bnbw(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(QueryHashByThreeKeys), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.cafy(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.ajay(), Type = NativeStrings.ajbc(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.cafz() },
					new ParameterNote { Name = NativeStrings.ajwu(), Type = NativeStrings.aipx(), Note = NativeStrings.caga() },
					new ParameterNote { Name = NativeStrings.cagb(), Type = NativeStrings.aipx(), Note = NativeStrings.cagc() },
					new ParameterNote { Name = NativeStrings.alex(), Type = NativeStrings.aipx(), Note = NativeStrings.alje() }
				}
			}, PropertyAttributes.DontEnum);
			// QueryHashByThreeKeysDefault has the same four parameters in the same order as
			// QueryHashByThreeKeys. Only the note (cage) distinguishes it.
			prototype.DefineNamedProperty(NativeStrings.cagd(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(QueryHashByThreeKeysDefault), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.cage(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.ajay(), Type = NativeStrings.ajbc(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.cafz() },
					new ParameterNote { Name = NativeStrings.ajwu(), Type = NativeStrings.aipx(), Note = NativeStrings.caga() },
					new ParameterNote { Name = NativeStrings.cagb(), Type = NativeStrings.aipx(), Note = NativeStrings.cagc() },
					new ParameterNote { Name = NativeStrings.alex(), Type = NativeStrings.aipx(), Note = NativeStrings.alje() }
				}
			}, PropertyAttributes.DontEnum);
			// Five more bare registrations follow, from StoreThreeKeyValues through QueryHashList,
			// with no descriptive metadata.
			prototype.DefineNamedProperty(NativeStrings.bxkz(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(StoreThreeKeyValues), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.bxla(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(PersistThreeKeyValues), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.bxlb(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(WriteThreeKeyValues), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.bkqv(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(StoreFourKeyValues), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.cacq(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(QueryHashList), PropertyAttributes.DontEnum);
			// GetEnvironmentValue takes no parameters and returns Type aipx without a package.
			prototype.DefineNamedProperty(NativeStrings.cacr(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetEnvironmentValue), new MemberNote
			{
				Type = NativeStrings.aipx(),
				Note = NativeStrings.cacs(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.cact()
			}, PropertyAttributes.DontEnum);
			// The Type aslr with package ajct declared here matches the bndv parameter of
			// FillQueryResultFromDb and FillResultFromDb. RegisterFrame uses aslr too, but with
			// package ajcs.
			prototype.DefineNamedProperty(NativeStrings.aslq(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetDbProvider), new MemberNote
			{
				Type = NativeStrings.aslr(),
				TypePackage = NativeStrings.ajct(),
				Note = NativeStrings.asls(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.aslt()
			}, PropertyAttributes.DontEnum);
			// SaveModelFromArgs is registered without a MemberNote.
			prototype.DefineNamedProperty(NativeStrings.bwtm(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(SaveModelFromArgs), PropertyAttributes.DontEnum);
			// CreateDefaultDataObject returns Type bmru in package ajcs with return note bwxt.
			// SetDataFields below uses those same strings for both its first parameter and its
			// return.
			prototype.DefineNamedProperty(NativeStrings.bqdj(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(CreateDefaultDataObject), new MemberNote
			{
				Type = NativeStrings.bmru(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bwxs(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.bwxt()
			}, PropertyAttributes.DontEnum);
			// SetDataFields takes a bqdi value typed bmru (note bwxt), followed by two aipx
			// parameters, bwxv and auzo. It returns the same bmru/bwxt description, so the result
			// of CreateDefaultDataObject matches the shape of its first argument.
			prototype.DefineNamedProperty(NativeStrings.bqdl(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(SetDataFields), new MemberNote
			{
				Type = NativeStrings.bmru(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bwxu(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bqdi(), Type = NativeStrings.bmru(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bwxt() },
					new ParameterNote { Name = NativeStrings.bwxv(), Type = NativeStrings.aipx(), Note = NativeStrings.bwxw() },
					new ParameterNote { Name = NativeStrings.auzo(), Type = NativeStrings.aipx(), Note = NativeStrings.bwxx() }
				},
				ReturnNote = NativeStrings.bwxt()
			}, PropertyAttributes.DontEnum);
			// CreateDataObject, CreateRequestHolder and ReturnSelf are registered bare on three
			// consecutive lines.
			prototype.DefineNamedProperty(NativeStrings.ajbf(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(CreateDataObject), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.alvj(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(CreateRequestHolder), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(NativeStrings.bofn(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(ReturnSelf), PropertyAttributes.DontEnum);
			// ReadStringValue also names its parameter aknj of type aipx, but with note bwsa
			// rather than the bxpx used by the keyed setters and getters.
			prototype.DefineNamedProperty(NativeStrings.aqhh(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(ReadStringValue), new MemberNote
			{
				Type = NativeStrings.aipx(),
				Note = NativeStrings.bwrz(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aknj(), Type = NativeStrings.aipx(), Note = NativeStrings.bwsa() }
				},
				ReturnNote = NativeStrings.bwsb()
			}, PropertyAttributes.DontEnum);
			// GetQueryIntValue shares ReadStringValue's aknj/bwsa parameter and returns Type ajad.
			prototype.DefineNamedProperty(NativeStrings.aqgl(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetQueryIntValue), new MemberNote
			{
				Type = NativeStrings.ajad(),
				Note = NativeStrings.bwsc(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aknj(), Type = NativeStrings.aipx(), Note = NativeStrings.bwsa() }
				},
				ReturnNote = NativeStrings.bwsd()
			}, PropertyAttributes.DontEnum);
			// IsEnabled returns Type aksv with no package and takes no parameters.
			prototype.DefineNamedProperty(NativeStrings.bqbu(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(IsEnabled), new MemberNote
			{
				Type = NativeStrings.aksv(),
				Note = NativeStrings.bwtq(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.bwtr()
			}, PropertyAttributes.DontEnum);
			// GetQueryContext is the only member here returning Type azmh in package ajcs.
			prototype.DefineNamedProperty(NativeStrings.bpwu(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetQueryContext), new MemberNote
			{
				Type = NativeStrings.azmh(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cagf(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.cagg()
			}, PropertyAttributes.DontEnum);
			// Begins four members that all return Type aqon in package ajcs with ReturnNote cacv.
			// This one takes no arguments.
			prototype.DefineNamedProperty(NativeStrings.bqad(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetStatusMsg), new MemberNote
			{
				Type = NativeStrings.aqon(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cacu(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.cacv()
			}, PropertyAttributes.DontEnum);
			// FetchReturnMsg adds one parameter, anik (type aipx, note cacx), to the GetStatusMsg
			// shape.
			prototype.DefineNamedProperty(NativeStrings.bnda(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(FetchReturnMsg), new MemberNote
			{
				Type = NativeStrings.aqon(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cacw(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.anik(), Type = NativeStrings.aipx(), Note = NativeStrings.cacx() }
				},
				ReturnNote = NativeStrings.cacv()
			}, PropertyAttributes.DontEnum);
			// QueryReturnMsg takes anik with the same note as FetchReturnMsg, then adds cacz (note
			// cada).
			prototype.DefineNamedProperty(NativeStrings.bndt(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(QueryReturnMsg), new MemberNote
			{
				Type = NativeStrings.aqon(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cacy(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.anik(), Type = NativeStrings.aipx(), Note = NativeStrings.cacx() },
					new ParameterNote { Name = NativeStrings.cacz(), Type = NativeStrings.aipx(), Note = NativeStrings.cada() }
				},
				ReturnNote = NativeStrings.cacv()
			}, PropertyAttributes.DontEnum);
			// ExecuteReturnMsg uses the same parameter names as QueryReturnMsg but different notes
			// (cadc, cadd), so the two read differently in the description while taking the same
			// argument layout.
			prototype.DefineNamedProperty(NativeStrings.bneg(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(ExecuteReturnMsg), new MemberNote
			{
				Type = NativeStrings.aqon(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cadb(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.anik(), Type = NativeStrings.aipx(), Note = NativeStrings.cadc() },
					new ParameterNote { Name = NativeStrings.cacz(), Type = NativeStrings.aipx(), Note = NativeStrings.cadd() }
				},
				ReturnNote = NativeStrings.cacv()
			}, PropertyAttributes.DontEnum);
			// SaveRecordWithDetail takes five parameters in the order akiu, akjp, akjs (ajbc, no
			// package), akjq (type ahwb), akjr. Other record members reuse subsets of these in
			// differing orders.
			prototype.DefineNamedProperty(NativeStrings.cagh(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(SaveRecordWithDetail), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				Note = NativeStrings.cagi(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.akiu(), Type = NativeStrings.aipx(), Note = NativeStrings.cagj() },
					new ParameterNote { Name = NativeStrings.akjp(), Type = NativeStrings.aipx(), Note = NativeStrings.cagk() },
					new ParameterNote { Name = NativeStrings.akjs(), Type = NativeStrings.ajbc(), Note = NativeStrings.cagl() },
					new ParameterNote { Name = NativeStrings.akjq(), Type = NativeStrings.ahwb(), Note = NativeStrings.cagm() },
					new ParameterNote { Name = NativeStrings.akjr(), Type = NativeStrings.aipx(), Note = NativeStrings.cagn() }
				},
				ReturnNote = NativeStrings.ahpr()
			}, PropertyAttributes.DontEnum);
			// AddFullRecord takes seven parameters, starting with aqjg (type aqge, package ajcs,
			// note bpyd), and returns Type ajbc with return note cags.
			prototype.DefineNamedProperty(NativeStrings.bncp(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(AddFullRecord), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cago(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aqjg(), Type = NativeStrings.aqge(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bpyd() },
					new ParameterNote { Name = NativeStrings.bncm(), Type = NativeStrings.aipx(), Note = NativeStrings.cagp() },
					new ParameterNote { Name = NativeStrings.akjp(), Type = NativeStrings.aipx(), Note = NativeStrings.cagk() },
					new ParameterNote { Name = NativeStrings.akjr(), Type = NativeStrings.aipx(), Note = NativeStrings.cagn() },
					new ParameterNote { Name = NativeStrings.akkb(), Type = NativeStrings.aipx(), Note = NativeStrings.bmvs() },
					new ParameterNote { Name = NativeStrings.ajup(), Type = NativeStrings.aipx(), Note = NativeStrings.cagq() },
					new ParameterNote { Name = NativeStrings.akjx(), Type = NativeStrings.aipx(), Note = NativeStrings.cagr() }
				},
				ReturnNote = NativeStrings.cags()
			}, PropertyAttributes.DontEnum);
			// AddRecordWithFlag puts akjp before akiu, the reverse of SaveRecordWithDetail, so a
			// caller ported between the two must reorder arguments. It also adds akku (type aksv)
			// and akkv.
			prototype.DefineNamedProperty(NativeStrings.bncu(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(AddRecordWithFlag), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cagt(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.akjp(), Type = NativeStrings.aipx(), Note = NativeStrings.cagk() },
					new ParameterNote { Name = NativeStrings.akiu(), Type = NativeStrings.aipx(), Note = NativeStrings.cagj() },
					new ParameterNote { Name = NativeStrings.akjs(), Type = NativeStrings.ajbc(), Note = NativeStrings.cagl() },
					new ParameterNote { Name = NativeStrings.akjr(), Type = NativeStrings.aipx(), Note = NativeStrings.cagn() },
					new ParameterNote { Name = NativeStrings.akku(), Type = NativeStrings.aksv(), Note = NativeStrings.cagu() },
					new ParameterNote { Name = NativeStrings.akkv(), Type = NativeStrings.aipx(), Note = NativeStrings.cagv() }
				},
				ReturnNote = NativeStrings.cagw()
			}, PropertyAttributes.DontEnum);
			// RemoveRecord takes only aqjg and describes its ajbc return with note cagy.
			prototype.DefineNamedProperty(NativeStrings.bmsh(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(RemoveRecord), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cagx(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aqjg(), Type = NativeStrings.aqge(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bpyd() }
				},
				ReturnNote = NativeStrings.cagy()
			}, PropertyAttributes.DontEnum);
			// GetRecordByName takes bmsl (type aipx) and shares RemoveRecord's return note cagy.
			prototype.DefineNamedProperty(NativeStrings.bmsn(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetRecordByName), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cagz(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bmsl(), Type = NativeStrings.aipx(), Note = NativeStrings.bmsm() }
				},
				ReturnNote = NativeStrings.cagy()
			}, PropertyAttributes.DontEnum);
			// ExistsRecord's single bmsg parameter uses cagy as its note, the same string used as
			// the return note of RemoveRecord and GetRecordByName. It returns Type aksv in package
			// ajcs.
			prototype.DefineNamedProperty(NativeStrings.bmsi(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(ExistsRecord), new MemberNote
			{
				Type = NativeStrings.aksv(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.caha(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bmsg(), Type = NativeStrings.ajbc(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.cagy() }
				},
				ReturnNote = NativeStrings.cahb()
			}, PropertyAttributes.DontEnum);
			// BuildRecordText returns Type aipx but, unlike the other aipx-returning members,
			// names a package (ajcs). It takes five parameters, including a cahd flag of type
			// aksv.
			prototype.DefineNamedProperty(NativeStrings.bnka(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(BuildRecordText), new MemberNote
			{
				Type = NativeStrings.aipx(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cahc(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aqjg(), Type = NativeStrings.aqge(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bpyd() },
					new ParameterNote { Name = NativeStrings.akiu(), Type = NativeStrings.aipx(), Note = NativeStrings.cagj() },
					new ParameterNote { Name = NativeStrings.akjs(), Type = NativeStrings.ajbc(), Note = NativeStrings.cagl() },
					new ParameterNote { Name = NativeStrings.cahd(), Type = NativeStrings.aksv(), Note = NativeStrings.cahe() },
					new ParameterNote { Name = NativeStrings.bmks(), Type = NativeStrings.ajbc(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.cahf() }
				},
				ReturnNote = NativeStrings.cahg()
			}, PropertyAttributes.DontEnum);
			// CheckRecord takes only aqjg and returns Type aksv in package ajcs with return note
			// cahi.
			prototype.DefineNamedProperty(NativeStrings.bneq(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(CheckRecord), new MemberNote
			{
				Type = NativeStrings.aksv(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cahh(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aqjg(), Type = NativeStrings.aqge(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bpyd() }
				},
				ReturnNote = NativeStrings.cahi()
			}, PropertyAttributes.DontEnum);
			// FindRecordByKeys takes aqjg, akjp and bner, then returns Type ajbc in package ajcs.
			prototype.DefineNamedProperty(NativeStrings.bnes(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(FindRecordByKeys), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cahj(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aqjg(), Type = NativeStrings.aqge(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bpyd() },
					new ParameterNote { Name = NativeStrings.akjp(), Type = NativeStrings.aipx(), Note = NativeStrings.cagk() },
					new ParameterNote { Name = NativeStrings.bner(), Type = NativeStrings.aipx(), Note = NativeStrings.cahk() }
				},
				ReturnNote = NativeStrings.cahl()
			}, PropertyAttributes.DontEnum);
			// SetRecordValue takes akiu, akjs and akjq, the first, third and fourth parameters of
			// SaveRecordWithDetail, with the same notes and in the same relative order.
			prototype.DefineNamedProperty(NativeStrings.bndf(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(SetRecordValue), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cahm(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.akiu(), Type = NativeStrings.aipx(), Note = NativeStrings.cagj() },
					new ParameterNote { Name = NativeStrings.akjs(), Type = NativeStrings.ajbc(), Note = NativeStrings.cagl() },
					new ParameterNote { Name = NativeStrings.akjq(), Type = NativeStrings.ahwb(), Note = NativeStrings.cagm() }
				},
				ReturnNote = NativeStrings.ahpr()
			}, PropertyAttributes.DontEnum);
			// UpdateRecordFields takes aqjg followed by three aipx fields (aklf, aklk, akll) and
			// returns ahxr with ReturnNote ahpr.
			prototype.DefineNamedProperty(NativeStrings.bncn(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(UpdateRecordFields), new MemberNote
			{
				Type = NativeStrings.ahxr(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.cahn(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aqjg(), Type = NativeStrings.aqge(), TypePackage = NativeStrings.ajcs(), Note = NativeStrings.bpyd() },
					new ParameterNote { Name = NativeStrings.aklf(), Type = NativeStrings.aipx(), Note = NativeStrings.caho() },
					new ParameterNote { Name = NativeStrings.aklk(), Type = NativeStrings.aipx(), Note = NativeStrings.cahp() },
					new ParameterNote { Name = NativeStrings.akll(), Type = NativeStrings.aipx(), Note = NativeStrings.cahq() }
				},
				ReturnNote = NativeStrings.ahpr()
			}, PropertyAttributes.DontEnum);
			// GetWorkflowData, GetPointData and GetHashObject all return Type ajbc in package ajcs
			// with return note bwmb. They differ only in their notes.
			prototype.DefineNamedProperty(NativeStrings.bxlc(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetWorkflowData), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bkoc(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.bwmb()
			}, PropertyAttributes.DontEnum);
			// GetPointData has the same no-argument shape as GetWorkflowData, with note bknn.
			prototype.DefineNamedProperty(NativeStrings.bxld(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetPointData), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bknn(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.bwmb()
			}, PropertyAttributes.DontEnum);
			// LoadAppPackages takes no arguments and returns Type ajaw in package ajcs.
			prototype.DefineNamedProperty(NativeStrings.bknm(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(LoadAppPackages), new MemberNote
			{
				Type = NativeStrings.ajaw(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxle(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.bxlf()
			}, PropertyAttributes.DontEnum);
			// GetAppPackage and CheckAppPackage share the single bxli parameter (type aipx, note
			// bxlj).
			prototype.DefineNamedProperty(NativeStrings.bxlg(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetAppPackage), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxlh(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bxli(), Type = NativeStrings.aipx(), Note = NativeStrings.bxlj() }
				},
				ReturnNote = NativeStrings.bxlk()
			}, PropertyAttributes.DontEnum);
			// CheckAppPackage returns Type aksv in package ajcs with return note bxln, where
			// GetAppPackage returns ajbc.
			prototype.DefineNamedProperty(NativeStrings.bxll(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(CheckAppPackage), new MemberNote
			{
				Type = NativeStrings.aksv(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxlm(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bxli(), Type = NativeStrings.aipx(), Note = NativeStrings.bxlj() }
				},
				ReturnNote = NativeStrings.bxln()
			}, PropertyAttributes.DontEnum);
			// RegisterFrame returns Type aslr but in package ajcs, unlike GetDbProvider's aslr in
			// ajct. It takes bkmh (aipx) and bkmj (ajbc).
			prototype.DefineNamedProperty(NativeStrings.bkmv(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(RegisterFrame), new MemberNote
			{
				Type = NativeStrings.aslr(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bkmy(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bkmh(), Type = NativeStrings.aipx(), Note = NativeStrings.bhnr() },
					new ParameterNote { Name = NativeStrings.bkmj(), Type = NativeStrings.ajbc(), Note = NativeStrings.bkmx() }
				},
				ReturnNote = NativeStrings.bxlo()
			}, PropertyAttributes.DontEnum);
			// RegisterFrameWithOptions returns Type bknj. It takes two aipx parameters, two aksv
			// flags (bkne, bkng), and a final akqj of type ajbc with note bkni.
			prototype.DefineNamedProperty(NativeStrings.bkmz(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(RegisterFrameWithOptions), new MemberNote
			{
				Type = NativeStrings.bknj(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bknk(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.bkna(), Type = NativeStrings.aipx(), Note = NativeStrings.bknb() },
					new ParameterNote { Name = NativeStrings.bknc(), Type = NativeStrings.aipx(), Note = NativeStrings.bknd() },
					new ParameterNote { Name = NativeStrings.bkne(), Type = NativeStrings.aksv(), Note = NativeStrings.bknf() },
					new ParameterNote { Name = NativeStrings.bkng(), Type = NativeStrings.aksv(), Note = NativeStrings.bknh() },
					new ParameterNote { Name = NativeStrings.akqj(), Type = NativeStrings.ajbc(), Note = NativeStrings.bkni() }
				},
				ReturnNote = NativeStrings.bxlp()
			}, PropertyAttributes.DontEnum);
			// GetNavExtConfig takes no arguments and returns Type ajbc in package ajcs with return
			// note bxls.
			prototype.DefineNamedProperty(NativeStrings.bxlq(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetNavExtConfig), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxlr(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.bxls()
			}, PropertyAttributes.DontEnum);
			// GetSysParam and GetBillCode share the single avbd parameter (type aipx, note bxlv)
			// and differ in their notes and return notes.
			prototype.DefineNamedProperty(NativeStrings.bxlt(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetSysParam), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxlu(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.avbd(), Type = NativeStrings.aipx(), Note = NativeStrings.bxlv() }
				},
				ReturnNote = NativeStrings.bxlw()
			}, PropertyAttributes.DontEnum);
			// GetBillCode has the same shape as GetSysParam, with return note bxlz.
			prototype.DefineNamedProperty(NativeStrings.bxlx(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetBillCode), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bxly(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.avbd(), Type = NativeStrings.aipx(), Note = NativeStrings.bxlv() }
				},
				ReturnNote = NativeStrings.bxlz()
			}, PropertyAttributes.DontEnum);
			// InsertModel names its first parameter aknj but with note bzax, passes bzay typed
			// auzq, and reuses the akqj name from RegisterFrameWithOptions with a different note
			// (bzbb). It returns Type aipx.
			prototype.DefineNamedProperty(NativeStrings.cahr(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(InsertModel), new MemberNote
			{
				Type = NativeStrings.aipx(),
				Note = NativeStrings.bzaw(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote { Name = NativeStrings.aknj(), Type = NativeStrings.aipx(), Note = NativeStrings.bzax() },
					new ParameterNote { Name = NativeStrings.bzay(), Type = NativeStrings.auzq(), Note = NativeStrings.cahs() },
					new ParameterNote { Name = NativeStrings.akqj(), Type = NativeStrings.ajbc(), Note = NativeStrings.bzbb() }
				},
				ReturnNote = NativeStrings.bzbc()
			}, PropertyAttributes.DontEnum);
			// GetStoreString takes no arguments and returns Type aipx with no package.
			prototype.DefineNamedProperty(NativeStrings.bwsh(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetStoreString), new MemberNote
			{
				Type = NativeStrings.aipx(),
				Note = NativeStrings.bwsi(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.bwsj()
			}, PropertyAttributes.DontEnum);
			// GetHashObject returns ajbc/ajcs with the same bwmb return note as GetWorkflowData
			// and GetPointData.
			prototype.DefineNamedProperty(NativeStrings.bmzk(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetHashObject), new MemberNote
			{
				Type = NativeStrings.ajbc(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bwsm(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.bwmb()
			}, PropertyAttributes.DontEnum);
			// The last definition. GetHashList returns Type ajaw in package ajcs with return note
			// bwmi, and the prototype is complete once this returns.
			prototype.DefineNamedProperty(NativeStrings.bulh(), scriptGlobal.FunctionClass.CreateFunction<JsDictionaryObject>(GetHashList), new MemberNote
			{
				Type = NativeStrings.ajaw(),
				TypePackage = NativeStrings.ajcs(),
				Note = NativeStrings.bwsn(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = NativeStrings.bwmi()
			}, PropertyAttributes.DontEnum);
		}
	}
}
