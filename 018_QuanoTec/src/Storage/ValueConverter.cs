/*
 * Converts loosely typed values, mostly read from a data reader, into bool, char, byte arrays,
 * dates, decimals, doubles, integers and strings. It also converts text between half-width and
 * full-width forms and formats a decimal as text built from characters in resource strings. Most
 * object converters follow the same path: a value that already has the target type is returned
 * unchanged, anything else goes through NullIfDbNull so DBNull and null are treated alike, and is
 * then turned into text with Convert.ToString and parsed with that type's TryParse. When parsing
 * fails, each converter falls back to a fixed default: false, zero, char.MinValue, an empty array,
 * or null for the nullable and object-returning forms. All methods are static and share no state.
 */
using System;
using System.Text;
namespace Storage {
	///<summary> 数据类型转换工具 24-07-16</summary>
	internal class ValueConverter {
		/*
		下面方法都是对数据进行转换，DBNull 按 null 处理
		主要对DataReader提取出来的值进行处理
		其他数据源或混合型，可按类型处理数据
		*/
		///<summary> object 转 bool 24-07-16</summary>
		internal static bool ToBool(object value) {
			// A boxed bool is returned directly, so only other types reach the text path below.
			if (value is bool) {return (bool)value;}
			object raw=NullIfDbNull(value); bool result=false;
			if (raw!=null) {
				bool parsed;
				string text=Convert.ToString(raw);
				// Null or empty text gives false.
				if (string.IsNullOrEmpty(text)) {return result;}
				// 24-09-20 单个字符属于真值字符时返回 true
				if (text.Length==1 && Core2.ResourceKeys.ajfi().IndexOf(text[0])>-1) {return true;}
				// Otherwise only text that bool.TryParse accepts, such as "True" or "false" in any
				// case, gives its value; longer text like "yes" or "10" falls back to false.
				if (bool.TryParse(text, out parsed)) return parsed;
			}
			return result;
		}
		///<summary> object 转 byte[] 24-07-23</summary>
		internal static byte[] ToBytes(object value) {
			// DBNull and null give an empty array rather than null; any other value is cast
			// directly to byte[], with no conversion from text or other types.
			object raw=NullIfDbNull(value);if (raw==null) {return new byte[0];} return (byte[])raw;
		}
		///<summary> bool 转 char 24-07-19。为了兼容，返回 char 类型，这样，可以从数据集读，也可以赋值新数据</summary>
		internal static char BoolToChar(bool value) {
			// Maps true to '1' and false to '0'.
			char result='0';
			if (value) {result='1';} return result;
		}
		///<summary> object 转 char 24-09-19 数据库字段多用 char 类型，且经常存储 Y 和 N 或 S.</summary>
		internal static char ToChar(object value) {
			if (value is char) {return (char)value;}
			char parsed;
			object raw=NullIfDbNull(value);
			// char.TryParse succeeds only for text of exactly one character, so "Y" gives 'Y',
			// while "YN", an empty string or DBNull all give char.MinValue ('\0').
			if (raw!=null && char.TryParse(Convert.ToString(raw), out parsed)) {return parsed;}
			return char.MinValue;
		}
		///<summary> object 转 DateTime? 24-07-16</summary>
		internal static System.DateTime? ToNullableDateTime(object value) {
			if (value is System.DateTime) {return (DateTime)value;}
			DateTime parsed;
			object raw=NullIfDbNull(value);
			// DateTime.TryParse reads the text with the current culture's date formats;
			// unparseable text gives null rather than DateTime.MinValue.
			if (raw!=null && DateTime.TryParse(Convert.ToString(raw), out parsed)) {return parsed;}
			return null;
		}
		///<summary> object 转 DateTime 24-09-19 数据库 Date 类型，返回 object，无值时返回 null</summary>
		internal static object ToDateTimeOrNull(object value)
		{
			// Follows the same rules as ToNullableDateTime, but the result is typed as object: a
			// boxed DateTime, or null when there is no usable value.
			if (value is System.DateTime) {
				return (DateTime)value;
			}
			DateTime parsed;
			object raw=NullIfDbNull(value);
			if (raw!=null && DateTime.TryParse(Convert.ToString(raw), out parsed)) return parsed;
			return null;
		}
		///<summary> 半角转全角 24-07-16</summary>
		internal static string ToFullWidth(string text) {
			// Null or empty input gives an empty string, not null.
			if (string.IsNullOrEmpty(text)) {return string.Empty;}
			StringBuilder sbStr=new StringBuilder();
			for (int i = 0; i < text.Length; i++) {
				// A space becomes the ideographic space U+3000 (12288). Every other character
				// below 127 is moved up by 65248 into the full-width block, so 'A' (65) becomes
				// 65313 (U+FF21). Characters from 127 upward are copied unchanged.
				if (text[i]== ' ') {sbStr.Append((char)(12288));continue;}
				if (text[i]<127) {sbStr.Append((char)(text[i]+65248));continue;}sbStr.Append(text[i]);
			} return sbStr.ToString();
		}
		///<summary> object 转 decimal 24-07-16</summary>
		internal static decimal ToDecimal(object value)
		{
			// Unparseable text, null and DBNull all give 0, so a missing value can't be told apart
			// from a real zero; ToNullableDecimal keeps that difference.
			if (value is decimal) {
				return (decimal)value;
			}
			decimal parsed;
			object raw=NullIfDbNull(value);
			if (raw!=null && Decimal.TryParse(Convert.ToString(raw), out parsed)) return parsed;
			return Decimal.Zero;
		}
		///<summary> object 转 decimal 24-07-16 decimal?</summary>
		internal static decimal? ToNullableDecimal(object value) {
			if (value is decimal) {return (decimal)value;}
			// Parses the same way as ToDecimal, but failure gives null instead of zero.
			decimal parsed; object raw=NullIfDbNull(value); if (raw!=null && decimal.TryParse(Convert.ToString(raw), out parsed)) {return parsed;}
			return null;
		}
		///<summary> object 转 decimal 24-07-16 object 需返回空</summary>
		internal static object ToDecimalOrNull(object value)
		{
			if (value is decimal) {
				return (decimal)value;
			}
			decimal parsed;
			object raw=NullIfDbNull(value);
			if (raw!=null && decimal.TryParse(Convert.ToString(raw), out parsed)) return parsed;
			// 不要默认返回 default 和 0，会导致数据库写不进去，返回空
			return null;
		}
		///<summary> object 转 double 24-07-23</summary>
		internal static double ToDouble(object value)
		{
			if (value is double) {
				return (double)value;
			}
			double parsed;
			object raw=NullIfDbNull(value);
			// A failed parse, null and DBNull all give 0.
			if (raw!=null && double.TryParse(Convert.ToString(raw), out parsed)) return parsed;
			return 0;
		}
		///<summary> object 转 int 24-07-16</summary>
		internal static int ToInt(object value)
		{
			if (value is int) {
				return (int)value;
			}
			object raw=NullIfDbNull(value);
			// The text must first parse as a double, so non-numeric text like "abc" skips straight
			// to the final 0. Text that parses as a double but not as an int, such as "-7.9", is
			// truncated toward zero and gives -7.
			if (raw != null) {double number;string text = Convert.ToString(raw);if(double.TryParse(text, out number)){int parsed;
				if (int.TryParse(text, out parsed)) {
					return parsed;
				} else {
					// 24-08-22 有时从 excel 和 mysql 读到值是带小数点的，如 6.0，但却要获取 6，截掉小数部分
					return (int)System.Math.Truncate(number);
				}
			}}
			return 0;
		}
		///<summary> object 转 long 24-08-10</summary>
		internal static long ToLong(object value)
		{
			// Uses the same two-step parse as ToInt but with long: exact integer text is used as
			// it is, and decimal text like "12.5" becomes 12.
			if (value is long) {
				return (long)value;
			}
			object raw=NullIfDbNull(value);
			if (raw!=null) {
				double number;
				string text=(Convert.ToString(raw));
				if (double.TryParse(text,out number)) {
					long parsed;
					if (long.TryParse(text,out parsed)) {
						return parsed;
					} else {
						// 24-08-22 有时从 excel 和 mysql 读到值是带小数点的，如 6.0，但却要获取 6，截掉小数部分
						return (long)System.Math.Truncate(number);
					}
				}
			}
			return 0;
		}
		///<summary> object 转 int 24-08-30 返回可空的</summary>
		internal static int? ToNullableInt(object value) { if (value is int) {
			return (int)value;
		} object raw=NullIfDbNull(value); if (raw != null) { double number; string text=Convert.ToString(raw); if (double.TryParse(text,out number)) { int parsed; if (int.TryParse(text,out parsed)) { return parsed;
		} else { return (int)System.Math.Truncate(number); } } } return null; }
		///<summary> object 转 long 24-09-19</summary>
		internal static long ToInt64(object value)
		{
			// Behaves exactly like ToLong: a long is returned directly, and other values go
			// through the double check, the long parse and truncation, with 0 on failure.
			if (value is long) {
				return (long)value;
			}
			object raw=NullIfDbNull(value);
			if (raw!=null) {
				double number;
				string text=(Convert.ToString(raw));
				if (double.TryParse(text,out number)) {
					long parsed;
					if (long.TryParse(text,out parsed)) {
						return parsed;
					} else {
						// 24-08-22 有时从 excel 和 mysql 读到值是带小数点的，如 6.0，但却要获取 6，截掉小数部分
						return (long)System.Math.Truncate(number);
					}
				}
			}
			return 0;
		}

