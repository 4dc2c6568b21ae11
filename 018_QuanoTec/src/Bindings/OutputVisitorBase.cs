/*
 * A thin layer over OutBaseVisitor that only forwards the options to it.
 */
using Storage;
using DallaRen.Native;
using DallaRen.Expressions;
using DallaRen;

namespace Bindings
{
    class OutputVisitorBase : OutBaseVisitor
    {
        public OutputVisitorBase(Options options)
            : base(options)
        {
        }
    }
}
