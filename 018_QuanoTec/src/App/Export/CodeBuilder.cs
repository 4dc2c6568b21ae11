/*
 * Turns a parsed UI model (Nodes.ItemCatalog) into generated ZmScript or JavaScript source.
 * RenderScript passes each top-level entry to uiunit. uiunit declares a variable for the node
 * through getWidgetNameByWidget, then writes assignments for the values gathered by the node's
 * OnSaveExtension, OnSave and OnSaveTail hashes. It recurses into nested nodes and returns the
 * variable name so the parent can reference it. Variable names come from the per-instance
 * _noReferCounter, which is never cleared, so a second render on the same instance continues the
 * numbering; the static ConvertScript and WriteMethodBlock create a new CodeBuilder for every
 * model they render. Those two entry points split editor script text on SplitMethodScript, parse
 * the JSON section with ScriptCodeGen.ParseModel and wrap the rendered code in file or method
 * scaffolding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using System.Reflection;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;

namespace App.Export
{
    /// <summary>
    /// 生成UI对应的代码，包含对象实例化以及成员属性的代码
    /// </summary>
    class CodeBuilder
    {
        /// <summary>
        /// Backing field for Document; getPropDesByName reads it directly, so it must be set before
        /// any property handling runs.
        /// </summary>
        private Nodes.ItemCatalog _UIJsonObj;
        /// <summary>
        /// 运行时ZmVID结构体前缀
        /// </summary>
        public const string VidPrefix = "vid_";
        /// <summary>
        /// Backing field for SysGlobal; uiunit passes it to ScriptCodeGen.CreateGenContext when a
        /// LineEndWriter node generates its own body.
        /// </summary>
        private SysGlobal _CurGlobal;
        /*
        * 根据UI对象得到UI的脚本
        * _UIJsonObj 脚本化后的对象
        * _SysUIInfo_Txt 方法描述，isFile为true时可以为空
        * entry 生成的语言类型
        * _curglobal 工程的全局对象
        * isFile 生成的代码是文件还是函数的形式
        * @return 生成的代码
        */
        internal string RenderScript(Nodes.ItemCatalog _UIJsonObj, Nodes.MethodDef _SysUIInfo_Txt, DallaRen.LanguageType entry, SysGlobal _curglobal, bool isFile)
        {
            // Both are stored before the loop because uiunit and its helpers read them through the
            // properties rather than through parameters.
            this.SysGlobal = _curglobal;
            this.Document = _UIJsonObj;
            // The start value survives only for an empty catalog; otherwise the loop overwrites it
            // with each entry's variable name, so the footer refers to the last top-level entry.
            string _frameName = ResourceKeys.ahpr();
            LanguageWriter lw = new LanguageWriter(entry);
            // All entries share one writer, so their code is emitted in catalog order into a
            // single body.
            foreach (var _uiu in _UIJsonObj.Entries)
            {
                _frameName = uiunit(lw, _uiu);
            }
            // The language decides both the line written before the body and the eval method used
            // in the footer.
            bool isJs = entry == DallaRen.LanguageType.JavaScript;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The method header lines depend on _SysUIInfo_Txt. ConvertScript passes null for it
            // with isFile true, so every access to it sits behind !isFile.
            if (!isFile)
            {
                sb.AppendLine(ResourceKeys.ahpr());
                // getFnDesc drops any text from the first '<' onward, so a name like Build<T> is
                // written as Build.
                sb.AppendLine(ResourceKeys.bdat() + getFnDesc(_SysUIInfo_Txt.Name) + ResourceKeys.bdau());
                sb.AppendLine(ResourceKeys.bdav());
            }
            sb.AppendLine(ResourceKeys.bdaw());
            sb.AppendLine(ResourceKeys.bdax());
            if (!isFile)
            {
                // The signature line is built from the method's Name, TypeName and Condition, in
                // that order.
                sb.AppendLine(ResourceKeys.bday() + _SysUIInfo_Txt.Name + ResourceKeys.azcv() + _SysUIInfo_Txt.TypeName + ResourceKeys.awkt() + _SysUIInfo_Txt.Condition + ResourceKeys.awkn());
                // Kind, Access and ExtraModifier are each written only when non-empty and
                // different from their own default key, so default values add no line.
                if (!string.IsNullOrEmpty(_SysUIInfo_Txt.Kind) && _SysUIInfo_Txt.Kind != ResourceKeys.amhy())
                {
                    sb.AppendLine(ResourceKeys.bdaz() + _SysUIInfo_Txt.Kind + ResourceKeys.apjl());
                }
                if (!string.IsNullOrEmpty(_SysUIInfo_Txt.Access) && _SysUIInfo_Txt.Access != ResourceKeys.ahwu())
                {
                    sb.AppendLine(ResourceKeys.bdba() + _SysUIInfo_Txt.Access + ResourceKeys.apjl());
                }
                if (!string.IsNullOrEmpty(_SysUIInfo_Txt.ExtraModifier) && _SysUIInfo_Txt.ExtraModifier != ResourceKeys.akjy())
                {
                    sb.AppendLine(ResourceKeys.bdbb() + _SysUIInfo_Txt.ExtraModifier + ResourceKeys.apjl());
                }
                if (!string.IsNullOrEmpty(_SysUIInfo_Txt.ElseText))
                {
                    sb.AppendLine(ResourceKeys.bdbc() + _SysUIInfo_Txt.ElseText + ResourceKeys.apjl());
                }
                // Each parameter adds one line, with its name used twice, followed by its type and
                // text.
                foreach (var _m in _SysUIInfo_Txt.parameters)
                {
                    sb.AppendLine(ResourceKeys.bdbd() + _m.Name + ResourceKeys.bdbe() + _m.Name + ResourceKeys.azcv() + _m.TypeName + ResourceKeys.azcv() + _m.Text + ResourceKeys.awkn());
                }

            }
            if (isJs)
            {
                sb.AppendLine(ResourceKeys.bdbf());
            }
            else
            {
                sb.AppendLine(ResourceKeys.bdbg());
            }
            // The body written by uiunit follows the header and comes before the three spacer
            // lines and the footer.
            sb.AppendLine(lw.ToString());
            sb.AppendLine(ResourceKeys.ahpr());
            sb.AppendLine(ResourceKeys.ahpr());
            sb.AppendLine(ResourceKeys.ahpr());
            if (!isFile)
            {
                // JavaScript output gets the bdbh() eval method, while ZmScript gets the ahpr()
                // value.
                string _evalMethod = isJs ? ResourceKeys.bdbh() : ResourceKeys.ahpr();
                sb.AppendLine(ResourceKeys.bdbi() + _frameName + ResourceKeys.bdbj() + _evalMethod + ResourceKeys.aums());
                sb.AppendLine(ResourceKeys.aujn());
            }
            else
            {
                // File form ends with a single line that references the last top-level variable
                // and has no eval part.
                sb.AppendLine(ResourceKeys.bdbk() + _frameName + ResourceKeys.aums());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the text before the first '&lt;', so "Build&lt;T&gt;" becomes "Build"; a name
        /// without '&lt;' is returned unchanged.
        /// </summary>
        private static string getFnDesc(string fnDesc)
        {
            if (fnDesc.Contains('<'))
            {
                return fnDesc.Split('<')[0];
            }
            return fnDesc;
        }

        #region 独立方法
        /// <summary>
        /// Set by RenderScript; uiunit hands it to GenerateBody for LineEndWriter nodes.
        /// </summary>
        public Nodes.ItemCatalog Document { get => _UIJsonObj; set => _UIJsonObj = value; }
        public SysGlobal SysGlobal { get => _CurGlobal; set => _CurGlobal = value; }
        

        /*
        * @method 会得到非引用对象调用的自定义类生成变量申明以及赋值语句
        * @return 返回该UIUnit后来找到的合适的变量名称
        */
        private string uiunit(LanguageWriter lw, Nodes.CodeNode _)
        {
            // A LineEndWriter node first renders its own body into a separate writer with a fresh
            // generation context. The body is then inserted between ahrd() and ahre(). Any
            // occurrence of either marker inside the body is first replaced by bdbl(), so the
            // markers appear only at the two ends. After this the node still gets its variable and
            // property code like any other node.
            if (_ is CodeGen.Pages.LineEndWriter)
            {
                // A separate writer in the same language lets the body be handled as a string
                // before it is merged into lw.
                LanguageWriter lw_dom = new LanguageWriter(lw.Language);
                WriteOptions _frameData = ScriptCodeGen.CreateGenContext(SysGlobal, lw_dom);
                _.GenerateBody(lw_dom, Document, _frameData);
                string _dom = lw_dom.ToString();
                lw.WriteLine();
                lw.WriteString(ResourceKeys.ahrd() + _dom.Replace(ResourceKeys.ahrd(), ResourceKeys.bdbl()).Replace(ResourceKeys.ahre(), ResourceKeys.bdbl()) + ResourceKeys.ahre());
            }
            // Maps each instance property name, public or not, to its PropertyInfo. getPropOrValue
            // resolves hash keys to live values through this map.
            var _curProps_Kv = new Dictionary<string, PropertyInfo>();
            Type _t = _.GetType();
            PropertyInfo[] _curType_Pinfos = _t.GetProperties(BindingFlags.Instance | BindingFlags.Public|BindingFlags.NonPublic);
            foreach (var _Pinfo in _curType_Pinfos)
            {
                _curProps_Kv.Add(_Pinfo.Name, _Pinfo);
            }
            var _curFileds_Kv = new Dictionary<string, FieldInfo>();
            FieldInfo[] _curType_Finfos = _t.GetFields(BindingFlags.Instance | BindingFlags.Public|BindingFlags.NonPublic);
            foreach (var _Finfo in _curType_Finfos)
            {
                _curFileds_Kv.Add(_Finfo.Name, _Finfo);
            }


            /*
             * 生成语句，最终返回UIU的代码生成的变量名称
             */
            string _widgetName = getWidgetNameByWidget(lw, _);
            //得到UIU中setData形式的属性们，通过属性机处理
            ZmHash _setHash = new ZmHash();
            // OnSaveExtension fills the hash with the node's setData-style keys; their values are
            // written with isSetData set to true.
            _.OnSaveExtension(_setHash);
            if (_setHash.Count > 0)
            {
                _setDataHandler(lw, _widgetName, _setHash, _, _curProps_Kv, _curFileds_Kv, true);
            }
            //得到UIU中ByJObj形式的属性们，通过属性机处理
            ZmHash _byJsonHash = new ZmHash();
            // OnSave supplies the second group of keys, which go through the same handler with
            // isSetData set to false.
            _.OnSave(_byJsonHash);
            if (_byJsonHash.Count > 0)
            {
                _setDataHandler(lw, _widgetName, _byJsonHash, _, _curProps_Kv, _curFileds_Kv, false);
            }
            ZmHash _unrefrenceProp = new ZmHash();
            // OnSaveTail lists keys whose values are nested nodes or indexed items. Each is
            // rendered recursively before the assignment that links it to this variable.
            _.OnSaveTail(_unrefrenceProp);
            if (_unrefrenceProp.Count > 0)
            {
                foreach (string _prop in _unrefrenceProp.Keys)
                {
                    // A non-null value means the key names a real property holding a nested node.
                    object _refObj = getPropOrValue(_prop, _, _curProps_Kv, _curFileds_Kv);
                    if (_refObj != null)
                    {
                        if (_refObj is CodeGen.Pages.NodeBase)
                        {
                            CodeGen.Pages.NodeBase _ld = (CodeGen.Pages.NodeBase)_refObj;
                            string _ssds = uiunit(lw, _ld);
                            lw.WriteLine();
                            // The child is rendered first so that its variable name exists by the
                            // time this assignment refers to it.
                            lw.WriteString(_widgetName + ResourceKeys.aige() + _prop + ResourceKeys.ahyg() + _ssds + ResourceKeys.aiyq());
                        }
                        else
                        {
                            // Any value that is not a NodeBase is cast to LineEndWriter; a value
                            // of another type throws InvalidCastException here.
                            CodeGen.Pages.LineEndWriter _cd = (CodeGen.Pages.LineEndWriter)_refObj;
                            string _ssds = uiunit(lw, _cd);
                            lw.WriteLine();
                            lw.WriteString(_widgetName + ResourceKeys.aige() + _prop + ResourceKeys.ahyg() + _ssds + ResourceKeys.aiyq());
                        }

                    }
                    else
                    {
                        // With no matching property, the key is read as an indexed item name:
                        // prefix ahzf() plus a number from 0 to 19. For example, the key
                        // ahzf()+"3" gives no = 3 and takes _ll[2] from the list property
                        // ahzf()+ajaz(). An index of 0 matches but writes nothing.
                        string _pname = ResourceKeys.ahzf();
                        int no = getWidgetIndex(_pname, _prop);
                        string _itemWidgetName = _pname + ResourceKeys.ajaz();
                        if (no >= 0)
                        {
                            List<CodeGen.Pages.NodeBase> _ll = getPropOrValue(_itemWidgetName, _, _curProps_Kv, _curFileds_Kv) as List<CodeGen.Pages.NodeBase>;
                            if (no > 0)
                            {
                                CodeGen.Pages.NodeBase _tab = _ll[no - 1];
                                string _writeLine777 = uiunit(lw, _tab);
                                lw.WriteLine();
                                lw.WriteString(_widgetName + ResourceKeys.aige() + _itemWidgetName + ResourceKeys.awko() + _writeLine777 + ResourceKeys.aums());
                            }
                        } else
                        {
                            // The second prefix aibp() works the same way, but its items come from
                            // the NodeBase list property bdbm() at position no - 1.
                            _pname = ResourceKeys.aibp();
                            no = getWidgetIndex(_pname, _prop);
                            if (no >= 0)
                            {
                                _itemWidgetName = ResourceKeys.bdbm();
                                CodeGen.Pages.NodeBase _tab = (getPropOrValue(_itemWidgetName, _, _curProps_Kv, _curFileds_Kv) as List<CodeGen.Pages.NodeBase>)[no - 1];
                                string _writeLine145 = uiunit(lw, _tab);
                                lw.WriteLine();
                                lw.WriteString(_widgetName + ResourceKeys.aige() + _itemWidgetName + ResourceKeys.awko() + _writeLine145 + ResourceKeys.aums());
                            }
                            else
                            {
                                // The third prefix aial() reads items from the LineEndWriter list
                                // property bdbn() at position no - 1.
                                _pname = ResourceKeys.aial();
                                no = getWidgetIndex(_pname, _prop);
                                if (no >= 0)
                                {
                                    _itemWidgetName = ResourceKeys.bdbn();
                                    CodeGen.Pages.LineEndWriter _tab = (getPropOrValue(_itemWidgetName, _, _curProps_Kv, _curFileds_Kv) as List<CodeGen.Pages.LineEndWriter>)[no - 1];
                                    string _writeLine114 = uiunit(lw, _tab);
                                    lw.WriteLine();
                                    lw.WriteString(_widgetName + ResourceKeys.aige() + _itemWidgetName + ResourceKeys.awko() + _writeLine114 + ResourceKeys.aums());
                                }
                                else
                                {
                                    // A key that matches no property and none of the three
                                    // prefixes stops generation with an exception whose message is
                                    // the key.
                                    throw new Exception(_prop);
                                }
                            }
                        }                        
                    }
                }
            }
            // The child node is rendered after all properties and linked to this variable with
            // bdbo().
            if (_.Child != null)
            {
                string _barWidgetName = uiunit(lw, _.Child);
                lw.WriteLine();
                lw.WriteString(_widgetName + ResourceKeys.bdbo() + _barWidgetName + ResourceKeys.aiyq());
            }
            // Returning the name lets the caller write an assignment that references this node.
            return _widgetName;
        }

        /// <summary>
        /// Tries only the suffixes 0 through 19. With prefix "p", the key "p12" returns 12, while
        /// "p20" or "px" returns -1.
        /// </summary>
        private int getWidgetIndex(string _pname, string _prop)
        {
            for (int _c = 0; _c < 20; _c++)
            {
                if (_pname + _c.ToString() == _prop)
                {
                    return _c;
                }
            }
            return -1;
        }
        /*
         * 处理一个框架结构中通过SetData或者SetDataByJsonData方法得到的每一个属性值，可能为引用对象，可能是字符串，可能是数字，可能是bool值等
         */
        private void _setDataHandler(LanguageWriter lw, string _widgetName, ZmHash s, Nodes.CodeNode t, Dictionary<string, PropertyInfo> _Type_Pinfos, Dictionary<string, FieldInfo> _Type_Finfos, bool isSetData)
        {
            // The hash decides which keys to write, but the value written is read from the node's
            // live property. The hash entry only decides whether a string is treated as a
            // field-set reference.
            foreach (string key in s.Keys)
            {
                
                // Keys in ReservedKeys are never written as assignments.
                if (ReservedKeys.Contains(key)) { continue; }
                object jsonObj = s[key];
                // A null result, or a key with no matching property, writes nothing for that key.
                object value = getPropOrValue(key, t, _Type_Pinfos, _Type_Finfos);//过真正对象的属性得到属性引用值或者变量引用值
                if (value != null)
                {
                    if (value is string)
                    {
                        string valuestr = (string)value;
                        // Empty strings are skipped entirely.
                        if (!string.IsNullOrEmpty(valuestr))
                        {
                            // When the saved hash entry is itself a ZmHash, the string is treated
                            // as the name of a field set and handled by kv_setDataHandler.
                            // Otherwise it is written between anhg() and apjl().
                            if (jsonObj is ZmHash)
                            {
                                kv_setDataHandler(lw, _widgetName, key, valuestr, t);
                            }
                            else
                            {
                                lw.WriteLine();
                                lw.WriteString(_widgetName + ResourceKeys.aige() + key + ResourceKeys.anhg() + valuestr + ResourceKeys.apjl());
                            }

                        }
                    }
                    else if (value is bool)
                    {
                        lw.WriteLine();
                        // bool.ToString gives "True" or "False", which is lowercased to "true" or
                        // "false" for the generated code.
                        lw.WriteString(_widgetName + ResourceKeys.aige() + key + ResourceKeys.ahyg() + ((bool)value).ToString().ToLower() + ResourceKeys.aiyq());
                    }
                    else if (value is ZmHash)
                    {
                        lw.WriteLine();
                        // For a ZmHash value, only the key and the fixed awkj() suffix are
                        // written; the hash contents are not emitted.
                        lw.WriteString(_widgetName + ResourceKeys.aige() + key + ResourceKeys.awkj());
                    }
                    else
                    {
                        lw.WriteLine();
                        // Any other value is written through ToString, so an int 5 becomes "5".
                        lw.WriteString(_widgetName + ResourceKeys.aige() + key + ResourceKeys.ahyg() + (value != null ? value.ToString() : null) + ResourceKeys.aiyq());
                    }
                }
            }
        }

        /// <summary>
        /// Public and mutable; keys listed here are skipped by _setDataHandler. The list holds the
        /// ahqd() key, the same key GroupTextsByKey groups on.
        /// </summary>
        public List<string> ReservedKeys = new List<string>() { ResourceKeys.ajwg(), ResourceKeys.ahqd(), ResourceKeys.ajep(), ResourceKeys.aqbm() };

        private void kv_setDataHandler(LanguageWriter lw, string _widgetName, string key, string valuestr, Nodes.CodeNode t)
        {
            // Finds the field set whose name equals the string value, or null if none matches.
            Nodes.TextFieldSet _PropDes = getPropDesByName(valuestr);
            // isSpecialFunction is true only for key aifd() on a node whose Title is listed in
            // SpecialFunctionNames.
            bool isSpecialFunction = key == ResourceKeys.aifd() && SpecialFunctionNames.Contains(t.Title);
            // With no matching field set and no special case, the plain string assignment is
            // written with the ahrc() prefix and the method returns.
            if (_PropDes == null && !isSpecialFunction)
            {
                lw.WriteLine();
                lw.WriteString(ResourceKeys.ahrc() + _widgetName + ResourceKeys.aige() + key + ResourceKeys.anhg() + valuestr + ResourceKeys.apjl());
                return;
            }
            //{lstn: o.onClick}情况
            if (isSpecialFunction && _PropDes != null)
            {
                // For a special function with a match, the method writes a declaration built from
                // the field set's description and title, then assigns the key to that declared
                // name.
                lw.WriteLine();
                lw.WriteString(ResourceKeys.bdbd() + _PropDes.GetDescription() + ResourceKeys.bdbp() + _PropDes.GetDescription() + ResourceKeys.awkt() + _PropDes.GetTitle() + ResourceKeys.bdbq());
                lw.WriteLine();
                lw.WriteString(_widgetName + ResourceKeys.aige() + key + ResourceKeys.bdbr() + _PropDes.GetDescription() + ResourceKeys.aiyq());
                return;
            }
            // Reached either for a non-special key that has a match, or for a special key that has
            // no match.
            lw.WriteLine();
            if (_PropDes != null)
            {
                // Descriptions equal to one of five fixed keys are wrapped with bdbt() and bdbu();
                // any other description is assigned with bdbr() and aiyq().
                if (_PropDes.GetDescription() == ResourceKeys.ahxj() || _PropDes.GetDescription() == ResourceKeys.ajca() || _PropDes.GetDescription() == ResourceKeys.ahxg() || _PropDes.GetDescription() == ResourceKeys.bdbs() || _PropDes.GetDescription() == ResourceKeys.aklv())
                {
                    lw.WriteString(_widgetName + ResourceKeys.aige() + key + ResourceKeys.bdbt() + _PropDes.GetDescription() + ResourceKeys.bdbu());
                }
                else
                {
                    lw.WriteString(_widgetName + ResourceKeys.aige() + key + ResourceKeys.bdbr() + _PropDes.GetDescription() + ResourceKeys.aiyq());
                }
            }
            else
            {
                // A special key without a match produces the same ahrc()-prefixed string
                // assignment as the early return above.
                lw.WriteString(ResourceKeys.ahrc() + _widgetName + ResourceKeys.aige() + key + ResourceKeys.anhg() + valuestr + ResourceKeys.apjl());
            }
        }

        /// <summary>
        /// Node titles for which the key aifd() gets the declare-then-assign output in
        /// kv_setDataHandler.
        /// </summary>
        public List<string> SpecialFunctionNames = new List<string>() { ResourceKeys.aqgi(),ResourceKeys.aqgc(),ResourceKeys.aqhw(),ResourceKeys.bcyc(),ResourceKeys.aqhx()};
        /*
         * 得到widget描述对象，为json转换为对象
         */
        private Nodes.TextFieldSet getPropDesByName(string _v)
        {
            // Linear search that returns the first field set whose GetName equals the value;
            // duplicate names after the first are never found.
            foreach (Nodes.TextFieldSet _vpdd in _UIJsonObj.FieldSets)
            {
                if (_vpdd.GetName() == _v)
                {
                    return _vpdd;
                }
            }
            return null;
        }

        #region 属性机处理
        /*
         * @method 得到string或者框架对应的属性，string可能是引用值，也可能是变量的引用值
         */
        private object getPropOrValue(string _key, Nodes.CodeNode _uiu, Dictionary<string, PropertyInfo> _Type_Pinfos, Dictionary<string, FieldInfo> _Type_Finfos)
        {
            // Looks only in the property map and reads the value by reflection on the given node.
            // A missing name returns null, which _setDataHandler skips and uiunit treats as an
            // indexed item name.
            if (_Type_Pinfos.ContainsKey(_key))
            {
                return _Type_Pinfos[_key].GetValue(_uiu);
            }
            else
            {
                return null;
            }
        }
        #endregion

        /*
        * @method 实例化一个auiu对象比如 var btn = new uuuicp.ulb();并返回该对象赋值到的变量名称
        * @uiu UIU表示单元可以理解为一个控件UI，比如下拉列表但是不能是for，if语句块
        */
        private string getWidgetNameByWidget(LanguageWriter writer, Nodes.CodeNode _uiu)
        {
            // The node's runtime type name serves both as the declared type and as the base of the
            // variable name.
            string wtype = _uiu.GetType().Name;
            writer.WriteLine();
            // For a node type T, the first call returns T followed by akfx(), the second T2, the
            // third T3, and so on.
            string _widgetName = getNoReferenceWidget(wtype);
            string pkgRoot = ResourceKeys.ahpr();
            // An empty DefaultTitle builds the package path from bdbv() and the Title as is.
            // Otherwise four specific titles are swapped for fixed replacements before bdca() is
            // prefixed.
            if (string.IsNullOrEmpty(_uiu.DefaultTitle))
            {
                pkgRoot = ResourceKeys.bdbv() + _uiu.Title;
            }
            else
            {
                string _ntype = _uiu.Title;
                if (_ntype == ResourceKeys.aqif())
                {
                    _ntype = ResourceKeys.bdbw();
                }
                else if (_ntype == ResourceKeys.aqhp())
                {
                    _ntype = ResourceKeys.bdbx();
                }
                else if (_ntype == ResourceKeys.awrk())
                {
                    _ntype = ResourceKeys.bdby();
                }
                else if (_ntype == ResourceKeys.awrl())
                {
                    _ntype = ResourceKeys.bdbz();
                }
                pkgRoot = ResourceKeys.bdca() + _ntype;
            }
            // Declaration line: type, variable name, package path and type again, ending with
            // aiyq().
            writer.WriteString(wtype + ResourceKeys.aiym() + _widgetName +   ResourceKeys.bdcb() + pkgRoot + ResourceKeys.bdcc() + wtype + ResourceKeys.aiyq());
            return _widgetName;
        }
        /*
         * 得到一个非引用的框架结构对象的变量名称，如果有相同前缀的名称，会动态分配下标赋予新的名称
         */
        private string getNoReferenceWidget(string btn)
        {
            // Counts how many variables each type name has received in this instance. The first
            // gets the akfx() suffix and later ones get the running count, starting at 2.
            if (_noReferCounter.ContainsKey(btn))
            {
                _noReferCounter[btn] = _noReferCounter[btn] + 1;
                return btn + _noReferCounter[btn].ToString();
            }
            else
            {
                _noReferCounter.Add(btn, 1);
                return btn + ResourceKeys.akfx();
            }
        }

        /// <summary>
        /// Per-instance and never cleared, so names stay unique within one render and across
        /// renders on the same instance.
        /// </summary>
        private Dictionary<string, int> _noReferCounter = new Dictionary<string, int>();
        #endregion

        #region 给zmeditor调用的代码生成程序
        public static bool ConvertScript(string scriptName, string content, System.Text.StringBuilder sb)
        {
            // The package and function names are fixed keys, shared by the compile step and
            // WriteMethodBlock.
            string _pkgName = ResourceKeys.axhz();
            string fns = ResourceKeys.bdcd();
            // A script name that begins with ajvb() is generated as ZmScript; every other name is
            // generated as JavaScript.
            DallaRen.LanguageType curEntry = scriptName.IndexOf(ResourceKeys.ajvb()) == 0 ? DallaRen.LanguageType.ZmScript : DallaRen.LanguageType.JavaScript;
            // Only the two names azlw() and awlh() go down the UI-model path; all other scripts
            // are parsed by ScriptBuilder.
            if (scriptName == ResourceKeys.azlw() || scriptName == ResourceKeys.awlh())
            {
                // When the split gives more than three parts and part 2 equals aqnj(), part 3 is
                // the JSON model, which is rendered in file form.
                string[] _scripts = content.Split(QuanoTec.Sys.Global.AppEnvironment.SplitMethodScript, StringSplitOptions.None);
                if (_scripts.Length > 3 && _scripts[2] == ResourceKeys.aqnj())
                {
                    Nodes.ItemCatalog _json = ScriptCodeGen.ParseModel(_scripts[3]);
                    CodeBuilder _uIDefineCodeGenMode = new CodeBuilder();
                    string _uiCode = _uIDefineCodeGenMode.RenderScript(_json, null, curEntry, QuanoTec.Sys.Global.AppEnvironment.CurGlobal, true);
                    sb.Append(_uiCode);

                } else if (_scripts.Length == 1 && content.StartsWith(ResourceKeys.aiyn()) && content.EndsWith(ResourceKeys.ahoy()))
                {
                    // Content that did not split and starts and ends with the two marker keys is
                    // treated as bare JSON and parsed whole.
                    Nodes.ItemCatalog _json = ScriptCodeGen.ParseModel(content);
                    CodeBuilder _uIDefineCodeGenMode = new CodeBuilder();
                    string _uiCode = _uIDefineCodeGenMode.RenderScript(_json, null, curEntry, QuanoTec.Sys.Global.AppEnvironment.CurGlobal, true);
                    sb.Append(_uiCode);
                }
                else if (scriptName == ResourceKeys.awlh())
                {
                    // Anything else for awlh() is copied through unchanged.
                    sb.Append(content);
                }
                else
                {
                    // For azlw() the content is compiled in mode 2, and the body of the first
                    // compiled method is parsed as the JSON model.
                    Nodes.ClassDef _methods = Nodes.FlowCompiler.CompileScript(_pkgName, fns, content, 2);//段落解析
                    CodeBuilder _uIDefineCodeGenMode = new CodeBuilder();
                    Nodes.ItemCatalog _json = ScriptCodeGen.ParseModel(_methods.Methods[0].Body);
                    string _uiCode = _uIDefineCodeGenMode.RenderScript(_json, null, curEntry, QuanoTec.Sys.Global.AppEnvironment.CurGlobal, true);
                    sb.Append(_uiCode);
                }
            }
            else
            {
                ScriptBuilder zm = new ScriptBuilder();
                // Reset runs before ParseScript so the builder starts from a clean state before
                // Status and ClassDef are read.
                zm.Reset();
                zm.ParseScript(content);
                // A Status equal to ajvb() means the content is compiled in mode 1. Any other
                // status uses the parsed zm.ClassDef directly.
                if (zm.Status == ResourceKeys.ajvb())
                {
                    Nodes.ClassDef _methods = Nodes.FlowCompiler.CompileScript(_pkgName, fns, content, 1);//段落解析
                    WriteMethodBlock(_pkgName, scriptName, _methods, fns, sb);
                }
                else
                {
                    WriteMethodBlock(_pkgName, scriptName, zm.ClassDef, fns, sb);
                }
            }
            // Always returns true; parse or compile failures surface as exceptions instead.
            return true;
        }

        internal static void WriteMethodBlock(string _pkgName, string scriptName, Nodes.ClassDef _methods, string fns, System.Text.StringBuilder scriptStr)
        {
            // methodsInfo collects one line per rendered method name, and methodsScriptCode
            // collects the rendered bodies; both are joined in the final block.
            System.Text.StringBuilder methodsInfo = new System.Text.StringBuilder();
            System.Text.StringBuilder methodsScriptCode = new System.Text.StringBuilder();
            DallaRen.LanguageType curEntry = scriptName.IndexOf(ResourceKeys.ajvb()) == 0 ? DallaRen.LanguageType.ZmScript : DallaRen.LanguageType.JavaScript;
            bool isJs = curEntry == DallaRen.LanguageType.JavaScript;
            // Methods with an empty body are skipped. A JavaScript method whose body lacks the
            // aqnj() section matches neither branch and is skipped too.
            foreach (var _m in _methods.Methods)
            {
                if (!string.IsNullOrEmpty(_m.Body))
                {
                    var _crs = _m.Body.Split(QuanoTec.Sys.Global.AppEnvironment.SplitMethodScript, StringSplitOptions.None);
                    // Same section test as in ConvertScript. The method definition is passed to
                    // RenderScript, so the output is in function form with a signature.
                    if (_crs.Length > 3 && _crs[2] == ResourceKeys.aqnj())
                    {
                        var _json = ScriptCodeGen.ParseModel(_crs[3]);
                        CodeBuilder _uIDefineCodeGenMode = new CodeBuilder();
                        var _uiCode = _uIDefineCodeGenMode.RenderScript(_json, _m, curEntry, QuanoTec.Sys.Global.AppEnvironment.CurGlobal, false);
                        methodsScriptCode.AppendLine(_uiCode);
                        methodsInfo.AppendLine(getFnDesc(_m.Name) + ResourceKeys.bdce());
                    } else if (curEntry == DallaRen.LanguageType.ZmScript)
                    {//只有脚本窗口才是这种形式
                        // For ZmScript without the section, the first segment is compiled in mode
                        // 2, and part 3 of the first compiled method's body is parsed as the
                        // model.
                        var _createUI_fn = Nodes.FlowCompiler.CompileScript(_pkgName, fns, _crs[0], 2);
                        CodeBuilder _uIDefineCodeGenMode = new CodeBuilder();
                        var _json = ScriptCodeGen.ParseModel(_createUI_fn.Methods[0].Body.Split(QuanoTec.Sys.Global.AppEnvironment.SplitMethodScript, StringSplitOptions.None)[3]);
                        var _uiCode = _uIDefineCodeGenMode.RenderScript(_json, _m, curEntry, QuanoTec.Sys.Global.AppEnvironment.CurGlobal, false);
                        methodsScriptCode.AppendLine(_uiCode);
                        methodsInfo.AppendLine(getFnDesc(_m.Name) + ResourceKeys.bdce());
                    }
                }
            }
            // For the bdcf() script only property lines are written, and the rendered methods are
            // discarded. An empty BodyKind writes the property's Body instead.
            if (scriptName == ResourceKeys.bdcf())
            {
                System.Text.StringBuilder sb100 = new System.Text.StringBuilder();
                foreach (var _m in _methods.Properties)
                {
                    if (string.IsNullOrEmpty(_m.BodyKind))
                    {
                        sb100.AppendLine(ResourceKeys.bdcg() + _m.Name + ResourceKeys.bdch() + _m.Condition + ResourceKeys.azcv() + _m.Body + ResourceKeys.awkn());
                    }
                    else
                    {
                        sb100.AppendLine(ResourceKeys.bdci() + _m.Name + ResourceKeys.bdch() + _m.Condition + ResourceKeys.azcv() + _m.BodyKind + ResourceKeys.awkn());
                    }
                }
                scriptStr.Append(sb100);
                return;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Non-JavaScript output is wrapped in a package block built from _pkgName, which is
            // closed by bdcq() after the method code.
            if (!isJs)
            {
                sb.AppendLine(ResourceKeys.bdcj() + _pkgName + ResourceKeys.bdck());
            }
            string _evalMethod = isJs ? ResourceKeys.bdcl() : ResourceKeys.ahpr();
            // The header embeds the collected method names; only JavaScript gets the bdcl() eval
            // method.
            sb.AppendLine(ResourceKeys.bdcm() + methodsInfo.ToString() + ResourceKeys.bdcn() + _evalMethod + ResourceKeys.bdco());
            sb.AppendLine(ResourceKeys.bdcp());
            sb.Append(methodsScriptCode);
            if (!isJs)
            {
                sb.AppendLine(ResourceKeys.bdcq());
            }
            scriptStr.Append(sb);
        }
        #endregion
    }
}