		///<summary> object 值为 SqlDB null 时，返回 null 24-06-05 </summary>
		internal static object NullIfDbNull(object value) {
			// Compares against DBNull.Value with Equals. Null passes through as null, DBNull
			// becomes null, and any other value is returned unchanged.
			if (value==null) {return value;} if (value.Equals(DBNull.Value)) {return null;} else {return value;}
		}
		///<summary> decimal 转 中文数字 24-07-16</summary>
		internal static string FormatDecimal(decimal value,int decimals=2,string prefix="",bool alternate=false) {
			// The digit characters, unit characters and position pattern all come from resource
			// strings. The alternate flag switches the digit and unit sets, while the pattern is
			// shared by both. rmb is indexed by digit value, from 0 to 9.
			string rmb=alternate?Core2.ResourceKeys.ajfk():Core2.ResourceKeys.ajfj();string rmbUnit=alternate?Core2.ResourceKeys.ajfm():Core2.ResourceKeys.ajfl();string rmbPat=Core2.ResourceKeys.ajfn();int maxDecimal=3;
			// 小数点位数
			if (decimals<0) {decimals=0;} else if (decimals>maxDecimal) {decimals=maxDecimal;}
			// 根据小数位数调整单位和模式
			if (decimals<maxDecimal) {
				// Cuts maxDecimal minus decimals characters from the end of both strings, so
				// decimals 2 cuts one character and decimals 0 cuts three.
				rmbUnit=rmbUnit[..(rmbUnit.Length-maxDecimal+decimals)];
				rmbPat=rmbPat[..(rmbPat.Length-maxDecimal+decimals)];
			}
			// 按指定的小数位数对输入值进行四舍五入
			decimal fraction=System.Math.Round(System.Math.Abs(value),decimals,MidpointRounding.AwayFromZero);
			// 如果值为0，直接返回.. 返回默认值
			if (fraction==0) {return Core2.ResourceKeys.ajfo();}
			// 转小写文本
			string strVal=(System.Math.Round(fraction*(decimal)System.Math.Pow(10,decimals))).ToString();
			// 文本超过限定的位数
			if (strVal.Length>rmbUnit.Length) {return Core2.ResourceKeys.ajfp();}
			// strVal holds the rounded value scaled to an integer, so 12.34 with decimals 2 gives
			// "1234". A value with more digits than units has already returned the overflow text
			// above. A shorter one drops the leading unit and pattern characters, so each digit
			// lines up with its unit counting from the right.
			if (strVal.Length<rmbUnit.Length) {
				int rmbLen=rmbUnit.Length-strVal.Length;
				rmbUnit=rmbUnit.Substring(rmbLen);rmbPat=rmbPat.Substring(rmbLen);
			}
			// zero counts the zero digits in the current run of non-'*' positions, and zeroSerNum
			// counts every position in that run. zeroSerNumTrue counts the '*' positions whose
			// unit was skipped because their whole run was zero. Together these three decide when
			// the ajfq text is inserted.
			int zeroSerNum=0,zeroSerNumTrue=0,zero=0;
			string r=Core2.ResourceKeys.ahpr();
			for (int i=0;i<rmbUnit.Length;i++) {
				int num=int.Parse(strVal.Substring(i,1));
				// At a '*' position, a zero digit writes only its unit, and only if its run held a
				// nonzero digit or the unit is '元'; otherwise the unit is skipped and counted. A
				// nonzero digit first adds the ajfq text if a unit was skipped or the whole
				// preceding run was zero, then writes its digit and unit. The run counters reset
				// after either case.
				if (rmbPat[i]=='*') {
					if (num==0) {
						if ((zero!=zeroSerNum) || (rmbUnit[i])=='元') {
							r+=rmbUnit[i];
						} else {
							zeroSerNumTrue+=1;
						}
					} else {
						if ((zeroSerNumTrue>0) || ((zeroSerNum>0) && (zero==zeroSerNum))) {r+=Core2.ResourceKeys.ajfq();}
						r+=(rmb[num]).ToString()+rmbUnit[i];zeroSerNumTrue=0;
					}
					zeroSerNum=0;zero=0;continue;
				}
				// At other positions, zeros are only counted. A nonzero digit adds the ajfq text
				// once for any pending zeros or skipped units, clears those counts, then writes
				// its digit and unit.
				zeroSerNum+=1;
				if (num==0) {
					zero+=1;
				} else {
					if ((zero> 0) || (zeroSerNumTrue > 0)) {r+=Core2.ResourceKeys.ajfq();zero=0;zeroSerNumTrue=0;}
					r+= (rmb[num]).ToString() +rmbUnit[i];continue;
				} continue;
			}
			// The ajfr text is added only when the rounded value's text has no decimal point,
			// which depends on its scale: 12m prints as "12" and gets it, while 12.50m keeps its
			// point and doesn't.
			if (fraction.ToString().IndexOf('.')==-1) {r+=Core2.ResourceKeys.ajfr();}
			if (!string.IsNullOrEmpty(prefix)) {r=prefix+r;}
			return r;
		}
		///<summary> 全角转半角 24-07-16</summary>
		internal static string ToHalfWidth(string text)
		{
			StringBuilder sb=new StringBuilder();
			// Reverses ToFullWidth. U+3000 becomes a space, and characters strictly between 65280
			// and 65375 are moved down by 65248, so 65313 turns back into 'A'. Everything else,
			// including 65280 itself, is copied unchanged.
			for (int i=0;i<text.Length;i++)
			{
				if (text[i]==(char)12288)
				{
					sb.Append(' ');
				}
				else if ((text[i]>(char)65280)&(text[i]<(char)65375))
				{
					sb.Append((char)(text[i]-65248));
				}
				else
				{
					sb.Append(text[i]);
				}
			}
			return sb.ToString();
		}
		///<summary> 20210-07-24 输出文本 object 对象返回文本类型，null 值返回空白，值类型返回值文本</summary>
		internal static string ToStringValue(object value) {
			// Null and DBNull both become the empty string, because Convert.ToString returns
			// string.Empty for a null object; other values use their current-culture text.
			return Convert.ToString(NullIfDbNull(value));
		}

		/// <summary> object 转 ulong。24-08-05 </summary>
		internal static ulong ToULong(object value) {
			if (value is ulong) {
				return (ulong)value;
			}
			ulong parsed;
			object raw=NullIfDbNull(value);
			// ulong.TryParse rejects negative or decimal text such as "-1" or "6.0", which then
			// gives 0; ToLong, by contrast, truncates decimal text.
			if (raw!=null && ulong.TryParse(System.Convert.ToString(raw), out parsed)) return parsed;
			return 0;
		}
	}
}
