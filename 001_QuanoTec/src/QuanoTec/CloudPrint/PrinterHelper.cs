/*
 * Job kinds and lifecycle states. PrintTaskType starts at 1, so its default value 0 names no
 * member.
 */
using System.Text.Json;
using QuanoTec.CloudPrint.Print;
using System.Net.WebSockets;

namespace QuanoTec.CloudPrint
{
    public enum PrintTaskType
    {
        OpenPdfFile = 1,
        PrintPdfFile,
        Print58Receipt,
        Print80Receipt,
        Print100Receipt,
    }
    public enum PrintTaskStatus
    {
        INITING,
        WAITING,
        RUNNING,
        SUCCESS,
        FAILED,
    }
}
