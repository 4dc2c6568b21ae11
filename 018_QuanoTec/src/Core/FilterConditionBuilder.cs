/*
 * Appends one filter condition to a SQL text builder and records its parameter value. For
 * code-type fields that have two or more conditions, each condition is tagged as the start, a
 * middle or the end of a group, and each tag gets its own resource text before or after it.
 * GetConditionType counts down a per-field tally that is shared across calls. Callers must
 * therefore seed fieldTotals and fieldRemaining with the same count per field, then call once per
 * condition in order.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Core;
using Core2;
using DataAccess2;

namespace Core
{
    internal class FilterConditionBuilder
    {
        /// <summary>
        /// Returns false and writes nothing for an empty condition. hasCondition is the caller's
        /// flag for "something already written", and this method may flip it to true.
        /// </summary>
        internal static bool AppendFilterCondition(ref bool hasCondition, Dictionary<string, object> parameters, ref StringBuilder sql, string condition, string value, int index, int count, string fieldType, Dictionary<string, int> fieldTotals, Dictionary<string, int> fieldRemaining, string fieldName)
        {
			if (string.IsNullOrEmpty(condition))
			{
				return false;
			}
			FilterFieldSearchConditionType filterFieldSearchConditionType = FilterFieldSearchConditionType.NA;
			// Grouping applies only to code fields whose index is below count. Any other condition
			// is treated as standalone (NA).
			if (fieldType == FieldNames.CodeField && index < count)
			{
				filterFieldSearchConditionType = GetConditionType(fieldTotals, fieldRemaining, fieldName);
			}
			if (hasCondition)
			{
				// The joining text is written only before a standalone condition or the first of a
				// group, and only if an earlier condition exists. Middle and end members are
				// joined by the text written just below instead.
				if (filterFieldSearchConditionType == FilterFieldSearchConditionType.NA || filterFieldSearchConditionType == FilterFieldSearchConditionType.Start)
				{
					sql.Append(ResourceKeys.akgz());
				}
			}
			if (filterFieldSearchConditionType == FilterFieldSearchConditionType.Start)
			{
				sql.Append(ResourceKeys.avuv());
			}
			else if (filterFieldSearchConditionType == FilterFieldSearchConditionType.Or || filterFieldSearchConditionType == FilterFieldSearchConditionType.End)
			{
				sql.Append(ResourceKeys.aqmj());
			}
			sql.Append(condition);
			if (filterFieldSearchConditionType == FilterFieldSearchConditionType.End)
			{
				sql.Append(ResourceKeys.avuw());
			}
			// The parameter name is a resource prefix plus the index. Reusing an index makes
			// Dictionary.Add throw ArgumentException.
			parameters.Add(ResourceKeys.avux() + index.ToString(), value);
			// Middle and end members leave the flag alone, because the group's start has already
			// set it.
			if (filterFieldSearchConditionType == FilterFieldSearchConditionType.NA || filterFieldSearchConditionType == FilterFieldSearchConditionType.Start)
			{
				hasCondition = true;
			}
			return true;
        }

        /// <summary>
        /// Worked example with fieldTotals 3 and remaining 3: the calls return Start, then Or, then
        /// End, and remaining ends at 0. A total below 2 returns NA without touching remaining. A
        /// field that is in fieldRemaining but missing from fieldTotals throws
        /// KeyNotFoundException.
        /// </summary>
        private static FilterFieldSearchConditionType GetConditionType(Dictionary<string, int> fieldTotals, Dictionary<string, int> fieldRemaining, string fieldName)
        {
            if (!fieldRemaining.ContainsKey(fieldName))
            {
                return FilterFieldSearchConditionType.NA;
            }
            int num = fieldTotals[fieldName];
            int num2 = fieldRemaining[fieldName];
            if (num < 2)
            {
                return FilterFieldSearchConditionType.NA;
            }
            FilterFieldSearchConditionType filterFieldSearchConditionType = FilterFieldSearchConditionType.Or;
            if (num == num2)
            {
                filterFieldSearchConditionType = FilterFieldSearchConditionType.Start;
            }
            else if (1 == num2)
            {
                filterFieldSearchConditionType = FilterFieldSearchConditionType.End;
            }
            // The decrement persists in the caller's dictionary, so the next call for the same
            // field moves one step along the group.
            fieldRemaining[fieldName] = num2 - 1;
            return filterFieldSearchConditionType;
        }
    }
}
