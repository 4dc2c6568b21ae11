/*
 * A result message that is itself a ZmHash: status, content and other data live in the hash under
 * akqt(), akqu() and azmr(), so they appear in Keys along with any other keys stored. The status
 * is one of four static strings, Ok by default. It is set through the constructors, the static
 * factories or the Set*Msg methods, and tested by the IsStatus* methods with string equality.
 * toJsonData copies every key through DataAccess2.JsonConverter2, and toSchema describes the
 * message using SchemaBuilder.
 */
using System;
using Newtonsoft.Json;
using com.jalvanix.ixritec.appcom.common.util;
using Storage;

namespace com.jalvanix.ixritec.appcom.common.framework
{
	/// <summary>
	/// 处理回传消息的消息类
	/// </summary>
	public class ZmReturnMsg:ZmHash, IHashJsonWriter, ISchemaWriter
	{
        /// <summary>
        /// The IsStatus* methods compare with ==, which compares string content. A status holding
        /// any other text makes every IsStatus* method return false.
        /// </summary>
        internal static string OkStatus = Core2.ResourceKeys.akle();
        internal static string ErrorStatus = Core2.ResourceKeys.aklf();
        internal static string TipsStatus = Core2.ResourceKeys.bnri();
        internal static string FinishStatus = Core2.ResourceKeys.bohb();
        #region 自定义属性
		
		public String MsgContent
		{
			get
			{
				return GetStringValue(Core2.ResourceKeys.akqu());
			}
			set
			{
				this.SetValue(Core2.ResourceKeys.akqu(),value);
			}
		}
			
		public String MsgStatus
		{
			get
			{
				return GetStringValue(Core2.ResourceKeys.akqt());
			}
			set
			{
				this.SetValue(Core2.ResourceKeys.akqt(),value);
			}
		}
			
		public String OtherData
		{
			get
			{
				return GetStringValue(Core2.ResourceKeys.azmr());
			}
			set
			{
				this.SetValue(Core2.ResourceKeys.azmr(),value);
			}
		}
        #endregion
		/// <summary>
		/// The default status is Ok; the other constructors chain here first and then overwrite it.
		/// </summary>
		public ZmReturnMsg()
		{
            this.MsgStatus = OkStatus;
		}
		
		public ZmReturnMsg(String status,String msg): this()
		{
			this.MsgContent = msg;
			this.MsgStatus = status;
		}
			
		public ZmReturnMsg(String status,String msg,String otherdata): this(status,msg)
		{
			this.OtherData = otherdata;
		}
		
		/// <summary>
		/// 生成一个消息对象——没有内容
		/// </summary>
		/// <returns></returns>
		public static ZmReturnMsg OkMsg()
		{
			// OkStatus serves as both status and content.
			return new ZmReturnMsg( OkStatus, OkStatus );
		}
		
		/// <summary>
		/// 生成一个消息对象——有消息提示
		/// </summary>
		/// <returns></returns>
		public static ZmReturnMsg OkMsg(String msg)
		{
			return new ZmReturnMsg( OkStatus, msg );
		}
			
		public static ZmReturnMsg OkMsgOther(String msg,String otherdata)
		{
			return new ZmReturnMsg( OkStatus, msg,otherdata );
		}
			
		/// <summary>
		/// 生成一个 ERROR 消息
		/// </summary>
		/// <returns></returns>
		public static ZmReturnMsg ErrorMsg(String msg)
		{
			return new ZmReturnMsg( ErrorStatus, msg );
		}

        /// <summary>
        /// 生成一个 异常ERROR 消息
        /// </summary>
        /// <returns></returns>
        public static ZmReturnMsg ErrorException(Exception ex)
        {
            ZmReturnMsg retmsg = new ZmReturnMsg();
            retmsg.CurErrorException(ex);

            return retmsg;
        }

        public void CurErrorException(Exception ex)
        {
            // Content becomes the exception message, then aiym(), then the type string from
            // ZmUtil.getExceptionType; any earlier content is replaced.
            String innerMsg = ex.Message;
            String typeStr = ZmUtil.getExceptionType(ex);

            this.MsgContent = innerMsg+Core2.ResourceKeys.aiym()+typeStr;
            this.MsgStatus = ErrorStatus;
        }

