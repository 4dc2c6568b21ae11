/*
 * Provides a response builder that switches on its render mode and a reader for a binary
 * IP-to-location file. ResponseBuilder collects either HTML text or key/value pairs in a JSON
 * object, chosen once at construction, and ToString emits whichever was built. IpDatabase opens
 * the file read-only and takes the first and last index offsets from its 8-byte header. It
 * binary-searches 7-byte index entries for a dotted IPv4 address, then follows redirect mode bytes
 * to read country and area strings into an IpRecord. IpHelper validates addresses, extracts a
 * client IP from request headers, and converts between dotted text and a 32-bit number.
 */
using System;
using System.Text;
using System.IO;
using System.Web;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using System.Text.RegularExpressions;
using System.Data;
using Core2;

namespace Storage {
	internal class ResponseBuilder {
		private StringBuilder htmlBuilder = null;
		internal ElementRenderType renderType;
		/// <summary>
		/// Filled only in the non-HTML mode; htmlBuilder is only written in HTML mode.
		/// </summary>
		private JSON jsonBody = new JSON();
		internal ResponseBuilder(ElementRenderType renderType) {
			htmlBuilder = new StringBuilder();
			this.renderType = renderType;
		}
		private void AppendRaw(string v) {
			htmlBuilder.Append(v);
		}
		/// <summary>
		/// In JSON mode plain text is dropped, as are new lines, wrapped text and breaks; only
		/// prefixed text, encoded text and elements reach the JSON body.
		/// </summary>
		internal void AppendText(string v) {
			if ( renderType == ElementRenderType.html ) {
				AppendRaw(v);
			}
		}
		internal void AppendPrefixed(string v) {
			if ( renderType == ElementRenderType.html ) {
				htmlBuilder.Append(ResourceKeys.aihh() + v);
			} else {
				// Every call uses the same resource key, so a second prefixed call in JSON mode
				// throws on the duplicate key.
				jsonBody.AddString(ResourceKeys.anht(), v);
			}
		}
		internal void AppendNewLine() {
			if ( renderType == ElementRenderType.html ) {
				htmlBuilder.Append(ResourceKeys.anhu());
			}
		}
		internal void AppendWrapped(string v) {
			if ( renderType == ElementRenderType.html ) {
				htmlBuilder.Append(ResourceKeys.anhv() + v + ResourceKeys.aihj());
			}
		}
		internal void AppendBreak() {
			if ( renderType == ElementRenderType.html ) {
				htmlBuilder.Append(ResourceKeys.ajtv());
			}
		}
		internal void AppendHtmlText(string v) {
			AppendEncodedText(v, false);
		}
		/// <summary>
		/// Null or empty text is ignored in both modes. Text is HTML-encoded first, so with
		/// isReplace the resource search string must match the encoded form.
		/// </summary>
		internal void AppendEncodedText(string v, bool isReplace) {
			if ( string.IsNullOrEmpty(v) == false ) {
				string replace = HttpUtility.HtmlEncode(v);
				if ( renderType == ElementRenderType.html ) {
					if ( isReplace ) {
						AppendRaw(replace.Replace(ResourceKeys.aizp(), ResourceKeys.anhw()));
					} else {
						AppendRaw(replace);
					}
				} else {
					// The JSON value is the HTML-encoded text under a fixed key, so a second call
					// in JSON mode throws on the duplicate key.
					jsonBody.AddString(ResourceKeys.anhx(), replace);
				}
			}
		}
		internal void AppendNumberElement(string key, int val) {
			AppendQuotedElement(key, val.ToString(), ResourceKeys.aiww());
		}
		internal void AppendElement(string key, string val) {
			AppendQuotedElement(key, val, ResourceKeys.aiww());
		}
		/// <summary>
		/// HTML mode appends a resource prefix, the key, a resource separator and the encoded value
		/// enclosed by flag on both sides. AppendElement and AppendNumberElement pass the same
		/// resource flag. JSON mode ignores flag and uses the caller's key, so repeated keys throw.
		/// </summary>
		internal void AppendQuotedElement(string key, string val, string flag) {
			if ( renderType == ElementRenderType.html ) {
				string record = ResourceKeys.aiym() + key + ResourceKeys.ahyg() + flag + HttpUtility.HtmlEncode(val) + flag;
				htmlBuilder.Append(record);
			} else {
				jsonBody.AddString(key, HttpUtility.HtmlEncode(val));
			}
		}
		public override string ToString() {
			if ( renderType == ElementRenderType.html ) {
				return htmlBuilder.ToString();
			} else {
				StringBuilder sb = new StringBuilder();
				jsonBody.AppendJsonTo(ref sb);
				return sb.ToString();
			}
		}
	}
	internal class IpDatabase : IDisposable {
		/// <summary>
		/// The parameterless constructors look for a resource-named data file under the application
		/// base directory.
		/// </summary>
		internal IpDatabase() : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceKeys.anhy())) {
		}

		internal IpDatabase(out bool status) : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceKeys.anhy()), out status) {
		}

		/// <summary>
		/// Throwing variant: a missing file raises FileNotFoundException and an open failure
		/// propagates to the caller.
		/// </summary>
		internal IpDatabase(string databasePath) {
			if ( File.Exists(databasePath) == false ) {
				throw new FileNotFoundException(ResourceKeys.anhz());
			}

			// Scratch buffers reused by every read: textBuffer holds one zero-terminated string,
			// ipBuffer one four-byte IP.
			textBuffer = new byte[100];
			redirectBuffer = new byte[3];
			ipBuffer = new byte[4];
			try {
				stream = new FileStream(databasePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			} catch ( Exception e ) {
				throw e;
			}
			// The header's first two little-endian 32-bit values are the offsets of the first and
			// last index entries, which bound the search.
			firstIndexOffset = ReadInt32At(0L);
			lastIndexOffset = ReadInt32At(4L);
			// One IpRecord is shared and refilled by every ReadRecord call, so a later lookup on
			// the same instance overwrites an earlier result.
			record = new IpRecord();
		}

		/// <summary>
		/// Non-throwing variant: b_status is false when the file is missing or cannot be opened,
		/// and the stream then stays null, so lookups must not run on such an instance.
		/// </summary>
		internal IpDatabase(string databasePath, out bool b_status) {
			if ( File.Exists(databasePath) == false ) {
				b_status = false;
				return;
			}

			textBuffer = new byte[100];
			redirectBuffer = new byte[3];
			ipBuffer = new byte[4];
			try {
				stream = new FileStream(databasePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			} catch {
				b_status = false;
				return;
			}
			firstIndexOffset = ReadInt32At(0L);
			lastIndexOffset = ReadInt32At(4L);
			record = new IpRecord();
			b_status = true;
		}

		/// <summary>
		/// Compares bytes as unsigned values from 0 to 255; for example, 200 against 10 gives 1 and
		/// 10 against 10 gives 0.
		/// </summary>
		private int CompareByte(byte value, byte other) {
			if ( (value & byte.MaxValue) > (other & byte.MaxValue) ) {
				return 1;
			}
			if ( (value ^ other) == 0 ) {
				return 0;
			}
			return -1;
		}

		private int CompareIp(byte[] ip, byte[] other) {
			for ( int i = 0 ; i < 4 ; i++ ) {
				int result = CompareByte(ip[i], other[i]);
				if ( result != 0 ) {
					return result;
				}
			}
			return 0;
		}

		/// <summary>
		/// TryLookup calls this by default, so an instance serves one lookup unless dispose is
		/// passed as false.
		/// </summary>
		public void Dispose() {
			stream.Close();
			stream.Dispose();
		}

		/// <summary>
		/// A record holds 4 IP bytes, then a mode byte. Mode 1 redirects the country and area block
		/// to a 3-byte offset, whose first byte may be 2 to redirect the country alone. Mode 2
		/// redirects the country while the area follows at offset+8. Any other byte starts an
		/// inline country.
		/// </summary>
		private IpRecord ReadRecord(long offset) {
			stream.Position = offset + 4L;
			byte mode = (byte)stream.ReadByte();
			if ( mode == 1 ) {
				long countryOffset = ReadOffset();
				stream.Position = countryOffset;
				if ( (byte)stream.ReadByte() == 2 ) {
					record.Country = ReadString(ReadOffset());
					// With a nested mode-2 country, the area begins right after that 4-byte
					// redirect, meaning its mode byte plus 3-byte offset.
					stream.Position = countryOffset + 4L;
					record.Area = ReadArea(stream.Position);
				} else {
					record.Country = ReadString(countryOffset);
					// ReadString leaves the stream just past the country's zero terminator, where
					// the area begins.
					record.Area = ReadArea(stream.Position);
				}
			} else if ( mode == 2 ) {
				record.Country = ReadString(ReadOffset());
				// offset+8 skips the 4 IP bytes, the mode byte and the 3-byte country offset.
				record.Area = ReadArea(offset + 8L);
			} else {
				// Steps back over the byte just read, because it is the first character of the
				// inline country.
				stream.Position = stream.Position - 1L;
				record.Country = ReadString(stream.Position);
				record.Area = ReadArea(stream.Position);
			}
			return record;
		}

		/// <summary>
		/// Halves the count of whole 7-byte entries between the bounds and returns an entry-aligned
		/// offset at least one entry above low, so the search always moves. Example: low=100,
		/// high=170 is 10 entries, halved to 5, giving 135; low=100, high=107 gives 0, raised to 1,
		/// giving 107.
		/// </summary>
		private long GetMiddleOffset(long low, long high) {
			long count = (high - low) / 7L;
			count >>= 1;
			if ( count == 0L ) {
				count = 1L;
			}
			return low + (count * 7L);
		}

		/// <summary>
		/// Returns the record offset of the index entry covering ip, or -1. An exact match on the
		/// first entry returns at once, an ip below it returns -1, and otherwise a binary search
		/// narrows low and high.
		/// </summary>
		private long FindIndexOffset(byte[] ip) {
			long middle = 0L;
			ReadIp(firstIndexOffset, ipBuffer);
			int compare = CompareIp(ip, ipBuffer);
			if ( compare == 0 ) {
				return ReadOffsetAt(firstIndexOffset + 4L);
			}
			if ( compare >= 0 ) {
				long low = this.firstIndexOffset;
				long high = this.lastIndexOffset;
				while ( low < high ) {
					middle = GetMiddleOffset(low, high);
					ReadIp(middle, ipBuffer);
					compare = CompareIp(ip, ipBuffer);
					if ( compare > 0 ) {
						low = middle;
					} else {
						if ( compare >= 0 ) {
							return ReadOffsetAt(middle + 4L);
						}
						// When middle lands on high, after the minimum one-entry step, high moves
						// back one entry so the range still shrinks.
						if ( middle == high ) {
							high -= 7L;
							middle = high;
						} else {
							high = middle;
						}
					}
				}
				// With no exact hit, middle's record is followed and the 4-byte IP at its start is
				// read. ip qualifies only if it is not above that value, so an address in a gap
				// between entries gives -1.
				middle = ReadOffsetAt(middle + 4L);
				ReadIp(middle, ipBuffer);
				compare = CompareIp(ip, ipBuffer);
				if ( compare <= 0 ) {
					return middle;
				}
			}
			return -1L;
		}

		internal bool TryLookup(string ip, out IpRecord result) {
			return TryLookupAndClose(ip, out result, true);
		}

		/// <summary>
		/// Returns false only for malformed text; an address with no match still returns true,
		/// carrying the resource unknown-area and unknown-country strings. The stream is closed
		/// unless dispose is false, so pass false to reuse the instance.
		/// </summary>
		internal bool TryLookupAndClose(string ip, out IpRecord answer, bool dispose = true) {
			answer = null;
			if ( !IpHelper.IsIpAddress(ip) ) {
				return false;
			}
			string[] parts = ip.Split('.');
			if ( parts.Length != 4 ) {
				return false;
			}
			byte[] ipBytes = new byte[4];
			for ( int i = 0 ; i < ipBytes.Length ; i++ ) {
				// Masking keeps only the low 8 bits of each parsed part; for example, a part of
				// 300 would become 44.
				ipBytes[i] = (byte)(int.Parse(parts[i]) & byte.MaxValue);
			}
			long offset = FindIndexOffset(ipBytes);
			if ( offset != -1L ) {
				answer = ReadRecord(offset);
			}
			// answer stays null only when the search returned -1, because ReadRecord always
			// returns the shared record.
			if ( answer == null ) {
				answer = new IpRecord();
				answer.Area = ResourceKeys.ania();
				answer.Country = ResourceKeys.anib();
			}
			answer.Ip = ip;
			if ( dispose ) {
				Dispose();
			}
			return true;
		}

		/// <summary>
		/// A leading 1 or 2 marks a 3-byte area redirect, and a zero redirect offset yields the
		/// unknown-area string. Any other byte starts inline area text.
		/// </summary>
		private string ReadArea(long offset) {
			stream.Position = offset;
			byte mode = (byte)stream.ReadByte();
			if ( mode != 1 && mode != 2 ) {
				return ReadString(offset);
			}
			long areaOffset = ReadOffsetAt(offset + 1L);
			if ( areaOffset == 0L ) {
				return ResourceKeys.ania();
			}
			return ReadString(areaOffset);
		}

		/// <summary>
		/// Reverses the four bytes in place, turning the file's little-endian IP into
		/// most-significant-first order for CompareIp; for example, 05 00 00 0A becomes 0A 00 00
		/// 05, which is 10.0.0.5.
		/// </summary>
		private void ReadIp(long offset, byte[] buffer) {
			stream.Position = offset;
			stream.Read(buffer, 0, buffer.Length);
			byte b = buffer[0];
			buffer[0] = buffer[3];
			buffer[3] = b;
			b = buffer[1];
			buffer[1] = buffer[2];
			buffer[2] = b;
		}

		/// <summary>
		/// Reads a 3-byte little-endian offset at the current position and advances it by three,
		/// giving values from 0 to 16,777,215.
		/// </summary>
		private long ReadOffset() {
			return 0L | stream.ReadByte() & 255L | stream.ReadByte() << 8 & 65280L | stream.ReadByte() << 16 & 16711680L;
		}

		private long ReadOffsetAt(long offset) {
			long result = 0L;
			stream.Position = offset;
			return result | stream.ReadByte() & 255L | stream.ReadByte() << 8 & 65280L | stream.ReadByte() << 16 & 16711680L;
		}

		/// <summary>
		/// Four bytes little-endian; for example, 08 00 00 00 gives 8.
		/// </summary>
		private long ReadInt32At(long offset) {
			long result = 0L;
			stream.Position = offset;
			return result | stream.ReadByte() & 255L | stream.ReadByte() << 8 & 65280L | stream.ReadByte() << 16 & 16711680L | stream.ReadByte() << 24 & 4278190080L;
		}

		/// <summary>
		/// Reads from offset through the zero terminator into textBuffer and decodes with
		/// Encoding.Default, so the file's text encoding must match it. An immediate terminator
		/// gives the resource empty value. The stream ends one past the terminator, which
		/// ReadRecord relies on.
		/// </summary>
		private string ReadString(long offset) {
			stream.Position = offset;
			int length = 0;
			this.textBuffer[length] = (byte)stream.ReadByte();
			while ( this.textBuffer[length] != 0 ) {
				this.textBuffer[length = length + 1] = (byte)stream.ReadByte();
			}
			if ( length > 0 ) {
				return Encoding.Default.GetString(this.textBuffer, 0, length);
			}
			return ResourceKeys.ahpr();
		}

		private byte[] redirectBuffer;
		private byte[] ipBuffer;
		private byte[] textBuffer;
		/// <summary>
		/// Each index entry is 4 IP bytes followed by a 3-byte record offset.
		/// </summary>
		private const int IndexRecordLength = 7;
		private long firstIndexOffset;
		private long lastIndexOffset;
		private FileStream stream;
		private IpRecord record;
		private const byte RedirectMode1 = 1;
		private const byte RedirectMode2 = 2;
		private const string UnknownArea = "Unknown Area";
		private const string UnknownCountry = "Unknown Country";
	}
	internal class IpRecord {
		internal string Area {
			get {
				return area;
			}
			set {
				// Drops every character at or below a space, including control characters, so
				// "Some Area" becomes "SomeArea"; null or empty input becomes an empty string.
				if ( string.IsNullOrEmpty(value) == false ) {
					string text = string.Empty;
					for ( int i = 0 ; i < value.Length ; i++ ) {
						char c = value[i];
						if ( c > ' ' ) {
							text += c.ToString();
						}
					}
					area = text;
					return;
				}
				area = string.Empty;
			}
		}
		internal string Country {
			get {
				return country;
			}
			set {
				country = value;
			}
		}
		internal string Ip {
			get {
				return ip;
			}
			set {
				ip = value;
			}
		}
		private string area;

		private string country;

		private string ip;
	}
	internal class IpHelper {
		/// <summary>
		/// Writes each byte as two uppercase hex digits, where adding 48 gives '0' to '9' and
		/// adding 55 maps 10 to 'A', then puts conjunction between pairs. Example: {0x0A, 0xFF}
		/// with '-' gives "0A-FF"; an empty array gives "".
		/// </summary>
		internal static string ToHexString(byte[] values, char conjunction) {
			StringBuilder stringBuilder = new StringBuilder();
			foreach ( byte b in values ) {
				int nibble = b >> 4 & 15;
				for ( int j = 0 ; j < 2 ; j++ ) {
					if ( nibble < 10 ) {
						stringBuilder.Append((char)(nibble + 48));
					} else {
						stringBuilder.Append((char)(nibble + 55));
					}
					nibble = b & 15;
				}
			}
			string hex = stringBuilder.ToString();
			stringBuilder = new StringBuilder();
			for ( int k = 0 ; k < hex.Length ; k += 2 ) {
				if ( k > 0 ) {
					stringBuilder.Append(conjunction);
				}
				stringBuilder.Append(hex.Substring(k, 2));
			}
			return stringBuilder.ToString();
		}
		/// <summary>
		/// Header text lacking the octet separator is discarded. Text with the list marker is
		/// stripped, split, and scanned for the first valid candidate outside three resource
		/// prefixes; a single valid address is returned directly. IsIpAddress runs first and
		/// guarantees at least 7 characters, so the Substring calls stay in range.
		/// </summary>
		internal static string ExtractClientIp(ZmActiveContext context) {
			if ( context == null ) {
				return null;
			}
			string ip = context.Request.QueryHeaderString(ResourceKeys.anic());
			if ( !string.IsNullOrEmpty(ip) ) {
				if ( ip.IndexOf(ResourceKeys.aige()) == -1 ) {
					ip = null;
				} else if ( ip.IndexOf(ResourceKeys.aixa()) != -1 ) {
					ip = ip.Replace(ResourceKeys.aiym(), ResourceKeys.ahpr()).Replace(ResourceKeys.aiyr(), ResourceKeys.ahpr());
					string[] candidates = ip.Split(ResourceKeys.anid().ToCharArray());
					for ( int i = 0 ; i < candidates.Length ; i++ ) {
						if ( IsIpAddress(candidates[i]) && candidates[i].Substring(0, 3) != ResourceKeys.anie() && candidates[i].Substring(0, 7) != ResourceKeys.anif() && candidates[i].Substring(0, 7) != ResourceKeys.anig() ) {
							return candidates[i];
						}
					}
					ip = null;
				} else if ( IsIpAddress(ip) ) {
					return ip;
				} else {
					ip = null;
				}
			}
			if ( string.IsNullOrEmpty(ip) ) {
				ip = context.Request.QueryHeaderString(ResourceKeys.anih());
			}
			// The fallback header's value is returned without validation and may be null.
			return ip;
		}
		internal static uint ParseIpToUInt(string text) {
			char[] separators = ResourceKeys.anii().ToCharArray();
			string[] parts = null;
			for ( int i = 1 ; i <= 5 ; i++ ) {
				parts = text.Split(separators, i);
			}
			string part1 = parts[0];
			string part2 = parts[1];
			string part3 = parts[2];
			string part4 = parts[3];
			uint first = uint.Parse(part1);
			uint second = uint.Parse(part2);
			uint third = uint.Parse(part3);
			uint fourth = uint.Parse(part4);
			return (first << 24) + (second << 16) + (third << 8) + fourth;
		}
		internal static bool IsIpAddress(string text) {
			if ( string.IsNullOrEmpty(text) || text.Length < 7 || text.Length > 15 ) {
				return false;
			}
			Regex regex = new Regex(ResourceKeys.anij(), RegexOptions.IgnoreCase);
			return regex.IsMatch(text);
		}
		/// <summary>
		/// Inverse of ParseIpToUInt: masks out each byte from most significant down, so 167772165
		/// gives 10, 0, 0 and 5 joined by the octet separator.
		/// </summary>
		internal static string FormatIpFromUInt(uint number) {
			long first = number & 4278190080u;
			first >>= 24;
			long second = number & 16711680u;
			second >>= 16;
			long third = number & 65280u;
			third >>= 8;
			long fourth = number & 255u;
			return Convert.ToString(first) + ResourceKeys.aige() + Convert.ToString(second) + ResourceKeys.aige() + Convert.ToString(third) + ResourceKeys.aige() + Convert.ToString(fourth);
		}
	}
}
