/*
 * Model base that adds one code field, four reserve strings and two reserve integers to ModelBase,
 * each stored under its own resource key. ToHash and writeToData write the same six keys, while
 * FormHash and readFormData read them. All four methods must therefore be changed together for
 * round trips to keep working. Each override calls its base version first, so ModelBase's fields
 * are handled before these.
 */
#pragma warning disable

using com.jalvanix.ixritec.appcom.common.framework;

using Core2;
namespace QuanoTec.Sys.Model{
	public class CusModel : ModelBase {
		
		//ec
		private string ecCode;
		public string EcCode{
			get{return ecCode;}
			set{ecCode = value;}
		}
		//Reserve_Str 预留字符串值1
		private string reserveStr;
		public string ReserveStr{
			get{return reserveStr;}
			set{reserveStr = value;}
		}
		//Reserve_String 预留字符串值2
		private string reserveString;
		public string ReserveString{
			get{return reserveString;}
			set{reserveString = value;}
		}
		//Reserve_Text 预留字符串值3
		private string reserveText;
		public string ReserveText{
			get{return reserveText;}
			set{reserveText = value;}
		}
		//Reserve_Int 预留int值1
		private int reserveInt;
		public int ReserveInt{
			get{return reserveInt;}
			set{reserveInt = value;}
		}
		//Reserve_Type 预留int值2
		private int reserveType;
		public int ReserveType{
			get{return reserveType;}
			set{reserveType = value;}
		}
		
		//FormHash
		public override void FormHash( ZmHash hash )
		{
			
			base.FormHash( hash );
			

			// Each key here pairs with the same key in ToHash, writeToData and readFormData.
			EcCode=hash.GetStringValue( ResourceKeys.aswk() );
			

			ReserveStr=hash.GetStringValue( ResourceKeys.bord() );
			

			ReserveString=hash.GetStringValue( ResourceKeys.bore() );
			

			ReserveText=hash.GetStringValue( ResourceKeys.borf() );
			

			// The two integer fields use GetIntValue; the value for a missing key is decided by
			// ZmHash.
			ReserveInt=hash.GetIntValue( ResourceKeys.borg() );
			

			ReserveType=hash.GetIntValue( ResourceKeys.borh() );
			
			

		}

		//to hash
		public override void ToHash( ZmHash hash )
		{
			
			base.ToHash( hash );
			

			hash.SetValue( ResourceKeys.aswk(), EcCode);
			

			hash.SetValue( ResourceKeys.bord(), ReserveStr);
			

			hash.SetValue( ResourceKeys.bore(), ReserveString);
			

			hash.SetValue( ResourceKeys.borf(), ReserveText);
			

			hash.SetValue( ResourceKeys.borg(), ReserveInt);
			

			hash.SetValue( ResourceKeys.borh(), ReserveType);
			
			

		}

		

		/// <summary>
		/// Uses the same keys and values as ToHash, but writes them to an ISetData target instead
		/// of a ZmHash.
		/// </summary>
		public override void writeToData(ISetData hash)
		{
			
			base.writeToData( hash );
			

			hash.SetValue( ResourceKeys.aswk(), EcCode);
			

			hash.SetValue( ResourceKeys.bord(), ReserveStr);
			

			hash.SetValue( ResourceKeys.bore(), ReserveString);
			

			hash.SetValue( ResourceKeys.borf(), ReserveText);
			

			hash.SetValue( ResourceKeys.borg(), ReserveInt);
			

			hash.SetValue( ResourceKeys.borh(), ReserveType);
			
		}

		/// <summary>
		/// Reads the same six keys as FormHash, from an IGetData source.
		/// </summary>
		public override void readFormData(IGetData hash)
		{
			
			base.readFormData( hash );
			

			EcCode=hash.GetStringValue( ResourceKeys.aswk() );
			

			ReserveStr=hash.GetStringValue( ResourceKeys.bord() );
			

			ReserveString=hash.GetStringValue( ResourceKeys.bore() );
			

			ReserveText=hash.GetStringValue( ResourceKeys.borf() );
			

			ReserveInt=hash.GetIntValue( ResourceKeys.borg() );
			

			ReserveType=hash.GetIntValue( ResourceKeys.borh() );
			
		}
	}
}
#pragma warning restore
