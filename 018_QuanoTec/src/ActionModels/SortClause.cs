/*
 * Stores one sort entry and writes it as an argument list. The entry is made of a field alias, an
 * optional expression node, a field name, three integers and a direction. The alias and name are
 * stored in the extension step, the expression in the tail, and the rest in OnLoad and OnSave.
 * BuildArguments produces the arguments for both GenerateBody, which writes them as a standalone
 * line, and WriteWithPrefix, which ListClause uses to attach the line to its prefix. ApplyDefaults
 * sets the direction to ahqq, which BuildArguments treats as no direction.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;
using System.Linq;
using QuanoTec.Sys.GenCode;

namespace ActionModels
{
    class SortClause : CodeGen.Pages.NodeBase
    {
        private string fieldName;
        private string fieldAlias;
        private CodeGen.Pages.NodeBase sortExpression;
        private string direction;
        /// <summary>
        /// priority, secondValue and thirdValue are written only as far as a later argument needs
        /// them; see BuildArguments.
        /// </summary>
        public int priority;
        public int secondValue;
        public int thirdValue;

        public string GetFieldName() { return this.fieldName; }
        public void SetFieldName(string value) { this.fieldName = value; }
        public string GetFieldAlias() { return this.fieldAlias; }
        public void SetFieldAlias(string value) { this.fieldAlias = value; }
        public CodeGen.Pages.NodeBase GetSortExpression() { return this.sortExpression; }
        public void SetSortExpression(CodeGen.Pages.NodeBase value) { this.sortExpression = value; }
        public string GetDirection() { return this.direction; }
        public void SetDirection(string value) { this.direction = value; }

        internal override void OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
            this.SetSortExpression(base.ReadNode(data, Core2.ResourceKeys.avjq()));
        }
        internal override void OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
            base.WriteNode(data, Core2.ResourceKeys.avjq(), this.GetSortExpression());
        }
        internal override void OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
            // The alias goes through base.ReadString while the name uses GetStringValue, matching
            // WriteString and SetValue in OnSaveExtension.
            this.SetFieldAlias(base.ReadString(data, Core2.ResourceKeys.bulr()));
            this.SetFieldName(data.GetStringValue(Core2.ResourceKeys.bdez()));
        }
        internal override void OnSaveExtension(ISetData data)
        {
            base.OnSaveExtension(data);
            this.WriteString(data, Core2.ResourceKeys.bulr(), this.GetFieldAlias());
            data.SetValue(Core2.ResourceKeys.bdez(), this.GetFieldName());
        }
        public override void OnLoad(IGetData data)
        {
            base.OnLoad(data);
            this.SetDirection(data.GetStringValue(Core2.ResourceKeys.buls()));
            this.priority = data.GetIntValue(Core2.ResourceKeys.bult());
            this.secondValue = data.GetIntValue(Core2.ResourceKeys.bulu());
            this.thirdValue = data.GetIntValue(Core2.ResourceKeys.astk());
        }
        internal override void OnSave(ISetData data)
        {
            base.OnSave(data);
            data.SetValue(Core2.ResourceKeys.buls(), this.GetDirection());
            data.SetValue(Core2.ResourceKeys.bult(), this.priority);
            data.SetValue(Core2.ResourceKeys.bulu(), this.secondValue);
            data.SetValue(Core2.ResourceKeys.astk(), this.thirdValue);
        }

        internal override void GenerateBody(LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            writer.RegisterNameSpace(options.CreateSecondaryNameSpace(Core2.ResourceKeys.banf()));
            List<string> parts = new List<string>();
            this.BuildArguments(parts, writer, catalog, options);
            // The line is bulv, then the arguments joined with aixa, then aums.
            string line = Core2.ResourceKeys.bulv() + string.Join(Core2.ResourceKeys.aixa(), parts) + Core2.ResourceKeys.aums();
            writer.WriteString(line);
        }

        /// <summary>
        /// The first three arguments are always present: the alias quoted with aiww, the rendered
        /// expression, and the name quoted with aiww.
        /// </summary>
        private void BuildArguments(List<string> parts, LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            parts.Add(Core2.ResourceKeys.aiww() + this.GetFieldAlias() + Core2.ResourceKeys.aiww());
            string expressionText = this.RenderAlternate(this.GetSortExpression(), writer, catalog, options);
            parts.Add(expressionText);
            parts.Add(Core2.ResourceKeys.aiww() + this.GetFieldName() + Core2.ResourceKeys.aiww());

            // A number counts as present only when positive, so 0 and negative values are treated
            // alike here but still written as they are when a later argument forces them out.
            bool hasPriority = this.priority > 0;
            bool hasSecond = this.secondValue > 0;
            bool hasThird = this.thirdValue > 0;
            // The default direction ahqq counts as absent, so a node left at its ApplyDefaults
            // value writes no direction.
            bool hasDirection = !string.IsNullOrEmpty(this.GetDirection()) && this.GetDirection() != Core2.ResourceKeys.ahqq();
            // Arguments are positional, so each optional one is written whenever it or any later
            // one is present, even if its own value is 0. For example, priority 0, secondValue 0,
            // thirdValue 2 and direction ahqq give alias, expression, name, 0, 0, 2. If all three
            // numbers are 0 and the direction is absent, only the three fixed arguments remain.
            if (hasPriority || hasSecond || hasThird || hasDirection)
            {
                parts.Add(this.priority.ToString());
            }
            if (hasSecond || hasThird || hasDirection)
            {
                parts.Add(this.secondValue.ToString());
            }
            if (hasThird || hasDirection)
            {
                parts.Add(this.thirdValue.ToString());
            }
            // The direction is always last, quoted with aiww.
            if (hasDirection)
            {
                string directionText = this.GetDirection();
                if (string.IsNullOrEmpty(directionText))
                {
                    directionText = Core2.ResourceKeys.ahqq();
                }
                parts.Add(Core2.ResourceKeys.aiww() + directionText + Core2.ResourceKeys.aiww());
            }
        }
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.bcwq();
        }
        }
        internal override void ApplyDefaults(App.Export.TypeRegistry registry)
        {
            // Set before base.ApplyDefaults runs, so the direction is already in place during the
            // base call.
            SetDirection(Core2.ResourceKeys.ahqq());
            base.ApplyDefaults(registry);
        }
        /// <summary>
        /// Called from ListClause.GenerateFooter; it writes the same arguments as GenerateBody but
        /// starts with the list's prefix and bulw instead of bulv, and registers no namespace
        /// itself.
        /// </summary>
        internal void WriteWithPrefix(string prefix, LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            List<string> parts = new List<string>();
            this.BuildArguments(parts, writer, catalog, options);
            writer.WriteString(prefix + Core2.ResourceKeys.bulw() + string.Join(Core2.ResourceKeys.aixa(), parts) + Core2.ResourceKeys.aums());
        }

        
    }
}
