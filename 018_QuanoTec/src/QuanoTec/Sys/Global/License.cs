/*
 * Holds the fields of one license as plain get/set properties with no checks of its own.
 * LicenseManager fills it from decrypted license XML, writes it back out as XML, and reads it when
 * deciding whether the license allows use.
 */
using System;
using System.Collections.Generic;

namespace QuanoTec.Sys.Global
{
    /// <summary>
    /// 授权文件实体类
    /// </summary>
    public class License
    {
        private string copyRightCN;
        public string CopyRightCN { get => copyRightCN; set => copyRightCN = value; }

        /// <summary>
        /// 英文版权信息
        /// </summary>
        private string copyRightEN;
        public string CopyRightEN { get => copyRightEN; set => copyRightEN = value; }

        /// <summary>
        /// 截止有效日期
        /// </summary>
        private DateTime? expirationDate;
        /// <summary>
        /// Null means no expiry. The parser sets null for its no-limit marker, and the verifier
        /// then skips the date check. SetLicenseToXml, however, rejects a null value.
        /// </summary>
        public DateTime? ExpirationDate { get => expirationDate; set => expirationDate = value; }

        /// <summary>
        /// 是否试用
        /// </summary>
        private bool isTrial;
        public bool IsTrial { get => isTrial; set => isTrial = value; }

        /// <summary>
        /// 授权来源
        /// </summary>
        private string licenseFrom;
        public string LicenseFrom { get => licenseFrom; set => licenseFrom = value; }

        /// <summary>
        /// 授权文件MD5
        /// </summary>
        private string licenseMD5;
        /// <summary>
        /// This is not part of the XML. LoadLicense sets it to an MD5 of the encrypted content, the
        /// separator and the signature.
        /// </summary>
        public string LicenseMD5 { get => licenseMD5; set => licenseMD5 = value; }

        /// <summary>
        /// 授权给谁
        /// </summary>
        private string licenseTo;
        public string LicenseTo { get => licenseTo; set => licenseTo = value; }

        /// <summary>
        /// 客户Logo
        /// </summary>
        private byte[] logo;
        public byte[] Logo { get => logo; set => logo = value; }

        /// <summary>
        /// 授权的MAC地址列表
        /// </summary>
        private List<string> macList = new List<string>();
        /// <summary>
        /// Starts as an empty list rather than null. On a non-trial license, an empty list means
        /// the MAC check is skipped.
        /// </summary>
        public List<string> MACList { get => macList; set => macList = value; }

        /// <summary>
        /// 授权MAC
        /// </summary>
        private string macs;
        public string MACs { get => macs; set => macs = value; }

        /// <summary>
        /// 授权同时在线人数数
        /// </summary>
        private int? onlineUsersNum;
        /// <summary>
        /// Null means no user limit when verifying. SetLicenseToXml rejects null and any value
        /// below 1.
        /// </summary>
        public int? OnlineUsersNum { get => onlineUsersNum; set => onlineUsersNum = value; }

        /// <summary>
        /// 授权产品名称
        /// </summary>
        private string productName;
        public string ProductName { get => productName; set => productName = value; }

        /// <summary>
        /// 授权开始日期
        /// </summary>
        private DateTime? startDate;
        public DateTime? StartDate { get => startDate; set => startDate = value; }

        /// <summary>
        /// The parser sets this to 1 when the level element is missing or empty.
        /// </summary>
        private int levelId;
        public int LevelId { get => levelId; set => levelId = value; }
    }
}
