/*
 * Holds the settings of one operation, such as code, label, icon type, url, target, widths and
 * style, plus a Name. It moves them in three ways. ReadFrom and WriteTo use IGetData and ISetData
 * keyed by ResourceKeys. ParsePairs and SerializePairs use a comma-separated key=value text, and
 * the serializer goes through FillDictionary, which drops empty values. ApplyTo copies the
 * settings onto a SysOperate, and its isAnd flag chooses between filling only empty target
 * properties and overwriting them with any non-empty value.
 */
using System;
using System.Collections.Generic;
using Core2;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Model
{
    public class DefaultOperateDetail
    {
        string code;
        string label;
        string description;
        /// <summary>
        /// Enum fields start at their zero value until ReadFrom or a setter changes them.
        /// </summary>
        SysOperateIconType iconType;
        string url;
        string target;
        string group;
        string permission;
        string script;
        SysOperateWidthType widthType;
        int width;
        int minWidth;
        int maxWidth;
        string extra;
        string tag;
        string style;

        /// <summary>
        /// Name has an internal setter and is not written by WriteTo or FillDictionary. Within this
        /// class it is only read by ApplyTo.
        /// </summary>
        string name;
        public string Name
        {
            get
            {
                return name;
            }
            internal set
            {
                name = value;
            }
        }

        internal string GetCode()
        {
            return code;
        }

        internal void SetCode(string value)
        {
            code = value;
        }

        internal string GetLabel()
        {
            return label;
        }

        internal void SetLabel(string value)
        {
            label = value;
        }

        internal string GetDescription()
        {
            return description;
        }

        internal void SetDescription(string value)
        {
            description = value;
        }

        internal SysOperateIconType GetIconType()
        {
            return iconType;
        }

        internal void SetIconType(SysOperateIconType value)
        {
            iconType = value;
        }

        internal string GetUrl()
        {
            return url;
        }

        internal void SetUrl(string value)
        {
            url = value;
        }

        internal string GetTarget()
        {
            return target;
        }

        internal void SetTarget(string value)
        {
            target = value;
        }

        internal string GetGroup()
        {
            return group;
        }

        internal void SetGroup(string value)
        {
            group = value;
        }

        internal string GetPermission()
        {
            return permission;
        }

        internal void SetPermission(string value)
        {
            permission = value;
        }

        internal string GetScript()
        {
            return script;
        }

        internal void SetScript(string value)
        {
            script = value;
        }

        internal SysOperateWidthType GetWidthType()
        {
            return widthType;
        }

        internal void SetWidthType(SysOperateWidthType value)
        {
            widthType = value;
        }

        internal int GetWidth()
        {
            return width;
        }

        internal void SetWidth(int value)
        {
            width = value;
        }

        internal int GetMinWidth()
        {
            return minWidth;
        }

        internal void SetMinWidth(int value)
        {
            minWidth = value;
        }

        internal int GetMaxWidth()
        {
            return maxWidth;
        }

        internal void SetMaxWidth(int value)
        {
            maxWidth = value;
        }

        internal string GetExtra()
        {
            return extra;
        }

        internal void SetExtra(string value)
        {
            extra = value;
        }

        internal string GetTag()
        {
            return tag;
        }

        internal void SetTag(string value)
        {
            tag = value;
        }

        internal string GetStyle()
        {
            return style;
        }

        internal void SetStyle(string value)
        {
            style = value;
        }

        /// <summary>
        /// String and int fields are assigned on every call. The two enum fields change only when
        /// TryReadEnum succeeds, so a missing or unknown enum value keeps the previous icon or
        /// width type.
        /// </summary>
        internal void ReadFrom(IGetData data)
        {
            SetCode(data.GetStringValue(ResourceKeys.OperateCodeKey));
            SetLabel(data.GetStringValue(ResourceKeys.OperateLabelKey));
            SetDescription(data.GetStringValue(ResourceKeys.OperateDescriptionKey));
            SysOperateIconType icon;
            if (TryReadEnum<SysOperateIconType>(data, ResourceKeys.OperateIconKey, out icon))
            {
                SetIconType(icon);
            }
            SetUrl(data.GetStringValue(ResourceKeys.OperateUrlKey));
            SetTarget(data.GetStringValue(ResourceKeys.OperateTargetKey));
            SetGroup(data.GetStringValue(ResourceKeys.OperateGroupKey));
            SetPermission(data.GetStringValue(ResourceKeys.OperatePermissionKey));
            SetScript(data.GetStringValue(ResourceKeys.OperateScriptKey));
            SysOperateWidthType width;
            if (TryReadEnum<SysOperateWidthType>(data, ResourceKeys.OperateWidthTypeKey, out width))
            {
                SetWidthType(width);
            }
            SetWidth(data.GetIntValue(ResourceKeys.OperateWidthKey));
            SetMinWidth(data.GetIntValue(ResourceKeys.OperateMinWidthKey));
            SetMaxWidth(data.GetIntValue(ResourceKeys.OperateMaxWidthKey));
            SetExtra(data.GetStringValue(ResourceKeys.OperateExtraKey));
            SetTag(data.GetStringValue(ResourceKeys.OperateTagKey));
            SetStyle(data.GetStringValue(ResourceKeys.OperateStyleKey));
        }

        /// <summary>
        /// Parses case-insensitively with Enum.TryParse, so "none" matches None. Numeric text is
        /// also accepted as the underlying value. The method is virtual so subclasses can change
        /// how enums are read.
        /// </summary>
        internal virtual bool TryReadEnum<T>(IGetData data, string keyName, out T value) where T : struct
        {
            return Enum.TryParse<T>(data.GetStringValue(keyName), true, out value);
        }

        /// <summary>
        /// Writes every field, including null or empty ones. The enum fields are stored as their
        /// names, which TryReadEnum can parse back.
        /// </summary>
        internal void WriteTo(ISetData data)
        {
            data.SetValue(ResourceKeys.OperateCodeKey, GetCode());
            data.SetValue(ResourceKeys.OperateLabelKey, GetLabel());
            data.SetValue(ResourceKeys.OperateDescriptionKey, GetDescription());
            data.SetValue(ResourceKeys.OperateIconKey, GetIconType().ToString());
            data.SetValue(ResourceKeys.OperateUrlKey, GetUrl());
            data.SetValue(ResourceKeys.OperateTargetKey, GetTarget());
            data.SetValue(ResourceKeys.OperateGroupKey, GetGroup());
            data.SetValue(ResourceKeys.OperatePermissionKey, GetPermission());
            data.SetValue(ResourceKeys.OperateScriptKey, GetScript());
            data.SetValue(ResourceKeys.OperateWidthTypeKey, GetWidthType().ToString());
            data.SetValue(ResourceKeys.OperateWidthKey, GetWidth());
            data.SetValue(ResourceKeys.OperateMinWidthKey, GetMinWidth());
            data.SetValue(ResourceKeys.OperateMaxWidthKey, GetMaxWidth());
            data.SetValue(ResourceKeys.OperateExtraKey, GetExtra());
            data.SetValue(ResourceKeys.OperateTagKey, GetTag());
            data.SetValue(ResourceKeys.OperateStyleKey, GetStyle());
        }

        /// <summary>
        /// Unlike WriteTo, this skips null or empty strings and ints of zero or less. Enum names
        /// are never empty, so the icon and width type are always included.
        /// </summary>
        internal void FillDictionary(Dictionary<string, string> hash)
        {
            SetValueNoEmpty(hash, ResourceKeys.OperateCodeKey, GetCode());
            SetValueNoEmpty(hash, ResourceKeys.OperateLabelKey, GetLabel());
            SetValueNoEmpty(hash, ResourceKeys.OperateDescriptionKey, GetDescription());
            SetValueNoEmpty(hash, ResourceKeys.OperateIconKey, GetIconType().ToString());
            SetValueNoEmpty(hash, ResourceKeys.OperateUrlKey, GetUrl());
            SetValueNoEmpty(hash, ResourceKeys.OperateTargetKey, GetTarget());
            SetValueNoEmpty(hash, ResourceKeys.OperateGroupKey, GetGroup());
            SetValueNoEmpty(hash, ResourceKeys.OperatePermissionKey, GetPermission());
            SetValueNoEmpty(hash, ResourceKeys.OperateScriptKey, GetScript());
            SetValueNoEmpty(hash, ResourceKeys.OperateWidthTypeKey, GetWidthType().ToString());
            SetValueNoEmpty(hash, ResourceKeys.OperateWidthKey, GetWidth());
            SetValueNoEmpty(hash, ResourceKeys.OperateMinWidthKey, GetMinWidth());
            SetValueNoEmpty(hash, ResourceKeys.OperateMaxWidthKey, GetMaxWidth());
            SetValueNoEmpty(hash, ResourceKeys.OperateExtraKey, GetExtra());
            SetValueNoEmpty(hash, ResourceKeys.OperateTagKey, GetTag());
            SetValueNoEmpty(hash, ResourceKeys.OperateStyleKey, GetStyle());
        }

        internal static DefaultOperateDetail ParseDetail(string str)
        {
            DefaultOperateDetail result = new DefaultOperateDetail();
            result.ParsePairs(str);
            return result;
        }

        /// <summary>
        /// Null or empty input, or input without ResourceKeys.EqualSplit, returns before any field
        /// changes.
        /// </summary>
        internal void ParsePairs(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            if (!str.Contains(ResourceKeys.EqualSplit))
            {
                return;
            }
            // Items are separated by commas, so a value that contains a comma cannot round-trip
            // through SerializePairs and this method.
            string[] strs = str.Split(',');
            ZmHash hash = new ZmHash();
            foreach (var item in strs)
            {
                var vals = item.Split(ResourceKeys.EqualSplit);
                // Only items that split into exactly two pieces are kept. An item with more than
                // one separator, such as "a=b=c", or with none, is dropped.
                if (vals.Length == 2)
                {
                    string key = vals[0];
                    string value = vals[1];
                    hash.Add(key, value);
                }
            }
            // ReadFrom assigns every string and int field from this hash. Fields whose keys are
            // absent from the text are therefore set to whatever the hash returns for a missing
            // key, not left as they were.
            ReadFrom(hash);
        }

        /// <summary>
        /// FillDictionary supplies only non-empty values, and each becomes "key" + EqualSplit +
        /// "value", joined with commas. ParsePairs looks values up by key, so the order of the
        /// pairs does not matter.
        /// </summary>
        internal string SerializePairs()
        {
            Dictionary<string, string> hash = new Dictionary<string, string>();
            FillDictionary(hash);
            List<string> list = new List<string>();
            foreach (var item in hash.Keys)
            {
                list.Add(item + ResourceKeys.EqualSplit + hash[item]);
            }
            return string.Join(',', list);
        }

        void SetValueNoEmpty(Dictionary<string, string> hash, string key, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            hash[key] = value;
        }

        /// <summary>
        /// Zero and negative numbers are omitted. For example, a width of 0 adds no entry, while
        /// 120 is stored as "120".
        /// </summary>
        void SetValueNoEmpty(Dictionary<string, string> hash, string key, int value)
        {
            if (value <= 0)
            {
                return;
            }
            hash[key] = value.ToString() ?? ResourceKeys.EmptyText();
        }

        /// <summary>
        /// Settings map to SysOperate properties by position, not by matching name. Code goes to
        /// DisplayName, Description to ImageUrl, Url to Script, Target to Handler, Group to
        /// Parameter, Script to Group, MinWidth to Height2, MaxWidth to Sequence, Extra to Summary,
        /// Tag to Tooltip and Style to Description.
        /// </summary>
        internal void ApplyTo(SysOperate config, bool isAnd)
        {
            SetIfNotNull(config.Name, Name, isAnd, (val) =>
            {
                config.Name = val;
            });
            SetIfNotNull(config.DisplayName, GetCode(), isAnd, (val) =>
            {
                config.DisplayName = val;
            });
            SetIfNotNull(config.Label, GetLabel(), isAnd, (val) =>
            {
                config.Label = val;
            });
            SetIfNotNull(config.ImageUrl, GetDescription(), isAnd, (val) =>
            {
                config.ImageUrl = val;
            });
            // The lambda marks None as the empty value for the icon, so a None icon is never
            // copied.
            SetIfNotNull(config.Icon, GetIconType(), (val) => { return val == SysOperateIconType.None; }, isAnd, (val) =>
            {
                config.Icon = val;
            });
            SetIfNotNull(config.Script, GetUrl(), isAnd, (val) =>
            {
                config.Script = val;
            });
            SetIfNotNull(config.Handler, GetTarget(), isAnd, (val) =>
            {
                config.Handler = val;
            });
            SetIfNotNull(config.Parameter, GetGroup(), isAnd, (val) =>
            {
                config.Parameter = val;
            });
            SetIfNotNull(config.Permission, GetPermission(), isAnd, (val) =>
            {
                config.Permission = val;
            });
            SetIfNotNull(config.Group, GetScript(), isAnd, (val) =>
            {
                config.Group = val;
            });
            SetIfNotNull(config.WidthMode, GetWidthType(), (val) => { return val == SysOperateWidthType.None; }, isAnd, (val) =>
            {
                config.WidthMode = val;
            });
            SetIfNotNull(config.WidthValue, GetWidth(), isAnd, (val) =>
            {
                config.WidthValue = val;
            });
            SetIfNotNull(config.Height2, GetMinWidth(), isAnd, (val) =>
            {
                config.Height2 = val;
            });
            SetIfNotNull(config.Sequence, GetMaxWidth(), isAnd, (val) =>
            {
                config.Sequence = val;
            });
            SetIfNotNull(config.Summary, GetExtra(), isAnd, (val) =>
            {
                config.Summary = val;
            });
            SetIfNotNull(config.Tooltip, GetTag(), isAnd, (val) =>
            {
                config.Tooltip = val;
            });
            SetIfNotNull(config.Description, GetStyle(), isAnd, (val) =>
            {
                config.Description = val;
            });
        }

        /// <summary>
        /// When isAnd is true, the value is copied only if the target is zero or less and the new
        /// value is zero or more. Otherwise any new value of zero or more is copied. Zero therefore
        /// counts as a real value here, unlike in FillDictionary: origin 0 with newVal 0 still
        /// assigns 0. Returns true when the action ran.
        /// </summary>
        bool SetIfNotNull(int origin, int newVal, bool isAnd, Action<int> act1)
        {

            if (isAnd)
            {
                if (origin <= 0 && newVal >= 0)
                {
                    act1(newVal);
                    return true;
                }
            }
            else
            {
                if (newVal >= 0)
                {
                    act1(newVal);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// act reports whether a value counts as empty. When isAnd is true, the new value is copied
        /// only if the target is empty and the new value is not. Otherwise any non-empty new value
        /// overwrites the target.
        /// </summary>
        bool SetIfNotNull<T>(T origin, T newVal, Func<T, bool> act, bool isAnd, Action<T> act1) where T : Enum
        {
            if (isAnd)
            {
                if (act(origin) && !act(newVal))
                {
                    act1(newVal);
                    return true;
                }
            }
            else
            {
                if (!act(newVal))
                {
                    act1(newVal);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Treats null and "" as empty. When isAnd is true, only an empty target receives a
        /// non-empty new value. Otherwise any non-empty new value overwrites the target.
        /// </summary>
        bool SetIfNotNull(string origin, string newVal, bool isAnd, Action<string> act1)
        {
            if (isAnd)
            {
                if (string.IsNullOrEmpty(origin))
                {
                    if (!string.IsNullOrEmpty(newVal))
                    {
                        act1(newVal);
                        return true;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(newVal))
                {
                    act1(newVal);
                    return true;
                }
            }
            return false;
        }
    }
}
