/*
 * Sets up a TemplateFileProcessor with empty replacements, fixed source and target roots and a
 * content filter that answers false for every call, then runs it. The two methods differ only in
 * the path mapper: TestReplace rewrites names only inside bracketed segments, while
 * TestReplaceView rewrites them anywhere in the path. Each rewrite is a whole-word regex per key
 * of allNameDic, applied in the dictionary's enumeration order. Both return true once Process
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Upgrade;
using DallaRen;
using System.Linq;
using Core;

namespace QuanoTec.Test
{
    public class TestToUnderScoreDb
    {
        public static bool TestReplace(Dictionary<string,string> allNameDic)
        {
            var convert = "__";
            
            var jsName = "_id";
            var processor = new TemplateFileProcessor();
            processor.Replacements = new Dictionary<string, string>();
            processor.TargetRoot = convert;
            
            processor.SourceRoot = jsName;
            processor.ContentFilter = (map, sbTabName, isMapTab ,field, symbol, value)=>{
                return false;
            };
            // Paths without a "[" have no bracketed part, so they are returned unchanged and no
            // regex work is done.
            processor.PathMapper = item =>
            {
                if (!item.Contains("["))
                {
                    return item;
                }
                // Splitting on "[" puts the text after each bracket at the odd indexes, so
                // stepping by two rewrites indexes 1, 3, 5 and so on. For example, with allNameDic
                // {"id": "user_id"}, "x[id] y" splits into ["x", "id] y"], index 1 becomes
                // "user_id] y", and the join gives "x[user_id] y".
                var group = item.Split("[", StringSplitOptions.None);
                for (var groupIndex = 1; groupIndex < group.Length; groupIndex += 2)
                {
                    foreach (var name in allNameDic.Keys)
                    {
                        // The \b anchors match whole words only, so "id" is not replaced inside
                        // "uid". Keys are applied one after another, so a replacement value that
                        // equals a later key is rewritten again.
                        var regex = new Regex("\\b" + name + "\\b");
                        group[groupIndex] = regex.Replace(group[groupIndex], allNameDic[name]);
                    }
                }

                // Joining on "[" puts back the delimiters that Split removed, leaving every
                // non-bracketed segment as it was.
                item = String.Join("[", group);
                return item;
            };
            
            processor.Process();
            return true;
        }
        public static bool TestReplaceView(Dictionary<string, string> allNameDic)
        {
            var convert = "__";
            var jsName = "_id";
            var processor = new TemplateFileProcessor();
            processor.Replacements = new Dictionary<string, string>();
            processor.TargetRoot = convert;
            
            processor.SourceRoot = jsName;
            processor.ContentFilter = (map, sbTabName, isMapTab ,field, symbol, value)=>{
                return false;
            };
            processor.PathMapper = item =>
            {
                // Unlike TestReplace, every key is matched across the whole path, including text
                // outside brackets.
                foreach (var name in allNameDic.Keys)
                {
                    var regex = new Regex("\\b" + name + "\\b");
                    item = regex.Replace(item, allNameDic[name]);
                }
                return item;
            };
            
            processor.Process();
            return true;
        }
    }
}
