/*
 * Converts between XML text and ZmHash trees in both directions. XmlToHash parses the string,
 * keeps the first root element and works through it recursively: attributes become prefixed keys,
 * repeated child names become ZmHashList lists and simple elements become their inner text.
 * HashToXml walks the same shapes back, turning prefixed keys into attributes and lists into
 * repeated elements. xmlTest round-trips sample data through both directions and reports each step
 * as XML or JSON.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;



namespace com.jalvanix.ixritec.appcom.common.util {	
	public class XmlHelper {
		
		/// <summary>
		/// 属性前缀
		/// </summary>
		public const string PreAttr = "_";
		
		/// <summary>
		/// Xml 字符串，转成 Hash 对象
		/// </summary>
		/// <param name="strXml"></param>
		/// <returns></returns>
		public static ZmHash XmlToHash(string strXml) {
			
      //实例化Xml的Dom
      XmlDocument xdoc = new XmlDocument();
      // With no resolver set, external resources that the document refers to are not loaded during
      // parsing.
      xdoc.XmlResolver = null;
      xdoc.LoadXml(strXml);

      ZmHash qfHash = new ZmHash();

      // Only the first element of the document is converted.
      foreach(XmlNode xn in xdoc.ChildNodes){
        if (xn.NodeType != XmlNodeType.Element) continue;
				ZmHash childHash = new ZmHash();
        XmlToHash(xn, childHash);
				qfHash.Add(xn.Name, childHash);
        break;
      }

			return qfHash;
		}

		private static void XmlToHash(XmlNode xn, ZmHash h) {
			
			if (xn.Attributes != null)
			foreach(XmlAttribute item in xn.Attributes){
        // Attribute names get the resource-key prefix, so HashToXml can tell them apart from child
        // elements when writing back.
        h.Add(Core2.ResourceKeys.ajsf() + item.Name, item.Value);
      }
      Dictionary<string, List<XmlNode>> map = new Dictionary<string, List<XmlNode>>();
      //第一遍对节点进行分类
      foreach (XmlNode item in xn.ChildNodes){
        if (map.ContainsKey(item.Name))
        {
          map[item.Name].Add(item);
        }
        else {
          List<XmlNode> list = new List<XmlNode>();
          list.Add(item);
          map.Add(item.Name, list);
        }
      }

      foreach (string key in map.Keys)
      {
        List<XmlNode> nodeGroup = map[key];
        //如果一组，数量大于1
        if (nodeGroup.Count > 1)
        {
          // Repeated names become a list of hashes, one per sibling, even when each sibling holds
          // only text.
          ZmHashList list = new ZmHashList();
          foreach (XmlNode item in nodeGroup)
          {
						ZmHash childHash = new ZmHash();
            XmlToHash(item, childHash);
            list.Add(childHash);
          }
          h.Add(key, list);
        }
        else {
          XmlNode item = nodeGroup[0];
          // An element stays a nested hash if it has attributes, or if it has any children other
          // than one lone child named by either resource key; otherwise only its InnerText is
          // kept. For <a x="1">hi</a>, the attribute forces a hash holding the prefixed x plus
          // "hi" under the text node's name.
          if (item.ChildNodes.Count > 0 && 
						(item.ChildNodes.Count != 1 || item.FirstChild.Name != Core2.ResourceKeys.ajtt() && item.FirstChild.Name != Core2.ResourceKeys.akey()) || 
						(item.Attributes != null && item.Attributes.Count > 0)) {
						ZmHash childHash = new ZmHash();
            XmlToHash(item, childHash);
            h.Add(key, childHash);
          }
          else {
            h.Add(key, item.InnerText);
          }
        }
      }
		}


		/// <summary>
		/// Hash 对象 , 转成 Xml 字符串
		/// </summary>
		/// <param name="qfHash"></param>
		/// <returns></returns>
		public static string HashToXml(ZmHash qfHash) {
			
			XmlDocument xDoc = new XmlDocument();
      // An empty hash yields an empty document. Only the first key is written, because a document
      // holds one root element.
      if (qfHash.Count > 0) {
        foreach (string key in qfHash.Keys) {
					
					XmlElement xe = xDoc.CreateElement(key);
					
					object objChild = qfHash.GetVal(key);
					if (objChild is ZmHashList) {
						//列表 , 获取第一个元素
						
						foreach(ZmHash item in (ZmHashList)objChild) {
							
							// For a list at the root, only the first entry is written, because
							// more entries would need several roots.
							HashToXml(item, xe, xDoc);
							break;
						}
					} else if (objChild is ZmHash) {
						
						HashToXml((ZmHash)objChild, xe, xDoc);
					} else {
						xe.InnerText = qfHash.GetStringValue(key);
					}
					
					
					xDoc.AppendChild(xe);
					break;
				}
      }


			return xDoc.OuterXml;
		}

		/// <summary>
		/// Hash 元素, 转成 Xml 元素
		/// </summary>
		/// <param name="qfHash"></param>
		/// <param name="xe"></param>
		/// <param name="xDoc"></param>
		private static void HashToXml(ZmHash qfHash, XmlElement xe, XmlDocument xDoc) {
			
			foreach(string key in qfHash.Keys) {
				
				if (key.StartsWith(Core2.ResourceKeys.ajsf())) {
					// Substring(1) removes exactly one character, so the attribute name comes out
					// right only while the prefix is a single character.
					XmlAttribute attr = xDoc.CreateAttribute(key.Substring(1));
					attr.Value = qfHash.GetStringValue(key);
					
					xe.Attributes.Append(attr);
				} else if (key == Core2.ResourceKeys.ajtt()) {
					xe.AppendChild(xDoc.CreateTextNode(qfHash.GetStringValue(key)));
				} else {
					
					object objChild = qfHash.GetVal(key);
					if (objChild is ZmHashList) {
						
						// Each list entry becomes its own element with the same name. XmlToHash
						// folds these back into a list only when there are two or more.
						foreach(ZmHash item in (ZmHashList)objChild) {
							
							XmlElement xeChild = xDoc.CreateElement(key);
							HashToXml(item, xeChild, xDoc);
							xe.AppendChild(xeChild);
						}
						
					} else if (objChild is ZmHash) {
						ZmHash childHash = (ZmHash)objChild;
						
						XmlElement xeChild = xDoc.CreateElement(key);
						HashToXml(childHash, xeChild, xDoc);
						xe.AppendChild(xeChild);
					} else {
						
						XmlElement xeChild = xDoc.CreateElement(key);
						xeChild.InnerText = qfHash.GetStringValue(key);
						xe.AppendChild(xeChild);
					}
				}
			}
		}

		/// <summary>
		/// Xml 转换测试
		/// </summary>
		public static ZmReturnMsg xmlTest() {
			ZmReturnMsg rm = new ZmReturnMsg();

			//Xml 字符串转 Hash
			ZmHash testData = new ZmHash();
			testData.Add("运行环境", "开发");
			testData.Add("版本", 5);
			ZmHash logDb = new ZmHash();
			logDb.Add("类型", "sqlserver");
			logDb.Add("数据库", "sample_logdb");
			logDb.Add("服务器", "10.10.10.108");
			testData.Add("数据库链接设置", logDb);
			ZmHashList webList = new ZmHashList();
			ZmHash web_8080 = new ZmHash();
			web_8080.Add("网站", "前台");
			web_8080.Add("端口", 80);
			web_8080.Add("超时", 88);
			webList.Add(web_8080);
			web_8080 = new ZmHash();
			web_8080.Add("网站", "后台");
			web_8080.Add("端口", 100);
			webList.Add(web_8080);
			testData.Add("网站设置表", webList);
			// The data is wrapped in a one-key hash because HashToXml writes only the first key,
			// as the root element.
			string xmlStrSource = HashToXml(new ZmHash() { { "zhumaclient", testData }});
			rm.Add("源Hash转Xml测试", xmlStrSource);
			ZmHash h= XmlToHash(xmlStrSource);
			string jsonData = JsonHelper.HashToJson(h);
			rm.Add("Xml转Hash测试", jsonData);
			
			//Hash 转 xml字符串
			xmlStrSource = HashToXml(h);
			rm.Add("Hash转 Xml测试",xmlStrSource);

			jsonData = JsonHelper.HashToJson(XmlToHash(xmlStrSource));
			rm.Add("Xml转Hash测试", jsonData);
			return rm;
		}
	}
}