        /// <summary>
        /// 生成一个提示的消息
        /// </summary>
        /// <returns></returns>
        public static ZmReturnMsg TipsMsg(String msg)
        {
            return new ZmReturnMsg(TipsStatus, msg);
        }

        /// <summary>
        /// 生成一个完成的消息
        /// </summary>
        /// <returns></returns>
        public static ZmReturnMsg FinishMsg(String msg)
        {
            return new ZmReturnMsg(FinishStatus, msg);
        }

		public void SetOkMsg(String msg)
		{
			this.MsgStatus = OkStatus;
			this.MsgContent = msg;
		}

		public void SetErrorMsg(String msg)
		{
			this.MsgStatus = ErrorStatus;
			this.MsgContent = msg;
		}

		public void SetFinishMsg(String msg)
		{
			this.MsgStatus = FinishStatus;
			this.MsgContent = msg;
		}
			

        public void SetTipsMsg(String msg)
		{
			this.MsgStatus = TipsStatus;
			this.MsgContent = msg;
		}

		public Boolean IsStatusFinish()
		{
			return MsgStatus == FinishStatus;
		}
			
		public Boolean IsStatusTips()
		{
			return MsgStatus == TipsStatus;
		}
			
		public void copyStatusAndContent(ZmReturnMsg retMsg)
		{
			// Only status and content are copied; OtherData keeps its current value.
			this.MsgStatus = retMsg.MsgStatus;
			this.MsgContent = retMsg.MsgContent;
		}

		public virtual void toJsonData(ZmHash hash)
		{
			foreach(String key in Keys)
			{
                // Every key, including status, content, other data and any extra keys, is added
                // with its value converted by ToJsonValue.
                hash.Add(key, DataAccess2.JsonConverter2.ToJsonValue(this[key]));
			}
		}
		//转换为前端格式化对象
		public virtual void toSchema(ZmHash hash)
		{
			// Order matters: the message is marked and typed, a nested schema hash is created
			// under aknp(), and text descriptors are added for the three message keys. Only then
			// are the remaining keys serialized with ajay(). The ContainsKey check stops keys
			// already described, including any a subclass adds in AddFieldSchemas, from being
			// described twice.
			this.AddBaseSchema(hash);
			ZmHash SchemaHash = SchemaBuilder.CreateNestedSchema(hash);
            this.AddFieldSchemas(SchemaHash);
            foreach (String key in Keys)
            {
                if (!SchemaHash.ContainsKey(key))
                {
                    Object value = this[key];
                    DataAccess2.HashSerializer.SerializeEntry(key, value, Core2.ResourceKeys.ajay(), SchemaHash);
                }
            }
		}

		internal virtual void AddBaseSchema(ZmHash hash)
		{
			SchemaBuilder.MarkAsSchema(hash);
			hash.Set(Core2.ResourceKeys.ahqd(),Core2.ResourceKeys.aqon());
		}

		internal virtual void AddFieldSchemas(ZmHash hash)
		{
            SchemaBuilder.AddTextSchema(hash,Core2.ResourceKeys.akqt());
            SchemaBuilder.AddTextSchema(hash,Core2.ResourceKeys.akqu());
            SchemaBuilder.AddTextSchema(hash,Core2.ResourceKeys.azmr());
		}

		public Boolean IsStatusOk()
		{
			return MsgStatus == OkStatus;
		}

		public Boolean IsStatusError()
		{
			return MsgStatus == ErrorStatus;
		}

		public String AppendContent(String msg)
		{
			// Null or empty content is replaced; otherwise msg is appended after aiym(), so
			// content a plus b gives a + aiym() + b. The new content is returned.
			if (string.IsNullOrEmpty(MsgContent))
			{
				MsgContent=msg;
			}
			else
			{
				MsgContent=MsgContent+Core2.ResourceKeys.aiym()+msg;
			}
			return MsgContent;
		}
	}
}
