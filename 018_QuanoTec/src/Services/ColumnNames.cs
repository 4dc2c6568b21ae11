/*
 * Holds string constants for column identifiers. Each name is given twice, once in lowercase and
 * once in uppercase, so code can match either spelling without building the string at runtime.
 */
namespace Services {
    internal class ColumnNames {
        /// <summary>
        /// Each lowercase constant is paired with an Upper constant holding the same letters in
        /// capitals. A new column should get both entries so the pairs stay in step.
        /// </summary>
        internal const string AcvColumn = "acv";

        internal const string AcvColumnUpper = "ACV";

        internal const string IdtColumn = "idt";

        internal const string IdtColumnUpper = "IDT";

        internal const string AusnoColumn = "ausno";

        internal const string AusnoColumnUpper = "AUSNO";

        internal const string CusnoColumn = "cusno";

        internal const string CusnoColumnUpper = "CUSNO";

        internal const string FfsnoColumn = "ffsno";

        internal const string FfsnoColumnUpper = "FFSNO";

        internal const string FsnoColumn = "fsno";

        internal const string FsnoColumnUpper = "FSNO";

        internal const string FrsnoColumn = "frsno";

        internal const string FrsnoColumnUpper = "FRSNO";

        internal const string OrgsnoColumn = "orgsno";

        internal const string OrgsnoColumnUpper = "ORGSNO";

        internal const string SnoColumn = "sno";

        internal const string SnoColumnUpper = "SNO";

        internal const string IusnoColumn = "iusno";

        internal const string IusnoColumnUpper = "IUSNO";

        internal const string RnoColumn = "rno";

        internal const string RnoColumnUpper = "RNO";

        internal const string SsnoColumn = "ssno";

        internal const string SsnoColumnUpper = "SSNO";

        /// <summary>
        /// Status is the one entry written as a whole word. It follows the same lowercase and
        /// uppercase pattern as the rest.
        /// </summary>
        internal const string StatusColumn = "status";

        internal const string StatusColumnUpper = "STATUS";

        internal const string EdtColumn = "edt";

        internal const string EdtColumnUpper = "EDT";

        internal const string WetColumn = "wet";

        internal const string WetColumnUpper = "WET";

        internal const string WstColumn = "wst";

        internal const string WstColumnUpper = "WST";

        internal const string WtsColumn = "wts";

        internal const string WtsColumnUpper = "WTS";

        /// <summary>
        /// Const members are static and are read through the type name, as in
        /// ColumnNames.SnoColumn. Their values are copied into calling code at compile time, so
        /// changing one means rebuilding the code that uses it.
        /// </summary>
        public ColumnNames() { 
        }
    }
}
