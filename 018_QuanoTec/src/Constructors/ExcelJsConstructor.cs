/*
 * Builds a native script constructor whose function properties read positional script arguments,
 * pass them to static ExcelUtil methods and hand the outcome back to the script. The instance
 * constructor registers every callable together with a MemberNote, so each function carries its
 * name, parameter list and notes as metadata. The handlers fall into three groups. Cell* helpers
 * take a style hash and return the hash that ExcelUtil produces, wrapped for scripts. Apply*
 * helpers pass a config hash plus values to ExcelUtil.Add* methods and return the constructor
 * itself. Import and export handlers pass hashes, hash lists, strings and request wrappers through
 * and convert each returned ZmReturnMsg into a script message object. Script instances come from
 * CreateExcelInstance on the constructor's prototype, and CreateFromGlobal also attaches an
 * ExcelUtil to the new instance.
 */
using System;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common;
using com.jalvanix.ixritec.appcom.common.util;

namespace Constructors;

/// <summary>
/// CreateFromGlobal finds the registered object with global.GetInstance(ClassName) and casts it to
/// this type. The object registered under ClassName must therefore be an ExcelJsConstructor.
/// </summary>
internal class ExcelJsConstructor : DallaRen.Native.JsConstructor
{
	/// <summary>
	/// Assigned in the static constructor at the bottom of the class. C# runs that before any
	/// instance is created or any static member is used, so SetFunctionName, GetClassNote and
	/// CreateFromGlobal see it set. The field is not readonly, so a later assignment would change
	/// all three.
	/// </summary>
	internal static string ClassName;

	/// <summary>
	/// Builds a new ClassNote on each call. Name and Type are both ClassName, so the script-facing
	/// class name and type name cannot drift apart.
	/// </summary>
	internal override ClassNote GetClassNote()
	{
		ClassNote note = new ClassNote
		{
			Name = ClassName,
			Type = ClassName
		};
		// Runs after Name and Type are filled in and before the note text is attached.
		note.SetTypePackageUtil();
		// The note text comes from a Core2.ResourceKeys lookup rather than a literal, as do all
		// names and notes registered below.
		note.Note = Core2.ResourceKeys.bytg();
		return note;
	}

