namespace com.jalvanix.ixritec.appcom.common.framework
{
    /// <summary>
    /// Contract for an address-book (通讯录) connector. The credential and endpoint properties are
    /// settable, so scripts can assign them after the connector is created.
    /// </summary>
    public interface IAddressBookConnector
    {
        string ClientId { get; set; }
        string ClientSecret { get; set; }
        string CorpId { get; set; }
        string RedirectUri { get; set; }
        string VerificationToken { get; set; }
        string EncryptKey { get; set; }
        string AddressBookSecret { get; set; }
        string ConnectorName { get; set; }
        string SubKey { get; set; }
    }
}
