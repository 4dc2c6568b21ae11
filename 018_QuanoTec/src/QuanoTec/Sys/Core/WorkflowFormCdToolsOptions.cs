/*
 * Members after Error are powers of two from 1 to 64, so each option occupies its own bit.
 */
namespace QuanoTec.Sys.Core
{
    public enum WorkflowFormCdToolsOptions
    {
        Error = 0,
        FormEdit = 1,
        FormCdLock = 2,
        FormCdUnlock = 4,
        WorkflowDetail = 8,
        WfList = 16,
        WorkflowEdit = 32,
        WorkflowStart = 64
    }
}
