/*
 * Holds string constants for block categories, colours, hues and block type ids, grouped by kind.
 * The class has no members other than these constants.
 */
namespace App.Export;


/// <summary>
/// Const values are copied into referencing code when it compiles. A changed value therefore
/// reaches other assemblies only after they are rebuilt.
/// </summary>
internal class BlockTypes
{
    /// <summary>
    /// Category ids. Most are lower-case words, and some are two- or three-letter abbreviations.
    /// </summary>
    public const string LogicCategory = "logic";
    public const string ControlsCategory = "controls";
    public const string MathCategory = "math";
    public const string TextCategory = "text";
    public const string ListsCategory = "lists";
    public const string VariableCategory = "variable";
    public const string DynamicVariableCategory = "dyvariable";
    public const string BasicCategory = "basic";
    public const string IfElseCategory = "ifelse";
    public const string DatabaseCategory = "database";
    public const string EntityCategory = "entity";
    public const string CtCategory = "ct";
    public const string UiCategory = "ui";
    public const string CaCategory = "ca";
    public const string CoCategory = "co";
    public const string DataCategory = "da";
    public const string PropertyCategory = "prop";
    public const string FunctionCategory = "fun";
    public const string KeyValueCategory = "keyval";
    public const string AssistCategory = "assist";
    /// <summary>
    /// Colours are six-digit hex strings with a leading #. Letter case is mixed across the set, for
    /// example OrangeColor is upper-case and CoralColor lower-case, so an exact string comparison
    /// between colours can fail on case alone.
    /// </summary>
    public const string PurpleColor = "#800080";
    public const string OrangeColor = "#F36320";
    public const string LavenderColor = "#B4ACFB";
    public const string BrownColor = "#5C421E";
    /// <summary>
    /// Hue values are plain numeric strings without a #, each equal to the number in its name, so
    /// their form differs from the # colours around them.
    /// </summary>
    public const string Hue210 = "210";
    public const string Hue120 = "120";
    public const string Hue230 = "230";
    public const string Hue160 = "160";
    public const string Hue260 = "260";
    public const string Hue330 = "330";
    public const string CoralColor = "#f88767";
    public const string TealColor = "#2bc9a7";
    public const string BlueColor = "#5574f8";
    public const string OrchidColor = "#c367f9";
    public const string VioletColor = "#a073ff";
    public const string AzureColor = "#3d92ef";
    public const string IndigoColor = "#8647F3";
    public const string PeachColor = "#feae8a";
    public const string CornflowerColor = "#608fee";
    /// <summary>
    /// Block type ids, written with a prefix, an underscore and an action. The variable_ and array_
    /// ids come in matching triples: propset, propsetreturn and propgetreturn.
    /// </summary>
    public const string VariablePropSetBlock = "variable_propset";
    public const string VariablePropSetReturnBlock = "variable_propsetreturn";
    public const string VariablePropGetReturnBlock = "variable_propgetreturn";
    public const string ArrayPropSetBlock = "array_propset";
    public const string ArrayPropSetReturnBlock = "array_propsetreturn";
    public const string ArrayPropGetReturnBlock = "array_propgetreturn";
    /// <summary>
    /// Several ids differ only by a return suffix, such as variable_createset and
    /// variable_createsetreturn, so prefix matching alone cannot separate them.
    /// </summary>
    public const string VariableCreateSetBlock = "variable_createset";
    public const string VariableCreateSetReturnBlock = "variable_createsetreturn";
    public const string VariableSetReturnBlock = "variable_setreturn";
    public const string VariableCreateInitBlock = "variable_createinit";
    public const string VariableInitReturnBlock = "variable_initreturn";
    public const string HashGetReturnBlock = "hash_getreturn";
    public const string GuidStringReturnBlock = "guid_stringreturn";
    public const string GlobalPropReturnBlock = "global_propreturn";
    public const string GlobalVariableReturnBlock = "global_variablereturn";
    public const string GlobalVariableSetKvBlock = "global_variablesetkv";
    public const string GlobalPropSetKvBlock = "global_propsetkv";
    public const string GlobalVariableSetObjBlock = "global_variablesetobj";
    public const string NowTimeReturnBlock = "now_timereturn";
    public const string NullReturnBlock = "null_return";
    public const string SqlStringReturnBlock = "sql_stringreturn";
    public const string BlockCodeReturnBlock = "block_codereturn";
    /// <summary>
    /// The note_ ids come in three forms: singleline, statement and valuereturn.
    /// </summary>
    public const string NoteSingleLineBlock = "note_singleline";
    public const string NoteStatementBlock = "note_statement";
    public const string NoteValueReturnBlock = "note_valuereturn";
    /// <summary>
    /// From here on some ids use mixed case, as in controls_forEach, lists_getIndex and
    /// text_changeCase, so an ordinal comparison has to keep that exact case.
    /// </summary>
    public const string LogicNullBlock = "logic_null";
    public const string ControlsFlowStatementsBlock = "controls_flow_statements";
    public const string ControlsForBlock = "controls_for";
    public const string ControlsForEachBlock = "controls_forEach";
    public const string ControlsRepeatExtBlock = "controls_repeat_ext";
    public const string ControlsWhileUntilBlock = "controls_whileUntil";
    public const string ListsCreateWithBlock = "lists_create_with";
    public const string ListsGetIndexBlock = "lists_getIndex";
    public const string ListsGetSublistBlock = "lists_getSublist";
    public const string ListsIndexOfBlock = "lists_indexOf";
    public const string ListsIsEmptyBlock = "lists_isEmpty";
    public const string ListsLengthBlock = "lists_length";
    public const string ListsRepeatBlock = "lists_repeat";
    public const string ListsReverseBlock = "lists_reverse";
    public const string ListsSetIndexBlock = "lists_setIndex";
    public const string ListsSortBlock = "lists_sort";
    public const string ListsSplitBlock = "lists_split";
    /// <summary>
    /// controls_if is a prefix of controls_ifelse, so a StartsWith test for the first also matches
    /// the second.
    /// </summary>
    public const string ControlsIfBlock = "controls_if";
    public const string ControlsIfElseBlock = "controls_ifelse";
    public const string LogicBooleanBlock = "logic_boolean";
    public const string LogicCompareBlock = "logic_compare";
    public const string LogicNegateBlock = "logic_negate";
    public const string LogicOperationBlock = "logic_operation";
    public const string LogicTernaryBlock = "logic_ternary";
    /// <summary>
    /// logic_isnull and logic_isnotnull differ only by the inner "not".
    /// </summary>
    public const string LogicIsNullBlock = "logic_isnull";
    public const string LogicIsNotNullBlock = "logic_isnotnull";
    public const string MathArithmeticBlock = "math_arithmetic";
    public const string MathAtan2Block = "math_atan2";
    public const string MathConstantBlock = "math_constant";
    public const string MathConstrainBlock = "math_constrain";
    public const string MathModuloBlock = "math_modulo";
    public const string MathNumberBlock = "math_number";
    /// <summary>
    /// math_number is a prefix of math_number_property.
    /// </summary>
    public const string MathNumberPropertyBlock = "math_number_property";
    public const string MathOnListBlock = "math_on_list";
    public const string MathRandomFloatBlock = "math_random_float";
    public const string MathRandomIntBlock = "math_random_int";
    public const string MathRoundBlock = "math_round";
    public const string MathSingleBlock = "math_single";
    public const string MathTrigBlock = "math_trig";
    /// <summary>
    /// TextType holds the same value as TextCategory, "text", so the value alone cannot tell the
    /// category from the type.
    /// </summary>
    public const string TextType = "text";
    public const string TextAppendBlock = "text_append";
    public const string TextChangeCaseBlock = "text_changeCase";
    public const string TextCharAtBlock = "text_charAt";
    public const string TextCountBlock = "text_count";
    public const string TextGetSubstringBlock = "text_getSubstring";
    public const string TextIndexOfBlock = "text_indexOf";
    public const string TextIsEmptyBlock = "text_isEmpty";
    public const string TextJoinBlock = "text_join";
    public const string TextLengthBlock = "text_length";
    public const string TextPrintBlock = "text_print";
    public const string TextPromptExtBlock = "text_prompt_ext";
    public const string TextReplaceBlock = "text_replace";
    public const string TextReverseBlock = "text_reverse";
    public const string TextTrimBlock = "text_trim";
    /// <summary>
    /// variables_get is a prefix of variables_get_dynamic. These plural variables_ ids are separate
    /// from the singular variable_ ids above.
    /// </summary>
    public const string VariablesGetBlock = "variables_get";
    public const string VariablesGetDynamicBlock = "variables_get_dynamic";
    public const string VariablesSetBlock = "variables_set";
}
