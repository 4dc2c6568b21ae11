/*
 * Holds a message template record: an alias and content, numeric sending and length settings, text
 * parts of the message, and a JSON parameter string. ReadData and WriteData move every field to
 * and from IGetData/ISetData under ResourceKeys keys, each calling the PackageRemarkModelBase
 * version first. Among this class's members only Alias is public; everything else is an internal
 * property or a get/set method pair, so XML serialization through XmlRoot covers Alias while the
 * storage path carries the whole record. GetParameterHash turns the stored JSON text into a ZmHash
 * when asked.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 消息模板信息
    /// </summary>
    [Serializable]
    [XmlRoot("SysMsgTemplate")]
    public class SysMsgTemplate : PackageRemarkModelBase
    {
        /// <summary>
        /// Plain backing fields with no defaults beyond the language's null and zero; none is
        /// validated or derived from another, and each is read and written only through its
        /// accessor.
        /// </summary>
        private string _Alias;
        private string _Content;
        private int _Kind;
        private int _Priority;
        private int _Retries;
        private int _Timeout;
        private int _Channel;
        private string _Subject;
        private string _Body;
        private string _Recipients;
        private string _Footer;
        private string _Header;
        private string _Prefix;
        private string _Suffix;
        private string _Signature;
        private string _ParamsJson;
        private int _MaxLength;
        private int _MinLength;
        private string _Mode;
        private string _Language;
        private string _Version;

        /// <summary>
        /// Being internal, Kind is skipped by XmlSerializer, which handles public members only; it
        /// reaches storage through ReadData and WriteData.
        /// </summary>
        [XmlAttribute]
        internal int Kind
        {
            get { return _Kind; }
            set { _Kind = value; }
        }

        [XmlAttribute]
        public string Alias
        {
            get
            {
                return _Alias;
            }
            set
            {
                _Alias = value;
            }
        }

        /// <summary>
        /// Priority, Retries, Timeout and Channel store whatever int they are given; storage reads
        /// and writes go through these methods in ReadData and WriteData.
        /// </summary>
        internal int GetPriority()
        {
            return _Priority;
        }

        internal void SetPriority(int value)
        {
            _Priority = value;
        }

        internal int GetRetries()
        {
            return _Retries;
        }

        internal void SetRetries(int value)
        {
            _Retries = value;
        }

        internal int GetTimeout()
        {
            return _Timeout;
        }

        internal void SetTimeout(int value)
        {
            _Timeout = value;
        }

        internal int GetChannel()
        {
            return _Channel;
        }

        internal void SetChannel(int value)
        {
            _Channel = value;
        }

        /// <summary>
        /// Subject, Body and Recipients are kept as raw strings; null stays null and no splitting
        /// or trimming is done here.
        /// </summary>
        internal string GetSubject()
        {
            return _Subject;
        }

        internal void SetSubject(string value)
        {
            _Subject = value;
        }

        internal string GetBody()
        {
            return _Body;
        }

        internal void SetBody(string value)
        {
            _Body = value;
        }

        internal string GetRecipients()
        {
            return _Recipients;
        }

        internal void SetRecipients(string value)
        {
            _Recipients = value;
        }

        /// <summary>
        /// Builds the hash from the parameter JSON text. Null or empty text returns a new empty ZmHash
        /// without calling JsonToHash. Any other text goes to JsonToHash, so malformed JSON is
        /// handled however that helper handles it.
        /// </summary>
        internal ZmHash GetParameterHash()
        {
            // The empty hash is built up front and is returned only when the JSON text is null or
            // empty; changes made to any returned hash are not written back to _ParamsJson by this
            // method.
            ZmHash r = new ZmHash();
            if (!string.IsNullOrEmpty(GetParamsJson()))
            {
                // Whitespace-only text is not empty for IsNullOrEmpty, so it goes to JsonToHash
                // like any other text.
                return JsonHelper.JsonToHash(GetParamsJson());
            }
            return r;
        }

        internal string GetFooter()
        {
            return _Footer;
        }

        internal void SetFooter(string value)
        {
            _Footer = value;
        }

        internal string GetHeader()
        {
            return _Header;
        }

        internal void SetHeader(string value)
        {
            _Header = value;
        }

        internal string GetPrefix()
        {
            return _Prefix;
        }

        internal void SetPrefix(string value)
        {
            _Prefix = value;
        }

        internal string GetSuffix()
        {
            return _Suffix;
        }

        internal void SetSuffix(string value)
        {
            _Suffix = value;
        }

        internal string GetSignature()
        {
            return _Signature;
        }

        internal void SetSignature(string value)
        {
            _Signature = value;
        }

        /// <summary>
        /// GetParameterHash reads this value on every call, so setting it changes what later calls
        /// return.
        /// </summary>
        internal string GetParamsJson()
        {
            return _ParamsJson;
        }

        internal void SetParamsJson(string value)
        {
            _ParamsJson = value;
        }

        /// <summary>
        /// Max and min lengths are stored independently; nothing in this class relates them to each
        /// other or to Content.
        /// </summary>
        internal int GetMaxLength()
        {
            return _MaxLength;
        }

        internal void SetMaxLength(int value)
        {
            _MaxLength = value;
        }

        internal int GetMinLength()
        {
            return _MinLength;
        }

        internal void SetMinLength(int value)
        {
            _MinLength = value;
        }

        internal string GetMode()
        {
            return _Mode;
        }

        internal void SetMode(string value)
        {
            _Mode = value;
        }

        internal string GetLanguage()
        {
            return _Language;
        }

        internal void SetLanguage(string value)
        {
            _Language = value;
        }

        internal string GetVersion()
        {
            return _Version;
        }

        internal void SetVersion(string value)
        {
            _Version = value;
        }

        /// <summary>
        /// Reads every field under the same keys WriteData writes; Kind, Alias and Content go
        /// through their properties, the rest through the Set methods, with int fields via
        /// GetIntValue and text via GetStringValue.
        /// </summary>
        internal override void ReadData(IGetData pGetData)
        {
            base.ReadData(pGetData);
            this.Kind = pGetData.GetIntValue(ResourceKeys.blsj());
            this.Alias = pGetData.GetStringValue(ResourceKeys.ailu());
            this.Content = pGetData.GetStringValue(ResourceKeys.bjdk());
            SetPriority(pGetData.GetIntValue(ResourceKeys.bjby()));
            SetRetries(pGetData.GetIntValue(ResourceKeys.bjbh()));
            SetTimeout(pGetData.GetIntValue(ResourceKeys.bjbi()));
            SetChannel(pGetData.GetIntValue(ResourceKeys.bvdc()));
            SetSubject(pGetData.GetStringValue(ResourceKeys.bvdd()));
            SetBody(pGetData.GetStringValue(ResourceKeys.bvde()));
            SetRecipients(pGetData.GetStringValue(ResourceKeys.bvdf()));
            SetFooter(pGetData.GetStringValue(ResourceKeys.bvdg()));
            SetHeader(pGetData.GetStringValue(ResourceKeys.bvdh()));
            SetPrefix(pGetData.GetStringValue(ResourceKeys.bvdi()));
            SetSuffix(pGetData.GetStringValue(ResourceKeys.bvdj()));
            SetSignature(pGetData.GetStringValue(ResourceKeys.bvdk()));
            SetParamsJson(pGetData.GetStringValue(ResourceKeys.bjbp()));
            SetMaxLength(pGetData.GetIntValue(ResourceKeys.bjbq()));
            SetMinLength(pGetData.GetIntValue(ResourceKeys.bjbr()));
            SetMode(pGetData.GetStringValue(ResourceKeys.bjbs()));
            SetLanguage(pGetData.GetStringValue(ResourceKeys.bjbt()));
            SetVersion(pGetData.GetStringValue(ResourceKeys.bjbu()));
        }

        /// <summary>
        /// Writes each value under the key ReadData reads it from, so a write followed by a read
        /// restores all fields of this class.
        /// </summary>
        internal override void WriteData(ISetData pSetData)
        {
            base.WriteData(pSetData);
            pSetData.SetValue(ResourceKeys.blsj(), this.Kind);
            pSetData.SetValue(ResourceKeys.ailu(), this.Alias);
            pSetData.SetValue(ResourceKeys.bjdk(), this.Content);
            pSetData.SetValue(ResourceKeys.bjby(), GetPriority());
            pSetData.SetValue(ResourceKeys.bjbh(), GetRetries());
            pSetData.SetValue(ResourceKeys.bjbi(), GetTimeout());
            pSetData.SetValue(ResourceKeys.bvdc(), GetChannel());
            pSetData.SetValue(ResourceKeys.bvdd(), GetSubject());
            pSetData.SetValue(ResourceKeys.bvde(), GetBody());
            pSetData.SetValue(ResourceKeys.bvdf(), GetRecipients());
            pSetData.SetValue(ResourceKeys.bvdg(), GetFooter());
            pSetData.SetValue(ResourceKeys.bvdh(), GetHeader());
            pSetData.SetValue(ResourceKeys.bvdi(), GetPrefix());
            pSetData.SetValue(ResourceKeys.bvdj(), GetSuffix());
            pSetData.SetValue(ResourceKeys.bvdk(), GetSignature());
            pSetData.SetValue(ResourceKeys.bjbp(), GetParamsJson());
            pSetData.SetValue(ResourceKeys.bjbq(), GetMaxLength());
            pSetData.SetValue(ResourceKeys.bjbr(), GetMinLength());
            pSetData.SetValue(ResourceKeys.bjbs(), GetMode());
            pSetData.SetValue(ResourceKeys.bjbt(), GetLanguage());
            pSetData.SetValue(ResourceKeys.bjbu(), GetVersion());
        }

        /// <summary>
        /// Internal like Kind, so XmlSerializer skips it; ReadData and WriteData carry it.
        /// </summary>
        [XmlAttribute]
        internal string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

    }
}
