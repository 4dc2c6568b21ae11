using App.Export;
using App.Caching;
using Core2;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace Annotations
{
    /// <summary>
    /// The four sections below differ only in their label text. Each InitializeItems defers to
    /// LabelSectionBase and adds no items of its own.
    /// </summary>
    internal class EmptyLabelSection
        : LabelSectionBase
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetLabelText() => ResourceKeys.bcxl();

        internal override void InitializeItems(TypeRegistry registry)
        {
            base.InitializeItems(registry);
        }
    }

    internal class PrefixLabelSection
        : LabelSectionBase
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetLabelText() => ResourceKeys.bcxi();

        internal override void InitializeItems(TypeRegistry registry)
        {
            base.InitializeItems(registry);
        }
    }

    internal class SuffixLabelSection
        : LabelSectionBase
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetLabelText() => ResourceKeys.bcxm();

        internal override void InitializeItems(TypeRegistry registry)
        {
            base.InitializeItems(registry);
        }
    }

    internal class ValueLabelSection
        : LabelSectionBase
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetLabelText() => ResourceKeys.bcxk();

        internal override void InitializeItems(TypeRegistry registry)
        {
            base.InitializeItems(registry);
        }
    }
}