	/// <summary>
	/// Sets the function name, defines the prototype and then registers 31 function properties
	/// directly on the constructor: 8 import/export handlers, 14 Cell* style helpers and 9 Apply*
	/// config helpers. Every property is DontEnum, so none of them show up when a script enumerates
	/// the constructor.
	/// </summary>
	internal ExcelJsConstructor(IGlobal global)
		: base(global)
	{
		// Uses the static ClassName, which the static constructor has already set, so the script
		// function name matches the name used by GetClassNote and CreateFromGlobal.
		SetFunctionName(ClassName);
		// The prototype object is created through CreateWithConstructor(this), which ties it back
		// to this constructor. ReadOnly, DontDelete and DontEnum stop scripts from replacing,
		// removing or listing it.
		DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
		// Each registration follows the same shape: a resource-key name, a native function
		// wrapping one handler, a MemberNote, then DontEnum. The ParameterNote list is written in
		// the same order as the args indexes the handler reads, so a change to one side needs the
		// same change to the other.
		DefineFunctionProperty(Core2.ResourceKeys.bqaj(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ImportFromRequest), new MemberNote
		{
			Type = Core2.ResourceKeys.aqon(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byth(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					// This single note describes args[0], which ImportFromRequest casts to
					// Bindings.RequestWrapper.
					Name = Core2.ResourceKeys.bqch(),
					Type = Core2.ResourceKeys.aqge(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byti()
				}
			},
			ReturnNote = Core2.ResourceKeys.bytj()
		}, PropertyAttributes.DontEnum);
		// One parameter, matching the args[0] string that ImportFromFile reads with ToStringValue.
		DefineFunctionProperty(Core2.ResourceKeys.bytk(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ImportFromFile), new MemberNote
		{
			Type = Core2.ResourceKeys.aqon(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.bytl(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					// This akjh key also names the file-name parameter of the response exports
					// below, so the same key serves for the path here and the name there.
					Name = Core2.ResourceKeys.akjh(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.bytm()
				}
			},
			ReturnNote = Core2.ResourceKeys.bytj()
		}, PropertyAttributes.DontEnum);
		// Six parameter notes map in order to args[0]..args[5] of
		// ExportSingleSheetHeadBodyToResponse. They are the head hash, the rows hash list, the
		// sheet name, the config hash, the file name and the request wrapper.
		DefineFunctionProperty(Core2.ResourceKeys.bytn(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ExportSingleSheetHeadBodyToResponse), new MemberNote
		{
			Type = Core2.ResourceKeys.aqon(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byto(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					// The bumv head note with Note bytp is reused unchanged by the file variant,
					// so the documented head argument reads the same in both.
					Name = Core2.ResourceKeys.bumv(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bytp()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bytq(),
					Type = Core2.ResourceKeys.ajaw(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bytr()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bqbe(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.byts()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.badp(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bytt()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.akjh(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.bytu()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bqch(),
					Type = Core2.ResourceKeys.aqge(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bytv()
				}
			},
			ReturnNote = Core2.ResourceKeys.bytw()
		}, PropertyAttributes.DontEnum);
		// Shares its first four notes with the response variant. The last note differs: an akei
		// path with Note bytz replaces the file name and request, matching args[4] in
		// ExportSingleSheetHeadBodyToFile.
		DefineFunctionProperty(Core2.ResourceKeys.bytx(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ExportSingleSheetHeadBodyToFile), new MemberNote
		{
			Type = Core2.ResourceKeys.aqon(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byty(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bumv(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bytp()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bytq(),
					Type = Core2.ResourceKeys.ajaw(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bytr()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bqbe(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.byts()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.badp(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bytt()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.akei(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.bytz()
				}
			},
			ReturnNote = Core2.ResourceKeys.bytw()
		}, PropertyAttributes.DontEnum);
		// Same layout as the head-and-body response export minus the head parameter. Every later
		// argument therefore sits one index lower: rows at args[0] and the request at args[4].
		DefineFunctionProperty(Core2.ResourceKeys.byua(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ExportSingleSheetToResponse), new MemberNote
		{
			Type = Core2.ResourceKeys.aqon(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byub(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bqan(),
					Type = Core2.ResourceKeys.ajaw(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byuc()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bqbe(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.byts()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.badp(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bytt()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.akjh(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.bytu()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bqch(),
					Type = Core2.ResourceKeys.aqge(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bytv()
				}
			},
			ReturnNote = Core2.ResourceKeys.bytw()
		}, PropertyAttributes.DontEnum);
		// Four notes for rows, sheet name, config and path, matching args[0]..args[3] of
		// ExportSingleSheetToFile.
		DefineFunctionProperty(Core2.ResourceKeys.byud(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ExportSingleSheetToFile), new MemberNote
		{
			Type = Core2.ResourceKeys.aqon(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byue(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bqan(),
					Type = Core2.ResourceKeys.ajaw(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byuc()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bqbe(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.byts()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.badp(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bytt()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.akei(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.bytz()
				}
			},
			ReturnNote = Core2.ResourceKeys.bytw()
		}, PropertyAttributes.DontEnum);
		// Takes only a list of sheet hashes, a file name and a request. No separate sheet name or
		// config argument exists here, and the handler passes only these three values to
		// ExcelUtil.
		DefineFunctionProperty(Core2.ResourceKeys.byuf(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ExportMultiSheetToResponse), new MemberNote
		{
			Type = Core2.ResourceKeys.aqon(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byug(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					// The byuh list note is shared with the multi-sheet file export, and in both
					// handlers args[0] is cast to App.Literals.HashListObject.
					Name = Core2.ResourceKeys.byuh(),
					Type = Core2.ResourceKeys.ajaw(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byui()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.akjh(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.bytu()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bqch(),
					Type = Core2.ResourceKeys.aqge(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bytv()
				}
			},
			ReturnNote = Core2.ResourceKeys.bytw()
		}, PropertyAttributes.DontEnum);
		// Two notes, the sheet list and a path. The path note is byul, unlike the bytz note used
		// for the single-sheet file exports.
		DefineFunctionProperty(Core2.ResourceKeys.byuj(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ExportMultiSheetToFile), new MemberNote
		{
			Type = Core2.ResourceKeys.aqon(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byuk(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					// The handler casts this args[0] to HashListObject before calling HashList().
					Name = Core2.ResourceKeys.byuh(),
					Type = Core2.ResourceKeys.ajaw(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byui()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.akei(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.byul()
				}
			},
			ReturnNote = Core2.ResourceKeys.bytw()
		}, PropertyAttributes.DontEnum);
		// Start of the Cell* group. Each entry has Type ajbc and ReturnNote byup, the same key as
		// the Note on its first (style) parameter. The documented contract is a style hash in and
		// a style hash out.
		DefineFunctionProperty(Core2.ResourceKeys.byum(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CellFontColor), new MemberNote
		{
			Type = Core2.ResourceKeys.ajbc(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byun(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					// Each Cell* registration opens with this byuo style parameter. The handler
					// reads it as args[0] and casts it to Bindings.HashObject.
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byuq(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.byur()
				}
			},
			ReturnNote = Core2.ResourceKeys.byup()
		}, PropertyAttributes.DontEnum);
		// The second parameter has its own type key, aksv. CellFontWeight reads it with AsBoolean
		// rather than as a string or number.
		DefineFunctionProperty(Core2.ResourceKeys.byus(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CellFontWeight), new MemberNote
		{
			Type = Core2.ResourceKeys.ajbc(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byut(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					// Shared style parameter, args[0] in CellFontWeight.
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bjvq(),
					Type = Core2.ResourceKeys.aksv(),
					Note = Core2.ResourceKeys.byuu()
				}
			},
			ReturnNote = Core2.ResourceKeys.byup()
		}, PropertyAttributes.DontEnum);
		// Same two-parameter shape as the font color entry, reusing the byuq name and byur note
		// for the color string.
		DefineFunctionProperty(Core2.ResourceKeys.byuv(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CellForegroundColor), new MemberNote
		{
			Type = Core2.ResourceKeys.ajbc(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byuw(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byuq(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.byur()
				}
			},
			ReturnNote = Core2.ResourceKeys.byup()
		}, PropertyAttributes.DontEnum);
		// The auhi size parameter uses type key ajad, and CellFontSize converts it with ToInt32.
		DefineFunctionProperty(Core2.ResourceKeys.byux(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CellFontSize), new MemberNote
		{
			Type = Core2.ResourceKeys.ajbc(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byuy(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					// Shared style parameter, args[0] in CellFontSize.
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.auhi(),
					Type = Core2.ResourceKeys.ajad(),
					Note = Core2.ResourceKeys.byuz()
				}
			},
			ReturnNote = Core2.ResourceKeys.byup()
		}, PropertyAttributes.DontEnum);
		// From here to the end of the Cell* group, every helper documents only the style hash. The
		// matching handlers read args[0] alone, so any extra script arguments are never read.
		DefineFunctionProperty(Core2.ResourceKeys.byva(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CellHorizontalRight), new MemberNote
		{
			Type = Core2.ResourceKeys.ajbc(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byvb(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				}
			},
			ReturnNote = Core2.ResourceKeys.byup()
		}, PropertyAttributes.DontEnum);
		DefineFunctionProperty(Core2.ResourceKeys.byvc(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CellHorizontalCenter), new MemberNote
		{
			Type = Core2.ResourceKeys.ajbc(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byvd(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				}
			},
			ReturnNote = Core2.ResourceKeys.byup()
		}, PropertyAttributes.DontEnum);
		DefineFunctionProperty(Core2.ResourceKeys.byve(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CellHorizontalLeft), new MemberNote
		{
			Type = Core2.ResourceKeys.ajbc(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byvf(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				}
			},
			ReturnNote = Core2.ResourceKeys.byup()
		}, PropertyAttributes.DontEnum);
		DefineFunctionProperty(Core2.ResourceKeys.byvg(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CellVerticalBottom), new MemberNote
		{
			Type = Core2.ResourceKeys.ajbc(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byvh(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				}
			},
			ReturnNote = Core2.ResourceKeys.byup()
		}, PropertyAttributes.DontEnum);
		DefineFunctionProperty(Core2.ResourceKeys.byvi(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CellVerticalCenter), new MemberNote
		{
			Type = Core2.ResourceKeys.ajbc(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byvj(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				}
			},
			ReturnNote = Core2.ResourceKeys.byup()
		}, PropertyAttributes.DontEnum);
		DefineFunctionProperty(Core2.ResourceKeys.byvk(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CellVerticalTop), new MemberNote
		{
			Type = Core2.ResourceKeys.ajbc(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byvl(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				}
			},
			ReturnNote = Core2.ResourceKeys.byup()
		}, PropertyAttributes.DontEnum);
		// The four border registrations document no width or line-style parameter. The ExcelUtil
		// methods they reach are the *Thin variants, so the border style cannot be chosen from
		// script.
		DefineFunctionProperty(Core2.ResourceKeys.byvm(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CellBorderLeft), new MemberNote
		{
			Type = Core2.ResourceKeys.ajbc(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byvn(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				}
			},
			ReturnNote = Core2.ResourceKeys.byup()
		}, PropertyAttributes.DontEnum);
		DefineFunctionProperty(Core2.ResourceKeys.byvo(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CellBorderBottom), new MemberNote
		{
			Type = Core2.ResourceKeys.ajbc(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byvp(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				}
			},
			ReturnNote = Core2.ResourceKeys.byup()
		}, PropertyAttributes.DontEnum);
		DefineFunctionProperty(Core2.ResourceKeys.byvq(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CellBorderTop), new MemberNote
		{
			Type = Core2.ResourceKeys.ajbc(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byvr(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				}
			},
			ReturnNote = Core2.ResourceKeys.byup()
		}, PropertyAttributes.DontEnum);
		DefineFunctionProperty(Core2.ResourceKeys.byvs(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CellBorderRight), new MemberNote
		{
			Type = Core2.ResourceKeys.ajbc(),
			TypePackage = Core2.ResourceKeys.ajcs(),
			Note = Core2.ResourceKeys.byvt(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				}
			},
			ReturnNote = Core2.ResourceKeys.byup()
		}, PropertyAttributes.DontEnum);
		// Start of the Apply* group. These entries have Type ahxr and no ReturnNote, although each
		// handler returns the constructor object.
		DefineFunctionProperty(Core2.ResourceKeys.byvu(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyCellsSingleStyle), new MemberNote
		{
			Type = Core2.ResourceKeys.ahxr(),
			Note = Core2.ResourceKeys.byvv(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					// The four notes follow the handler's reads: config hash at args[0], row at
					// args[1] (ToInt32), column at args[2] (ToStringValue) and style hash at
					// args[3].
					Name = Core2.ResourceKeys.badp(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byvw()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.buto(),
					Type = Core2.ResourceKeys.ajad(),
					Note = Core2.ResourceKeys.byvx()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byvy(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.byvz()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.byuo(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byup()
				}
			}
		}, PropertyAttributes.DontEnum);
		// Config, row and height. Both numbers are converted with ToInt32 in ApplyRowHeight, and
		// the row note reuses byvx from ApplyCellsSingleStyle.
		DefineFunctionProperty(Core2.ResourceKeys.bywa(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyRowHeight), new MemberNote
		{
			Type = Core2.ResourceKeys.ahxr(),
			Note = Core2.ResourceKeys.bywb(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.badp(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byvw()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.aqcn(),
					Type = Core2.ResourceKeys.ajad(),
					Note = Core2.ResourceKeys.byvx()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.akek(),
					Type = Core2.ResourceKeys.ajad(),
					Note = Core2.ResourceKeys.bywc()
				}
			}
		}, PropertyAttributes.DontEnum);
		// Config, column and width. The column is passed as a string via ToStringValue, while the
		// width is converted with ToInt32.
		DefineFunctionProperty(Core2.ResourceKeys.bywd(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyColumnWidth), new MemberNote
		{
			Type = Core2.ResourceKeys.ahxr(),
			Note = Core2.ResourceKeys.bywe(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.badp(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byvw()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.aknj(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.byvz()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.akej(),
					Type = Core2.ResourceKeys.ajad(),
					Note = Core2.ResourceKeys.bywf()
				}
			}
		}, PropertyAttributes.DontEnum);
		// The four column-type registrations share one two-parameter shape: config hash, then
		// column. Only the registered name, the note and the ExcelUtil method they reach differ.
		DefineFunctionProperty(Core2.ResourceKeys.bywg(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyBoolColumnType), new MemberNote
		{
			Type = Core2.ResourceKeys.ahxr(),
			Note = Core2.ResourceKeys.bywh(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.badp(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byvw()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.aknj(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.byvz()
				}
			}
		}, PropertyAttributes.DontEnum);
		DefineFunctionProperty(Core2.ResourceKeys.bywi(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyDateColumnType), new MemberNote
		{
			Type = Core2.ResourceKeys.ahxr(),
			Note = Core2.ResourceKeys.bywj(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.badp(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byvw()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.aknj(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.byvz()
				}
			}
		}, PropertyAttributes.DontEnum);
		DefineFunctionProperty(Core2.ResourceKeys.bywk(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyStringColumnType), new MemberNote
		{
			Type = Core2.ResourceKeys.ahxr(),
			Note = Core2.ResourceKeys.bywl(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.badp(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byvw()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.aknj(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.byvz()
				}
			}
		}, PropertyAttributes.DontEnum);
		DefineFunctionProperty(Core2.ResourceKeys.bywm(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyNumericColumnType), new MemberNote
		{
			Type = Core2.ResourceKeys.ahxr(),
			Note = Core2.ResourceKeys.bywn(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.badp(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byvw()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.aknj(),
					Type = Core2.ResourceKeys.aipx(),
					Note = Core2.ResourceKeys.byvz()
				}
			}
		}, PropertyAttributes.DontEnum);
		// Body and head style registrations each take the config hash followed by a second hash,
		// bywq here and bywu for the head variant.
		DefineFunctionProperty(Core2.ResourceKeys.bywo(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyBodyCellStyle), new MemberNote
		{
			Type = Core2.ResourceKeys.ahxr(),
			Note = Core2.ResourceKeys.bywp(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.badp(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byvw()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bywq(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bywr()
				}
			}
		}, PropertyAttributes.DontEnum);
		DefineFunctionProperty(Core2.ResourceKeys.byws(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyHeadCellStyle), new MemberNote
		{
			Type = Core2.ResourceKeys.ahxr(),
			Note = Core2.ResourceKeys.bywt(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = Core2.ResourceKeys.badp(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byvw()
				},
				new ParameterNote
				{
					Name = Core2.ResourceKeys.bywu(),
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bywv()
				}
			}
		}, PropertyAttributes.DontEnum);
	}
	/// <summary>
	/// Casts args[0] and args[1] with as. If either argument is not a Bindings.HashObject, the cast
	/// yields null and the GetHash call throws NullReferenceException before ExcelUtil is reached.
	/// It returns this constructor rather than target, so a script chaining on the result keeps
	/// calling the constructor.
	/// </summary>
	internal JsInstance ApplyHeadCellStyle(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject config = args[0] as Bindings.HashObject;
		Bindings.HashObject style = args[1] as Bindings.HashObject;
		ExcelUtil.AddHeadCellStyle(config.GetHash(), style.GetHash());
		return this;
	}
	/// <summary>
	/// Same argument rules and return value as ApplyHeadCellStyle; only the ExcelUtil method
	/// differs.
	/// </summary>
	internal JsInstance ApplyBodyCellStyle(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject config = args[0] as Bindings.HashObject;
		Bindings.HashObject style = args[1] as Bindings.HashObject;
		ExcelUtil.AddBodyCellStyle(config.GetHash(), style.GetHash());
		return this;
	}
	/// <summary>
	/// The column is passed on as a string whatever its script type, because it goes through
	/// ToStringValue. Like the other Apply* helpers, it returns the constructor rather than any
	/// result from ExcelUtil.
	/// </summary>
	internal JsInstance ApplyNumericColumnType(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject config = args[0] as Bindings.HashObject;
		string column = args[1].ToStringValue();
		ExcelUtil.AddColDataTypeNumeric(config.GetHash(), column);
		return this;
	}
	/// <summary>
	/// Same shape as ApplyNumericColumnType: the config hash is cast from args[0] and the column
	/// string is taken from args[1].
	/// </summary>
	internal JsInstance ApplyStringColumnType(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject config = args[0] as Bindings.HashObject;
		string column = args[1].ToStringValue();
		ExcelUtil.AddColDataTypeString(config.GetHash(), column);
		return this;
	}
	/// <summary>
	/// Same argument handling as the other column-type helpers, routed to AddColDataTypeDate.
	/// </summary>
	internal JsInstance ApplyDateColumnType(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject config = args[0] as Bindings.HashObject;
		string column = args[1].ToStringValue();
		ExcelUtil.AddColDataTypeDate(config.GetHash(), column);
		return this;
	}
	/// <summary>
	/// Same argument handling as the other column-type helpers, routed to AddColDataTypeBool.
	/// </summary>
	internal JsInstance ApplyBoolColumnType(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject config = args[0] as Bindings.HashObject;
		string column = args[1].ToStringValue();
		ExcelUtil.AddColDataTypeBool(config.GetHash(), column);
		return this;
	}
	/// <summary>
	/// Columns are addressed by string and widths by integer. ToInt32 applies the engine's numeric
	/// conversion to whatever script value arrives in args[2].
	/// </summary>
	internal JsInstance ApplyColumnWidth(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject config = args[0] as Bindings.HashObject;
		string column = args[1].ToStringValue();
		int width = args[2].ToInt32();
		ExcelUtil.AddColWidthStyle(config.GetHash(), column, width);
		return this;
	}
	/// <summary>
	/// Both the row and the height go through ToInt32. Rows are addressed by number here, whereas
	/// columns elsewhere are addressed by string.
	/// </summary>
	internal JsInstance ApplyRowHeight(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject config = args[0] as Bindings.HashObject;
		int row = args[1].ToInt32();
		int height = args[2].ToInt32();
		ExcelUtil.AddRowHeightStyle(config.GetHash(), row, height);
		return this;
	}
	/// <summary>
	/// Addresses a single cell by an integer row plus a string column. The style hash is the fourth
	/// argument, after the addressing values.
	/// </summary>
	internal JsInstance ApplyCellsSingleStyle(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject config = args[0] as Bindings.HashObject;
		int row = args[1].ToInt32();
		string column = args[2].ToStringValue();
		Bindings.HashObject style = args[3] as Bindings.HashObject;
		ExcelUtil.AddCellsSingleStyle(config.GetHash(), row, column, style.GetHash());
		return this;
	}
	/// <summary>
	/// Whatever ZmHash ExcelUtil returns is wrapped by HashScriptClass.WrapHash for the current
	/// Global, so the script receives a script object it can pass straight into another Cell*
	/// helper or into ApplyCellsSingleStyle.
	/// </summary>
	internal JsInstance CellBorderRight(JsDictionaryObject target, JsInstance[] args)
	{
		ZmHash style = ExcelUtil.AddCellBorderRightThin((args[0] as Bindings.HashObject).GetHash());
		return App.Caching.HashScriptClass.WrapHash(Global, style);
	}
	/// <summary>
	/// Same behaviour as CellBorderRight, written as a single expression without the local
	/// variable.
	/// </summary>
	internal JsInstance CellBorderTop(JsDictionaryObject target, JsInstance[] args)
	{
		return App.Caching.HashScriptClass.WrapHash(Global, ExcelUtil.AddCellBorderTopThin((args[0] as Bindings.HashObject).GetHash()));
	}
	/// <summary>
	/// Same pattern as CellBorderRight, for the bottom edge.
	/// </summary>
	internal JsInstance CellBorderBottom(JsDictionaryObject target, JsInstance[] args)
	{
		ZmHash style = ExcelUtil.AddCellBorderBottomThin((args[0] as Bindings.HashObject).GetHash());
		return App.Caching.HashScriptClass.WrapHash(Global, style);
	}
	/// <summary>
	/// Single-expression form of the same wrap-and-return pattern, for the left edge.
	/// </summary>
	internal JsInstance CellBorderLeft(JsDictionaryObject target, JsInstance[] args)
	{
		return App.Caching.HashScriptClass.WrapHash(Global, ExcelUtil.AddCellBorderLeftThin((args[0] as Bindings.HashObject).GetHash()));
	}
	/// <summary>
	/// The vertical alignment helpers take only the style hash, like the border helpers. A null
	/// cast result throws inside the expression before ExcelUtil runs.
	/// </summary>
	internal JsInstance CellVerticalTop(JsDictionaryObject target, JsInstance[] args)
	{
		ZmHash style = ExcelUtil.AddCellVerticalAlignmentTop((args[0] as Bindings.HashObject).GetHash());
		return App.Caching.HashScriptClass.WrapHash(Global, style);
	}
	/// <summary>
	/// Same pattern, reaching the center variant of vertical alignment.
	/// </summary>
	internal JsInstance CellVerticalCenter(JsDictionaryObject target, JsInstance[] args)
	{
		ZmHash style = ExcelUtil.AddCellVerticalAlignmentCenter((args[0] as Bindings.HashObject).GetHash());
		return App.Caching.HashScriptClass.WrapHash(Global, style);
	}
	/// <summary>
	/// Same pattern, reaching the bottom variant of vertical alignment.
	/// </summary>
	internal JsInstance CellVerticalBottom(JsDictionaryObject target, JsInstance[] args)
	{
		ZmHash style = ExcelUtil.AddCellVerticalAlignmentBottom((args[0] as Bindings.HashObject).GetHash());
		return App.Caching.HashScriptClass.WrapHash(Global, style);
	}
	/// <summary>
	/// The horizontal alignment helpers mirror the vertical ones, differing only in the ExcelUtil
	/// method called.
	/// </summary>
	internal JsInstance CellHorizontalLeft(JsDictionaryObject target, JsInstance[] args)
	{
		ZmHash style = ExcelUtil.AddCellHorizontalAlignmentLeft((args[0] as Bindings.HashObject).GetHash());
		return App.Caching.HashScriptClass.WrapHash(Global, style);
	}
	/// <summary>
	/// Same pattern, reaching the center variant of horizontal alignment.
	/// </summary>
	internal JsInstance CellHorizontalCenter(JsDictionaryObject target, JsInstance[] args)
	{
		ZmHash style = ExcelUtil.AddCellHorizontalAlignmentCenter((args[0] as Bindings.HashObject).GetHash());
		return App.Caching.HashScriptClass.WrapHash(Global, style);
	}
	/// <summary>
	/// Same pattern, reaching the right variant of horizontal alignment.
	/// </summary>
	internal JsInstance CellHorizontalRight(JsDictionaryObject target, JsInstance[] args)
	{
		ZmHash style = ExcelUtil.AddCellHorizontalAlignmentRight((args[0] as Bindings.HashObject).GetHash());
		return App.Caching.HashScriptClass.WrapHash(Global, style);
	}
	/// <summary>
	/// Reads the size with ToInt32 from args[1], then wraps the hash ExcelUtil returns, just as the
	/// single-argument helpers do.
	/// </summary>
	internal JsInstance CellFontSize(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject style = args[0] as Bindings.HashObject;
		int size = args[1].ToInt32();
		return App.Caching.HashScriptClass.WrapHash(Global, ExcelUtil.AddCellFontSize(style.GetHash(), size));
	}
	/// <summary>
	/// AsBoolean turns any script value in args[1] into the bold flag using the engine's truthiness
	/// rules.
	/// </summary>
	internal JsInstance CellFontWeight(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject style = args[0] as Bindings.HashObject;
		bool bold = args[1].AsBoolean();
		return App.Caching.HashScriptClass.WrapHash(Global, ExcelUtil.AddCellFontWeight(style.GetHash(), bold));
	}
	/// <summary>
	/// The color is passed as the string from ToStringValue, with no parsing or checking here.
	/// </summary>
	internal JsInstance CellFontColor(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject style = args[0] as Bindings.HashObject;
		string color = args[1].ToStringValue();
		return App.Caching.HashScriptClass.WrapHash(Global, ExcelUtil.AddCellFontColor(style.GetHash(), color));
	}
	/// <summary>
	/// Same argument handling as CellFontColor, routed to AddCellForegroundColor.
	/// </summary>
	internal JsInstance CellForegroundColor(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject style = args[0] as Bindings.HashObject;
		string color = args[1].ToStringValue();
		return App.Caching.HashScriptClass.WrapHash(Global, ExcelUtil.AddCellForegroundColor(style.GetHash(), color));
	}
	/// <summary>
	/// HashList() unwraps the script list before the ExcelUtil call. The ZmReturnMsg that comes
	/// back is not inspected here; MessageClass.GetMessage turns it into a script object, so the
	/// outcome reaches the script as a value.
	/// </summary>
	internal JsInstance ExportMultiSheetToFile(JsDictionaryObject target, JsInstance[] args)
	{
		App.Literals.HashListObject sheets = args[0] as App.Literals.HashListObject;
		string filePath = args[1].ToStringValue();
		return Annotations.MessageClass.GetMessage(Global, ExcelUtil.ExportMutiSheetToExcelFile(sheets.HashList(), filePath));
	}
	/// <summary>
	/// Only the Request inside the Bindings.RequestWrapper at args[2] is passed on. A non-wrapper
	/// argument makes the cast null, and reading .Request then throws NullReferenceException.
	/// </summary>
	internal JsInstance ExportMultiSheetToResponse(JsDictionaryObject target, JsInstance[] args)
	{
		App.Literals.HashListObject sheets = args[0] as App.Literals.HashListObject;
		string fileName = args[1].ToStringValue();
		Bindings.RequestWrapper request = args[2] as Bindings.RequestWrapper;
		ZmReturnMsg result = ExcelUtil.ExportMutiSheetToExcelResponse(sheets.HashList(), fileName, request.Request);
		return Annotations.MessageClass.GetMessage(Global, result);
	}
	/// <summary>
	/// Unwraps the head hash, rows list and config hash, and passes the sheet name and path as
	/// strings. Argument order matches the MemberNote registered for this function.
	/// </summary>
	internal JsInstance ExportSingleSheetHeadBodyToFile(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject head = args[0] as Bindings.HashObject;
		App.Literals.HashListObject rows = args[1] as App.Literals.HashListObject;
		string sheetName = args[2].ToStringValue();
		Bindings.HashObject config = args[3] as Bindings.HashObject;
		string filePath = args[4].ToStringValue();
		ZmReturnMsg result = ExcelUtil.ExportSingleSheetHeadBodyToExcelFile(head.GetHash(), rows.HashList(), sheetName, config.GetHash(), filePath);
		return Annotations.MessageClass.GetMessage(Global, result);
	}
	/// <summary>
	/// Same unwrapping as the file variant, with a file name and the Request from args[5] in place
	/// of the path.
	/// </summary>
	internal JsInstance ExportSingleSheetHeadBodyToResponse(JsDictionaryObject target, JsInstance[] args)
	{
		Bindings.HashObject head = args[0] as Bindings.HashObject;
		App.Literals.HashListObject rows = args[1] as App.Literals.HashListObject;
		string sheetName = args[2].ToStringValue();
		Bindings.HashObject config = args[3] as Bindings.HashObject;
		string fileName = args[4].ToStringValue();
		Bindings.RequestWrapper request = args[5] as Bindings.RequestWrapper;
		ZmReturnMsg result = ExcelUtil.ExportSingleSheetHeadBodyToExcelResponse(head.GetHash(), rows.HashList(), sheetName, config.GetHash(), fileName, request.Request);
		return Annotations.MessageClass.GetMessage(Global, result);
	}
	/// <summary>
	/// Like the head-and-body file export without the head argument, so each index is one lower.
	/// </summary>
	internal JsInstance ExportSingleSheetToFile(JsDictionaryObject target, JsInstance[] args)
	{
		App.Literals.HashListObject rows = args[0] as App.Literals.HashListObject;
		string sheetName = args[1].ToStringValue();
		Bindings.HashObject config = args[2] as Bindings.HashObject;
		string filePath = args[3].ToStringValue();
		ZmReturnMsg result = ExcelUtil.ExportSingleSheetToExcelFile(rows.HashList(), sheetName, config.GetHash(), filePath);
		return Annotations.MessageClass.GetMessage(Global, result);
	}
	/// <summary>
	/// Rows, sheet name, config, file name and request are read from args[0]..args[4] and passed to
	/// ExcelUtil in that order.
	/// </summary>
	internal JsInstance ExportSingleSheetToResponse(JsDictionaryObject target, JsInstance[] args)
	{
		App.Literals.HashListObject rows = args[0] as App.Literals.HashListObject;
		string sheetName = args[1].ToStringValue();
		Bindings.HashObject config = args[2] as Bindings.HashObject;
		string fileName = args[3].ToStringValue();
		Bindings.RequestWrapper request = args[4] as Bindings.RequestWrapper;
		ZmReturnMsg result = ExcelUtil.ExportSingleSheetToExcelResponse(rows.HashList(), sheetName, config.GetHash(), fileName, request.Request);
		return Annotations.MessageClass.GetMessage(Global, result);
	}
	/// <summary>
	/// The path is taken from args[0] via ToStringValue, and the ZmReturnMsg from ExcelUtil is
	/// handed straight to MessageClass.GetMessage.
	/// </summary>
	internal JsInstance ImportFromFile(JsDictionaryObject target, JsInstance[] args)
	{
		return Annotations.MessageClass.GetMessage(Global, ExcelUtil.ImportFromExcelFile(args[0].ToStringValue()));
	}
	/// <summary>
	/// Registered through the CreateNativeFunction overload whose delegate also receives the argument types.
	/// </summary>
	internal JsInstance ImportFromRequest(JsDictionaryObject target, JsInstance[] args, MemType[] types)
	{
		// Only args[0] is read. It must be a Bindings.RequestWrapper, since its Request is what
		// ExcelUtil receives.
		ZmReturnMsg result = ExcelUtil.ImportFromExcelRequest((args[0] as Bindings.RequestWrapper).Request);
		return Annotations.MessageClass.GetMessage(Global, result);
	}
	/// <summary>
	/// AppendData is placed on the prototype rather than the constructor, so only objects built on
	/// that prototype, such as those from CreateExcelInstance, can call it.
	/// </summary>
	internal override void Initialize(IGlobal global)
	{
		GetPrototype().DefineNamedProperty(Core2.ResourceKeys.bwrk(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(AppendData), PropertyAttributes.DontEnum);
	}
	/// <summary>
	/// Here target is the instance the script called the method on, cast to
	/// App.Wrappers.ExcelUtilObject. Unlike the other handlers, args[0] goes through NativeValue()
	/// before the cast. The method returns this constructor rather than target.
	/// </summary>
	internal virtual JsInstance AppendData(JsDictionaryObject target, JsInstance[] args)
	{
		App.Wrappers.ExcelUtilObject excel = target as App.Wrappers.ExcelUtilObject;
		Bindings.RequestWrapper request = args[0].NativeValue() as Bindings.RequestWrapper;
		excel.SetActiveRequest(request.Request);
		return this;
	}
	/// <summary>
	/// Every instance shares the prototype from GetPrototype(), which is where Initialize put
	/// AppendData. No ExcelUtil is attached at this point.
	/// </summary>
	internal App.Wrappers.ExcelUtilObject CreateExcelInstance()
	{
		return new App.Wrappers.ExcelUtilObject(GetPrototype());
	}
	/// <summary>
	/// Ignores args, types and visitor. A script-side construction therefore always yields a fresh
	/// instance with no ExcelUtil set; only CreateFromGlobal attaches one.
	/// </summary>
	internal override JsObject Construct(JsInstance[] args, MemType[] types, IZmScriptVisitor visitor)
	{
		return CreateExcelInstance();
	}
	/// <summary>
	/// Looks up the constructor registered under ClassName and builds an instance from it, then
	/// attaches excelUtil. If the registered object is not an ExcelJsConstructor, the cast yields
	/// null and CreateExcelInstance throws NullReferenceException.
	/// </summary>
	internal static App.Wrappers.ExcelUtilObject CreateFromGlobal(IGlobal global, ExcelUtil excelUtil)
	{
		App.Wrappers.ExcelUtilObject instance = (global.GetInstance(ClassName) as ExcelJsConstructor).CreateExcelInstance();
		instance.SetExcelUtil(excelUtil);
		return instance;
	}
	/// <summary>
	/// Sets ClassName once, before the first instance is constructed or any static member is used.
	/// </summary>
	static ExcelJsConstructor()
	{
		// Like every other name in this class, the class name comes from a resource key lookup
		// rather than a literal.
		ClassName = Core2.ResourceKeys.bqai();
	}
}
