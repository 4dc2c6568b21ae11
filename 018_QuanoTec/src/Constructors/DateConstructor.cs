/*
 * Exposes date handling to the script engine as functions hung on a constructor object, each
 * paired with a MemberNote that describes its parameters and result. Every function reads the date
 * it works on from its first argument, never from the call target, unwraps it with JsDate.Date(),
 * hands the calendar work to DateTimeUtil, and wraps the result as a date, int, long or string
 * instance from the global classes. Script construction and host-side wrapping both produce
 * DateTimeObject instances built on the prototype returned by GetPrototype. WrapDateFor finds this
 * constructor by ClassName, so registering it in the global object must come before any host code
 * calls that method.
 */
using System;
using System.Collections.Generic;
using DallaRen.Expressions;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.framework;
using Bindings;
using App.Wrappers;
using Core2;

namespace Constructors
{
    /// <summary>
    /// Acts both as the script-visible constructor and as the holder of all date functions. The
    /// functions are defined as properties of the constructor itself, so scripts call them on the
    /// constructor and pass the date explicitly instead of calling them on a date instance.
    /// </summary>
    internal class DateConstructor : DallaRen.Native.JsConstructor
    {
        /// <summary>
        /// Builds a fresh note on every call, using ClassName for both Name and Type so the note
        /// matches the name the constructor registers under.
        /// </summary>
        internal override DallaRen.Native.ClassNote GetClassNote()
        {
            DallaRen.Native.ClassNote note = new DallaRen.Native.ClassNote() { Name = ClassName, Type = ClassName };
            // Called after the initializer has set Name and Type and before Note is set; the note
            // is returned only once all three steps have run.
            note.SetTypePackageUtil();
            note.Note = NoteStrings.byph();
            return note;
        }

        /// <summary>
        /// Static, so it is assigned before any instance constructor runs, even though it is
        /// declared below GetClassNote. The same value serves as the function name, the class
        /// note's Name and Type, and the lookup key in WrapDateFor; changing it changes all four
        /// together.
        /// </summary>
        internal static string ClassName = NoteStrings.bysq();

