/*
 * Defines a table type that registers one namespace and then generates the base body. In
 * WriteExtra it builds a clause from the note and writes a call with note, footer, clause and
 * header arguments. An empty header falls back to a resource key, and the call's format string
 * gets a prefix when the key matches, just as SelectNode does for its format.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;
using QuanoTec.Framework.ETL;
using DataAccess2;
using QuanoTec.Sys.GenCode;
using AndroidWriting;
using Nodes;
using App.Export;
using ResourceKeys = Core2.ResourceKeys;
using QuanoTec.Sys.Model;
using TableDefinition = AndroidWriting.TableDefinition;

namespace App.Caching;

internal class Button2:TableDefinition
{
    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        writer.RegisterNameSpace(options.CreateSecondaryNameSpace(ResourceKeys.bane()));

        base.GenerateBody(writer, catalog, options);
    }

    internal override void WriteExtra(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        Dictionary<string, string> varrs = [];
        // The note is the only entry in the variables passed to BuildClause; Dictionary.Add throws
        // if GetNote returns null.
        varrs.Add(this.GetNote(), ResourceKeys.ahpr());

        var sql = this.BuildClause(writer, catalog, options, varrs);

        // A null or empty header is replaced before the call, so the call gets a default header
        // instead of an empty one.
        if (string.IsNullOrEmpty(this.GetHeader()))
        {
            this.SetHeader(ResourceKeys.bzqq());
        }
        string frmt = ResourceKeys.bxxl();
        if (this.GetKey() == ResourceKeys.bcvh())
        {
            frmt = ResourceKeys.bume() + frmt;
        }
        // Note and clause are built with the second ParamInfo argument set to true, while footer
        // and header are passed in the plain form.
        writer.WriteCallArguments(frmt, [new ParamInfo(this.GetNote(), true), new ParamInfo(this.GetFooter()), new ParamInfo(sql, true), new ParamInfo(this.GetHeader())], true);

    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
    get
    {
        return ResourceKeys.bcwn();
    }
    }

    internal override void ApplyDefaults(TypeRegistry registry)
    {
        base.ApplyDefaults(registry);
    }



}
