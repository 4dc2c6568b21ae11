/*
 * Sets up a script constructor whose function name comes from NoteStrings.beer and whose
 * Initialize adds no members to its prototype.
 */
using Core2;
namespace Constructors;

using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Configuration;
using global::System.Diagnostics;
using global::System.Globalization;
using global::System.IO;
using global::System.Linq;
using global::System.Reflection;
using global::System.Text;
using global::System.Text.RegularExpressions;
using global::DallaRen;
using global::DallaRen.Expressions;
using global::DallaRen.Native;

using global::App.Literals;

internal class NamedConstructor :
global::DallaRen.Native.JsConstructor {
    internal const string
    ConstructorKeyword = "constructor";

    /// <summary>
    /// Left empty, so setting up the global environment adds no properties for this constructor.
    /// </summary>
    internal override void
    Initialize(
        global::DallaRen.Native.IGlobal globalObject
    ) {
    }

    internal NamedConstructor(
        global::DallaRen.Native.IGlobal globalObject
    )
        : base(globalObject) {
        SetFunctionName(NoteStrings.beer());
    }
}