        /// <summary>
        /// Registers every date function on this object, then the prototype. Each registration uses
        /// the same pattern: a name from NoteStrings, a native function created through
        /// global.FunctionClass, a MemberNote, and DontEnum so the functions do not show up when
        /// the constructor's properties are enumerated.
        /// </summary>
        internal DateConstructor(DallaRen.Native.IGlobal global)
            : base(global)
        {
            // Set before any property is defined, so the function name is already in place while
            // the registrations below run.
            SetFunctionName(ClassName);
            // The now function takes no arguments, so its note has an empty parameter list and
            // GetNow never reads args. Its Type note is the same one used for the date parameter
            // of the other functions, so the metadata treats its result as a date value.
            this.DefineFunctionProperty(NoteStrings.aitf(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetNow), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.bypi(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(), ReturnNote = NoteStrings.bypj() }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Registered like now but backed by GetUtcNow; the two functions share the same return
            // note.
            this.DefineFunctionProperty(NoteStrings.bypk(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetUtcNow), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.bypl(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(), ReturnNote = NoteStrings.bypj() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string hoursName = NoteStrings.bypm();
            // Getters that return an int share the Type note used here. The single parameter note,
            // whose name and note are shared by every function below, describes the date that the
            // handler reads as args[0].
            this.DefineFunctionProperty(hoursName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHours), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajad(), Note = NoteStrings.bypn(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() } }, ReturnNote = NoteStrings.bypp() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string dateTimeStringName = NoteStrings.ajci();
            // Functions that return text share this Type note; ToDateString and ToTimeString below
            // use it as well, and all three differ only in which DateTimeUtil formatter they call.
            this.DefineFunctionProperty(dateTimeStringName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ToDateTimeString), new DallaRen.Native.MemberNote() { Type = NoteStrings.aipx(), Note = NoteStrings.bypq(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() } }, ReturnNote = NoteStrings.bypr() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string dateStringName = NoteStrings.byps();
            this.DefineFunctionProperty(dateStringName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ToDateString), new DallaRen.Native.MemberNote() { Type = NoteStrings.aipx(), Note = NoteStrings.bypt(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() } }, ReturnNote = NoteStrings.bypu() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string timeStringName = NoteStrings.bypv();
            // Same shape as the two registrations above, backed by ToTimeString.
            this.DefineFunctionProperty(timeStringName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ToTimeString), new DallaRen.Native.MemberNote() { Type = NoteStrings.aipx(), Note = NoteStrings.bypw(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() } }, ReturnNote = NoteStrings.bypx() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string timeName = NoteStrings.bypy();
            // GetTime is noted with the same type as the value parameter of setTime. Both sides
            // carry a long (LongClass on the way out, AsLong on the way in), so a value read by
            // getTime can be passed back to setTime without narrowing to int.
            this.DefineFunctionProperty(timeName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetTime), new DallaRen.Native.MemberNote() { Type = NoteStrings.ahwg(), Note = NoteStrings.bypz(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() } }, ReturnNote = NoteStrings.byqa() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string fullYearName = NoteStrings.byqb();
            // The field getters from here to milliseconds all follow the getHours pattern: one
            // date parameter, the int Type note, and a return note of their own.
            this.DefineFunctionProperty(fullYearName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetFullYear), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajad(), Note = NoteStrings.byqc(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() } }, ReturnNote = NoteStrings.byqd() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string monthName = NoteStrings.byqe();
            this.DefineFunctionProperty(monthName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetMonth), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajad(), Note = NoteStrings.byqf(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() } }, ReturnNote = NoteStrings.byqg() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string dateName = NoteStrings.byqh();
            this.DefineFunctionProperty(dateName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetDate), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajad(), Note = NoteStrings.byqi(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() } }, ReturnNote = NoteStrings.byqj() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string dayName = NoteStrings.byqk();
            // The property name comes from its own NoteStrings entry while the handler is
            // GetDayOfWeek, which reads its value through DateTimeUtil.getDay.
            this.DefineFunctionProperty(dayName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetDayOfWeek), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajad(), Note = NoteStrings.byql(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() } }, ReturnNote = NoteStrings.byqm() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string minutesName = NoteStrings.byqn();
            this.DefineFunctionProperty(minutesName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetMinutes), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajad(), Note = NoteStrings.byqo(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() } }, ReturnNote = NoteStrings.byqp() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string secondsName = NoteStrings.byqq();
            this.DefineFunctionProperty(secondsName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetSeconds), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajad(), Note = NoteStrings.byqr(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() } }, ReturnNote = NoteStrings.byqs() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string millisecondsName = NoteStrings.byqt();
            this.DefineFunctionProperty(millisecondsName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetMilliseconds), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajad(), Note = NoteStrings.byqu(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() } }, ReturnNote = NoteStrings.byqv() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string setTimeName = NoteStrings.byqw();
            // Setters list the date first and the new value second, matching SetTimeValue reading
            // args[0] and args[1]. This value parameter uses the same Type note as getTime's
            // result, unlike the other setters, whose values use the int Type note.
            this.DefineFunctionProperty(setTimeName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SetTimeValue), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.byqx(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.byqy(), Type = NoteStrings.ahwg(), Note = NoteStrings.ahpr() } }, ReturnNote = NoteStrings.byqz() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string setMillisecondsName = NoteStrings.byra();
            // From here on the setters all have the shape (date, value) and use the date Type note
            // for their result, so metadata readers treat the returned value as a date.
            this.DefineFunctionProperty(setMillisecondsName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SetMilliseconds), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.byrb(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.ahqx(), Type = NoteStrings.ajad(), Note = NoteStrings.byrc() } }, ReturnNote = NoteStrings.byrd() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string setSecondsName = NoteStrings.byre();
            // Seconds, minutes and hours setters differ only in the value parameter's name and
            // note and in the DateTimeUtil call their handler makes.
            this.DefineFunctionProperty(setSecondsName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SetSeconds), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.byrf(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.byrg(), Type = NoteStrings.ajad(), Note = NoteStrings.byrh() } }, ReturnNote = NoteStrings.byqz() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string setMinutesName = NoteStrings.byri();
            this.DefineFunctionProperty(setMinutesName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SetMinutes), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.byrj(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiis(), Type = NoteStrings.ajad(), Note = NoteStrings.byrk() } }, ReturnNote = NoteStrings.byqz() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string setHoursName = NoteStrings.byrl();
            this.DefineFunctionProperty(setHoursName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SetHours), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.byrm(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.bebq(), Type = NoteStrings.ajad(), Note = NoteStrings.byrn() } }, ReturnNote = NoteStrings.byqz() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string setTimeFieldsName = NoteStrings.byro();
            // The parameter order here is date, hours, minutes, seconds, milliseconds;
            // SetTimeFields reads them as args[0] through args[4] in that order, so any reordering
            // must change both lists together. The hours parameter here carries a different note
            // from the one setHours and addTimeFields use.
            this.DefineFunctionProperty(setTimeFieldsName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SetTimeFields), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.byrp(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.bebq(), Type = NoteStrings.ajad(), Note = NoteStrings.byrq() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiis(), Type = NoteStrings.ajad(), Note = NoteStrings.byrk() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.byrg(), Type = NoteStrings.ajad(), Note = NoteStrings.byrh() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.ahqx(), Type = NoteStrings.ajad(), Note = NoteStrings.byrc() } }, ReturnNote = NoteStrings.byqz() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string addTimeFieldsName = NoteStrings.byrr();
            // Same five-parameter order as setTimeFields, backed by AddTimeFields, which passes
            // the values as amounts to DateTimeUtil.addTimeField instead of absolute field values.
            this.DefineFunctionProperty(addTimeFieldsName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(AddTimeFields), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.byrs(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.bebq(), Type = NoteStrings.ajad(), Note = NoteStrings.byrn() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiis(), Type = NoteStrings.ajad(), Note = NoteStrings.byrk() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.byrg(), Type = NoteStrings.ajad(), Note = NoteStrings.byrh() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.ahqx(), Type = NoteStrings.ajad(), Note = NoteStrings.byrc() } }, ReturnNote = NoteStrings.byqz() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string setDateName = NoteStrings.byrt();
            // The day parameter reuses the note that getDate uses for its result, and the return
            // note differs from the one shared by most other setters.
            this.DefineFunctionProperty(setDateName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SetDate), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.byru(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.aivn(), Type = NoteStrings.ajad(), Note = NoteStrings.byqj() } }, ReturnNote = NoteStrings.byrv() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string setMonthName = NoteStrings.byrw();
            this.DefineFunctionProperty(setMonthName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SetMonth), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.byrx(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.aivj(), Type = NoteStrings.ajad(), Note = NoteStrings.byry() } }, ReturnNote = NoteStrings.byqz() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string setFullYearName = NoteStrings.byrz();
            this.DefineFunctionProperty(setFullYearName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SetFullYear), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.bysa(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.aivf(), Type = NoteStrings.ajad(), Note = NoteStrings.byqd() } }, ReturnNote = NoteStrings.byqz() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string setDateFieldsName = NoteStrings.bysb();
            // Order is date, year, month, day, matching args[0] through args[3] in SetDateFields;
            // each value parameter reuses the note of the matching single-field setter.
            this.DefineFunctionProperty(setDateFieldsName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SetDateFields), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.bysc(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.aivf(), Type = NoteStrings.ajad(), Note = NoteStrings.byqd() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.aivj(), Type = NoteStrings.ajad(), Note = NoteStrings.byry() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.aivn(), Type = NoteStrings.ajad(), Note = NoteStrings.byqj() } }, ReturnNote = NoteStrings.byqz() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string addDateFieldsName = NoteStrings.bysd();
            // Same four-parameter order as setDateFields, but the month and day parameters carry
            // notes of their own, and AddDateFields passes the values to
            // DateTimeUtil.addDateField.
            this.DefineFunctionProperty(addDateFieldsName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(AddDateFields), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.byse(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.aivf(), Type = NoteStrings.ajad(), Note = NoteStrings.byqd() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.aivj(), Type = NoteStrings.ajad(), Note = NoteStrings.bysf() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.aivn(), Type = NoteStrings.ajad(), Note = NoteStrings.alkc() } }, ReturnNote = NoteStrings.byqz() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string parseName = NoteStrings.bysg();
            // Parsing takes only a text argument, so unlike the functions above there is no date
            // parameter; the return note is the one the others use for their date parameter.
            this.DefineFunctionProperty(parseName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ParseDate), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.bysh(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.bysi(), Type = NoteStrings.aipx(), Note = NoteStrings.bysj() } }, ReturnNote = NoteStrings.bypo() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string parseFormatName = NoteStrings.bysk();
            // Registered under its own name but backed by GetStringValue, which parses with an
            // explicit format. It shares its description note with the plain parse function and
            // adds a second, format parameter.
            this.DefineFunctionProperty(parseFormatName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetStringValue), new DallaRen.Native.MemberNote() { Type = NoteStrings.ajbp(), Note = NoteStrings.bysh(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.bysi(), Type = NoteStrings.aipx(), Note = NoteStrings.bysl() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.bysm(), Type = NoteStrings.aipx(), Note = NoteStrings.bysn() } }, ReturnNote = NoteStrings.bypo() }, DallaRen.Native.PropertyAttributes.DontEnum);
            string formatName = NoteStrings.byso();
            // The format parameter's name and note are the same as the second parameter of the
            // format-based parse, and the result uses the string Type note.
            this.DefineFunctionProperty(formatName, global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(FormatDate), new DallaRen.Native.MemberNote() { Type = NoteStrings.aipx(), Note = NoteStrings.bysp(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = NoteStrings.aiib(), Type = NoteStrings.ajbp(), Note = NoteStrings.bypo() }, new DallaRen.Native.ParameterNote() { Name = NoteStrings.bysm(), Type = NoteStrings.aipx(), Note = NoteStrings.bysn() } }, ReturnNote = NoteStrings.bypr() }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Defined last, after all functions are in place. The prototype object is created with
            // this constructor, and it is read-only, hidden from enumeration and not deletable, so
            // scripts cannot replace or remove it.
            this.DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
        }

        /// <summary>
        /// Ignores target and reads only args[0], converted with ToStringValue, so a non-string
        /// argument is parsed from its string form. The result of DateTimeUtil.parseFromString is
        /// wrapped as a new date through the global DateClass.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance ParseDate(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.parseFromString(args[0].ToStringValue()));
        }

        /// <summary>
        /// Backs the format-based parse: args[0] is the text and args[1] the format, both converted
        /// with ToStringValue before DateTimeUtil.parseStringFormat is called.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetStringValue(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            string text = args[0].ToStringValue();
            string format = args[1].ToStringValue();
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.parseStringFormat(text, format));
        }

        /// <summary>
        /// Turns a date into text: args[0] must be a JsDate, because the as-cast does no conversion
        /// from other types, and args[1] is taken as the format through ToStringValue. The text
        /// from DateTimeUtil.formatToString is returned as a string instance.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance FormatDate(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            JsDate source = (args[0] as JsDate);
            string format = args[1].ToStringValue();
            return this.Global.StringClass.CreateString(DateTimeUtil.formatToString(source.Date(), format));
        }

        /// <summary>
        /// Takes no input; args is never read, so any arguments a script passes are ignored. The
        /// current time comes from DateTimeUtil.now().
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetNow(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.now());
        }

        /// <summary>
        /// Same as GetNow but takes its value from DateTimeUtil.utcNow().
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetUtcNow(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.utcNow());
        }

        /// <summary>
        /// The getters from here through GetMilliseconds share one rule: args[0] must be a JsDate,
        /// its Date() value is passed to one DateTimeUtil getter, and the int result is wrapped
        /// through IntClass. Only args[0] is read; further arguments are ignored.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetHours(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.IntClass.CreateInstance(DateTimeUtil.getHours((args[0] as JsDate).Date()));
        }

        /// <summary>
        /// The three string converters differ only in the DateTimeUtil method called; each wraps
        /// its text through StringClass.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance ToDateTimeString(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.StringClass.CreateString(DateTimeUtil.toString((args[0] as JsDate).Date()));
        }

        internal virtual DallaRen.Native.JsInstance ToDateString(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.StringClass.CreateString(DateTimeUtil.toDateString((args[0] as JsDate).Date()));
        }

        internal virtual DallaRen.Native.JsInstance ToTimeString(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.StringClass.CreateString(DateTimeUtil.toTimeString((args[0] as JsDate).Date()));
        }

        /// <summary>
        /// The only getter that wraps its result through LongClass instead of IntClass, so the
        /// value from DateTimeUtil.getTime is not narrowed to int.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetTime(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.LongClass.CreateInstance(DateTimeUtil.getTime((args[0] as JsDate).Date()));
        }

        internal virtual DallaRen.Native.JsInstance GetFullYear(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.IntClass.CreateInstance(DateTimeUtil.getFullYear((args[0] as JsDate).Date()));
        }

        internal virtual DallaRen.Native.JsInstance GetMonth(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.IntClass.CreateInstance(DateTimeUtil.getMonth((args[0] as JsDate).Date()));
        }

        internal virtual DallaRen.Native.JsInstance GetDate(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.IntClass.CreateInstance(DateTimeUtil.getDate((args[0] as JsDate).Date()));
        }

        /// <summary>
        /// Reads the weekday through DateTimeUtil.getDay; the registered name for this handler is
        /// the one defined with dayName in the constructor.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetDayOfWeek(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.IntClass.CreateInstance(DateTimeUtil.getDay((args[0] as JsDate).Date()));
        }

        internal virtual DallaRen.Native.JsInstance GetMinutes(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.IntClass.CreateInstance(DateTimeUtil.getMinutes((args[0] as JsDate).Date()));
        }

        internal virtual DallaRen.Native.JsInstance GetSeconds(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.IntClass.CreateInstance(DateTimeUtil.getSeconds((args[0] as JsDate).Date()));
        }

        internal virtual DallaRen.Native.JsInstance GetMilliseconds(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            return this.Global.IntClass.CreateInstance(DateTimeUtil.getMilliseconds((args[0] as JsDate).Date()));
        }

        /// <summary>
        /// Reads the new time value with AsLong, the only setter that does so; every other setter
        /// converts its values with ToInt32.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance SetTimeValue(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            JsDate source = (args[0] as JsDate);
            long time = args[1].AsLong();
            // The result is a new date instance built by CreateFromDateTime from what
            // DateTimeUtil.setTime returns; the caller gets that instance back rather than the
            // JsDate it passed in.
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.setTime(source.Date(), time));
        }

        /// <summary>
        /// The single-field setters from here through SetFullYear share one shape: args[0] must be
        /// a JsDate, args[1] is converted with ToInt32, and the value DateTimeUtil returns is
        /// wrapped as a new date. For example, setHours(d, 7) calls DateTimeUtil.setHours(d.Date(),
        /// 7) and returns the wrapped result.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance SetMilliseconds(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            JsDate source = (args[0] as JsDate);
            int value = args[1].ToInt32();
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.setMilliseconds(source.Date(), value));
        }

        internal virtual DallaRen.Native.JsInstance SetSeconds(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            JsDate source = (args[0] as JsDate);
            int value = args[1].ToInt32();
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.setSeconds(source.Date(), value));
        }

        internal virtual DallaRen.Native.JsInstance SetMinutes(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            JsDate source = (args[0] as JsDate);
            int value = args[1].ToInt32();
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.setMinutes(source.Date(), value));
        }

        internal virtual DallaRen.Native.JsInstance SetHours(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            JsDate source = (args[0] as JsDate);
            int value = args[1].ToInt32();
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.setHours(source.Date(), value));
        }

        /// <summary>
        /// Needs five arguments in the order date, hours, minutes, seconds, milliseconds. For a
        /// call with d, 9, 30, 0, 0 the values pass to DateTimeUtil.setTimeField as hours 9,
        /// minutes 30, seconds 0 and milliseconds 0, in the same order.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance SetTimeFields(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            JsDate source = (args[0] as JsDate);
            int hours = args[1].ToInt32();
            int minutes = args[2].ToInt32();
            int seconds = args[3].ToInt32();
            int milliseconds = args[4].ToInt32();
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.setTimeField(source.Date(), hours, minutes, seconds, milliseconds));
        }

        /// <summary>
        /// Reads the same five arguments in the same order as SetTimeFields, but passes them to
        /// DateTimeUtil.addTimeField. A call with d, 1, 0, 0, 0 supplies an hours amount of 1 and
        /// zero for the rest.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance AddTimeFields(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            JsDate source = (args[0] as JsDate);
            int hours = args[1].ToInt32();
            int minutes = args[2].ToInt32();
            int seconds = args[3].ToInt32();
            int milliseconds = args[4].ToInt32();
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.addTimeField(source.Date(), hours, minutes, seconds, milliseconds));
        }

        /// <summary>
        /// Sets the day field with the ToInt32 value of args[1] through DateTimeUtil.setDate.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance SetDate(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            JsDate source = (args[0] as JsDate);
            int value = args[1].ToInt32();
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.setDate(source.Date(), value));
        }

        /// <summary>
        /// Passes the ToInt32 value straight to DateTimeUtil.setMonth; no offset is applied here,
        /// so the numbering is whatever DateTimeUtil uses, and it should match what GetMonth
        /// returns.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance SetMonth(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            JsDate source = (args[0] as JsDate);
            int value = args[1].ToInt32();
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.setMonth(source.Date(), value));
        }

        /// <summary>
        /// Passes the ToInt32 year value straight to DateTimeUtil.setFullYear and wraps the result
        /// as a new date.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance SetFullYear(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            JsDate source = (args[0] as JsDate);
            int value = args[1].ToInt32();
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.setFullYear(source.Date(), value));
        }

        /// <summary>
        /// Needs four arguments in the order date, year, month, day, matching the parameter list
        /// registered for setDateFields. A call with d, 2000, 1, 15 passes year 2000, month 1 and
        /// day 15 to DateTimeUtil.setDateField unchanged.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance SetDateFields(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            JsDate source = (args[0] as JsDate);
            int year = args[1].ToInt32();
            int month = args[2].ToInt32();
            int day = args[3].ToInt32();
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.setDateField(source.Date(), year, month, day));
        }

        /// <summary>
        /// Reads the same four positions as SetDateFields but passes them as amounts to
        /// DateTimeUtil.addDateField, so a call with d, 0, 0, 1 supplies only a one-day amount.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance AddDateFields(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
        {
            JsDate source = (args[0] as JsDate);
            int years = args[1].ToInt32();
            int months = args[2].ToInt32();
            int days = args[3].ToInt32();
            return this.Global.DateClass.CreateFromDateTime(DateTimeUtil.addDateField(source.Date(), years, months, days));
        }

        /// <summary>
        /// The global argument is not read; the only step is the call to GetPrototype, whose result
        /// is not kept.
        /// </summary>
        internal override void Initialize(DallaRen.Native.IGlobal global)
        {
            this.GetPrototype();
        }

        /// <summary>
        /// Creates an instance without a DateTimeUtil value, attached to the prototype from
        /// GetPrototype.
        /// </summary>
        internal DateTimeObject NewInstance()
        {
            return new DateTimeObject(this.GetPrototype());
        }

        /// <summary>
        /// Wraps an existing DateTimeUtil value, using the same prototype as NewInstance so wrapped
        /// and script-created dates share one prototype.
        /// </summary>
        internal DateTimeObject CreateWrapper(DateTimeUtil util)
        {
            return new DateTimeObject(util, this.GetPrototype());
        }

        /// <summary>
        /// None of args, types or visitor is read, so every construction call yields a fresh
        /// instance from NewInstance, whatever arguments the script passes; dates with a value come
        /// from the parse functions, now, utcNow or WrapDateFor.
        /// </summary>
        internal override JsObject Construct(JsInstance[] args, MemType[] types, IZmScriptVisitor visitor)
        {
            return this.NewInstance();
        }

        /// <summary>
        /// Finds the registered constructor by ClassName. If the object under that name is not a
        /// DateConstructor, the as-cast gives null before CreateWrapper is called. This
        /// method therefore requires the Date constructor to be registered in global first.
        /// </summary>
        internal static DateTimeObject WrapDateFor(DallaRen.Native.IGlobal global, DateTimeUtil util)
        {
            // The instance is fetched again on every call, so the lookup is repeated each time
            // host code wraps a value.
            return (global.GetInstance(DateConstructor.ClassName) as DateConstructor).CreateWrapper(util);
        }

    }
}
