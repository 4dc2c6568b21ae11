/*
 * Turns a tree of parsed HTML nodes into generated output, with one ElementTransform per node and
 * Children forming the tree. WriteElement branches on the Target's TransType. For WinForm and
 * WebJsClass it names the element from its runtime class, declares a unique variable, and assigns
 * each attribute to it. It then writes the children and registers each child on that variable. For
 * every other type it writes markup text: the node name and attributes, then the children, then a
 * trailing tag. Subclasses override single hooks, and NameHelpers builds binding, event and method
 * names from resource strings.
 */
using QuanoTec.Sys.GenCode;
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using Core;
using Core2;
using DataAccess2;
using Utilities;
using App.Localization;

namespace Core
{
    internal class ElementTransform
    {
        /// <summary>
        /// Child transforms, written in list order by WriteChildren; nothing in this class adds to
        /// the list.
        /// </summary>
        internal List<ElementTransform> Children = new List<ElementTransform>();
        /// <summary>
        /// WriteElement, IsWeb and ResolvedText call TransType or UniqueNodeName on this without a
        /// null check, so it must be set before any of them run.
        /// </summary>
        private PageViewModel target;
        internal PageViewModel Target
        {
            get
            {
                return this.target;
            }
            set
            {
                this.target = value;
            }
        }
        /// <summary>
        /// For WinForm and WebJsClass targets, AssignKindName overwrites this with the runtime
        /// class name. A TagVariantA instance gets "TagVariantA", whatever was set before.
        /// </summary>
        private string kindName;
        internal string KindName
        {
            get
            {
                return this.kindName;
            }
            set
            {
                this.kindName = value;
            }
        }
        /// <summary>
        /// Lazily filled cache for ResolvedText.
        /// </summary>
        private string resolvedText;
        internal bool IsWeb
        {
            get
            {
                return Target.TransType() == QuanoTec.Sys.Core.TransType.Web;
            }
        }
        internal string ResolvedText
        {
            get
            {
                // Null and empty are both treated as not yet resolved, so an empty result from
                // UniqueNodeName is requested again on every read.
                if (string.IsNullOrEmpty(this.resolvedText))
                {
                    this.resolvedText = Target.UniqueNodeName(Node);
                }
                return this.resolvedText;
            }
        }
        private HtmlNode node;
        internal HtmlNode Node
        {
            get
            {
                return this.node;
            }
            set
            {
                this.node = value;
            }
        }
        /// <summary>
        /// Node is set before the hooks so that overrides of OnPrepare and OnInitialize can read
        /// it; OnPrepare always runs first.
        /// </summary>
        internal virtual void Initialize(HtmlNode node)
        {
            this.Node = node;
            this.OnPrepare();
            this.OnInitialize();
        }
        internal virtual void OnInitialize()
        {
        }
        internal virtual void OnPrepare()
        {
        }
        /// <summary>
        /// Replaces the value when the attribute exists and adds it otherwise. Either way the node
        /// ends with one entry under that name.
        /// </summary>
        internal virtual void SetAttribute(HtmlNode node, string attrName, string attrValue)
        {
            if (node.Attributes.Contains(attrName))
            {
                node.SetAttributeValue(attrName, attrValue);
            }
            else
            {
                node.Attributes.Add(attrName, attrValue);
            }
        }
        /// <summary>
        /// Set by WriteAttribute when it meets the ahva key. WriteAttributes checks it after its
        /// loop to decide whether to append that attribute itself. Nothing in this class resets it.
        /// </summary>
        protected bool SawClosingAttribute = false;
        internal virtual void WriteElement(UiTransWriter _writer, Dictionary<string, object> vars)
        {
            // The order matters. KindName must exist before the variable name is generated from
            // it. The variable must exist before the declaration and attribute lines read it
            // through GetVariable. Children come after the declaration so that their registration
            // calls refer to a declared parent.
            if (this.Target.TransType() == QuanoTec.Sys.Core.TransType.WinForm || this.Target.TransType() == QuanoTec.Sys.Core.TransType.WebJsClass)
            {
                AssignKindName(_writer, vars);
                AssignVariableName(_writer, vars);
                WriteDeclarationAndAttributes(_writer, vars);
                WriteChildren(_writer, vars);
                WriteRegistration(_writer, vars);
            }
            else
            {
                // The markup branch: opening text with attributes, then children, then the
                // trailing tag from WriteTag.
                WriteHtmlElement(_writer, vars);
                WriteChildren(_writer, vars);
                WriteTag(_writer, vars);
            }
        }

