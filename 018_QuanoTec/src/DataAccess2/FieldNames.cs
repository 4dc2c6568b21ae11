/*
 * Holds the column-name strings that the data-access code shares, as static fields that get their
 * values once, when the class is first used: ten come from OBF.F and two from Core2.ResourceKeys
 * calls.
 */
using System.Data.Common;

using System;
using QuanoTec.Util;

namespace DataAccess2
{
    [Serializable]
    internal static class FieldNames
    {
        /// <summary>
        /// These fields are not readonly, so code anywhere in the assembly can reassign them, and
        /// every later reader sees the new value.
        /// </summary>
        internal static string IdField = OBF.F("p_g_w");
        internal static string NameField = OBF.F("p_s");
        internal static string CodeField = OBF.F("p_g_p");
        internal static string TypeField = OBF.F("p_g_d_u");
        internal static string ValueField = OBF.F("p_c_m");
        internal static string StatusField = OBF.F("p_f_t_m");
        internal static string CreatedField = OBF.F("p_f_c_m");
        internal static string UpdatedField = OBF.F("p_e_a_m");
        internal static string OwnerField = OBF.F("p_e_q_m");
        internal static string RemarkField = OBF.F("p_r_s_m");
        internal static string LastExecTime = Core2.ResourceKeys.LastRunTime();
        internal static string SortNumber = Core2.ResourceKeys.SortNumber();
    }
}
