/*
 * Walks an ANTLR CSS tree and gathers a dictionary per selector, mapping camel-cased property
 * names to values. The public CollectDeclarations parses the text with CssParserHelper.ParseTree
 * and hands each declaration node to the private overload. That overload reads selector groups and
 * property nodes, expands three shorthand names into several per-part entries, and merges the
 * result into the shared selector dictionary. GetPropertyValue turns number nodes into doubles and
 * extends some URI nodes with the text of their following siblings.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Antlr.Runtime.Tree;
using Core2;

namespace Storage
{
    internal class CssRuleCollector
    {
        /// <summary>
        /// Token type numbers compared against ITree.Type on tree nodes; each must equal the type
        /// the css3 parser assigns to that kind of node.
        /// </summary>
        private const int SelectorsGroupType = 7;
        private const int UriType = 13;
        private const int NumberType = 18;
        private const int PropertyType = 21;
        private const int DeclarationType = 23;

        internal void CollectRules(string sourceContent, StringBuilder newContent)
        {
            // Fresh collections are made on every call. Any parse exception from
            // CollectDeclarations reaches the caller uncaught.
            List<CssSourceSpan> placePropertyValues = new List<CssSourceSpan>();
            Dictionary<string, Dictionary<string, object>> placeSelectorProperties = new Dictionary<string, Dictionary<string, object>>();
            List<CssSourceSpan> placeWillfixPropertys = new List<CssSourceSpan>();

            CollectDeclarations(sourceContent, placePropertyValues, placeSelectorProperties, placeWillfixPropertys);
        }

        internal void CollectDeclarations(string sourceContent, List<CssSourceSpan> placePropertyValues, Dictionary<string, Dictionary<string, object>> placeSelectorProperties, List<CssSourceSpan> placeWillfixPropertys)
        {
            CommonTree tree = CssParserHelper.ParseTree(sourceContent);
            // A root without children yields nothing, and this check runs before the root's own
            // type is looked at.
            if (tree.Children == null)
                return;
            // A root that is itself a declaration is handled alone. Otherwise only its direct
            // children are examined, with no deeper descent.
            if (tree.Type == DeclarationType)
            {
                CollectDeclarations(tree, placePropertyValues,
                    placeSelectorProperties, placeWillfixPropertys);
                return;
            }
            else
            {
                foreach (ITree child in tree.Children)
                {
                    if (child.Type == DeclarationType)
                    {
                        CollectDeclarations(child, placePropertyValues,
                         placeSelectorProperties, placeWillfixPropertys);
                    }
                }
            }
        }

        private void CollectDeclarations(ITree declarationNode,
            List<CssSourceSpan> placePropertyValues, Dictionary<string, Dictionary<string, object>> placeSelectorProperties, List<CssSourceSpan> placeWillfixPropertys)
        {
            Dictionary<string, object> tempPropertyValues = new Dictionary<string, object>();
            List<string> selectors = new List<string>();

            // Children are read in order, so selector groups and properties may interleave. All
            // selectors found are applied to all properties found.
            for (int index = 0; index < declarationNode.ChildCount; index++)
            {
                ITree childNode = declarationNode.GetChild(index);

                if (childNode.Type == SelectorsGroupType)
                    selectors.Add(childNode.GetChild(0).Text);
                else if (childNode.Type == PropertyType)
                {

                    // A property node with fewer than two children (name and value) ends the whole
                    // rule. Properties already read and all selectors are then not merged.
                    if (childNode.ChildCount < 2)
                        return;
                    string property = CssNameConverter.ToCamelCase(childNode.GetChild(0).Text);
                    // Only the first value child is read here. The shorthand branches below gather
                    // every child after the name themselves.
                    object value = GetPropertyValue(childNode.GetChild(1));

                    // The shorthand names are the values of ResourceKeys aksy, aksz and akta,
                    // matched exactly against the camel-cased name.
                    if (property == ResourceKeys.aksy())
                        ExpandTrailingSides(property, childNode, tempPropertyValues);
                    else if (property == ResourceKeys.aksz() ||
                        property == ResourceKeys.akta())
                        ExpandSides(property, childNode, tempPropertyValues);
                    else
                        TransformNomalStyle(tempPropertyValues, property, value);
                }


            }

            // Nothing is merged unless the rule has at least one selector and at least one
            // property.
            if (selectors.Count > 0 && tempPropertyValues.Count > 0)
            {
                foreach (string selector in selectors)
                {
                    Dictionary<string, object> propertyValues = new Dictionary<string, object>();

                    // Selectors match by exact text, so a selector repeated in two rules shares
                    // one dictionary. For example, if rule 1 sets color and width and rule 2 sets
                    // color, rule 2's color replaces rule 1's while width stays.
                    if (placeSelectorProperties.ContainsKey(selector))
                        propertyValues = placeSelectorProperties[selector];
                    else
                        placeSelectorProperties.Add(selector, propertyValues);

                    foreach (string fkey in tempPropertyValues.Keys)
                    {
                        if (propertyValues.ContainsKey(fkey))
                            propertyValues[fkey] = tempPropertyValues[fkey];
                        else
                            propertyValues.Add(fkey, tempPropertyValues[fkey]);
                    }

                }
            }

        }

        private object GetPropertyValue(ITree dclValueNode)
        {
            // Number nodes become a double. Text that double.TryParse rejects yields an int 0
            // instead, so the boxed type differs between the two cases.
            if (dclValueNode.Type == NumberType)
            {
                double number = 0;

                if (double.TryParse(dclValueNode.Text, out number))
                    return number;
                else
                    return 0;
            }
            else if (dclValueNode.Type == UriType
                && dclValueNode.Text.Contains(ResourceKeys.aktb()))
            {

                string text = dclValueNode.Text;

                // For a URI node whose text contains the ResourceKeys.aktb() value, the texts of
                // the parent's children from index 2 onward are appended. The separator is
                // ResourceKeys.aixa() for indices above 3 and below the last, and
                // ResourceKeys.ahpr() otherwise. With 6 children: indices 2, 3 and 5 get ahpr, and
                // index 4 gets aixa.
                if (dclValueNode is CommonTree && ((CommonTree)dclValueNode).Parent.ChildCount > 2)
                {
                    for (int index = 2; index < ((CommonTree)dclValueNode).Parent.ChildCount; index++)
                    {
                        text += (index > 3 && index < ((CommonTree)dclValueNode).Parent.ChildCount - 1 ? ResourceKeys.aixa() : ResourceKeys.ahpr())
                            + (((CommonTree)dclValueNode).Parent.GetChild(index).Text);
                    }
                }
                return text;
            }

            return dclValueNode.Text;
        }

        private void TransformNomalStyle(Dictionary<string, object> propertyValues, string mapValue, object value)
        {
            // CreateDeclaration stores value.ToString(), so Value is a string and the check below
            // passes for any value whose ToString is not null. The string is written first and
            // then replaced by the original object, so a number keeps its double type in the map.
            CssDeclaration typeValue = CssPropertyMappings.CreateDeclaration(mapValue, value.ToString());

            if (typeValue.Value.GetType() == typeof(int) || typeValue.Value.GetType() == typeof(string))
            {
                propertyValues[mapValue] = typeValue.Value;

                if(propertyValues.ContainsKey(mapValue))
                    propertyValues[mapValue] = value;
                else
                    propertyValues.Add(mapValue, value);
            }
        }

        private void ExpandSides(string propertyName, ITree declarationNode, Dictionary<string, object> propertyValues)
        {
            // Spreads 1 to 4 values over names formed by appending ResourceKeys aktc, aktd, akte
            // and aktf. One value sets all four. Two values give the first to aktc and akte and
            // the second to aktd and aktf. Three values reuse the second for aktf. Four or more
            // use the first four in order and ignore the rest. Zero values add nothing.
            List<object> borders = GetNodeChildeValue(declarationNode);
            if (borders.Count == 1)
            {
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktc(), borders[0]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktd(), borders[0]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.akte(), borders[0]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktf(), borders[0]);
            }
            else if (borders.Count == 2)
            {
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktc(), borders[0]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktd(), borders[1]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.akte(), borders[0]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktf(), borders[1]);
            }
            else if (borders.Count == 3)
            {
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktc(), borders[0]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktd(), borders[1]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.akte(), borders[2]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktf(), borders[1]);
            }
            else if (borders.Count > 3)
            {
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktc(), borders[0]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktd(), borders[1]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.akte(), borders[2]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktf(), borders[3]);
            }
        }

        private List<object> GetNodeChildeValue(ITree declarationNode)
        {
            List<object> values = new List<object>();
            // Starts at index 1 to skip the property-name child. Each remaining child becomes one
            // value through GetPropertyValue.
            for (int i = 1; i < declarationNode.ChildCount; i++)
            {
                values.Add(GetPropertyValue(declarationNode.GetChild(i)));
            }
            return values;
        }
        private void ExpandTrailingSides(string propertyName, ITree declarationNode, Dictionary<string, object> propertyValues)
        {
            // Uses the suffixes aktg, akth, akti and aktj with no fill-in: 2 values set two names,
            // 3 set three, and 4 or more set four. With 0 or 1 value nothing is added, so the
            // property vanishes from the rule.
            List<object> borders = GetNodeChildeValue(declarationNode);
            if (borders.Count == 2)
            {
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktg(), borders[0]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.akth(), borders[1]);
            }
            else if (borders.Count == 3)
            {
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktg(), borders[0]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.akth(), borders[1]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.akti(), borders[2]);
            }
            else if (borders.Count > 3)
            {
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktg(), borders[0]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.akth(), borders[1]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.akti(), borders[2]);
                TransformNomalStyle(propertyValues, propertyName + ResourceKeys.aktj(), borders[3]);
            }
        }


    }

    internal class CssEmptyHolder
    {
    }
}
