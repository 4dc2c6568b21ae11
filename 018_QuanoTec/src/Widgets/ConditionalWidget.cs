/*
 * Container model for a table cell. The constructor flag picks a header or body cell, which fixes
 * both the value text and the target tag. A positive repeat count adds one extra binding before
 * the base bindings are written.
 */
using HtmlAgilityPack;
using System.Collections.Generic;
using QuanoTec.Sys.GenCode;

namespace Widgets
{
    internal class ConditionalWidget : DataAccess.ChildContainerModel
    {
        private bool isHeaderCell;
        private bool IsHeaderCell() => isHeaderCell;
        private void SetHeaderCell(bool c) => isHeaderCell = c;
        internal ConditionalWidget(bool c)
        {
            SetHeaderCell(c);
            SetTagStyle(QuanoTec.Design.ModelTagStyle.ZmTh);
            SetValueText(c ? Core2.ResourceKeys.bsmn() : Core2.ResourceKeys.bsmm());
        }
        /// <summary>
        /// Header cells keep the base tag; other cells use the bamd key.
        /// </summary>
        internal override string GetTargetTag() => IsHeaderCell() ? base.GetTargetTag() : Core2.ResourceKeys.bamd();

        private int repeatCount;
        internal int GetRepeatCount() => repeatCount;
        internal void SetRepeatCount(int c) => repeatCount = c;

        internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
        {
            // A count of zero or less adds nothing; e.g. 3 gives bsmg, 3, bsml, 3, ahqn in that
            // order.
            if (GetRepeatCount() > 0)
            {
                AddBinding(Core2.ResourceKeys.ajvd(), Core2.ResourceKeys.bsmg() + GetRepeatCount()
                    + Core2.ResourceKeys.bsml() + GetRepeatCount() + Core2.ResourceKeys.ahqn(), AttributeValueQuote.DoubleQuote);
            }
            base.WriteBindAttributes(c, e);
        }
    }
}