        private void WriteRegistration(UiTransWriter _writer, Dictionary<string, object> vars)
        {
        }

        private void WriteDeclarationAndAttributes(UiTransWriter _writer, Dictionary<string, object> vars)
        {
            WriteDeclaration(_writer, vars);
            WriteAttributeAssignments(_writer, vars);
        }
        private void WriteAttributeAssignments(UiTransWriter _writer, Dictionary<string, object> vars)
        {
            // Each attribute becomes its own assignment line on the element's variable.
            foreach (var attr in Node.Attributes)
            {
                _writer.WriteLine();
                WriteAttributeAssignment(attr, attr.Name, attr.Value, _writer, vars);

            }
        }
        /// <summary>
        /// Emits the variable, the alternate separator, the key, the type separator, then the value
        /// wrapped in the aiww string on both sides, then a semicolon.
        /// </summary>
        private void WriteAttributeAssignment(HtmlAttribute k, string attributeKey, string attr_v, UiTransWriter _writer, Dictionary<string, object> vars)
        {

            string parentName = _writer.GetVariable(VariableName);
            _writer.WriteLine();
            _writer.WriteString(parentName);
            _writer.WriteAlternateSeparator();
            _writer.WriteString(attributeKey);
            _writer.WriteTypeSeparator();
            _writer.WriteString($"{ResourceKeys.aiww()}{attr_v}{ResourceKeys.aiww()}");
            _writer.WriteSemicolon();
        }
        /// <summary>
        /// Writes to two writers. plainWriter gets an access modifier, the variable name and a
        /// semicolon. The main writer gets the variable, the type separator and a return expression
        /// built from KindName.
        /// </summary>
        private void WriteDeclaration(UiTransWriter _writer, Dictionary<string, object> vars)
        {
            string parentName = _writer.GetVariable(VariableName);

            _writer.plainWriter.WriteLine();
            _writer.plainWriter.WriteAccessModifier();
            _writer.plainWriter.WriteString(parentName);
            _writer.plainWriter.WriteSemicolon();

            _writer.WriteLine();
            _writer.WriteString(parentName);
            _writer.WriteTypeSeparator();
            _writer.WriteReturnExpression(KindName, null, null);
        }
        private void AssignVariableName(UiTransWriter _writer, Dictionary<string, object> vars)
        {
            // VariableName stays null until this runs. WriteChildren relies on that to skip
            // children that never declared a variable.
            VariableName = _writer.NameGenerator.GetUniqueNameFromOne(KindName);
        }
        private void AssignKindName(UiTransWriter _writer, Dictionary<string, object> vars)
        {
            KindName = this.GetType().Name.ToString();
        }
        /// <summary>
        /// Called after the children in the markup branch. WriteOpenTag is the step
        /// TagNameTransform overrides.
        /// </summary>
        internal virtual void WriteTag(UiTransWriter _writer, Dictionary<string, object> vars)
        {
            WriteOpenTag(_writer);
            WriteTagNameText(_writer);
            WriteCloseTag(_writer);
        }
        internal virtual void WriteOpenTag(UiTransWriter _writer)
        {
            _writer.WriteText(ResourceKeys.ajtu());
        }
        internal virtual void WriteTagNameText(UiTransWriter _writer)
        {
            _writer.WriteText(Node.Name);
        }
        internal virtual void WriteCloseTag(UiTransWriter _writer)
        {
            _writer.WriteText(ResourceKeys.aihj());
        }
        internal virtual void WriteEndTag(UiTransWriter _writer)
        {
            _writer.WriteText(ResourceKeys.aihh());
        }

