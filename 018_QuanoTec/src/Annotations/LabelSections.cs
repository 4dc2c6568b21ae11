/*
 * Declares four label section types that differ only in the resource key each returns as its Kind.
 * Every ApplyDefaults override just calls LabelSectionBase, so all other behaviour comes from that
 * base.
 */
using App.Export;
using App.Caching;
using Core2;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace Annotations
{
    /// <summary>
    /// Choosing among these four types changes only the Kind string a section reports.
    /// </summary>
    internal class EmptyLabelSection
        : LabelSectionBase
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind => ResourceKeys.bcxl();

        internal override void ApplyDefaults(TypeRegistry registry)
        {
            base.ApplyDefaults(registry);
        }
    }

    internal class PrefixLabelSection
        : LabelSectionBase
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind => ResourceKeys.bcxi();

        internal override void ApplyDefaults(TypeRegistry registry)
        {
            base.ApplyDefaults(registry);
        }
    }

    internal class SuffixLabelSection
        : LabelSectionBase
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind => ResourceKeys.bcxm();

        internal override void ApplyDefaults(TypeRegistry registry)
        {
            base.ApplyDefaults(registry);
        }
    }

    internal class ValueLabelSection
        : LabelSectionBase
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind => ResourceKeys.bcxk();

        internal override void ApplyDefaults(TypeRegistry registry)
        {
            base.ApplyDefaults(registry);
        }
    }
}
