/*
 * Holds four settings (a flag, an integer timeout, a mode and a path) and copies them to and from
 * a keyed data node. ReadData and WriteData each run the base class first. They then use the same
 * four keys in the same order, so what WriteData stores, ReadData reads back.
 */
using System;
using System.Xml.Serialization;
using Core2;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.framework;

namespace App.Localization
{
    [Serializable]
    [XmlRoot("SysSetConfig")]
    internal class SysSetConfig : BasicModelBase
    {
        [XmlAttribute]
        internal bool Enabled { get; set; }

        [XmlAttribute]
        internal int Timeout { get; set; }

        [XmlAttribute]
        internal string Mode { get; set; }

        [XmlAttribute]
        internal string Path { get; set; }

        internal override void ReadData(IGetData xnode)
        {
            base.ReadData(xnode);
            this.Enabled = xnode.GetBoolValue(ResourceKeys.bjdr());
            this.Timeout = xnode.GetIntValue(ResourceKeys.bjds());
            this.Mode = xnode.GetStringValue(ResourceKeys.axvg());
            this.Path = xnode.GetStringValue(ResourceKeys.bjdt());
        }

        internal override void WriteData(ISetData setdata)
        {
            base.WriteData(setdata);
            // Enabled and Timeout go in as bool and int, matching the GetBoolValue and GetIntValue
            // reads in ReadData, so both values round-trip with their types intact.
            setdata.SetValue(ResourceKeys.bjdr(), Enabled);
            setdata.SetValue(ResourceKeys.bjds(), Timeout);
            setdata.SetValue(ResourceKeys.axvg(), this.Mode);
            setdata.SetValue(ResourceKeys.bjdt(), this.Path);
        }
    }
}