        /// <summary>
        /// WriteEndTag's token comes first here, then the node name, the attributes and
        /// WriteCloseTag's token.
        /// </summary>
        internal virtual void WriteHtmlElement(UiTransWriter _writer, Dictionary<string, object> vars)
        {
            WriteEndTag(_writer);
            WriteTagNameText(_writer);
            WriteAttributes(_writer, vars);
            WriteCloseTag(_writer);
        }

        internal virtual void WriteAttributes(UiTransWriter _writer, Dictionary<string, object> vars)
        {
            foreach (var attr in Node.Attributes)
            {
                WriteSpace(_writer);
                WriteAttribute(attr, attr.Name, attr.Value, _writer, vars);
            }
            // Appends the ahva attribute with the ahpr value only when no attribute with that key
            // was written in the loop.
            if (this.SawClosingAttribute == false)
            {
                WriteSpace(_writer);
                WriteAttributeRaw(null, ResourceKeys.ahva(), ResourceKeys.ahpr(), _writer, vars);
            }
        }
        internal virtual void WriteSpace(UiTransWriter _writer)
        {
            _writer.WriteText(ResourceKeys.aiym());
        }
        internal virtual void WriteAttribute(HtmlAttribute k, string attributeKey, string attr_v, UiTransWriter _writer, Dictionary<string, object> vars)
        {
            // The key is lowered and trimmed only for comparison; the original attributeKey is
            // what gets written.
            var key = attributeKey.ToLower().Trim();
            if (key == ResourceKeys.ajvd())
            {
                WriteEscapedAttribute(k, attributeKey, attr_v, _writer, vars);
            }
            else if (key == ResourceKeys.ahva())
            {
                this.SawClosingAttribute = true;
                WriteAttributeRaw(k, attributeKey, attr_v, _writer, vars);
            }
            else
            {
                this.WriteRawAttribute(_writer, attributeKey, attr_v);
            }
        }

        /// <summary>
        /// Produces the same text as WriteAttributeRaw: key, anhg string, value, aiww string.
        /// </summary>
        internal virtual void WriteRawAttribute(UiTransWriter _writer, string attributeKey, string attr_v)
        {
            _writer.WriteText(attributeKey +
                ResourceKeys.anhg() +
                attr_v +
                ResourceKeys.aiww());
        }

        /// <summary>
        /// BindingElementTransform writes through this method directly, so its values skip escaping
        /// and the flag update in WriteAttribute.
        /// </summary>
        internal virtual void WriteAttributeRaw(HtmlAttribute k, string attributeKey, string attr_v, UiTransWriter _writer, Dictionary<string, object> vars)
        {
            _writer.WriteText(attributeKey +
                 ResourceKeys.anhg() +
                 attr_v +
                 ResourceKeys.aiww());
        }
        internal virtual void WriteEscapedAttribute(HtmlAttribute k, string attributeKey, string attr_v, UiTransWriter _writer, Dictionary<string, object> vars)
        {
            // The replacement runs only when NeedsEscape finds one of its five strings, and it
            // replaces only occurrences of the ahqn string.
            if (this.NeedsEscape(attr_v))
            {
                attr_v = attr_v.Replace(ResourceKeys.ahqn(), ResourceKeys.auhh());
            }
            _writer.WriteText(attributeKey +
                 ResourceKeys.anhg() +
                 attr_v +
                 ResourceKeys.aiww());
        }
        /// <summary>
        /// True if the value contains any of five resource strings. An empty value contains none of
        /// them unless one of those strings is itself empty.
        /// </summary>
        internal virtual bool NeedsEscape(string attr_v)
        {
            return attr_v.Contains(ResourceKeys.akej()) ||
                attr_v.Contains(ResourceKeys.akek()) ||
                attr_v.Contains(ResourceKeys.aksz()) ||
                attr_v.Contains(ResourceKeys.akta()) ||
                attr_v.Contains(ResourceKeys.auhi());
        }
        /// <summary>
        /// For desktop and script targets, each child is registered on this element's variable
        /// right after the child is written. The call uses the child's variable, which the child only
        /// assigns inside its own WriteElement; a child that declares none (a container or text) is
        /// not registered.
        /// </summary>
        internal virtual void WriteChildren(UiTransWriter _writer, Dictionary<string, object> vars)
        {
            foreach (var html in Children)
            {
                html.WriteElement(_writer, vars);
                if (this.Target != null && html.VariableName != null)
                {
                    if (this.Target.TransType() == QuanoTec.Sys.Core.TransType.WinForm
                        || this.Target.TransType() == QuanoTec.Sys.Core.TransType.WebJsClass)
                    {
                        // The parent's generated variable is the target of the call, and the
                        // child's generated variable is its single argument.
                        string parentName = _writer.GetVariable(VariableName);
                        _writer.WriteLine();
                        _writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(_writer.GetVariable(html.VariableName)) }, parentName, true);
                    }
                }
            }
        }
        private string variableName;
        internal string VariableName
        {
            get
            {
                return this.variableName;
            }
            set
            {
                this.variableName = value;
            }
        }
    }
}

