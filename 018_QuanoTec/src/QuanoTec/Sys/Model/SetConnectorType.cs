namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// The values are single bits and can be OR-ed, e.g. ThirdOauth | AddressBook = 6.
    /// </summary>
    public enum SetConnectorType
    {
        /// <summary>
        /// 无效
        /// </summary>
        None,

        /// <summary>
        /// 三方授权
        /// </summary>
        ThirdOauth = 2,

        /// <summary>
        /// 地址簿
        /// </summary>
        AddressBook = 4,
        
        /// <summary>
        /// AI大模型
        /// </summary>
        AiBigModel = 8,
    }

}
