/*
 * Static helpers that build schema descriptor hashes. Each Add method creates a descriptor holding
 * the field name under ajsv() and ajdw() under aknn(), stores it in the given hash under that
 * name, and returns it so callers can add more keys. The variants differ only in which ahqd(),
 * aitm() and aknp() entries they add. ZmReturnMsg.toSchema combines MarkAsSchema,
 * CreateNestedSchema and AddTextSchema.
 */
using System;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Storage
{
	internal class SchemaBuilder
	{
		internal static ZmHash AddFieldSchema(ZmHash hash, String name)
		{
			ZmHash vue = new ZmHash();
			vue.Add(Core2.ResourceKeys.ajsv(),name);
			vue.Add(Core2.ResourceKeys.aknn(),Core2.ResourceKeys.ajdw());
			hash.Add(name,vue);
			return vue;
		}
		
		/// <summary>
		/// Type goes under ahqd() and props under aknp(), and aitm() is set to akno(), just as
		/// MarkAsSchema does.
		/// </summary>
		internal static ZmHash AddDetailedSchema(ZmHash hash, String name, String type, ZmHash props)
		{
			ZmHash vue = new ZmHash();
			vue.Add(Core2.ResourceKeys.ajsv(),name);
			vue.Add(Core2.ResourceKeys.ahqd(),type);
			vue.Add(Core2.ResourceKeys.aknn(),Core2.ResourceKeys.ajdw());
			vue.Set(Core2.ResourceKeys.aitm(),Core2.ResourceKeys.akno());
			vue.Set(Core2.ResourceKeys.aknp(),props);
			hash.Add(name,vue);
			return vue;
		}
		
		internal static ZmHash AddReferenceSchema(ZmHash hash, String name, String type, ZmHash props)
		{
			ZmHash vue = new ZmHash();
			vue.Add(Core2.ResourceKeys.ajsv(),name);
			vue.Add(Core2.ResourceKeys.aknn(),Core2.ResourceKeys.ajdw());
			// Both ahqd() and aitm() are set to aknq(), and props go under aknp().
			vue.Set(Core2.ResourceKeys.ahqd(),Core2.ResourceKeys.aknq());
			vue.Set(Core2.ResourceKeys.aitm(),Core2.ResourceKeys.aknq());
			vue.Set(Core2.ResourceKeys.aknp(),props);
			hash.Add(name,vue);
			return vue;
		}
		
		internal static ZmHash AddTextSchema(ZmHash hash, String name)
		{
			ZmHash vue = new ZmHash();
			vue.Add(Core2.ResourceKeys.ajsv(),name);
			vue.Add(Core2.ResourceKeys.aknn(),Core2.ResourceKeys.ajdw());
			vue.Add(Core2.ResourceKeys.ahqd(),Core2.ResourceKeys.aizl());
			hash.Add(name,vue);
			return vue;
		}
		
		internal static ZmHash AddTypedSchema(ZmHash hash, String name)
		{
			ZmHash vue = new ZmHash();
            vue.Add(Core2.ResourceKeys.ajsv(),name);
            vue.Add(Core2.ResourceKeys.aknn(), Core2.ResourceKeys.ajdw());
            vue.Add(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.ahwb());
			hash.Add(name,vue);
			return vue;
		}
		
		internal static ZmHash CreateNestedSchema(ZmHash hash)
		{
			ZmHash vue = new ZmHash();
			// The new hash is stored under aknp() of hash, the key the detailed and reference
			// descriptors use for props, and is returned for filling.
			hash.Set(Core2.ResourceKeys.aknp(),vue);
			return vue;
		}
		internal static void MarkAsSchema(ZmHash hash)
		{
			hash.Set(Core2.ResourceKeys.aitm(),Core2.ResourceKeys.akno());
		}
	}
}
