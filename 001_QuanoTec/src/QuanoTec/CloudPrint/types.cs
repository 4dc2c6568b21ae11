namespace QuanoTec.CloudPrint;

/// <summary>
/// No enum string converter is configured, so these values serialize as integers. Reordering the
/// members changes the meaning of stored tasks.
/// </summary>
public enum PrintTaskType
{
    /// <summary>
    /// html文件打印
    /// </summary>
    HtmlPrint,
    /// <summary>
    /// 配置参数打印
    /// </summary>
    ConfigPrint,
    /// <summary>
    /// 组合参数打印
    /// </summary>
    CombinePrint,

    /// <summary>
    /// 字符数据打印
    /// </summary>
    TextPrint,

    /// <summary>
    /// pdfbase64打印
    /// </summary>
    PdfBase64Print,

    /// <summary>
    /// pdf地址打印
    /// </summary>
    PdfUrlPrint,

    /// <summary>
    /// 图片base64图片
    /// </summary>
    ImgBase64Print,

    /// <summary>
    /// 图片地址打印
    /// </summary>
    ImgUrlPrint,
}

/// <summary>
/// Stored numerically, like PrintTaskType, so keep the member order.
/// </summary>
public enum PrintTaskStatus
{
    Init, Start, Exec, Success, Error
}
