/*
 * Converts to bool by ignoring the node and always using GetConstant, which it emits as lowercase
 * "true" or "false".
 */
namespace Services;

using ActionRoutes;
using Storage;

internal class BooleanConverter : ConverterBase<bool> {
    internal override bool GetValue(DataNode instance) {
        return GetConstant();
    }

    internal override void Emit(WriterContext context, ITemplateWriter writer) {
        writer.WriteString(GetConstant().ToString().ToLower());
    }
}