namespace App.Localization
{
    #region input
    #region input-text
    /// <summary>
    /// Writes only its children, so it produces no text of its own for any target type and never
    /// sets VariableName.
    /// </summary>
    internal class ContainerTransform : ElementTransform
    {
        internal override void WriteElement(UiTransWriter _writer, Dictionary<string, object> vars)
        {
            WriteChildren(_writer, vars);
        }
    }
    #endregion
    #endregion
    #region header
    /// <summary>
    /// Writes the node's InnerText as-is for every target type, then its children. It declares no
    /// variable, so a parent never registers it.
    /// </summary>
    internal class TextTransform : ElementTransform
    {
        internal override void WriteElement(UiTransWriter _writer, Dictionary<string, object> vars)
        {
            _writer.WriteText(this.Node.InnerText);
            WriteChildren(_writer, vars);
        }
    }
    #endregion
    #region br
    /// <summary>
    /// Behaves the same as ContainerTransform: children only, no output of its own.
    /// </summary>
    internal class PassThroughTransform : ElementTransform
    {
        internal override void WriteElement(UiTransWriter _writer, Dictionary<string, object> vars)
        {
            WriteChildren(_writer, vars);
        }
    }
    #endregion
    #region html
    /// <summary>
    /// Changes only the token written before the node name in WriteTag: ausv for WeiXinApp, ajxi
    /// for any other type. WriteOpenTag is called only from WriteTag, so this affects only the
    /// markup branch.
    /// </summary>
    internal class TagNameTransform : ElementTransform
    {
        internal override void WriteOpenTag(UiTransWriter _writer)
        {
            // Target is dereferenced here without a null check, so it must be set before WriteTag
            // runs.
            if (this.Target.TransType() == QuanoTec.Sys.Core.TransType.WeiXinApp)
            {
                _writer.WriteText(ResourceKeys.ausv());
                return;
            }
            _writer.WriteText($"{ ResourceKeys.ajxi()}");
        }
    }
    #endregion
}
namespace Models
{
    #region div
    /// <summary>
    /// Inherits TagNameTransform unchanged. For desktop and script targets, its class name becomes
    /// its KindName.
    /// </summary>
    internal class TagVariantA : TagNameTransform
    {
    }
    #endregion
    #region detailview
    /// <summary>
    /// Inherits TagNameTransform unchanged; only its class name differs, and that name is what
    /// AssignKindName records.
    /// </summary>
    internal class TagVariantB : TagNameTransform
    {
    }
    #endregion
}

namespace App.Localization
{
    #region importhtml
    /// <summary>
    /// Uses the base ElementTransform behaviour with no overrides.
    /// </summary>
    internal class PlainElementTransform : ElementTransform
    {
    }
    #endregion
}
namespace Models
{
    #region a
    /// <summary>
    /// Inherits TagNameTransform unchanged; its class name becomes the KindName for desktop and
    /// script targets.
    /// </summary>
    internal class TagVariantC : TagNameTransform
    {
    }
    #endregion
    #region br
    internal class TagVariantD : TagNameTransform
    {
    }
    #endregion
    #region br
    internal class TagVariantE : TagNameTransform
    {
    }
    #endregion

