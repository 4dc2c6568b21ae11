/*
 * Base for control attribute blocks. It turns each attribute of an HtmlAgilityPack node into a
 * BindingEntry in a BindingDictionary, routing block and template attributes to list bindings and
 * other attributes to plain bindings. The bindings can be saved as indented JSON under the
 * Design_Attr_Info property and loaded back from a JObject, a string or a UTF-8 file. Each load
 * replaces the dictionary rather than merging into it. It also holds the parent link, ratio and
 * scale factors, and helpers that match attribute names against allowed lists, optionally with
 * prefixes.
 */
using Core;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Design
{

    /// <summary>
    /// 属性块的基类
    /// </summary>
    [Serializable]
    public class BaseAttr
    {
        /// <summary>
        /// 控件的属性名称（样式名称属性代号）
        /// </summary>
        private string _nameId;

        /// <summary>
        /// 控件类型主键
        /// </summary>
        private string _nameType;

        /// <summary>
        /// 控件的父控件实体
        /// </summary>
        private BaseAttr _parent;

        /// <summary>
        /// Left at 0 until SetRatioFactor is called. Children read it through GetEffectiveRatio, so
        /// an unset parent yields 0, not the 0.9 default.
        /// </summary>
        private double _ratioFactor;

        /// <summary>
        /// Left at 0 until set. Children read it through GetEffectiveScale, so an unset parent
        /// yields 0, not 1.
        /// </summary>
        private double _scaleFactor;

        internal string GetValueText()
        {
            return this._nameId;
        }

        internal void SetValueText(string value)
        {
            this._nameId = value;
        }

        internal void AppendValueText(string nameId)
        {
            // An empty nameId is ignored. The first non-empty value is stored as is, and later
            // ones are joined with Attr_NameId_Spliter, e.g. "a" then "b" gives "a" + splitter +
            // "b".
            if (string.IsNullOrEmpty(nameId))
            {
                return;
            }
            if (string.IsNullOrEmpty(this.GetValueText()))
            {
               this.SetValueText(nameId);
                return;
            }
            this.SetValueText(this.GetValueText() + ResourceKeys.Attr_NameId_Spliter() + nameId);
        }


        internal string GetKeyName()
        {
            return this._nameType;
        }

        internal void SetKeyName(string value)
        {
            this._nameType = value;
        }


        internal bool isEnabled = true;

        /// <summary>
        /// 数据绑定集合对象
        /// </summary>
        internal BindingDictionary bindings = new BindingDictionary();


        internal List<String> pendingNames = new List<string>();
        internal List<String> removedNames = new List<string>();


        /// <summary>
        /// 将实例数据序列化为JSON对象格式
        /// </summary>
        /// <param name="jObjContainer">输入的父JObject</param>
        internal virtual void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jObjContainer, PreCompileWrapper converter)
        {
            // The bindings are nested in their own object under Design_Attr_Info. Add throws if
            // the container already has that property.
            Newtonsoft.Json.Linq.JObject jObj = new Newtonsoft.Json.Linq.JObject();

            bindings.SaveEntriesJson(jObj, converter);

            jObjContainer.Add(ResourceKeys.Design_Attr_Info(), jObj);
        }


        /// <summary>
        /// 从JObject读取属性
        /// </summary>
        /// <param name="jObj"></param>
        internal virtual void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jObj, PreCompileWrapper converter)
        {
            // A new dictionary is assigned before reading. Any dictionary shared through
            // CopyBindingsFrom therefore stays untouched, and a missing or non-object info
            // property leaves this instance with no bindings.
            this.bindings = new BindingDictionary();

            Newtonsoft.Json.Linq.JToken jToken = jObj.GetValue(ResourceKeys.Design_Attr_Info());
            if (jToken != null && jToken.Type == Newtonsoft.Json.Linq.JTokenType.Object)
            {
                Newtonsoft.Json.Linq.JObject the_attrJObj = jToken as Newtonsoft.Json.Linq.JObject;
                if (the_attrJObj != null)
                {
                    bindings.LoadEntriesJson(the_attrJObj, converter);
                }
            }
        }


        /// <summary>
        /// 从JObject读取属性
        /// </summary>
        /// <param name="the_JObject"></param>
        internal virtual void LoadNestedBindings(PreCompileWrapper converter, Newtonsoft.Json.Linq.JObject the_JObject, string propertyName)
        {
            // The expected shape is propertyName → object → Design_Attr_Info → entries. That inner
            // object is passed to LoadBindingsJson as the container.
            Newtonsoft.Json.Linq.JToken jToken = the_JObject.GetValue(propertyName);
            if (jToken != null && jToken.Type == Newtonsoft.Json.Linq.JTokenType.Object)
            {
                Newtonsoft.Json.Linq.JObject jObj = jToken as Newtonsoft.Json.Linq.JObject;
                if (jObj != null)
                {
                    LoadBindingsJson(jObj, converter);
                }
            }
        }


        /// <summary>
        /// 共用另一实例的数据绑定集合
        /// </summary>
        /// <param name="the_attr"></param>
        internal virtual void CopyBindingsFrom(BaseAttr the_attr)
        {
            // Assigns the same dictionary instance, so additions through either object are visible
            // to both. This lasts until one of them calls LoadBindingsJson.
            this.bindings = the_attr.bindings;
        }


        /// <summary>
        /// 使用编辑器赋值拷贝实例
        /// </summary>
        /// <param name="the_new_attr"></param>
        internal virtual void MergeFrom(BaseAttr the_new_attr)
        {
            // Round-trips the other instance's bindings through JSON with a fresh wrapper. This
            // gives this instance its own copies of the entries and discards its previous
            // bindings.
            Newtonsoft.Json.Linq.JObject the_JObject = new Newtonsoft.Json.Linq.JObject();
            PreCompileWrapper converter = new PreCompileWrapper();

            the_new_attr.SaveBindingsJson(the_JObject, converter);

            this.LoadBindingsJson(the_JObject, converter);

        }

        

        /// <summary>
        /// 从文件中读取JSON格式的属性块
        /// </summary>
        /// <param name="filePath"></param>
        internal virtual void LoadFromFile(string filePath)
        {
            // Reads the whole file as UTF-8. File errors propagate from File.ReadAllText.
            string jsonString = System.IO.File.ReadAllText(filePath, System.Text.Encoding.UTF8);

            this.LoadFromJsonText(jsonString);

        }


        /// <summary>
        /// 从字符串中读取JSON格式的属性块
        /// </summary>
        /// <param name="jsonString"></param>
        internal virtual void LoadFromJsonText(string jsonString)
        {
          
            PreCompileWrapper converter = new PreCompileWrapper();

            this.ParseJsonInto(jsonString, converter);

        }



        /// <summary>
        /// 从JSON读取属性配置
        /// </summary>
        /// <param name="jsonString"></param>
        internal virtual void ParseJsonInto(string jsonString, PreCompileWrapper converter)
        {
            // Any text whose root is not a JSON object ends up null after the cast and raises the
            // NotJson exception. Malformed JSON throws from the deserializer instead.
            Newtonsoft.Json.Linq.JObject the_JObject = JsonConvert.DeserializeObject(jsonString) as Newtonsoft.Json.Linq.JObject;
            if (the_JObject == null)
            {
                throw new Exception(ResourceKeys.Designer_Exception_NotJson());
            }

            LoadBindingsJson(the_JObject, converter);
        }



        /// <summary>
        /// 将Atttributes数据输出保存到JSON文件中,供设计时使用
        /// </summary>
        /// <param name="filePath"></param>
        internal virtual void SaveToFile(string filePath)
        {

            //先将文件删除
            string jsonString = ToJsonText();
            // Deleting first and then appending means the file holds only the new text. The JSON
            // is built before any deletion, so a serialisation failure leaves the old file in
            // place.
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            System.IO.File.AppendAllText(filePath, jsonString, System.Text.Encoding.UTF8);
        }


        internal virtual string ToJsonText()
        {
            // Only the bindings are written, under Design_Attr_Info, which matches what
            // ParseJsonInto reads back.
            Newtonsoft.Json.Linq.JObject the_JObject = new Newtonsoft.Json.Linq.JObject();

            PreCompileWrapper converter = new PreCompileWrapper();
            SaveBindingsJson(the_JObject, converter);

            return JsonConvert.SerializeObject(the_JObject, Newtonsoft.Json.Formatting.Indented);
        }




        public static string GetSizePxOrQpx(int w)
        {
            // A negative width marks the QPX unit: -12 gives "12" plus the QPX suffix, while 12
            // gives "12" plus the PX suffix.
            if (w < 0)
            {
                return ((-1) * w).ToString() + ResourceKeys.Common_QPX_Suffix();
            }
            return w.ToString() + ResourceKeys.Common_PX_Suffix();
        }
        /// <summary>
        /// 当前要执行的方法块
        /// </summary>
        internal string outputText = string.Empty;


        /// <summary>
        /// 添加文本绑定
        /// </summary>
        /// <param name="expression"></param>
        internal virtual void AddEventBinding(string expression)
        {
            // Each of the fixed-key Add*Binding methods uses Dictionary.Add, which throws
            // ArgumentException if the key is already bound. Each may succeed only once per
            // instance unless the entry is removed first. This one uses the Text key with OneWay
            // mode and Event kind.
            BindingEntry itemExp = new BindingEntry()
            {
                Mode = DatasBindingMode.OneWay
            };
            itemExp.SetBindingName(ResourceKeys.Design_Attr_Name_Text());
            itemExp.SetPath(expression);
            itemExp.Kind = DatasBindingType.Event;
            BindingEntry itemName = itemExp;
            this.bindings.Add(itemName.GetBindingName(), itemName);
        }


        /// <summary>
        /// 添加方法块绑定
        /// </summary>
        /// <param name="expression"></param>
        internal virtual void AddChangeBinding(string expression)
        {
            // Same as AddEventBinding but under the TempleBlock_Methods key, so both can coexist
            // on one instance.
            BindingEntry itemExp = new BindingEntry()
            {
                Mode = DatasBindingMode.OneWay
            };
            itemExp.SetBindingName(ResourceKeys.Design_Attr_Name_TempleBlock_Methods());
            itemExp.SetPath(expression);
            itemExp.Kind = DatasBindingType.Event;
            BindingEntry itemName = itemExp;
            this.bindings.Add(itemName.GetBindingName(), itemName);
        }


        internal void UpdateBindingTargets(string nameId)
        {
            // Only the Text and TempleBlock_Methods entries get the new path. Changing a value of
            // an existing key during enumeration does not alter the key set, so the loop can
            // continue.
            foreach (string key in bindings.Keys)
            {
                if (key == ResourceKeys.Design_Attr_Name_Text() || key == ResourceKeys.Design_Attr_Name_TempleBlock_Methods())
                {
                    bindings[key].SetPath(nameId);
                }
            }
        }


        /// <summary>
        /// 添加双向绑定属性，表达式未带前后缀时自动补上
        /// </summary>
        /// <param name="attrKey"></param>
        /// <param name="expression"></param>
        internal virtual void AddTwoWayBinding(string attrKey, string expression)
        {
            string attrKeyReal = attrKey;
            // Keeps only the text after the first ':' and before any second one: "a:b" gives "b",
            // and "a:b:c" also gives "b".
            if (attrKeyReal.Contains(':'))
            {
                attrKeyReal = attrKeyReal.Split(':')[1];
            }
            string expressionReal = expression;
            // The expression is wrapped unless it has both the prefix and the suffix. One that has
            // only one of them gets both added, e.g. prefix+"x" becomes prefix+prefix+"x"+suffix.
            if (!expression.StartsWith(ResourceKeys.Designer_Pfix()) || !expression.EndsWith(ResourceKeys.Designer_Sfix()))
            {
                expressionReal = ResourceKeys.Designer_Pfix() + expression + ResourceKeys.Designer_Sfix();
            }

            BindingEntry item = new BindingEntry()
            {
                Mode = DatasBindingMode.TwoWay
            };
            item.SetBindingName(attrKeyReal);
            item.SetPath(expressionReal);
            item.Kind = DatasBindingType.Event;
            this.bindings.Add(item.GetBindingName(), item);
        }


        /// <summary>
        /// 添加双向绑定属性（表达式原样保存）
        /// </summary>
        /// <param name="attrKey"></param>
        /// <param name="expression"></param>
        internal virtual void AddTwoWayBindingRaw(string attrKey, string expression)
        {
            // Same as AddTwoWayBinding except the key and expression are stored unchanged,
            // including any ':' in the key.
            BindingEntry item = new BindingEntry()
            {
                Mode = DatasBindingMode.TwoWay
            };
            item.SetBindingName(attrKey);
            item.SetPath(expression);
            item.Kind = DatasBindingType.Event;
            this.bindings.Add(item.GetBindingName(), item);
        }


        /// <summary>
        /// 添加属性-反向
        /// </summary>
        /// <param name="expression"></param>
        internal virtual void AddNegateBinding(string expression)
        {
            BindingEntry item = new BindingEntry()
            {
                Mode = DatasBindingMode.OneWay
            };
            item.SetBindingName(ResourceKeys.Design_Attr_Name_AttrNeg());
            item.SetPath(expression);
            item.Kind = DatasBindingType.Event;
            this.bindings.Add(item.GetBindingName(), item);
        }


        /// <summary>
        /// 添加数据源绑定
        /// </summary>
        /// <param name="expression"></param>
        internal virtual void AddSourceBinding(string expression)
        {
            // AddSourceBinding and AddTemplateSourceBinding write identical entries under the same
            // Source key. Calling both on one instance throws on the second call.
            BindingEntry item = new BindingEntry()
            {
                Mode = DatasBindingMode.OneWay
            };
            item.SetBindingName(ResourceKeys.Design_Attr_Name_Source());
            item.SetPath(expression);
            item.Kind = DatasBindingType.Event;
            this.bindings.Add(item.GetBindingName(), item);
        }


        /// <summary>
        /// 添加显示状态绑定
        /// </summary>
        /// <param name="expression"></param>
        internal virtual void AddVisibleBinding(string expression)
        {
            BindingEntry item = new BindingEntry()
            {
                Mode = DatasBindingMode.OneWay
            };
            item.SetBindingName(ResourceKeys.Design_Attr_Name_Visible());
            item.SetPath(expression);
            item.Kind = DatasBindingType.Event;
            this.bindings.Add(item.GetBindingName(), item);
        }

        /// <summary>
        /// 添加数据源绑定（模板用）
        /// </summary>
        /// <param name="expression"></param>
        internal virtual void AddTemplateSourceBinding(string expression)
        {
            BindingEntry item = new BindingEntry()
            {
                Mode = DatasBindingMode.OneWay
            };
            item.SetBindingName(ResourceKeys.Design_Attr_Name_Source());
            item.SetPath(expression);
            item.Kind = DatasBindingType.Event;
            this.bindings.Add(item.GetBindingName(), item);
        }

     

        /// <summary>
        /// 添加属性绑定到右边数据源
        /// </summary>
        /// <param name="key"></param>
        /// <param name="expression"></param>
        internal virtual BindingEntry AddBinding(string key, string expression, HtmlAgilityPack.AttributeValueQuote quoteType = AttributeValueQuote.DoubleQuote)
        {
            // Mode and Kind are both None, unlike the Add*Binding helpers above. This is the one
            // adder that overwrites an existing key instead of throwing.
            BindingEntry item = new BindingEntry();
            item.Quote = quoteType;
            item.Mode = DatasBindingMode.None;
            item.SetBindingName(key);
            item.SetPath(expression);
            item.Kind = DatasBindingType.None;
            if (this.bindings.ContainsKey(key))
            {
                this.bindings[item.GetBindingName()] = item; //直接覆盖
            }
            else
            {
                this.bindings.Add(item.GetBindingName(), item);
            }

            return item;
        }


        /// <summary>
        /// 添加属性绑定到右边数据源
        /// </summary>
        /// <param name="attrDicts"></param>
        /// <param name="quoteType"></param>
        internal virtual void AddBindings(Dictionary<string,string> attrDicts, HtmlAgilityPack.AttributeValueQuote quoteType= AttributeValueQuote.DoubleQuote)
        {
            // A null or empty map adds nothing. Every pair goes through AddBinding, so repeated
            // keys replace earlier entries.
            if (attrDicts != null && attrDicts.Count > 0)
            {
                foreach (string key in attrDicts.Keys)
                {
                    AddBinding(key, attrDicts[key], quoteType);
                }
            }
        }


        /// <summary>
        /// 添加属性绑定到右边数据源
        /// </summary>
        /// <param name="key"></param>
        /// <param name="expression"></param>
        internal virtual void AppendBinding(string key, string expression, HtmlAgilityPack.AttributeValueQuote quoteType = AttributeValueQuote.DoubleQuote)
        {
            // Unlike AddBinding, this sets Kind to Event and uses Add, so an existing key throws.
            BindingEntry item = new BindingEntry();
            item.Quote = quoteType;
            item.Mode = DatasBindingMode.None;
            item.SetBindingName(key);
            item.SetPath(expression);
            item.Kind = DatasBindingType.Event;
            this.bindings.Add(item.GetBindingName(), item);
        }


        /// <summary>
        /// 添加数据结构
        /// </summary>
        /// <param name="itemKey"></param>
        /// <param name="expression"></param>
        /// <param name="dataTableParamName">数据集合的参数名称</param>
        /// <param name="resultPropertyName">数据DataRow映射到前台的方法块以及属性名称</param>
        /// <param name="keyColumnName">作为集合键的字段</param>
        internal virtual BindingEntry AddListBinding(string itemKey, string expression, string dataTableParamName, string resultPropertyName, string keyColumnName)
        {
            // With marker P, a table param "rows" and a result "rows" + P + "name" store "name".
            // The Trim on dataTableParamName means surrounding spaces don't block the match.
            string datasPrefix = dataTableParamName.Trim() + ResourceKeys.Designer_Point();

            if (!string.IsNullOrEmpty(resultPropertyName)
                && resultPropertyName.Trim().StartsWith(datasPrefix))
            {
                resultPropertyName = resultPropertyName.Substring(datasPrefix.Length);
            }

            BindingEntry itemResult = new BindingEntry()
            {
                Mode = DatasBindingMode.OneWay
            };
            itemResult.SetBindingName(itemKey);
            itemResult.SetPath(expression);
            // The list details go into general-purpose fields: ItemName holds the table parameter,
            // FormatString the key column and FilterValue the result property.
            itemResult.Kind = DatasBindingType.List;
            itemResult.SetItemName(dataTableParamName);
            itemResult.SetFormatString(keyColumnName);
            itemResult.SetFilterValue(resultPropertyName);
            this.bindings.Add(itemResult.GetBindingName(), itemResult);

            return itemResult;
        }


        /// <summary>
        /// 添加属性配置
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="paramName"></param>
        /// <param name="propertyName"></param>
        internal virtual void AddPropertyBinding(string expression, string paramName, string propertyName)
        {
            BindingEntry item = new BindingEntry()
            {
                Mode = DatasBindingMode.OneWay
            };
            // Uses the CssClass key with the Propery kind. ItemName and FilterValue carry the
            // parameter and property names, so it clashes with any other CssClass entry added
            // through Add.
            item.SetBindingName(ResourceKeys.Design_Attr_Name_CssClass());
            item.SetPath(expression);
            item.Kind = DatasBindingType.Propery;
            item.SetItemName(paramName);
            item.SetFilterValue(propertyName);
            this.bindings.Add(item.GetBindingName(), item);
        }


        /// <summary>
        /// 添加方法块配置
        /// </summary>
        /// <param name="expression"></param>
        internal void AddDisplayBinding(string expression)
        {
            BindingEntry item = new BindingEntry()
            {
                Mode = DatasBindingMode.None
            };
            item.SetBindingName(ResourceKeys.Design_Attr_Name_ItemConfigTemplate());
            item.SetPath(expression);
            item.Kind = DatasBindingType.None;
            this.bindings.Add(item.GetBindingName(), item);
        }


        /// <summary>
        /// 添加TemplateOption模板
        /// </summary>
        internal void AddDefaultBinding()
        {
            // No path is set, so GetPath returns null and SaveToJson writes whatever JsonHelper2
            // does for a null string.
            BindingEntry item = new BindingEntry()
            {
                Mode = DatasBindingMode.None
            };
            item.SetBindingName(ResourceKeys.Design_Attr_Name_TempleBlock_Option());
            item.Kind = DatasBindingType.None;
            this.bindings.Add(item.GetBindingName(), item);
        }




        internal virtual BindingEntry FindBinding(string attrKey)
        {
            // Compares each entry's own binding name with ordinal equality, not the dictionary
            // key. It returns the first match in enumeration order, or null.
            foreach (string key in this.bindings.Keys)
            {
                BindingEntry item = this.bindings[key];

                if (item.GetBindingName() == attrKey)
                {
                    return item;
                }

            }
            return null;
        }



        /// <summary>
        /// 提取属性配置项Kye(忽略大小写)
        /// </summary>
        /// <param name="attrKey"></param>
        /// <returns></returns>
        internal virtual BindingEntry FindBindingIgnoreCase(string attrKey)
        {
            if (string.IsNullOrEmpty(attrKey))
            {
                return null;
            }

            // ToLower follows the current culture. A null or empty key returns null, and entries
            // with empty names are skipped.
            string ignoreCaseKey = attrKey.ToLower();

            foreach (string key in this.bindings.Keys)
            {
                BindingEntry item = this.bindings[key];

                if (!string.IsNullOrEmpty(item.GetBindingName())
                    && item.GetBindingName().ToLower() == ignoreCaseKey)
                {
                    return item;
                }

            }
            return null;
        }


        internal virtual bool HasBinding(string attrKey)
        {
            // Case-insensitive, so "Value" and "value" both count as present.
            return FindBindingIgnoreCase(attrKey) != null;
        }



        /// <summary>
        /// 解析出HAP中的属性分配到业务中
        /// </summary>
        /// <param name="the_node"></param>
        /// <param name="context"></param>
        internal virtual void ApplyNodeAttributes(HtmlNode the_node, HtmlNodeProcessor context)
        {
            // Reading comes first so that ProcessNodeAttributes, which is empty here and meant for
            // overrides, sees the bindings already built from the node.
            ReadNodeAttributes(the_node, context);

            ProcessNodeAttributes(the_node, context);

        }


        internal virtual void ProcessNodeAttributes(HtmlNode the_node, HtmlNodeProcessor context)
        {

        }


        /// <summary>
        /// 注册绑定
        /// </summary>
        /// <param name="the_node"></param>
        internal virtual void ReadNodeAttributes(HtmlNode the_node, HtmlNodeProcessor context)
        {
            foreach (HtmlAttribute the_attr in the_node.Attributes)
            {
                // OriginalName keeps the attribute's source casing as the binding key.
                // ApplyAttribute lowercases it only for its comparisons.
                ApplyAttribute(the_attr.OriginalName, the_attr.Value, the_attr.QuoteType, the_node, context);
            }

        }

        /// <summary>
        /// 注册绑定
        /// </summary>
        /// <param name="the_node"></param>
        internal virtual void ApplyAttribute(string attrKey, string val, AttributeValueQuote quoteType, HtmlNode the_node, HtmlNodeProcessor context)
        {
            // The lowercased name picks the route. The class attribute is appended to the value
            // text, the block and template attributes become list bindings, and the parameter
            // attributes are skipped because the list handlers read them from the node. Anything
            // else becomes an overwriting plain binding.
            string the_attr_lower = attrKey.ToLower();
            if (the_attr_lower == ResourceKeys.Design_Attr_Name_CssClass())
            {
                // Unlike AppendValueText, an empty val is still joined with the splitter when text
                // already exists.
                SetValueText(string.IsNullOrEmpty(GetValueText()) ? val : GetValueText() + ResourceKeys.Attr_NameId_Spliter() + val);
            }
            else if (the_attr_lower == ResourceKeys.DataBindingKeyConst_Block())
            {
                ApplyInAttribute(attrKey, val, the_node, context);
            }
            else if (the_attr_lower == ResourceKeys.DataBindingKeyConst_Template())
            {
                ApplyForEachAttribute(attrKey, val, the_node, context);
            }
            else if (the_attr_lower == ResourceKeys.Design_Attr_Param_itemconfig_options()
                || the_attr_lower == ResourceKeys.Design_Attr_Param_Method()
                || the_attr_lower == ResourceKeys.Design_Attr_Param_Expression()
                || the_attr_lower == ResourceKeys.Design_Attr_Param_itemconfig_paramname()
                || the_attr_lower == ResourceKeys.Design_Attr_Param_itemconfig_attrname())
            {
                //这些参数属性由列表绑定的处理方法读取
            }
            else
            {
                AddBinding(attrKey, val, quoteType);   //处于设计中的绑定，在生成时会决定是否提取到代码中
            }
        }


        internal virtual void ApplyForEachAttribute(string attrKey, string val, HtmlNode the_node, HtmlNodeProcessor context)
        {
            string options = ResourceKeys.Common_EmptyStr();
            string paramname = ResourceKeys.Common_EmptyStr();
            string attrname = ResourceKeys.Common_EmptyStr();
            foreach (HtmlAttribute the_attr in the_node.Attributes)
            {
                // HtmlAgilityPack's Name is already lowercase. If an attribute appears twice, the
                // last value seen wins for each of the three parameters.
                string attr = the_attr.Name.ToLower();
                if (attr == ResourceKeys.Design_Attr_Param_itemconfig_options())
                {
                    options = the_attr.Value.Trim();
                }
                else if (attr == ResourceKeys.Design_Attr_Param_itemconfig_paramname())
                {
                    paramname = the_attr.Value.Trim();
                }
                else if (attr == ResourceKeys.Design_Attr_Param_itemconfig_attrname())
                {
                    attrname = the_attr.Value.Trim();
                }
            }
            string expression = val;
            // For "{{ items }}": Trim, then trimming '}' leaves "{{ items ", trimming '{' leaves "
            // items ", and the final Trim gives "items". Values without '}' are kept untrimmed.
            if (val.Contains('}'))
            {
                expression = val.Trim().Trim('}').Trim('{').Trim();
            }
            // Here paramname is the table parameter, options the result property and attrname the
            // key column. An empty paramname makes AddListBinding's prefix just the Designer_Point
            // marker.
            AddListBinding(ResourceKeys.DataBindingKeyConst_Block(), expression, paramname, options, attrname);
        }

        internal virtual void ApplyInAttribute(string attrKey, string val, HtmlNode the_node, HtmlNodeProcessor context)
        {
            string paramName = ResourceKeys.Common_EmptyStr();
            foreach (HtmlAttribute the_attr in the_node.Attributes)
            {
                string attr = the_attr.Name.ToLower();
                // Only the first Method or Expression attribute is taken, because of the break.
                if (attr == ResourceKeys.Design_Attr_Param_Method()
                    || attr == ResourceKeys.Design_Attr_Param_Expression())
                {
                    paramName = the_attr.Value.Trim();
                    break;
                }
            }

            string options, attrname;
            options = ResourceKeys.Common_EmptyStr();
            attrname = ResourceKeys.Common_EmptyStr();

            string expression = val;
            if (val.Contains(ResourceKeys.Design_Attr_Param_itemconfig_or_dict_options_sign()))
            {
                // With sign S, "(row, id) S list" splits into "(row, id)" and "list". Empty pieces
                // are dropped, so fewer than two parts returns with no binding added. Parts after
                // the second are ignored.
                string[] expresses = val.Split(new string[] { ResourceKeys.Design_Attr_Param_itemconfig_or_dict_options_sign() }, StringSplitOptions.RemoveEmptyEntries);
                if (expresses.Length < 2)
                {
                    return;
                }
                expression = expresses[1].Trim();
                string optionSection = expresses[0].Trim().Trim(new char[] { '(', ')', ' ' });

                // "row, id" gives options "row" and attrname "id". Further comma parts are
                // ignored, and a single name fills options only.
                if (optionSection.Contains(','))
                {
                    string[] sugars = optionSection.Split(',');
                    options = sugars[0].Trim();
                    attrname = sugars[1].Trim();
                }
                else
                {
                    options = optionSection.Trim();
                }
            }
            else
            {
                expression = val.Trim();
            }

            // The argument order differs from ApplyForEachAttribute: options is the table
            // parameter and paramName the result property. Both handlers use the Block key through
            // Add, so a second list binding on one instance throws.
            AddListBinding(ResourceKeys.DataBindingKeyConst_Block(), expression, options, paramName, attrname);

        }


        /// <summary>
        /// 控件的父控件实体
        /// </summary>
        internal virtual BaseAttr GetParentAttribute()
        {
            return this._parent;
        }

        internal virtual void SetParentAttribute(BaseAttr value)
        {
            this._parent = value;
        }

        internal virtual double GetRatioFactor()
        {
            return this._ratioFactor;
        }

        internal virtual void SetRatioFactor(double value)
        {
            this._ratioFactor = value;
        }

        internal virtual double GetScaleFactor()
        {
            return this._scaleFactor;
        }

        internal virtual void SetScaleFactor(double value)
        {
            this._scaleFactor = value;
        }

        /// <summary>
        /// 获取父控件的比例系数，无父控件时取默认值
        /// </summary>
        internal virtual double GetEffectiveRatio()
        {
            // Returns the parent's factor, not this instance's own. The 0.9 default applies only
            // when there is no parent.
            if (GetParentAttribute() != null)
            {
                return GetParentAttribute().GetRatioFactor();
            }
            return 0.9;
        }

        /// <summary>
        /// 获取父控件的缩放系数，无父控件时取默认值
        /// </summary>
        internal virtual double GetEffectiveScale()
        {
            // Returns the parent's scale factor, falling back to 1 only when there is no parent.
            if (GetParentAttribute() != null)
            {
                return GetParentAttribute().GetScaleFactor();
            }
            return 1;
        }


        #region ==工具函数集合 ==


        /// <summary>
        /// 比较字符串是否存在允许持有的属性数组中
        /// </summary>
        /// <param name="key">控制属性基類的键值</param>
        /// <param name="targetVal">目标值</param>
        /// <param name="targetExpression">待输出的结果</param>
        /// <param name="attrNames">可允许的属性范围</param>
        /// <returns>是否出结果</returns>
        internal virtual bool TryMatchAttribute(string key, string targetVal, ref string targetExpression, params string[] attrNames)
        {
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }
            
            // The key is trimmed and lowercased once. Each allowed name matches bare or behind one
            // of four prefixes, such as the Expression, TwoWay or Show prefixes. The first match
            // copies targetVal unchanged, and no match leaves targetExpression as it was.
            string keyLower = key.Trim().ToLower();

            foreach (string nameFlag in attrNames)
            {
                string nameFlagLower = nameFlag.Trim().ToLower();
                if (keyLower == nameFlagLower
                    || keyLower == ResourceKeys.Design_Attr_SysSpecailsPref_Expression() + nameFlagLower
                    || keyLower == ResourceKeys.Design_Attr_SysSpecailsPref_TwoWay() + nameFlagLower
                    || keyLower == ResourceKeys.Common_Attr_Show() + nameFlagLower
                    || keyLower == ResourceKeys.Common_ResumeAttr_Show() + nameFlagLower)
                {
                    targetExpression = targetVal;

                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// 比较字符串是否存在允许持有的属性数组中
        /// </summary>
        /// <param name="key">控制属性基類的键值</param>
        /// <param name="targetVal">目标值</param>
        /// <param name="targetExpression">待输出的结果</param>
        /// <param name="attrNames">可允许的属性范围</param>
        /// <returns>是否出结果</returns>
        internal virtual bool TryMatchAttributeValue(string key, string targetVal, ref string targetExpression, params string[] attrNames)
        {
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }

            string keyLower = key.Trim().ToLower();

            foreach (string nameFlag in attrNames)
            {
                string nameFlagLower = nameFlag.Trim().ToLower();
                // A bare name match keeps the value as is. A name behind either negation prefix
                // gets the value wrapped in Designer_Pfix and Designer_Sfix.
                if (keyLower == nameFlagLower)
                {
                    targetExpression = targetVal;

                    return true;
                }
                else  if(keyLower == ResourceKeys.Common_Attr_Neg() + nameFlagLower
                    || keyLower == ResourceKeys.Common_ResumeAttr_Neg() + nameFlagLower)
                {
                    targetExpression = ResourceKeys.Designer_Pfix() + targetVal + ResourceKeys.Designer_Sfix();

                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// 比较字符串是否存在允许持有的属性数组中
        /// </summary>
        /// <param name="key">控制属性基類的键值</param>
        /// <param name="targetVal">目标值</param>
        /// <param name="val">待输出的结果</param>
        /// <param name="attrNames">可允许的属性范围</param>
        /// <returns>是否出结果</returns>
        internal virtual bool TryMatchBooleanAttribute(string key, string targetVal, ref bool val, params string[] attrNames)
        {
            string targetStr = ResourceKeys.Common_EmptyStr();
            // The three accepted tokens are compared exactly against the matched value. After a
            // negation-prefix match, that value is the wrapped form. Every other outcome sets val
            // to false and returns false.
            if (TryMatchAttributeValue(key, targetVal, ref targetStr, attrNames))
            {
                if (targetStr == ResourceKeys.Common_True_Lower() || targetStr == ResourceKeys.Common_True_Upper() || targetStr == ResourceKeys.BoolKey_Enable())
                {
                    val = true;
                    return true;
                }
            }
            val = false;
            return false;
        }



        /// <summary>
        /// 将声明的代码输出到界面
        /// </summary>
        /// <param name="demoWriter"></param>
        /// <param name="dataStr"></param>
        internal void WriteScriptText(QuanoTec.Sys.GenCode.UiTransWriter demoWriter, string dataStr)
        {
            if (!string.IsNullOrEmpty(dataStr))
            {
                string dataStrReal = dataStr;
                // Only the text before the first SplitMethodScript separator is written. A null or
                // empty dataStr writes nothing, not even the line break.
                if (dataStr.Contains(QuanoTec.Sys.Global.AppEnvironment.SplitMethodScript))
                {
                    dataStrReal = dataStr.Split(QuanoTec.Sys.Global.AppEnvironment.SplitMethodScript)[0];
                }

                demoWriter.WriteLine();
                demoWriter.WriteString(dataStrReal);
            }
        }

        #endregion
    }
}
