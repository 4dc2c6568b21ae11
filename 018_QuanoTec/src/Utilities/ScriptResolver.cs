/*
 * Collects the scripts a program pulls in and records every accepted item in Items, so a name is
 * taken only once. ResolveUnit goes through a unit's import names and then its Imports, resolving
 * each against the unit's owner. Each success is added to both the caller's list and Items.
 * TryResolve sends callback-type owners to Callback. For file-type owners it builds a path from
 * the owner's name and the import and reads that file only if the path is new. Parsed units are
 * collected in Program through AddUnit.
 */
using System;
using System.Collections.Generic;
using DallaRen;


namespace Utilities
{
    /// <summary>
    /// 文件对比器
    /// </summary>
    internal partial class ScriptResolver
    {
        private PropertyMatchHandler callback;
        /// <summary>
        /// The compilation units resolved so far.
        /// </summary>
        private List<DallaRen.Expressions.CompilationUnit> units;
        /// <summary>
        /// 文件对比委托
        /// </summary>
        internal PropertyMatchHandler Callback { get { return callback; } set { callback = value; } }
        /// <summary>The resolved units, run as one program.</summary>
        internal List<DallaRen.Expressions.CompilationUnit> Program { get { return units; } }
        internal List<ScriptItem> Items;
        public ScriptResolver()
        {
            this.units = new List<DallaRen.Expressions.CompilationUnit>();
            this.Items = new List<ScriptItem>();
        }
        /// <summary>
        /// The item takes the owner's type and the import name before the first duplicate check, so
        /// Contains compares it under that type. An item already marked resolved, or a null owner,
        /// gives false.
        /// </summary>
        internal virtual bool TryResolve(ScriptItem c, string e, ScriptItem i)
        {
            if (c.IsResolved == false && i != null)
            {
                c.DataType = i.DataType;
                c.Name = e;
                if (Contains(c) == true)//已存在
                {
                    return false;
                }//已存在
                if (i.DataType == ScriptDataType.CallBack)
                {
                    // Callback is invoked without a null check, and its result is returned as is.
                    return Callback.Invoke(this, c, e, i);
                }
                if (i.DataType == ScriptDataType.File)
                {
                    //是文件
                    string aa2 = ScriptHelpers.ResolveFilePath(i.Name, e);
                    // The name is replaced by the path, so the second duplicate check and the file
                    // read both use the path.
                    c.Name = aa2;
                    if (Contains(c) == true)
                    {
                        //已存在
                        return false;
                    }                    //已存在
                    c.Content = ScriptHelpers.ReadFileText(c.Name);
                    return true;
                }

            }
            // Owner types other than CallBack and File fall through to false.
            return false;
        }
        internal void AddUnit(DallaRen.Expressions.CompilationUnit c)
        {
            this.units.Add(c);
        }
        /// <summary>
        /// 获当前文件所包括的文件
        /// </summary>
        internal virtual void ResolveUnit(DallaRen.Expressions.CompilationUnit c, List<ScriptItem> e)
        {
            foreach (string util in c.GetImportNames())
            {
                ScriptItem include = new ScriptItem();
                if (TryResolve(include, util, c.GetOwner()) == true)
                {
                    e.Add(include);
                    // Adding to Items at once means a later import of the same name in this unit
                    // fails Contains.
                    this.Items.Add(include);
                }
            }
            foreach (string dpm in c.Imports)
            {
                ScriptItem cls = new ScriptItem();
                if (TryResolve(cls, dpm, c.GetOwner()) == true)
                {
                    e.Add(cls);
                    this.Items.Add(cls);
                }
            }
        }
        /// <summary>
        /// 批量增加新文件       
        /// </summary>
        internal void MergeItems(List<ScriptItem> c, List<ScriptItem> e)
        {
            foreach (ScriptItem zmf in e)
            {
                // Items already known by type and name are skipped, so c receives only new items.
                if (this.Contains(zmf) == true) { continue; }
                this.Items.Add(zmf);//添加完需要更新列表
                c.Add(zmf);
            }
        }
        internal bool Contains(ScriptItem c)
        {
            // Linear scan with CompareByName, so each check grows with the number of items held.
            foreach (ScriptItem zmf in this.Items)
            {
                if (ScriptItem.CompareByName(zmf, c) == 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