    #region label
    internal class TagVariantF : TagNameTransform
    {
    }
    #endregion
}
namespace App.Localization
{
    #region a
    /// <summary>
    /// Uses the base behaviour unchanged.
    /// </summary>
    internal class EmptyElementTransform : ElementTransform
    {
    }
    #endregion
    #region br
    #endregion
    #region label
    /// <summary>
    /// Rewrites attributes before the base writer runs, for bound form fields.
    /// </summary>
    internal class BindingElementTransform : ElementTransform
    {
        /// <summary>
        /// Every attribute value is prefixed with the node's auhb attribute (the ahpr string if
        /// absent) and the aiym string. SawClosingAttribute is not set here, so WriteAttributes
        /// still appends its default attribute afterwards.
        /// </summary>
        internal override void WriteAttribute(HtmlAttribute k, string attributeKey, string attr_v, UiTransWriter _writer, Dictionary<string, object> vars)
        {
            attr_v = Node.GetAttributeValue(ResourceKeys.auhb(), ResourceKeys.ahpr()) + ResourceKeys.aiym() + attr_v;
            base.WriteAttributeRaw(k, attributeKey, attr_v, _writer, vars);
        }
        internal override void WriteElement(UiTransWriter _writer, Dictionary<string, object> vars)
        {
            // The two attributes are added to Node before base.WriteElement, so both branches
            // include them when iterating Node.Attributes.
            var htmlFlag = Node.GetAttributeValue(ResourceKeys.auhb(), ResourceKeys.ahpr());
            if (htmlFlag == ResourceKeys.ajtx())
            {
                var formModelField = Node.GetAttributeValue(ResourceKeys.akhd(), ResourceKeys.ahpr());
                // Needs Target.CurrentForm() to return a form. The akhd attribute supplies the
                // field, and the form's Name supplies the model part of the binding.
                var wirteFieldName = NameHelpers.ComposeBinding(this.Target.CurrentForm().Name, formModelField);
                this.SetAttribute(Node, ResourceKeys.aizf(), ResourceKeys.aqcf() + wirteFieldName + ResourceKeys.aqcg());
                this.SetAttribute(Node, ResourceKeys.bjig(), wirteFieldName + ResourceKeys.awzr());
            }
            base.WriteElement(_writer, vars);
        }
    }
    #endregion
}
namespace Core
{
    internal class NameHelpers
    {
        internal static string ComposeBinding(string modelName, string fieldName)
        {
            // Concatenates auhj, the model name, ajsf and the field name, with no checks on either
            // argument.
            return ResourceKeys.auhj() + modelName + ResourceKeys.ajsf() + fieldName;
        }
        internal static string ComposeBindingPrefix(string modelName)
        {
            return ResourceKeys.auhk() + modelName;
        }
        /// <summary>
        /// Null or empty input returns the ahpr string.
        /// </summary>
        internal static string ToIdentifier(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return ResourceKeys.ahpr();
            }
            string val = value;
            // The test uses the ajsf string, but the split is always on '_'. For
            // "Order_CustomerName" that passes the test, the split keeps "CustomerName". That last
            // segment goes to CaseConverter.LowerFirstLetter.
            if (value.Contains(ResourceKeys.ajsf()))
            {
                var splitVal = value.Split('_');
                val = splitVal[splitVal.Length - 1];
            }
            return CaseConverter.LowerFirstLetter(val);
        }
        internal static string ComposeEventName(string value)
        {
            // Prefixes the value with the auhl string.
            return ResourceKeys.auhl() + value;
        }
        internal static string ComposeMethodName(string value)
        {
            // Prefixes the value with the auhm string.
            return ResourceKeys.auhm() + value;
        }
    }
}
