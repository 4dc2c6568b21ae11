/*
 * Serves a stored file through the request's response and formats byte counts for display.
 * SendFileDownload is the entry point. It gets a content type either from an explicit ContentKind
 * through GetContentTypeByKind or from the file's extension through GetContentTypeByExtension. It
 * then adds a header whose file-name part comes from BuildContentDisposition, and only after that
 * hands the path to Response.SendFile. BuildContentDisposition passes the display name through
 * SanitizeFileName, URL-encodes it, and picks a layout by substrings of the lowercased user agent.
 * The extension table is process-wide static state, filled once on the first non-empty lookup and
 * read under a lock on the collection itself, while the FormatByteSize overloads stand apart and
 * scale sizes by powers of 1024.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Web;

namespace Storage {
    /// <summary>
    /// Every member is static, so instances carry no state; the only mutable shared state is the
    /// extension table below.
    /// </summary>
    internal class FileDownloadHelper {
        /// <summary>
        /// Powers of 1024 for each binary unit: KiloByte is 1024^1, MegaByte 1024^2, GigaByte
        /// 1024^3, TeraByte 1024^4, PetaByte 1024^5 and ExaByte 1024^6, which at 2^60 still fits in
        /// a ulong. FormatByteSize writes the same values as literals in its thresholds and
        /// divisors, so editing these constants does not change its output.
        /// </summary>
        private const ulong ExaByte = 1152921504606846976L;
        private const ulong GigaByte = 1073741824L;
        private const ulong KiloByte = 1024L;
        private const ulong MegaByte = 1048576L;
        private const ulong PetaByte = 1125899906842624L;
        private const ulong TeraByte = 1099511627776L;

        /// <summary>
        /// Read once when the type is initialised, from the same resource key that
        /// GetContentTypeByKind returns for Kind0 and that several extension-table rows map to.
        /// GetContentTypeByExtension returns it whenever the argument is null or empty or the
        /// lookup finds nothing usable.
        /// </summary>
        private static readonly string DefaultContentType = Core2.ResourceKeys.ajga();
        /// <summary>
        /// Shared by every caller in the process. It starts empty with room for 256 entries, is
        /// filled by the first GetContentTypeByExtension call that has a non-empty argument, and
        /// also serves as that method's lock object. A NameValueCollection built this way compares
        /// keys case-insensitively, and its indexer returns null for a missing key.
        /// </summary>
        private static NameValueCollection extensionMap = new NameValueCollection(256);

        /// <summary>
        /// 根据浏览器生成下载文件名的头部内容
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal static string BuildContentDisposition(com.jalvanix.ixritec.appcom.common.framework.ZmActiveContext context, string fileName) {
            // The name is cleaned before encoding, so every branch below works from the cleaned
            // name, including the one that uses it unencoded. A null fileName fails here, because
            // SanitizeFileName calls Replace on it directly.
            string cleanName = SanitizeFileName(fileName);
            // HttpUtility.UrlEncode escapes non-ASCII characters as UTF-8 percent sequences. The
            // Replace then swaps one resource-key substring of the encoded text for another, and
            // every branch that uses sReturn sees that post-processed form.
            string sReturn = HttpUtility.UrlEncode(cleanName).Replace(Core2.ResourceKeys.aiwx(), Core2.ResourceKeys.ajfs());
            // Fallback result: the encoded name wrapped between the ajft prefix and the aiww
            // suffix. It is returned when the user agent is missing or when none of the markers
            // below matches.
            string attch = (Core2.ResourceKeys.ajft() + sReturn) + Core2.ResourceKeys.aiww();
            // Reading the user agent requires a non-null context; a null context fails on the
            // Request access before any branch is chosen.
            string ua = context.Request.GetUserAgent();
            // A null user agent skips every marker test and yields the fallback wrapped form built
            // above.
            if (ua != null) {
                // Lowercasing once here means each marker is searched for in lowercased agent
                // text, so a marker key written with capitals would not be found.
                string userAgent = ua.ToLower();
                // Markers are tested in order and the first hit decides, so an agent containing
                // several markers takes the earliest matching branch. This first branch returns
                // exactly the same string as the fallback.
                if (userAgent.IndexOf(Core2.ResourceKeys.ajfu()) != -1) {
                    return (Core2.ResourceKeys.ajft() + sReturn) + Core2.ResourceKeys.aiww();
                }
                else if (userAgent.IndexOf(Core2.ResourceKeys.ajfv()) != -1) {
                    // The second and third markers share one output: the ajfw prefix followed by
                    // the encoded name, with no aiww suffix appended.
                    return Core2.ResourceKeys.ajfw() + sReturn;
                }
                else if (userAgent.IndexOf(Core2.ResourceKeys.ajfx()) != -1) {
                    // Reached only when the two earlier markers are absent; the result is
                    // identical to the branch above.
                    return Core2.ResourceKeys.ajfw() + sReturn;
                }
                else if (userAgent.IndexOf(Core2.ResourceKeys.ajfy()) != -1) {
                    // Only this branch uses the cleaned but unencoded name, so characters that
                    // UrlEncode would escape appear in the header as they are. For example, a name
                    // containing a space keeps the raw space here, while every other branch
                    // carries the encoded text.
                    return (Core2.ResourceKeys.ajft() + cleanName) + Core2.ResourceKeys.aiww();
                }
                else if (userAgent.IndexOf(Core2.ResourceKeys.ajfz()) != -1) {
                    // This line assigns instead of returning, and it builds the same string as the
                    // fallback, so a match on this marker gives the same result as no match at
                    // all.
                    attch = (Core2.ResourceKeys.ajft() + sReturn) + Core2.ResourceKeys.aiww();
                }
            }

            // Reached for a null agent, for the last marker, or when no marker matches; all three
            // cases give the wrapped encoded form.
            return attch;
        }

        /// <summary>
        /// 由文件类型得到吻合的MIME类型
        /// </summary>
        /// <param name="filesuffix"></param>
        /// <returns></returns>
        internal static string GetContentTypeByKind(ContentKind filesuffix) {
            // Each of the 127 members, Kind0 through Kind126, has its own case, in numeric order,
            // and each case returns a different resource key. The extension table draws its values
            // from these same keys, so an explicit kind and a file extension can resolve to the
            // same content type.
            switch (filesuffix) {
                case ContentKind.Kind0: {
                    // Kind0 gives the same key as DefaultContentType. SendFileDownload never
                    // passes Kind0 here, because it substitutes Kind79 first.
                    return Core2.ResourceKeys.ajga();
                }
                case ContentKind.Kind1: {
                    return Core2.ResourceKeys.ajgb();
                }
                case ContentKind.Kind2: {
                    return Core2.ResourceKeys.ajgc();
                }
                case ContentKind.Kind3: {
                    return Core2.ResourceKeys.ajgd();
                }
                case ContentKind.Kind4: {
                    return Core2.ResourceKeys.ajge();
                }
                case ContentKind.Kind5: {
                    return Core2.ResourceKeys.ajgf();
                }
                case ContentKind.Kind6: {
                    return Core2.ResourceKeys.ajgg();
                }
                case ContentKind.Kind7: {
                    return Core2.ResourceKeys.ajgh();
                }
                case ContentKind.Kind8: {
                    return Core2.ResourceKeys.ajgi();
                }
                case ContentKind.Kind9: {
                    return Core2.ResourceKeys.ajgj();
                }
                case ContentKind.Kind10: {
                    return Core2.ResourceKeys.ajgk();
                }
                case ContentKind.Kind11: {
                    return Core2.ResourceKeys.ajgl();
                }
                case ContentKind.Kind12: {
                    return Core2.ResourceKeys.ajgm();
                }
                case ContentKind.Kind13: {
                    return Core2.ResourceKeys.ajgn();
                }
                case ContentKind.Kind14: {
                    return Core2.ResourceKeys.ajgo();
                }
                case ContentKind.Kind15: {
                    return Core2.ResourceKeys.ajgp();
                }
                case ContentKind.Kind16: {
                    return Core2.ResourceKeys.ajgq();
                }
                case ContentKind.Kind17: {
                    return Core2.ResourceKeys.ajgr();
                }
                case ContentKind.Kind18: {
                    return Core2.ResourceKeys.ajgs();
                }
                case ContentKind.Kind19: {
                    return Core2.ResourceKeys.ajgt();
                }
                case ContentKind.Kind20: {
                    return Core2.ResourceKeys.ajgu();
                }
                case ContentKind.Kind21: {
                    return Core2.ResourceKeys.ajgv();
                }
                case ContentKind.Kind22: {
                    return Core2.ResourceKeys.ajgw();
                }
                case ContentKind.Kind23: {
                    return Core2.ResourceKeys.ajgx();
                }
                case ContentKind.Kind24: {
                    return Core2.ResourceKeys.ajgy();
                }
                case ContentKind.Kind25: {
                    return Core2.ResourceKeys.ajgz();
                }
                case ContentKind.Kind26: {
                    return Core2.ResourceKeys.ajha();
                }
                case ContentKind.Kind27: {
                    return Core2.ResourceKeys.ajhb();
                }
                case ContentKind.Kind28: {
                    return Core2.ResourceKeys.ajhc();
                }
                case ContentKind.Kind29: {
                    return Core2.ResourceKeys.ajhd();
                }
                case ContentKind.Kind30: {
                    return Core2.ResourceKeys.ajhe();
                }
                case ContentKind.Kind31: {
                    return Core2.ResourceKeys.ajhf();
                }
                case ContentKind.Kind32: {
                    return Core2.ResourceKeys.ajhg();
                }
                case ContentKind.Kind33: {
                    return Core2.ResourceKeys.ajhh();
                }
                case ContentKind.Kind34: {
                    return Core2.ResourceKeys.ajhi();
                }
                case ContentKind.Kind35: {
                    return Core2.ResourceKeys.ajhj();
                }
                case ContentKind.Kind36: {
                    return Core2.ResourceKeys.ajhk();
                }
                case ContentKind.Kind37: {
                    return Core2.ResourceKeys.ajhl();
                }
                case ContentKind.Kind38: {
                    return Core2.ResourceKeys.ajhm();
                }
                case ContentKind.Kind39: {
                    return Core2.ResourceKeys.ajhn();
                }
                case ContentKind.Kind40: {
                    return Core2.ResourceKeys.ajho();
                }
                case ContentKind.Kind41: {
                    return Core2.ResourceKeys.ajhp();
                }
                case ContentKind.Kind42: {
                    return Core2.ResourceKeys.ajhq();
                }
                case ContentKind.Kind43: {
                    return Core2.ResourceKeys.ajhr();
                }
                case ContentKind.Kind44: {
                    return Core2.ResourceKeys.ajhs();
                }
                case ContentKind.Kind45: {
                    return Core2.ResourceKeys.ajht();
                }
                case ContentKind.Kind46: {
                    return Core2.ResourceKeys.ajhu();
                }
                case ContentKind.Kind47: {
                    return Core2.ResourceKeys.ajhv();
                }
                case ContentKind.Kind48: {
                    return Core2.ResourceKeys.ajhw();
                }
                case ContentKind.Kind49: {
                    return Core2.ResourceKeys.ajhx();
                }
                case ContentKind.Kind50: {
                    return Core2.ResourceKeys.ajhy();
                }
                case ContentKind.Kind51: {
                    return Core2.ResourceKeys.ajhz();
                }
                case ContentKind.Kind52: {
                    return Core2.ResourceKeys.ajia();
                }
                case ContentKind.Kind53: {
                    return Core2.ResourceKeys.ajib();
                }
                case ContentKind.Kind54: {
                    return Core2.ResourceKeys.ajic();
                }
                case ContentKind.Kind55: {
                    return Core2.ResourceKeys.ajid();
                }
                case ContentKind.Kind56: {
                    return Core2.ResourceKeys.ajie();
                }
                case ContentKind.Kind57: {
                    return Core2.ResourceKeys.ajif();
                }
                case ContentKind.Kind58: {
                    return Core2.ResourceKeys.ajig();
                }
                case ContentKind.Kind59: {
                    return Core2.ResourceKeys.ajih();
                }
                case ContentKind.Kind60: {
                    return Core2.ResourceKeys.ajii();
                }
                case ContentKind.Kind61: {
                    return Core2.ResourceKeys.ajij();
                }
                case ContentKind.Kind62: {
                    return Core2.ResourceKeys.ajik();
                }
                case ContentKind.Kind63: {
                    return Core2.ResourceKeys.ajil();
                }
                case ContentKind.Kind64: {
                    return Core2.ResourceKeys.ajim();
                }
                case ContentKind.Kind65: {
                    return Core2.ResourceKeys.ajin();
                }
                case ContentKind.Kind66: {
                    return Core2.ResourceKeys.ajio();
                }
                case ContentKind.Kind67: {
                    return Core2.ResourceKeys.ajip();
                }
                case ContentKind.Kind68: {
                    return Core2.ResourceKeys.ajiq();
                }
                case ContentKind.Kind69: {
                    return Core2.ResourceKeys.ajir();
                }
                case ContentKind.Kind70: {
                    return Core2.ResourceKeys.ajis();
                }
                case ContentKind.Kind71: {
                    return Core2.ResourceKeys.ajit();
                }
                case ContentKind.Kind72: {
                    return Core2.ResourceKeys.ajiu();
                }
                case ContentKind.Kind73: {
                    return Core2.ResourceKeys.ajiv();
                }
                case ContentKind.Kind74: {
                    return Core2.ResourceKeys.ajiw();
                }
                case ContentKind.Kind75: {
                    return Core2.ResourceKeys.ajix();
                }
                case ContentKind.Kind76: {
                    return Core2.ResourceKeys.ajiy();
                }
                case ContentKind.Kind77: {
                    return Core2.ResourceKeys.ajiz();
                }
                case ContentKind.Kind78: {
                    return Core2.ResourceKeys.ajja();
                }
                case ContentKind.Kind79: {
                    // Besides serving Kind79 directly, this is the result SendFileDownload uses
                    // when its caller asks for Kind0.
                    return Core2.ResourceKeys.ajjb();
                }
                case ContentKind.Kind80: {
                    return Core2.ResourceKeys.ajjc();
                }
                case ContentKind.Kind81: {
                    return Core2.ResourceKeys.ajjd();
                }
                case ContentKind.Kind82: {
                    return Core2.ResourceKeys.ajje();
                }
                case ContentKind.Kind83: {
                    return Core2.ResourceKeys.ajjf();
                }
                case ContentKind.Kind84: {
                    return Core2.ResourceKeys.ajjg();
                }
                case ContentKind.Kind85: {
                    return Core2.ResourceKeys.ajjh();
                }
                case ContentKind.Kind86: {
                    return Core2.ResourceKeys.ajji();
                }
                case ContentKind.Kind87: {
                    return Core2.ResourceKeys.ajjj();
                }
                case ContentKind.Kind88: {
                    return Core2.ResourceKeys.ajjk();
                }
                case ContentKind.Kind89: {
                    return Core2.ResourceKeys.ajjl();
                }
                case ContentKind.Kind90: {
                    return Core2.ResourceKeys.ajjm();
                }
                case ContentKind.Kind91: {
                    return Core2.ResourceKeys.ajjn();
                }
                case ContentKind.Kind92: {
                    return Core2.ResourceKeys.ajjo();
                }
                case ContentKind.Kind93: {
                    return Core2.ResourceKeys.ajjp();
                }
                case ContentKind.Kind94: {
                    return Core2.ResourceKeys.ajjq();
                }
                case ContentKind.Kind95: {
                    return Core2.ResourceKeys.ajjr();
                }
                case ContentKind.Kind96: {
                    return Core2.ResourceKeys.ajjs();
                }
                case ContentKind.Kind97: {
                    return Core2.ResourceKeys.ajjt();
                }
                case ContentKind.Kind98: {
                    return Core2.ResourceKeys.ajju();
                }
                case ContentKind.Kind99: {
                    return Core2.ResourceKeys.ajjv();
                }
                case ContentKind.Kind100: {
                    return Core2.ResourceKeys.ajjw();
                }
                case ContentKind.Kind101: {
                    return Core2.ResourceKeys.ajjx();
                }
                case ContentKind.Kind102: {
                    return Core2.ResourceKeys.ajjy();
                }
                case ContentKind.Kind103: {
                    return Core2.ResourceKeys.ajjz();
                }
                case ContentKind.Kind104: {
                    return Core2.ResourceKeys.ajka();
                }
                case ContentKind.Kind105: {
                    return Core2.ResourceKeys.ajkb();
                }
                case ContentKind.Kind106: {
                    return Core2.ResourceKeys.ajkc();
                }
                case ContentKind.Kind107: {
                    return Core2.ResourceKeys.ajkd();
                }
                case ContentKind.Kind108: {
                    return Core2.ResourceKeys.ajke();
                }
                case ContentKind.Kind109: {
                    return Core2.ResourceKeys.ajkf();
                }
                case ContentKind.Kind110: {
                    return Core2.ResourceKeys.ajkg();
                }
                case ContentKind.Kind111: {
                    return Core2.ResourceKeys.ajkh();
                }
                case ContentKind.Kind112: {
                    return Core2.ResourceKeys.ajki();
                }
                case ContentKind.Kind113: {
                    return Core2.ResourceKeys.ajkj();
                }
                case ContentKind.Kind114: {
                    return Core2.ResourceKeys.ajkk();
                }
                case ContentKind.Kind115: {
                    return Core2.ResourceKeys.ajkl();
                }
                case ContentKind.Kind116: {
                    return Core2.ResourceKeys.ajkm();
                }
                case ContentKind.Kind117: {
                    return Core2.ResourceKeys.ajkn();
                }
                case ContentKind.Kind118: {
                    return Core2.ResourceKeys.ajko();
                }
                case ContentKind.Kind119: {
                    return Core2.ResourceKeys.ajkp();
                }
                case ContentKind.Kind120: {
                    return Core2.ResourceKeys.ajkq();
                }
                case ContentKind.Kind121: {
                    return Core2.ResourceKeys.ajkr();
                }
                case ContentKind.Kind122: {
                    return Core2.ResourceKeys.ajks();
                }
                case ContentKind.Kind123: {
                    return Core2.ResourceKeys.ajkt();
                }
                case ContentKind.Kind124: {
                    return Core2.ResourceKeys.ajku();
                }
                case ContentKind.Kind125: {
                    return Core2.ResourceKeys.ajkv();
                }
                case ContentKind.Kind126: {
                    return Core2.ResourceKeys.ajkw();
                }
                // Any integer cast to ContentKind outside 0 to 126 lands here and yields an empty
                // string, not DefaultContentType. SendFileDownload would then set that empty
                // string as the response content type. A member added to the enum without a
                // matching case falls here too.
                default: {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 由文件扩展名得到吻合的MIME类型，找不到时返回默认类型
        /// </summary>
        /// <param name="extension"></param>
        /// <returns></returns>
        internal static string GetContentTypeByExtension(string extension) {
            // A null or empty extension skips the table entirely, without taking the lock, and
            // returns DefaultContentType.
            if (!string.IsNullOrEmpty(extension)) {
                // The argument is otherwise used exactly as passed. From SendFileDownload it is
                // Path.GetExtension's result, which keeps the leading dot, so the lookup compares
                // text in that form.
                extension = extension.ToLower();
                // Both the one-time fill and the lookup run under this lock, so concurrent first
                // calls cannot fill the table twice or read it half-filled. Every later call still
                // takes the lock just to read.
                lock (extensionMap) {
                // An empty table is taken to mean not yet built. Once filled it is never rebuilt,
                // so rows changed in the array below take effect only in a new process.
                if (extensionMap.Count == 0) {
                    // Each row pairs an extension key in column 0 with a content-type key in
                    // column 1. Many extensions share a type: three rows map to ajkt, five rows
                    // map to ajid, and several rows map to ajga, the same key as the default.
                    string[,] mappings = {
                        { Core2.ResourceKeys.ajkx(), Core2.ResourceKeys.ajkf() },
                        { Core2.ResourceKeys.ajky(), Core2.ResourceKeys.ajgg() },
                        { Core2.ResourceKeys.ajkz(), Core2.ResourceKeys.ajgp() },
                        { Core2.ResourceKeys.ajla(), Core2.ResourceKeys.ajjf() },
                        { Core2.ResourceKeys.ajlb(), Core2.ResourceKeys.ajjf() },
                        { Core2.ResourceKeys.ajlc(), Core2.ResourceKeys.ajjf() },
                        { Core2.ResourceKeys.ajld(), Core2.ResourceKeys.ajkt() },
                        { Core2.ResourceKeys.ajle(), Core2.ResourceKeys.ajkt() },
                        { Core2.ResourceKeys.ajlf(), Core2.ResourceKeys.ajkt() },
                        { Core2.ResourceKeys.ajlg(), Core2.ResourceKeys.ajjc() },
                        { Core2.ResourceKeys.ajlh(), Core2.ResourceKeys.ajku() },
                        { Core2.ResourceKeys.ajli(), Core2.ResourceKeys.ajgk() },
                        { Core2.ResourceKeys.ajlj(), Core2.ResourceKeys.ajki() },
                        { Core2.ResourceKeys.ajlk(), Core2.ResourceKeys.ajhc() },
                        { Core2.ResourceKeys.ajll(), Core2.ResourceKeys.ajga() },
                        { Core2.ResourceKeys.ajlm(), Core2.ResourceKeys.ajjj() },
                        { Core2.ResourceKeys.ajln(), Core2.ResourceKeys.ajki() },
                        { Core2.ResourceKeys.ajlo(), Core2.ResourceKeys.ajgw() },
                        { Core2.ResourceKeys.ajlp(), Core2.ResourceKeys.ajhd() },
                        { Core2.ResourceKeys.ajlq(), Core2.ResourceKeys.ajiz() },
                        { Core2.ResourceKeys.ajlr(), Core2.ResourceKeys.ajga() },
                        { Core2.ResourceKeys.ajls(), Core2.ResourceKeys.ajht() },
                        { Core2.ResourceKeys.ajlt(), Core2.ResourceKeys.ajjs() },
                        { Core2.ResourceKeys.ajlu(), Core2.ResourceKeys.ajjk() },
                        { Core2.ResourceKeys.ajlv(), Core2.ResourceKeys.ajhg() },
                        { Core2.ResourceKeys.ajlw(), Core2.ResourceKeys.ajhs() },
                        { Core2.ResourceKeys.ajlx(), Core2.ResourceKeys.ajgo() },
                        { Core2.ResourceKeys.ajly(), Core2.ResourceKeys.ajiz() },
                        { Core2.ResourceKeys.ajlz(), Core2.ResourceKeys.ajhh() },
                        { Core2.ResourceKeys.ajma(), Core2.ResourceKeys.ajke() },
                        { Core2.ResourceKeys.ajmb(), Core2.ResourceKeys.ajhi() },
                        { Core2.ResourceKeys.ajmc(), Core2.ResourceKeys.ajiz() },
                        { Core2.ResourceKeys.ajmd(), Core2.ResourceKeys.ajhi() },
                        { Core2.ResourceKeys.ajme(), Core2.ResourceKeys.ajhu() },
                        { Core2.ResourceKeys.ajmf(), Core2.ResourceKeys.ajga() },
                        { Core2.ResourceKeys.ajmg(), Core2.ResourceKeys.ajgi() },
                        { Core2.ResourceKeys.ajmh(), Core2.ResourceKeys.ajgi() },
                        { Core2.ResourceKeys.ajmi(), Core2.ResourceKeys.ajhj() },
                        { Core2.ResourceKeys.ajmj(), Core2.ResourceKeys.ajhi() },
                        { Core2.ResourceKeys.ajmk(), Core2.ResourceKeys.ajgp() },
                        { Core2.ResourceKeys.ajml(), Core2.ResourceKeys.ajko() },
                        { Core2.ResourceKeys.ajmm(), Core2.ResourceKeys.ajgc() },
                        { Core2.ResourceKeys.ajmn(), Core2.ResourceKeys.ajga() },
                        { Core2.ResourceKeys.ajmo(), Core2.ResourceKeys.ajgd() },
                        { Core2.ResourceKeys.ajmp(), Core2.ResourceKeys.ajkw() },
                        { Core2.ResourceKeys.ajmq(), Core2.ResourceKeys.ajjl() },
                        { Core2.ResourceKeys.ajmr(), Core2.ResourceKeys.ajhk() },
                        { Core2.ResourceKeys.ajms(), Core2.ResourceKeys.ajhl() },
                        { Core2.ResourceKeys.ajmt(), Core2.ResourceKeys.ajki() },
                        { Core2.ResourceKeys.ajmu(), Core2.ResourceKeys.ajhm() },
                        { Core2.ResourceKeys.ajmv(), Core2.ResourceKeys.ajhb() },
                        { Core2.ResourceKeys.ajmw(), Core2.ResourceKeys.ajgh() },
                        { Core2.ResourceKeys.ajmx(), Core2.ResourceKeys.ajgf() },
                        { Core2.ResourceKeys.ajmy(), Core2.ResourceKeys.ajkn() },
                        { Core2.ResourceKeys.ajmz(), Core2.ResourceKeys.ajkg() },
                        { Core2.ResourceKeys.ajna(), Core2.ResourceKeys.ajkg() },
                        { Core2.ResourceKeys.ajnb(), Core2.ResourceKeys.ajkm() },
                        { Core2.ResourceKeys.ajnc(), Core2.ResourceKeys.ajjt() },
                        { Core2.ResourceKeys.ajnd(), Core2.ResourceKeys.ajjm() },
                        { Core2.ResourceKeys.ajne(), Core2.ResourceKeys.ajho() },
                        { Core2.ResourceKeys.ajnf(), Core2.ResourceKeys.ajhn() },
                        { Core2.ResourceKeys.ajng(), Core2.ResourceKeys.ajhn() },
                        { Core2.ResourceKeys.ajnh(), Core2.ResourceKeys.ajjo() },
                        { Core2.ResourceKeys.ajni(), Core2.ResourceKeys.ajjn() },
                        { Core2.ResourceKeys.ajnj(), Core2.ResourceKeys.ajjn() },
                        { Core2.ResourceKeys.ajnk(), Core2.ResourceKeys.ajjn() },
                        { Core2.ResourceKeys.ajnl(), Core2.ResourceKeys.ajhp() },
                        { Core2.ResourceKeys.ajnm(), Core2.ResourceKeys.ajhq() },
                        { Core2.ResourceKeys.ajnn(), Core2.ResourceKeys.ajga() },
                        { Core2.ResourceKeys.ajno(), Core2.ResourceKeys.ajks() },
                        { Core2.ResourceKeys.ajnp(), Core2.ResourceKeys.ajks() },
                        { Core2.ResourceKeys.ajnq(), Core2.ResourceKeys.ajga() },
                        { Core2.ResourceKeys.ajnr(), Core2.ResourceKeys.ajhv() },
                        { Core2.ResourceKeys.ajns(), Core2.ResourceKeys.ajhv() },
                        { Core2.ResourceKeys.ajnt(), Core2.ResourceKeys.ajjg() },
                        { Core2.ResourceKeys.ajnu(), Core2.ResourceKeys.ajiu() },
                        { Core2.ResourceKeys.ajnv(), Core2.ResourceKeys.ajhr() },
                        { Core2.ResourceKeys.ajnw(), Core2.ResourceKeys.ajiv() },
                        { Core2.ResourceKeys.ajnx(), Core2.ResourceKeys.ajkd() },
                        { Core2.ResourceKeys.ajny(), Core2.ResourceKeys.ajkd() },
                        { Core2.ResourceKeys.ajnz(), Core2.ResourceKeys.ajjd() },
                        { Core2.ResourceKeys.ajoa(), Core2.ResourceKeys.ajhx() },
                        { Core2.ResourceKeys.ajob(), Core2.ResourceKeys.ajkr() },
                        { Core2.ResourceKeys.ajoc(), Core2.ResourceKeys.ajkv() },
                        { Core2.ResourceKeys.ajod(), Core2.ResourceKeys.ajkq() },
                        { Core2.ResourceKeys.ajoe(), Core2.ResourceKeys.ajje() },
                        { Core2.ResourceKeys.ajof(), Core2.ResourceKeys.ajkq() },
                        { Core2.ResourceKeys.ajog(), Core2.ResourceKeys.ajkq() },
                        { Core2.ResourceKeys.ajoh(), Core2.ResourceKeys.ajkq() },
                        { Core2.ResourceKeys.ajoi(), Core2.ResourceKeys.ajkq() },
                        { Core2.ResourceKeys.ajoj(), Core2.ResourceKeys.ajgz() },
                        { Core2.ResourceKeys.ajok(), Core2.ResourceKeys.ajkq() },
                        { Core2.ResourceKeys.ajol(), Core2.ResourceKeys.ajiw() },
                        { Core2.ResourceKeys.ajom(), Core2.ResourceKeys.ajhv() },
                        { Core2.ResourceKeys.ajon(), Core2.ResourceKeys.ajkd() },
                        { Core2.ResourceKeys.ajoo(), Core2.ResourceKeys.ajgj() },
                        { Core2.ResourceKeys.ajop(), Core2.ResourceKeys.ajgn() },
                        { Core2.ResourceKeys.ajoq(), Core2.ResourceKeys.ajie() },
                        { Core2.ResourceKeys.ajor(), Core2.ResourceKeys.ajif() },
                        { Core2.ResourceKeys.ajos(), Core2.ResourceKeys.ajih() },
                        { Core2.ResourceKeys.ajot(), Core2.ResourceKeys.ajih() },
                        { Core2.ResourceKeys.ajou(), Core2.ResourceKeys.ajig() },
                        { Core2.ResourceKeys.ajov(), Core2.ResourceKeys.ajii() },
                        { Core2.ResourceKeys.ajow(), Core2.ResourceKeys.ajjw() },
                        { Core2.ResourceKeys.ajox(), Core2.ResourceKeys.ajgl() },
                        { Core2.ResourceKeys.ajoy(), Core2.ResourceKeys.ajie() },
                        { Core2.ResourceKeys.ajoz(), Core2.ResourceKeys.ajjx() },
                        { Core2.ResourceKeys.ajpa(), Core2.ResourceKeys.ajja() },
                        { Core2.ResourceKeys.ajpb(), Core2.ResourceKeys.ajid() },
                        { Core2.ResourceKeys.ajpc(), Core2.ResourceKeys.ajid() },
                        { Core2.ResourceKeys.ajpd(), Core2.ResourceKeys.ajid() },
                        { Core2.ResourceKeys.ajpe(), Core2.ResourceKeys.ajid() },
                        { Core2.ResourceKeys.ajpf(), Core2.ResourceKeys.ajid() },
                        { Core2.ResourceKeys.ajpg(), Core2.ResourceKeys.ajjv() },
                        { Core2.ResourceKeys.ajph(), Core2.ResourceKeys.ajju() },
                        { Core2.ResourceKeys.ajpi(), Core2.ResourceKeys.ajgy() },
                        { Core2.ResourceKeys.ajpj(), Core2.ResourceKeys.ajjy() },
                        { Core2.ResourceKeys.ajpk(), Core2.ResourceKeys.ajgy() },
                        { Core2.ResourceKeys.ajpl(), Core2.ResourceKeys.ajgy() },
                        { Core2.ResourceKeys.ajpm(), Core2.ResourceKeys.ajgm() },
                        { Core2.ResourceKeys.ajpn(), Core2.ResourceKeys.ajgp() },
                        { Core2.ResourceKeys.ajpo(), Core2.ResourceKeys.ajhy() },
                        { Core2.ResourceKeys.ajpp(), Core2.ResourceKeys.ajkr() },
                        { Core2.ResourceKeys.ajpq(), Core2.ResourceKeys.ajjh() },
                        { Core2.ResourceKeys.ajpr(), Core2.ResourceKeys.ajjh() },
                        { Core2.ResourceKeys.ajps(), Core2.ResourceKeys.ajjr() },
                        { Core2.ResourceKeys.ajpt(), Core2.ResourceKeys.ajjz() },
                        { Core2.ResourceKeys.ajpu(), Core2.ResourceKeys.ajjd() },
                        { Core2.ResourceKeys.ajpv(), Core2.ResourceKeys.ajit() },
                        { Core2.ResourceKeys.ajpw(), Core2.ResourceKeys.ajgq() },
                        { Core2.ResourceKeys.ajpx(), Core2.ResourceKeys.ajkj() },
                        { Core2.ResourceKeys.ajpy(), Core2.ResourceKeys.ajhz() },
                        { Core2.ResourceKeys.ajpz(), Core2.ResourceKeys.ajkk() },
                        { Core2.ResourceKeys.ajqa(), Core2.ResourceKeys.ajgr() },
                        { Core2.ResourceKeys.ajqb(), Core2.ResourceKeys.ajgs() },
                        { Core2.ResourceKeys.ajqc(), Core2.ResourceKeys.ajij() },
                        { Core2.ResourceKeys.ajqd(), Core2.ResourceKeys.ajik() },
                        { Core2.ResourceKeys.ajqe(), Core2.ResourceKeys.ajim() },
                        { Core2.ResourceKeys.ajqf(), Core2.ResourceKeys.ajjc() },
                        { Core2.ResourceKeys.ajqg(), Core2.ResourceKeys.ajif() },
                        { Core2.ResourceKeys.ajqh(), Core2.ResourceKeys.ajge() },
                        { Core2.ResourceKeys.ajqi(), Core2.ResourceKeys.ajiy() },
                        { Core2.ResourceKeys.ajqj(), Core2.ResourceKeys.ajgv() },
                        { Core2.ResourceKeys.ajqk(), Core2.ResourceKeys.ajgx() },
                        { Core2.ResourceKeys.ajql(), Core2.ResourceKeys.ajkg() },
                        { Core2.ResourceKeys.ajqm(), Core2.ResourceKeys.ajjp() },
                        { Core2.ResourceKeys.ajqn(), Core2.ResourceKeys.ajin() },
                        { Core2.ResourceKeys.ajqo(), Core2.ResourceKeys.ajio() },
                        { Core2.ResourceKeys.ajqp(), Core2.ResourceKeys.ajil() },
                        { Core2.ResourceKeys.ajqq(), Core2.ResourceKeys.ajit() },
                        { Core2.ResourceKeys.ajqr(), Core2.ResourceKeys.ajip() },
                        { Core2.ResourceKeys.ajqs(), Core2.ResourceKeys.ajiq() },
                        { Core2.ResourceKeys.ajqt(), Core2.ResourceKeys.ajir() },
                        { Core2.ResourceKeys.ajqu(), Core2.ResourceKeys.ajis() },
                        { Core2.ResourceKeys.ajqv(), Core2.ResourceKeys.ajis() },
                        { Core2.ResourceKeys.ajqw(), Core2.ResourceKeys.ajhf() },
                        { Core2.ResourceKeys.ajqx(), Core2.ResourceKeys.ajjq() },
                        { Core2.ResourceKeys.ajqy(), Core2.ResourceKeys.ajjq() },
                        { Core2.ResourceKeys.ajqz(), Core2.ResourceKeys.ajit() },
                        { Core2.ResourceKeys.ajra(), Core2.ResourceKeys.ajia() },
                        { Core2.ResourceKeys.ajrb(), Core2.ResourceKeys.ajkl() },
                        { Core2.ResourceKeys.ajrc(), Core2.ResourceKeys.ajki() },
                        { Core2.ResourceKeys.ajrd(), Core2.ResourceKeys.ajkh() },
                        { Core2.ResourceKeys.ajre(), Core2.ResourceKeys.ajix() },
                        { Core2.ResourceKeys.ajrf(), Core2.ResourceKeys.ajkp() },
                        { Core2.ResourceKeys.ajrg(), Core2.ResourceKeys.ajkw() },
                        { Core2.ResourceKeys.ajrh(), Core2.ResourceKeys.ajji() },
                        { Core2.ResourceKeys.ajri(), Core2.ResourceKeys.ajha() },
                        { Core2.ResourceKeys.ajrj(), Core2.ResourceKeys.ajha() },
                        { Core2.ResourceKeys.ajrk(), Core2.ResourceKeys.ajha() },
                        { Core2.ResourceKeys.ajrl(), Core2.ResourceKeys.ajhw() },
                        { Core2.ResourceKeys.ajrm(), Core2.ResourceKeys.ajha() },
                        { Core2.ResourceKeys.ajrn(), Core2.ResourceKeys.ajib() },
                        { Core2.ResourceKeys.ajro(), Core2.ResourceKeys.ajkw() },
                        { Core2.ResourceKeys.ajrp(), Core2.ResourceKeys.ajkw() },
                        { Core2.ResourceKeys.ajrq(), Core2.ResourceKeys.ajkw() },
                        { Core2.ResourceKeys.ajrr(), Core2.ResourceKeys.ajka() },
                        { Core2.ResourceKeys.ajrs(), Core2.ResourceKeys.ajgt() },
                        { Core2.ResourceKeys.ajrt(), Core2.ResourceKeys.ajgt() },
                        { Core2.ResourceKeys.ajru(), Core2.ResourceKeys.ajgt() },
                        { Core2.ResourceKeys.ajrv(), Core2.ResourceKeys.ajgt() },
                        { Core2.ResourceKeys.ajrw(), Core2.ResourceKeys.ajgt() },
                        { Core2.ResourceKeys.ajrx(), Core2.ResourceKeys.ajgt() },
                        { Core2.ResourceKeys.ajry(), Core2.ResourceKeys.ajkw() },
                        { Core2.ResourceKeys.ajrz(), Core2.ResourceKeys.ajkb() },
                        { Core2.ResourceKeys.ajsa(), Core2.ResourceKeys.ajkc() },
                        { Core2.ResourceKeys.ajsb(), Core2.ResourceKeys.ajhe() },
                        { Core2.ResourceKeys.ajsc(), Core2.ResourceKeys.ajjb() },
                        { Core2.ResourceKeys.ajsd(), Core2.ResourceKeys.ajgb() },
                        { Core2.ResourceKeys.ajse(), Core2.ResourceKeys.ajgb() },
                    };
                    // Rows are copied in array order, and GetLength(0) is the row count, so adding
                    // a row to the array is enough to register it.
                    for (int index = 0; index < mappings.GetLength(0); index++) {
                        // The indexer setter replaces any existing value, so if two rows carried
                        // the same extension key the later row would win instead of both values
                        // being kept.
                        extensionMap[mappings[index, 0]] = mappings[index, 1];
                    }
                }

                // A missing key gives null from the indexer, which the check below treats the same
                // as an empty mapping.
                string contentType = extensionMap[extension];
                // An entry whose value is empty also counts as a miss and falls through to the
                // default.
                if (!string.IsNullOrEmpty(contentType)) {
                    return contentType;
                }
                }
            }

            // Reached for a null or empty argument, an unknown extension, or an entry with an
            // empty value.
            return DefaultContentType;
        }

        /// <summary>
        /// Replaces each of seven resource-key substrings with the same replacement key, one
        /// Replace after another on the previous result. Because the calls are chained, text
        /// produced by an earlier replacement is seen by every later call, so their order matters
        /// if the replacement contains a later target. A null filename throws
        /// NullReferenceException on the first Replace.
        /// </summary>
        internal static string SanitizeFileName(string filename) {
            return filename.Replace(Core2.ResourceKeys.aihh(), Core2.ResourceKeys.ajsf()).Replace(Core2.ResourceKeys.aihj(), Core2.ResourceKeys.ajsf()).Replace(Core2.ResourceKeys.ajsg(), Core2.ResourceKeys.ajsf()).Replace(Core2.ResourceKeys.ajsh(), Core2.ResourceKeys.ajsf()).Replace(Core2.ResourceKeys.aiyi(), Core2.ResourceKeys.ajsf()).Replace(Core2.ResourceKeys.ajsi(), Core2.ResourceKeys.ajsf()).Replace(Core2.ResourceKeys.ajsj(), Core2.ResourceKeys.ajsf());
        }

        /**
         * 可以自动通过文件名中带的扩展名文件类型输出文件
         * 可以指定输出下载附件类型还是直接在浏览器显示文件
         */
        internal static void SendFileDownload(System.Nullable<ulong> sentCount,string strFileName,string showFileName,
            com.jalvanix.ixritec.appcom.common.framework.ZmActiveContext zmActiveContext,
            ContentKind? filesuffix, DispositionType disposition) {
            // Checked first, so no content type or header is set when the context is missing; the
            // exception message comes from a resource key. Neither file-name argument is checked
            // here.
            if (zmActiveContext == null) {
                throw new ArgumentException(Core2.ResourceKeys.ajsk());
            }
    
            // An empty display name falls back to the last path segment of strFileName; for
            // example, "dir/report.pdf" gives "report.pdf". If both names are null,
            // Path.GetFileName returns null, and the SanitizeFileName call inside
            // BuildContentDisposition then fails.
            if (string.IsNullOrEmpty(showFileName)) {
                showFileName = Path.GetFileName(strFileName);
            }
    
            // Despite its name, this variable receives the content-type string, not an extension.
            string fileExtension = string.Empty; //要输出的文件类型设置
            // An explicit kind takes priority; the extension of strFileName is consulted only when
            // filesuffix is null.
            if (filesuffix != null) {
                // Kind0 is remapped here. Its own case in GetContentTypeByKind would give ajga,
                // the default key, but through Kind79 it resolves to ajjb instead.
                if (filesuffix == ContentKind.Kind0) {
                    fileExtension = GetContentTypeByKind(ContentKind.Kind79);
                }
                else {
                    // Covers every other kind, including a value outside the enum's range, for
                    // which GetContentTypeByKind returns an empty string.
                    fileExtension = GetContentTypeByKind(filesuffix.Value);
                }
            }
            else {
                // Path.GetExtension returns the last dotted suffix with its dot, or an empty
                // string when there is none, in which case the default type is used. Example:
                // "a/b.TXT" passes ".TXT", which the lookup lowercases to ".txt".
                fileExtension = GetContentTypeByExtension(Path.GetExtension(strFileName));
            }
    
            // The content type and the header are both set before SendFile is called at the end of
            // the method.
            zmActiveContext.Response.ContentType = fileExtension;
            // Only Attachment selects the ajsm prefix; Inline and any other DispositionType value
            // take the ajsn prefix.
            if (disposition == DispositionType.Attachment) {
               // The header value is the prefix followed directly by BuildContentDisposition's
               // result, which itself varies by user agent. The header name is the ajsl key in
               // both branches.
               zmActiveContext.Response.AddHeader(Core2.ResourceKeys.ajsl(), Core2.ResourceKeys.ajsm() + BuildContentDisposition(zmActiveContext, showFileName));
            }
            else {
                zmActiveContext.Response.AddHeader(Core2.ResourceKeys.ajsl(), Core2.ResourceKeys.ajsn() + BuildContentDisposition(zmActiveContext, showFileName));
            }
    
            // strFileName is what gets sent, while showFileName only shapes the header built
            // above.
            zmActiveContext.Response.SendFile(strFileName);
        }

        /// <summary>
        /// 转换 byte 格式文件大小至 KB. MB, PB, EB 等格式
        /// </summary>
        /// <param name="byteFileSize"></param>
        /// <returns></returns>
        internal static string FormatByteSize(decimal byteFileSize) {
            // Divisor for the chosen unit. It stays 1 below 1024, so byte counts are shown
            // unscaled.
            ulong ullTemp = 1;
            string strUnit = string.Empty;
            // Thresholds rise by factors of 1024, and each branch divides by the previous
            // threshold, so outside the first and last branches the quotient before rounding is at
            // least 1 and below 1024. Zero and negative sizes are below every threshold and take
            // this first branch.
            if (byteFileSize < new decimal(1024)) {
                ullTemp = 1;
                strUnit = Core2.ResourceKeys.ajso();
            }
            else if (byteFileSize < new decimal(1048576)) {
                // Example: 1536 bytes fails the first test and is below 1048576, so it is divided
                // by 1024, giving 1.5 followed by the ajsp unit key.
                ullTemp = 1024;
                strUnit = Core2.ResourceKeys.ajsp();
            }
            else if (byteFileSize < new decimal(1073741824)) {
                // Example: 5000000 bytes lands here; 5000000 / 1048576 is 4.768..., which rounds
                // to 4.77.
                ullTemp = 1048576;
                strUnit = Core2.ResourceKeys.ajsq();
            }
            else if (byteFileSize < new decimal(1099511627776)) {
                ullTemp = 1073741824;
                strUnit = Core2.ResourceKeys.ajsr();
            }
            else if (byteFileSize < new decimal(1125899906842624)) {
                ullTemp = 1099511627776;
                strUnit = Core2.ResourceKeys.ajss();
            }
            else if (byteFileSize < new decimal(1152921504606846976)) {
                ullTemp = 1125899906842624;
                strUnit = Core2.ResourceKeys.ajst();
            }
            else {
                // Covers everything from 1024^6 upward. There is no larger unit, so the number can
                // exceed 1024; the largest decimal, about 7.9e28, gives roughly 6.9e10 here.
                ullTemp = 1152921504606846976;
                strUnit = Core2.ResourceKeys.ajsu();
            }

            // Math.Round on a decimal rounds half to even, so 2.345 becomes 2.34, and it never
            // pads digits, so 1536 yields 1.5 rather than 1.50. Convert.ToString uses the current
            // culture, so the decimal separator follows the thread's culture. The ajso key is
            // appended after the unit in every branch.
            return Convert.ToString(Math.Round(byteFileSize / ullTemp, 2)) + strUnit + Core2.ResourceKeys.ajso();
        }

        /// <summary>
        /// Widens through ValueConverter.ToDecimal and reuses the decimal overload, so all three
        /// overloads share the same thresholds and formatting.
        /// </summary>
        internal static string FormatByteSize(int byteFileSize) {
            return FormatByteSize(ValueConverter.ToDecimal(byteFileSize));
        }

        /// <summary>
        /// Same route for long. The largest long is just under 8 times ExaByte, so it lands in the
        /// top branch and rounds to 8.
        /// </summary>
        internal static string FormatByteSize(long byteFileSize) {
            return FormatByteSize(ValueConverter.ToDecimal(byteFileSize));
        }

        /// <summary>
        /// Chooses which of two header prefixes SendFileDownload writes. Only Attachment is
        /// compared by value, so every other value behaves like Inline.
        /// </summary>
        public enum DispositionType : int {
            /// <summary>
            /// Value 0 is also the default of an unset DispositionType, so an uninitialised value
            /// selects the attachment prefix.
            /// </summary>
            Attachment = 0,
            Inline = 1,
        }

        /// <summary>
        /// Numbered 0 to 126 without gaps, and each value is matched by one case in
        /// GetContentTypeByKind. A member added here without a case there yields an empty content
        /// type.
        /// </summary>
        public enum ContentKind : int {
            /// <summary>
            /// default(ContentKind) is Kind0, which SendFileDownload replaces with Kind79 before
            /// looking up the type.
            /// </summary>
            Kind0 = 0,
            Kind1 = 1,
            Kind2 = 2,
            Kind3 = 3,
            Kind4 = 4,
            Kind5 = 5,
            Kind6 = 6,
            Kind7 = 7,
            Kind8 = 8,
            Kind9 = 9,
            Kind10 = 10,
            Kind11 = 11,
            Kind12 = 12,
            Kind13 = 13,
            Kind14 = 14,
            Kind15 = 15,
            Kind16 = 16,
            Kind17 = 17,
            Kind18 = 18,
            Kind19 = 19,
            Kind20 = 20,
            Kind21 = 21,
            Kind22 = 22,
            Kind23 = 23,
            Kind24 = 24,
            Kind25 = 25,
            Kind26 = 26,
            Kind27 = 27,
            Kind28 = 28,
            Kind29 = 29,
            Kind30 = 30,
            Kind31 = 31,
            Kind32 = 32,
            Kind33 = 33,
            Kind34 = 34,
            Kind35 = 35,
            Kind36 = 36,
            Kind37 = 37,
            Kind38 = 38,
            Kind39 = 39,
            Kind40 = 40,
            Kind41 = 41,
            Kind42 = 42,
            Kind43 = 43,
            Kind44 = 44,
            Kind45 = 45,
            Kind46 = 46,
            Kind47 = 47,
            Kind48 = 48,
            Kind49 = 49,
            Kind50 = 50,
            Kind51 = 51,
            Kind52 = 52,
            Kind53 = 53,
            Kind54 = 54,
            Kind55 = 55,
            Kind56 = 56,
            Kind57 = 57,
            Kind58 = 58,
            Kind59 = 59,
            Kind60 = 60,
            Kind61 = 61,
            Kind62 = 62,
            Kind63 = 63,
            Kind64 = 64,
            Kind65 = 65,
            Kind66 = 66,
            Kind67 = 67,
            Kind68 = 68,
            Kind69 = 69,
            Kind70 = 70,
            Kind71 = 71,
            Kind72 = 72,
            Kind73 = 73,
            Kind74 = 74,
            Kind75 = 75,
            Kind76 = 76,
            Kind77 = 77,
            Kind78 = 78,
            Kind79 = 79,
            Kind80 = 80,
            Kind81 = 81,
            Kind82 = 82,
            Kind83 = 83,
            Kind84 = 84,
            Kind85 = 85,
            Kind86 = 86,
            Kind87 = 87,
            Kind88 = 88,
            Kind89 = 89,
            Kind90 = 90,
            Kind91 = 91,
            Kind92 = 92,
            Kind93 = 93,
            Kind94 = 94,
            Kind95 = 95,
            Kind96 = 96,
            Kind97 = 97,
            Kind98 = 98,
            Kind99 = 99,
            Kind100 = 100,
            Kind101 = 101,
            Kind102 = 102,
            Kind103 = 103,
            Kind104 = 104,
            Kind105 = 105,
            Kind106 = 106,
            Kind107 = 107,
            Kind108 = 108,
            Kind109 = 109,
            Kind110 = 110,
            Kind111 = 111,
            Kind112 = 112,
            Kind113 = 113,
            Kind114 = 114,
            Kind115 = 115,
            Kind116 = 116,
            Kind117 = 117,
            Kind118 = 118,
            Kind119 = 119,
            Kind120 = 120,
            Kind121 = 121,
            Kind122 = 122,
            Kind123 = 123,
            Kind124 = 124,
            Kind125 = 125,
            /// <summary>
            /// Last member handled by GetContentTypeByKind; any larger value reaches that method's
            /// default case.
            /// </summary>
            Kind126 = 126,
        }
    }
}
