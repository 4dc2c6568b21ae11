/*
 * Hands HTML nodes to a swappable parser, together with the page options and code writer it was
 * built with. SetHandler must be called before Process, or Process throws NullReferenceException
 * on the unset handler.
 */
using System.Collections.Generic;
using HtmlAgilityPack;
using QuanoTec.Design;
using CodeGen.Pages;
using DataAccess2;

namespace Core
{
    internal class HtmlNodeProcessor
    {
        internal PageViewModel options;

        internal CodeWriterBase source;

        private HtmlModelParser handler;

        /// <summary>
        /// Gets the project data cache from the code writer passed in at construction.
        /// </summary>
        internal SystemDataCache GetSourceData()
        {
            return source.ProjectContext();
        }

        internal HtmlNodeProcessor(PageViewModel options, CodeWriterBase source)
        {
            this.options = options;
            this.source = source;
        }

        internal HtmlModelParser GetHandler()
        {
            return handler;
        }

        internal void SetHandler(HtmlModelParser handler)
        {
            this.handler = handler;
        }

        internal void Process(HtmlNode node, List<BaseModel> models)
        {
            this.GetHandler().ParseNode(node, models, this.options, this.source);
        }
    }
}
