/*
 * Builds download file-name strings, maps file types and extensions to text, formats byte counts
 * and splits paths below a named folder; every literal piece of output comes from
 * Core2.ResourceKeys. BuildDownloadPath passes the name through SanitizeFileName and then
 * URL-encodes it, and the request's user agent decides which shape the result takes. The string
 * overload of GetContentTypeText reads from GetNavExt, which fills the shared static NavEXT table
 * once under a lock and hands that same instance to every caller. FormatByteCount and
 * FormatLongByteCount convert to decimal and then call SizeToWord, so they share its ranges and
 * rounding. SplitPathAfterFolder needs nothing else from the class.
 */
using System;
using System.IO;
using System.Security;
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;

namespace QuanoTec.Util.Com
{
    /// <summary>
    /// Every member is static, including the nested enums and the NavEXT table. The only shared
    /// mutable state is that table, so callers never need an instance of this class.
    /// </summary>
    public class FileKit
    {
        #region BuildDownloadPath
        /// <summary>
        /// Returns a string built from the file name. Its shape depends on the first of five
        /// ResourceKeys tokens found in the request's user agent, tested in a fixed order. With no
        /// user agent, or with no matching token, the result is ajft + encoded name + aiww.
        /// Example: an agent containing the ajfv and ajfy tokens but not ajfu takes the ajfv
        /// branch, because that branch is tested first. The result is then ajfw + encoded name,
        /// with no trailing aiww.
        /// </summary>
        internal static String BuildDownloadPath(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest ztrq, String fileName)
        {
            // Sanitizing runs before encoding, so the replaced pieces never reach the encoder. The
            // sanitized but unencoded value is kept because one branch below returns it. A null
            // fileName fails here, inside SanitizeFileName.
            String fileName0 = SanitizeFileName(fileName);
            // HttpUtility.UrlEncode percent-encodes reserved and non-ASCII characters and turns
            // spaces into '+'. The Replace that follows runs on the encoded text, so it swaps aiwx
            // for ajfs in the encoder's output, not in the raw name.
            String fileName1 = System.Web.HttpUtility.UrlEncode(fileName0).Replace(Core2.ResourceKeys.aiwx(), Core2.ResourceKeys.ajfs());
            // Default result, returned when the user agent is null or contains none of the tokens
            // tested below.
            String r = Core2.ResourceKeys.ajft() + fileName1 + Core2.ResourceKeys.aiww();
            String userAgent = ztrq.GetUserAgent();
            // A null agent skips every token test and falls through to the default r.
            if (userAgent != null)
            {
                String userAgent0 = userAgent;
                // IndexOf(string) does a culture-sensitive, case-sensitive search. A token that
                // appears in different case does not match, and the test moves on to the next
                // token.
                if (userAgent0.IndexOf(Core2.ResourceKeys.ajfu()) != -1)
                {
                    // Same shape as the default. Its effect is to stop the later tokens from being
                    // tested when this one is present.
                    return Core2.ResourceKeys.ajft() + fileName1 + Core2.ResourceKeys.aiww();
                }
                else if (userAgent0.IndexOf(Core2.ResourceKeys.ajfv()) != -1)
                {
                    // The name gets the ajfw prefix here, and no aiww piece follows it.
                    return Core2.ResourceKeys.ajfw() + fileName1;
                }
                else if (userAgent0.IndexOf(Core2.ResourceKeys.ajfx()) != -1)
                {
                    // Returns exactly what the previous branch returns, but for a different token.
                    return Core2.ResourceKeys.ajfw() + fileName1;
                }
                else if (userAgent0.IndexOf(Core2.ResourceKeys.ajfy()) != -1)
                {
                    // The only branch that uses the sanitized but unencoded name. Characters that
                    // UrlEncode would have escaped reach the result unchanged, though the
                    // SanitizeFileName replacements still apply.
                    return Core2.ResourceKeys.ajft() + fileName0 + Core2.ResourceKeys.aiww();
                }
                else if (userAgent0.IndexOf(Core2.ResourceKeys.ajfz()) != -1)
                {
                    r = Core2.ResourceKeys.ajft() + fileName1 + Core2.ResourceKeys.aiww();
                }
            }
            // Reached when the agent is null, matches no token, or matches only the last token
            // tested.
            return r;
        }
        #endregion

        #region GetContentTypeText
        /// <summary>
        /// Members are numbered from 0 in declaration order. GetContentTypeText(ContentType) has
        /// one case per member, so a new member without a matching case makes that method return an
        /// empty string.
        /// </summary>
        public enum ContentType { application_octet_stream = 0, application_vnd_openxmlformats_officedocument_spreadsheetml_sheet, application_envoy, application_fractals, application_futuresplash, application_hta, application_internet_property_stream, application_mac_binhex40, application_msword, application_oda, application_olescript, application_pdf, application_pics_rules, application_pkcs10, application_pkix_crl, application_postscript, application_rtf, application_set_payment_initiation, application_set_registration_initiation, application_vnd_ms_excel, application_vnd_ms_outlook, application_vnd_ms_pkicertstore, application_vnd_ms_pkiseccat, application_vnd_ms_pkistl, application_vnd_ms_powerpoint, application_vnd_ms_project, application_vnd_ms_works, application_winhlp, application_x_bcpio, application_x_cdf, application_x_compress, application_x_compressed, application_x_cpio, application_x_csh, application_x_director, application_x_dvi, application_x_gtar, application_x_gzip, application_x_hdf, application_x_internet_signup, application_x_iphone, application_x_javascript, application_x_latex, application_x_msaccess, application_x_mscardfile, application_x_msclip, application_x_msdownload, application_x_msmediaview, application_x_msmetafile, application_x_msmoney, application_x_mspublisher, application_x_msschedule, application_x_msterminal, application_x_mswrite, application_x_netcdf, application_x_perfmon, application_x_pkcs12, application_x_pkcs7_certificates, application_x_pkcs7_certreqresp, application_x_pkcs7_mime, application_x_pkcs7_signature, application_x_sh, application_x_shar, application_x_shockwave_flash, application_x_stuffit, application_x_sv4cpio, application_x_sv4crc, application_x_tar, application_x_tcl, application_x_tex, application_x_texinfo, application_x_troff, application_x_troff_man, application_x_troff_me, application_x_troff_ms, application_x_ustar, application_x_wais_source, application_x_x509_ca_cert, application_ynd_ms_pkipko, application_zip, audio_basic, audio_mid, audio_mpeg, audio_x_aiff, audio_x_mpegurl, audio_x_pn_realaudio, audio_x_wav, image_bmp, image_cis_cod, image_gif, image_ief, image_jpeg, image_pipeg, image_svg_xml, image_tiff, image_x_cmu_raster, image_x_cmx, image_x_icon, image_x_png, image_x_portable_anymap, image_x_portable_bitmap, image_x_portable_graymap, image_x_portable_pixmap, image_x_rgb, image_x_xbitmap, image_x_xpixmap, image_x_xwindowdump, message_rfc822, text_css, text_h323, text_html, text_iuls, text_plain, text_richtext, text_scriptlet, text_tab_separated_values, text_webviewhtml, text_x_component, text_x_setext, text_x_vcard, video_mpeg, video_quicktime, video_x_la_asf, video_x_ms_asf, video_x_msvideo, video_x_sgi_movie, x_world_x_vrml };
        /// <summary>
        /// Implicit numbering makes Attachment 0 and Inline 1.
        /// </summary>
        public enum ContentOutType { Attachment = 0, Inline }

        /// <summary>
        /// Maps each enum member to one Core2.ResourceKeys string. Many of these same strings are
        /// stored as values in the NavEXT extension table, so an enum member and an extension
        /// mapped to the same key give identical text. A value cast from an int that matches no
        /// member hits the default and returns string.Empty. The string overload behaves
        /// differently: it falls back to NoDefaults.
        /// </summary>
        public static string GetContentTypeText(ContentType contentType)
        {
            switch (contentType)
            {
                // Same key as NoDefaults, which the extension-based overload returns when it finds
                // nothing.
                case ContentType.application_octet_stream:
                    return Core2.ResourceKeys.ajga();
                case ContentType.application_vnd_openxmlformats_officedocument_spreadsheetml_sheet:
                    return Core2.ResourceKeys.ajgb();
                case ContentType.application_envoy:
                    return Core2.ResourceKeys.ajgc();
                case ContentType.application_fractals:
                    return Core2.ResourceKeys.ajgd();
                case ContentType.application_futuresplash:
                    return Core2.ResourceKeys.ajge();
                case ContentType.application_hta:
                    return Core2.ResourceKeys.ajgf();
                case ContentType.application_internet_property_stream:
                    return Core2.ResourceKeys.ajgg();
                case ContentType.application_mac_binhex40:
                    return Core2.ResourceKeys.ajgh();
                case ContentType.application_msword:
                    return Core2.ResourceKeys.ajgi();
                case ContentType.application_oda:
                    return Core2.ResourceKeys.ajgj();
                case ContentType.application_olescript:
                    return Core2.ResourceKeys.ajgk();
                case ContentType.application_pdf:
                    return Core2.ResourceKeys.ajgl();
                case ContentType.application_pics_rules:
                    return Core2.ResourceKeys.ajgm();
                case ContentType.application_pkcs10:
                    return Core2.ResourceKeys.ajgn();
                case ContentType.application_pkix_crl:
                    return Core2.ResourceKeys.ajgo();
                case ContentType.application_postscript:
                    return Core2.ResourceKeys.ajgp();
                case ContentType.application_rtf:
                    return Core2.ResourceKeys.ajgq();
                case ContentType.application_set_payment_initiation:
                    return Core2.ResourceKeys.ajgr();
                case ContentType.application_set_registration_initiation:
                    return Core2.ResourceKeys.ajgs();
                // ajgt, returned here, is also the value for six extension keys in the NavEXT
                // table.
                case ContentType.application_vnd_ms_excel:
                    return Core2.ResourceKeys.ajgt();
                case ContentType.application_vnd_ms_outlook:
                    return Core2.ResourceKeys.ajgu();
                case ContentType.application_vnd_ms_pkicertstore:
                    return Core2.ResourceKeys.ajgv();
                case ContentType.application_vnd_ms_pkiseccat:
                    return Core2.ResourceKeys.ajgw();
                case ContentType.application_vnd_ms_pkistl:
                    return Core2.ResourceKeys.ajgx();
                case ContentType.application_vnd_ms_powerpoint:
                    return Core2.ResourceKeys.ajgy();
                case ContentType.application_vnd_ms_project:
                    return Core2.ResourceKeys.ajgz();
                case ContentType.application_vnd_ms_works:
                    return Core2.ResourceKeys.ajha();
                case ContentType.application_winhlp:
                    return Core2.ResourceKeys.ajhb();
                case ContentType.application_x_bcpio:
                    return Core2.ResourceKeys.ajhc();
                case ContentType.application_x_cdf:
                    return Core2.ResourceKeys.ajhd();
                case ContentType.application_x_compress:
                    return Core2.ResourceKeys.ajhe();
                case ContentType.application_x_compressed:
                    return Core2.ResourceKeys.ajhf();
                case ContentType.application_x_cpio:
                    return Core2.ResourceKeys.ajhg();
                case ContentType.application_x_csh:
                    return Core2.ResourceKeys.ajhh();
                case ContentType.application_x_director:
                    return Core2.ResourceKeys.ajhi();
                case ContentType.application_x_dvi:
                    return Core2.ResourceKeys.ajhj();
                case ContentType.application_x_gtar:
                    return Core2.ResourceKeys.ajhk();
                case ContentType.application_x_gzip:
                    return Core2.ResourceKeys.ajhl();
                case ContentType.application_x_hdf:
                    return Core2.ResourceKeys.ajhm();
                case ContentType.application_x_internet_signup:
                    return Core2.ResourceKeys.ajhn();
                case ContentType.application_x_iphone:
                    return Core2.ResourceKeys.ajho();
                case ContentType.application_x_javascript:
                    return Core2.ResourceKeys.ajhp();
                case ContentType.application_x_latex:
                    return Core2.ResourceKeys.ajhq();
                case ContentType.application_x_msaccess:
                    return Core2.ResourceKeys.ajhr();
                case ContentType.application_x_mscardfile:
                    return Core2.ResourceKeys.ajhs();
                case ContentType.application_x_msclip:
                    return Core2.ResourceKeys.ajht();
                case ContentType.application_x_msdownload:
                    return Core2.ResourceKeys.ajhu();
                case ContentType.application_x_msmediaview:
                    return Core2.ResourceKeys.ajhv();
                case ContentType.application_x_msmetafile:
                    return Core2.ResourceKeys.ajhw();
                case ContentType.application_x_msmoney:
                    return Core2.ResourceKeys.ajhx();
                case ContentType.application_x_mspublisher:
                    return Core2.ResourceKeys.ajhy();
                case ContentType.application_x_msschedule:
                    return Core2.ResourceKeys.ajhz();
                case ContentType.application_x_msterminal:
                    return Core2.ResourceKeys.ajia();
                case ContentType.application_x_mswrite:
                    return Core2.ResourceKeys.ajib();
                case ContentType.application_x_netcdf:
                    return Core2.ResourceKeys.ajic();
                case ContentType.application_x_perfmon:
                    return Core2.ResourceKeys.ajid();
                case ContentType.application_x_pkcs12:
                    return Core2.ResourceKeys.ajie();
                case ContentType.application_x_pkcs7_certificates:
                    return Core2.ResourceKeys.ajif();
                case ContentType.application_x_pkcs7_certreqresp:
                    return Core2.ResourceKeys.ajig();
                case ContentType.application_x_pkcs7_mime:
                    return Core2.ResourceKeys.ajih();
                case ContentType.application_x_pkcs7_signature:
                    return Core2.ResourceKeys.ajii();
                case ContentType.application_x_sh:
                    return Core2.ResourceKeys.ajij();
                case ContentType.application_x_shar:
                    return Core2.ResourceKeys.ajik();
                case ContentType.application_x_shockwave_flash:
                    return Core2.ResourceKeys.ajil();
                case ContentType.application_x_stuffit:
                    return Core2.ResourceKeys.ajim();
                case ContentType.application_x_sv4cpio:
                    return Core2.ResourceKeys.ajin();
                case ContentType.application_x_sv4crc:
                    return Core2.ResourceKeys.ajio();
                case ContentType.application_x_tar:
                    return Core2.ResourceKeys.ajip();
                case ContentType.application_x_tcl:
                    return Core2.ResourceKeys.ajiq();
                case ContentType.application_x_tex:
                    return Core2.ResourceKeys.ajir();
                case ContentType.application_x_texinfo:
                    return Core2.ResourceKeys.ajis();
                case ContentType.application_x_troff:
                    return Core2.ResourceKeys.ajit();
                case ContentType.application_x_troff_man:
                    return Core2.ResourceKeys.ajiu();
                case ContentType.application_x_troff_me:
                    return Core2.ResourceKeys.ajiv();
                case ContentType.application_x_troff_ms:
                    return Core2.ResourceKeys.ajiw();
                case ContentType.application_x_ustar:
                    return Core2.ResourceKeys.ajix();
                case ContentType.application_x_wais_source:
                    return Core2.ResourceKeys.ajiy();
                case ContentType.application_x_x509_ca_cert:
                    return Core2.ResourceKeys.ajiz();
                case ContentType.application_ynd_ms_pkipko:
                    return Core2.ResourceKeys.ajja();
                // ajjb is also stored in NavEXT for two extension keys, ajsc and anhm.
                case ContentType.application_zip:
                    return Core2.ResourceKeys.ajjb();
                case ContentType.audio_basic:
                    return Core2.ResourceKeys.ajjc();
                case ContentType.audio_mid:
                    return Core2.ResourceKeys.ajjd();
                case ContentType.audio_mpeg:
                    return Core2.ResourceKeys.ajje();
                case ContentType.audio_x_aiff:
                    return Core2.ResourceKeys.ajjf();
                case ContentType.audio_x_mpegurl:
                    return Core2.ResourceKeys.ajjg();
                case ContentType.audio_x_pn_realaudio:
                    return Core2.ResourceKeys.ajjh();
                case ContentType.audio_x_wav:
                    return Core2.ResourceKeys.ajji();
                case ContentType.image_bmp:
                    return Core2.ResourceKeys.ajjj();
                case ContentType.image_cis_cod:
                    return Core2.ResourceKeys.ajjk();
                case ContentType.image_gif:
                    return Core2.ResourceKeys.ajjl();
                case ContentType.image_ief:
                    return Core2.ResourceKeys.ajjm();
                // Three extension keys in NavEXT share this ajjn value.
                case ContentType.image_jpeg:
                    return Core2.ResourceKeys.ajjn();
                case ContentType.image_pipeg:
                    return Core2.ResourceKeys.ajjo();
                case ContentType.image_svg_xml:
                    return Core2.ResourceKeys.ajjp();
                case ContentType.image_tiff:
                    return Core2.ResourceKeys.ajjq();
                case ContentType.image_x_cmu_raster:
                    return Core2.ResourceKeys.ajjr();
                case ContentType.image_x_cmx:
                    return Core2.ResourceKeys.ajjs();
                case ContentType.image_x_icon:
                    return Core2.ResourceKeys.ajjt();
                case ContentType.image_x_png:
                    return Core2.ResourceKeys.ajju();
                case ContentType.image_x_portable_anymap:
                    return Core2.ResourceKeys.ajjv();
                case ContentType.image_x_portable_bitmap:
                    return Core2.ResourceKeys.ajjw();
                case ContentType.image_x_portable_graymap:
                    return Core2.ResourceKeys.ajjx();
                case ContentType.image_x_portable_pixmap:
                    return Core2.ResourceKeys.ajjy();
                case ContentType.image_x_rgb:
                    return Core2.ResourceKeys.ajjz();
                case ContentType.image_x_xbitmap:
                    return Core2.ResourceKeys.ajka();
                case ContentType.image_x_xpixmap:
                    return Core2.ResourceKeys.ajkb();
                case ContentType.image_x_xwindowdump:
                    return Core2.ResourceKeys.ajkc();
                case ContentType.message_rfc822:
                    return Core2.ResourceKeys.ajkd();
                case ContentType.text_css:
                    return Core2.ResourceKeys.ajke();
                case ContentType.text_h323:
                    return Core2.ResourceKeys.ajkf();
                case ContentType.text_html:
                    return Core2.ResourceKeys.ajkg();
                case ContentType.text_iuls:
                    return Core2.ResourceKeys.ajkh();
                case ContentType.text_plain:
                    return Core2.ResourceKeys.ajki();
                case ContentType.text_richtext:
                    return Core2.ResourceKeys.ajkj();
                case ContentType.text_scriptlet:
                    return Core2.ResourceKeys.ajkk();
                case ContentType.text_tab_separated_values:
                    return Core2.ResourceKeys.ajkl();
                case ContentType.text_webviewhtml:
                    return Core2.ResourceKeys.ajkm();
                case ContentType.text_x_component:
                    return Core2.ResourceKeys.ajkn();
                case ContentType.text_x_setext:
                    return Core2.ResourceKeys.ajko();
                case ContentType.text_x_vcard:
                    return Core2.ResourceKeys.ajkp();
                // Six extension keys in NavEXT map to this ajkq value, the most shared value in
                // the table alongside ajkw.
                case ContentType.video_mpeg:
                    return Core2.ResourceKeys.ajkq();
                case ContentType.video_quicktime:
                    return Core2.ResourceKeys.ajkr();
                case ContentType.video_x_la_asf:
                    return Core2.ResourceKeys.ajks();
                case ContentType.video_x_ms_asf:
                    return Core2.ResourceKeys.ajkt();
                case ContentType.video_x_msvideo:
                    return Core2.ResourceKeys.ajku();
                case ContentType.video_x_sgi_movie:
                    return Core2.ResourceKeys.ajkv();
                // ajkw is likewise stored for six different extension keys in NavEXT.
                case ContentType.x_world_x_vrml:
                    return Core2.ResourceKeys.ajkw();
                // Reachable only for an integer cast to ContentType that equals no declared
                // member.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same key as the application_octet_stream case. Because it is a static readonly
        /// field, it is set before any static method of the class runs.
        /// </summary>
        static readonly string NoDefaults = Core2.ResourceKeys.ajga();
        /// <summary>
        /// Lowercases the extension, looks it up in the table returned by GetNavExt, and returns
        /// the stored text. A null or empty extension, an unknown one, or one whose stored value is
        /// empty all yield NoDefaults. Example: a mixed-case extension is found only if its
        /// lowercase form is a key in the table.
        /// </summary>
        public static string GetContentTypeText(string fileExt)
        {
            if (!string.IsNullOrEmpty(fileExt))
            {
                // ToLower uses the current culture, so for some letters the lowercase key can
                // differ between cultures.
                fileExt = fileExt.ToLower();
                // GetNavExt fills the table on its first call, so the first lookup needs no
                // separate setup step.
                string contentType = GetNavExt().GetStringValue(fileExt);
                // An empty stored value counts the same as a missing one; both fall through to
                // NoDefaults.
                if (!string.IsNullOrEmpty(contentType))
                {
                    return contentType;
                }
            }
            return NoDefaults;
        }

        /// <summary>
        /// Applies seven Replace calls in a row, each substituting the same ajsf string for one
        /// ResourceKeys pattern. Each call sees the output of the one before, so the order matters
        /// whenever a replacement could create or break a later pattern. A null argument throws
        /// NullReferenceException on the first call.
        /// </summary>
        internal static String SanitizeFileName(string htm)
        {
            // String.Replace compares ordinally and case-sensitively, so text that differs from a
            // pattern only in case is left unchanged.
            return htm.Replace(Core2.ResourceKeys.aihh(), Core2.ResourceKeys.ajsf()).Replace(Core2.ResourceKeys.aihj(), Core2.ResourceKeys.ajsf()).Replace(Core2.ResourceKeys.ajsg(), Core2.ResourceKeys.ajsf()).Replace(Core2.ResourceKeys.ajsh(), Core2.ResourceKeys.ajsf()).Replace(Core2.ResourceKeys.aiyi(), Core2.ResourceKeys.ajsf()).Replace(Core2.ResourceKeys.ajsi(), Core2.ResourceKeys.ajsf()).Replace(Core2.ResourceKeys.ajsj(), Core2.ResourceKeys.ajsf());
        }

        /// <summary>
        /// Returns the single shared NavEXT instance and fills it on the first call. Every later
        /// call finds a non-zero count and skips the inserts. The instance is returned after the
        /// lock is released, and in the shown code it is written only inside this lock, during the
        /// first fill.
        /// </summary>
        public static ZmHash GetNavExt()
        {
            // Locking on the table itself makes the count check and the fill one step. Two threads
            // calling at the same time cannot both see zero and add every entry twice.
            lock (NavEXT)
            {
            // An empty table is the only signal that the fill has not happened yet.
            if (NavEXT.GetCount() == 0)
            {
                // Each Add maps one extension key to one of the strings that
                // GetContentTypeText(ContentType) also returns. This value matches the text_h323
                // case.
                NavEXT.Add(Core2.ResourceKeys.ajkx(), Core2.ResourceKeys.ajkf());
                NavEXT.Add(Core2.ResourceKeys.ajky(), Core2.ResourceKeys.ajgg());
                NavEXT.Add(Core2.ResourceKeys.ajkz(), Core2.ResourceKeys.ajgp());
                // This key and the next two all map to the audio_x_aiff string. Many extensions in
                // this list share a value in the same way.
                NavEXT.Add(Core2.ResourceKeys.ajla(), Core2.ResourceKeys.ajjf());
                NavEXT.Add(Core2.ResourceKeys.ajlb(), Core2.ResourceKeys.ajjf());
                NavEXT.Add(Core2.ResourceKeys.ajlc(), Core2.ResourceKeys.ajjf());
                NavEXT.Add(Core2.ResourceKeys.ajld(), Core2.ResourceKeys.ajkt());
                NavEXT.Add(Core2.ResourceKeys.ajle(), Core2.ResourceKeys.ajkt());
                NavEXT.Add(Core2.ResourceKeys.ajlf(), Core2.ResourceKeys.ajkt());
                NavEXT.Add(Core2.ResourceKeys.ajlg(), Core2.ResourceKeys.ajjc());
                NavEXT.Add(Core2.ResourceKeys.ajlh(), Core2.ResourceKeys.ajku());
                NavEXT.Add(Core2.ResourceKeys.ajli(), Core2.ResourceKeys.ajgk());
                NavEXT.Add(Core2.ResourceKeys.ajlj(), Core2.ResourceKeys.ajki());
                NavEXT.Add(Core2.ResourceKeys.ajlk(), Core2.ResourceKeys.ajhc());
                // ajga is the same string as NoDefaults. For the extensions stored with it, a hit
                // and a miss return the same text.
                NavEXT.Add(Core2.ResourceKeys.ajll(), Core2.ResourceKeys.ajga());
                NavEXT.Add(Core2.ResourceKeys.ajlm(), Core2.ResourceKeys.ajjj());
                NavEXT.Add(Core2.ResourceKeys.ajln(), Core2.ResourceKeys.ajki());
                NavEXT.Add(Core2.ResourceKeys.ajlo(), Core2.ResourceKeys.ajgw());
                NavEXT.Add(Core2.ResourceKeys.ajlp(), Core2.ResourceKeys.ajhd());
                NavEXT.Add(Core2.ResourceKeys.ajlq(), Core2.ResourceKeys.ajiz());
                NavEXT.Add(Core2.ResourceKeys.ajlr(), Core2.ResourceKeys.ajga());
                NavEXT.Add(Core2.ResourceKeys.ajls(), Core2.ResourceKeys.ajht());
                NavEXT.Add(Core2.ResourceKeys.ajlt(), Core2.ResourceKeys.ajjs());
                NavEXT.Add(Core2.ResourceKeys.ajlu(), Core2.ResourceKeys.ajjk());
                NavEXT.Add(Core2.ResourceKeys.ajlv(), Core2.ResourceKeys.ajhg());
                NavEXT.Add(Core2.ResourceKeys.ajlw(), Core2.ResourceKeys.ajhs());
                NavEXT.Add(Core2.ResourceKeys.ajlx(), Core2.ResourceKeys.ajgo());
                NavEXT.Add(Core2.ResourceKeys.ajly(), Core2.ResourceKeys.ajiz());
                NavEXT.Add(Core2.ResourceKeys.ajlz(), Core2.ResourceKeys.ajhh());
                NavEXT.Add(Core2.ResourceKeys.ajma(), Core2.ResourceKeys.ajke());
                NavEXT.Add(Core2.ResourceKeys.ajmb(), Core2.ResourceKeys.ajhi());
                NavEXT.Add(Core2.ResourceKeys.ajmc(), Core2.ResourceKeys.ajiz());
                NavEXT.Add(Core2.ResourceKeys.ajmd(), Core2.ResourceKeys.ajhi());
                NavEXT.Add(Core2.ResourceKeys.ajmf(), Core2.ResourceKeys.ajga());
                // Two keys map to the application_msword string.
                NavEXT.Add(Core2.ResourceKeys.ajmg(), Core2.ResourceKeys.ajgi());
                NavEXT.Add(Core2.ResourceKeys.ajmh(), Core2.ResourceKeys.ajgi());
                NavEXT.Add(Core2.ResourceKeys.ajmi(), Core2.ResourceKeys.ajhj());
                NavEXT.Add(Core2.ResourceKeys.ajmj(), Core2.ResourceKeys.ajhi());
                NavEXT.Add(Core2.ResourceKeys.ajmk(), Core2.ResourceKeys.ajgp());
                NavEXT.Add(Core2.ResourceKeys.ajml(), Core2.ResourceKeys.ajko());
                NavEXT.Add(Core2.ResourceKeys.ajmm(), Core2.ResourceKeys.ajgc());
                NavEXT.Add(Core2.ResourceKeys.ajmo(), Core2.ResourceKeys.ajgd());
                NavEXT.Add(Core2.ResourceKeys.ajmp(), Core2.ResourceKeys.ajkw());
                NavEXT.Add(Core2.ResourceKeys.ajmq(), Core2.ResourceKeys.ajjl());
                NavEXT.Add(Core2.ResourceKeys.ajmr(), Core2.ResourceKeys.ajhk());
                NavEXT.Add(Core2.ResourceKeys.ajms(), Core2.ResourceKeys.ajhl());
                NavEXT.Add(Core2.ResourceKeys.ajmt(), Core2.ResourceKeys.ajki());
                NavEXT.Add(Core2.ResourceKeys.ajmu(), Core2.ResourceKeys.ajhm());
                NavEXT.Add(Core2.ResourceKeys.ajmv(), Core2.ResourceKeys.ajhb());
                NavEXT.Add(Core2.ResourceKeys.ajmw(), Core2.ResourceKeys.ajgh());
                NavEXT.Add(Core2.ResourceKeys.ajmx(), Core2.ResourceKeys.ajgf());
                NavEXT.Add(Core2.ResourceKeys.ajmy(), Core2.ResourceKeys.ajkn());
                NavEXT.Add(Core2.ResourceKeys.ajmz(), Core2.ResourceKeys.ajkg());
                NavEXT.Add(Core2.ResourceKeys.ajna(), Core2.ResourceKeys.ajkg());
                NavEXT.Add(Core2.ResourceKeys.ajnb(), Core2.ResourceKeys.ajkm());
                NavEXT.Add(Core2.ResourceKeys.ajnc(), Core2.ResourceKeys.ajjt());
                NavEXT.Add(Core2.ResourceKeys.ajnd(), Core2.ResourceKeys.ajjm());
                NavEXT.Add(Core2.ResourceKeys.ajne(), Core2.ResourceKeys.ajho());
                NavEXT.Add(Core2.ResourceKeys.ajnf(), Core2.ResourceKeys.ajhn());
                NavEXT.Add(Core2.ResourceKeys.ajng(), Core2.ResourceKeys.ajhn());
                NavEXT.Add(Core2.ResourceKeys.ajnh(), Core2.ResourceKeys.ajjo());
                NavEXT.Add(Core2.ResourceKeys.ajni(), Core2.ResourceKeys.ajjn());
                NavEXT.Add(Core2.ResourceKeys.ajnj(), Core2.ResourceKeys.ajjn());
                NavEXT.Add(Core2.ResourceKeys.ajnk(), Core2.ResourceKeys.ajjn());
                NavEXT.Add(Core2.ResourceKeys.ajnl(), Core2.ResourceKeys.ajhp());
                NavEXT.Add(Core2.ResourceKeys.ajnm(), Core2.ResourceKeys.ajhq());
                NavEXT.Add(Core2.ResourceKeys.ajnn(), Core2.ResourceKeys.ajga());
                NavEXT.Add(Core2.ResourceKeys.ajno(), Core2.ResourceKeys.ajks());
                NavEXT.Add(Core2.ResourceKeys.ajnp(), Core2.ResourceKeys.ajks());
                NavEXT.Add(Core2.ResourceKeys.ajnq(), Core2.ResourceKeys.ajga());
                NavEXT.Add(Core2.ResourceKeys.ajnr(), Core2.ResourceKeys.ajhv());
                NavEXT.Add(Core2.ResourceKeys.ajns(), Core2.ResourceKeys.ajhv());
                NavEXT.Add(Core2.ResourceKeys.ajnt(), Core2.ResourceKeys.ajjg());
                NavEXT.Add(Core2.ResourceKeys.ajnu(), Core2.ResourceKeys.ajiu());
                NavEXT.Add(Core2.ResourceKeys.ajnv(), Core2.ResourceKeys.ajhr());
                NavEXT.Add(Core2.ResourceKeys.ajnw(), Core2.ResourceKeys.ajiv());
                NavEXT.Add(Core2.ResourceKeys.ajnx(), Core2.ResourceKeys.ajkd());
                NavEXT.Add(Core2.ResourceKeys.ajny(), Core2.ResourceKeys.ajkd());
                NavEXT.Add(Core2.ResourceKeys.ajnz(), Core2.ResourceKeys.ajjd());
                NavEXT.Add(Core2.ResourceKeys.ajoa(), Core2.ResourceKeys.ajhx());
                NavEXT.Add(Core2.ResourceKeys.ajob(), Core2.ResourceKeys.ajkr());
                NavEXT.Add(Core2.ResourceKeys.ajoc(), Core2.ResourceKeys.ajkv());
                NavEXT.Add(Core2.ResourceKeys.ajod(), Core2.ResourceKeys.ajkq());
                NavEXT.Add(Core2.ResourceKeys.ajoe(), Core2.ResourceKeys.ajje());
                // anhj is not among the strings returned by the ContentType switch, so this
                // extension's text has no matching enum member. The same holds for the anhl and
                // anho values further down.
                NavEXT.Add(Core2.ResourceKeys.anhi(), Core2.ResourceKeys.anhj());
                NavEXT.Add(Core2.ResourceKeys.ajof(), Core2.ResourceKeys.ajkq());
                NavEXT.Add(Core2.ResourceKeys.ajog(), Core2.ResourceKeys.ajkq());
                NavEXT.Add(Core2.ResourceKeys.ajoh(), Core2.ResourceKeys.ajkq());
                NavEXT.Add(Core2.ResourceKeys.ajoi(), Core2.ResourceKeys.ajkq());
                NavEXT.Add(Core2.ResourceKeys.ajoj(), Core2.ResourceKeys.ajgz());
                NavEXT.Add(Core2.ResourceKeys.ajok(), Core2.ResourceKeys.ajkq());
                NavEXT.Add(Core2.ResourceKeys.ajol(), Core2.ResourceKeys.ajiw());
                NavEXT.Add(Core2.ResourceKeys.ajom(), Core2.ResourceKeys.ajhv());
                NavEXT.Add(Core2.ResourceKeys.ajon(), Core2.ResourceKeys.ajkd());
                NavEXT.Add(Core2.ResourceKeys.ajoo(), Core2.ResourceKeys.ajgj());
                NavEXT.Add(Core2.ResourceKeys.ajop(), Core2.ResourceKeys.ajgn());
                NavEXT.Add(Core2.ResourceKeys.ajoq(), Core2.ResourceKeys.ajie());
                NavEXT.Add(Core2.ResourceKeys.ajor(), Core2.ResourceKeys.ajif());
                NavEXT.Add(Core2.ResourceKeys.ajos(), Core2.ResourceKeys.ajih());
                NavEXT.Add(Core2.ResourceKeys.ajot(), Core2.ResourceKeys.ajih());
                NavEXT.Add(Core2.ResourceKeys.ajou(), Core2.ResourceKeys.ajig());
                NavEXT.Add(Core2.ResourceKeys.ajov(), Core2.ResourceKeys.ajii());
                NavEXT.Add(Core2.ResourceKeys.ajow(), Core2.ResourceKeys.ajjw());
                NavEXT.Add(Core2.ResourceKeys.ajox(), Core2.ResourceKeys.ajgl());
                NavEXT.Add(Core2.ResourceKeys.ajoy(), Core2.ResourceKeys.ajie());
                NavEXT.Add(Core2.ResourceKeys.ajoz(), Core2.ResourceKeys.ajjx());
                NavEXT.Add(Core2.ResourceKeys.ajpa(), Core2.ResourceKeys.ajja());
                // This key and the four after it all map to the application_x_perfmon string.
                NavEXT.Add(Core2.ResourceKeys.ajpb(), Core2.ResourceKeys.ajid());
                NavEXT.Add(Core2.ResourceKeys.ajpc(), Core2.ResourceKeys.ajid());
                NavEXT.Add(Core2.ResourceKeys.ajpd(), Core2.ResourceKeys.ajid());
                NavEXT.Add(Core2.ResourceKeys.ajpe(), Core2.ResourceKeys.ajid());
                NavEXT.Add(Core2.ResourceKeys.ajpf(), Core2.ResourceKeys.ajid());
                NavEXT.Add(Core2.ResourceKeys.ajpg(), Core2.ResourceKeys.ajjv());
                NavEXT.Add(Core2.ResourceKeys.ajph(), Core2.ResourceKeys.ajju());
                NavEXT.Add(Core2.ResourceKeys.ajpi(), Core2.ResourceKeys.ajgy());
                NavEXT.Add(Core2.ResourceKeys.ajpj(), Core2.ResourceKeys.ajjy());
                NavEXT.Add(Core2.ResourceKeys.ajpk(), Core2.ResourceKeys.ajgy());
                NavEXT.Add(Core2.ResourceKeys.ajpl(), Core2.ResourceKeys.ajgy());
                NavEXT.Add(Core2.ResourceKeys.ajpm(), Core2.ResourceKeys.ajgm());
                NavEXT.Add(Core2.ResourceKeys.ajpn(), Core2.ResourceKeys.ajgp());
                NavEXT.Add(Core2.ResourceKeys.ajpo(), Core2.ResourceKeys.ajhy());
                NavEXT.Add(Core2.ResourceKeys.ajpp(), Core2.ResourceKeys.ajkr());
                NavEXT.Add(Core2.ResourceKeys.ajpq(), Core2.ResourceKeys.ajjh());
                NavEXT.Add(Core2.ResourceKeys.ajpr(), Core2.ResourceKeys.ajjh());
                NavEXT.Add(Core2.ResourceKeys.ajps(), Core2.ResourceKeys.ajjr());
                NavEXT.Add(Core2.ResourceKeys.ajpt(), Core2.ResourceKeys.ajjz());
                NavEXT.Add(Core2.ResourceKeys.ajpu(), Core2.ResourceKeys.ajjd());
                NavEXT.Add(Core2.ResourceKeys.ajpv(), Core2.ResourceKeys.ajit());
                NavEXT.Add(Core2.ResourceKeys.ajpw(), Core2.ResourceKeys.ajgq());
                NavEXT.Add(Core2.ResourceKeys.ajpx(), Core2.ResourceKeys.ajkj());
                NavEXT.Add(Core2.ResourceKeys.ajpy(), Core2.ResourceKeys.ajhz());
                NavEXT.Add(Core2.ResourceKeys.ajpz(), Core2.ResourceKeys.ajkk());
                NavEXT.Add(Core2.ResourceKeys.ajqa(), Core2.ResourceKeys.ajgr());
                NavEXT.Add(Core2.ResourceKeys.ajqb(), Core2.ResourceKeys.ajgs());
                NavEXT.Add(Core2.ResourceKeys.ajqc(), Core2.ResourceKeys.ajij());
                NavEXT.Add(Core2.ResourceKeys.ajqd(), Core2.ResourceKeys.ajik());
                NavEXT.Add(Core2.ResourceKeys.ajqe(), Core2.ResourceKeys.ajim());
                NavEXT.Add(Core2.ResourceKeys.ajqf(), Core2.ResourceKeys.ajjc());
                NavEXT.Add(Core2.ResourceKeys.ajqg(), Core2.ResourceKeys.ajif());
                NavEXT.Add(Core2.ResourceKeys.ajqh(), Core2.ResourceKeys.ajge());
                NavEXT.Add(Core2.ResourceKeys.ajqi(), Core2.ResourceKeys.ajiy());
                NavEXT.Add(Core2.ResourceKeys.ajqj(), Core2.ResourceKeys.ajgv());
                NavEXT.Add(Core2.ResourceKeys.ajqk(), Core2.ResourceKeys.ajgx());
                NavEXT.Add(Core2.ResourceKeys.ajql(), Core2.ResourceKeys.ajkg());
                NavEXT.Add(Core2.ResourceKeys.ajqm(), Core2.ResourceKeys.ajjp());
                NavEXT.Add(Core2.ResourceKeys.ajqn(), Core2.ResourceKeys.ajin());
                NavEXT.Add(Core2.ResourceKeys.ajqo(), Core2.ResourceKeys.ajio());
                NavEXT.Add(Core2.ResourceKeys.ajqp(), Core2.ResourceKeys.ajil());
                NavEXT.Add(Core2.ResourceKeys.ajqq(), Core2.ResourceKeys.ajit());
                NavEXT.Add(Core2.ResourceKeys.ajqr(), Core2.ResourceKeys.ajip());
                NavEXT.Add(Core2.ResourceKeys.ajqs(), Core2.ResourceKeys.ajiq());
                NavEXT.Add(Core2.ResourceKeys.ajqt(), Core2.ResourceKeys.ajir());
                NavEXT.Add(Core2.ResourceKeys.ajqu(), Core2.ResourceKeys.ajis());
                NavEXT.Add(Core2.ResourceKeys.ajqv(), Core2.ResourceKeys.ajis());
                NavEXT.Add(Core2.ResourceKeys.ajqw(), Core2.ResourceKeys.ajhf());
                NavEXT.Add(Core2.ResourceKeys.ajqx(), Core2.ResourceKeys.ajjq());
                NavEXT.Add(Core2.ResourceKeys.ajqy(), Core2.ResourceKeys.ajjq());
                NavEXT.Add(Core2.ResourceKeys.ajqz(), Core2.ResourceKeys.ajit());
                NavEXT.Add(Core2.ResourceKeys.ajra(), Core2.ResourceKeys.ajia());
                NavEXT.Add(Core2.ResourceKeys.ajrb(), Core2.ResourceKeys.ajkl());
                NavEXT.Add(Core2.ResourceKeys.ajrc(), Core2.ResourceKeys.ajki());
                NavEXT.Add(Core2.ResourceKeys.ajrd(), Core2.ResourceKeys.ajkh());
                NavEXT.Add(Core2.ResourceKeys.ajre(), Core2.ResourceKeys.ajix());
                NavEXT.Add(Core2.ResourceKeys.ajrf(), Core2.ResourceKeys.ajkp());
                NavEXT.Add(Core2.ResourceKeys.ajrg(), Core2.ResourceKeys.ajkw());
                NavEXT.Add(Core2.ResourceKeys.ajrh(), Core2.ResourceKeys.ajji());
                NavEXT.Add(Core2.ResourceKeys.ajri(), Core2.ResourceKeys.ajha());
                NavEXT.Add(Core2.ResourceKeys.ajrj(), Core2.ResourceKeys.ajha());
                NavEXT.Add(Core2.ResourceKeys.ajrk(), Core2.ResourceKeys.ajha());
                NavEXT.Add(Core2.ResourceKeys.ajrl(), Core2.ResourceKeys.ajhw());
                NavEXT.Add(Core2.ResourceKeys.ajrm(), Core2.ResourceKeys.ajha());
                NavEXT.Add(Core2.ResourceKeys.ajrn(), Core2.ResourceKeys.ajib());
                NavEXT.Add(Core2.ResourceKeys.ajro(), Core2.ResourceKeys.ajkw());
                NavEXT.Add(Core2.ResourceKeys.ajrp(), Core2.ResourceKeys.ajkw());
                NavEXT.Add(Core2.ResourceKeys.ajrq(), Core2.ResourceKeys.ajkw());
                NavEXT.Add(Core2.ResourceKeys.ajrr(), Core2.ResourceKeys.ajka());
                // Six consecutive keys, starting here, map to the application_vnd_ms_excel string.
                NavEXT.Add(Core2.ResourceKeys.ajrs(), Core2.ResourceKeys.ajgt());
                NavEXT.Add(Core2.ResourceKeys.ajrt(), Core2.ResourceKeys.ajgt());
                NavEXT.Add(Core2.ResourceKeys.ajru(), Core2.ResourceKeys.ajgt());
                NavEXT.Add(Core2.ResourceKeys.ajrv(), Core2.ResourceKeys.ajgt());
                NavEXT.Add(Core2.ResourceKeys.ajrw(), Core2.ResourceKeys.ajgt());
                NavEXT.Add(Core2.ResourceKeys.ajrx(), Core2.ResourceKeys.ajgt());
                NavEXT.Add(Core2.ResourceKeys.ajry(), Core2.ResourceKeys.ajkw());
                NavEXT.Add(Core2.ResourceKeys.ajrz(), Core2.ResourceKeys.ajkb());
                NavEXT.Add(Core2.ResourceKeys.ajsa(), Core2.ResourceKeys.ajkc());
                NavEXT.Add(Core2.ResourceKeys.ajsb(), Core2.ResourceKeys.ajhe());
                NavEXT.Add(Core2.ResourceKeys.ajsc(), Core2.ResourceKeys.ajjb());
                NavEXT.Add(Core2.ResourceKeys.anhk(), Core2.ResourceKeys.anhl());
                // This key and the next one map to the
                // application_vnd_openxmlformats_officedocument_spreadsheetml_sheet string.
                NavEXT.Add(Core2.ResourceKeys.ajsd(), Core2.ResourceKeys.ajgb());
                NavEXT.Add(Core2.ResourceKeys.ajse(), Core2.ResourceKeys.ajgb());
                NavEXT.Add(Core2.ResourceKeys.anhm(), Core2.ResourceKeys.ajjb());
                NavEXT.Add(Core2.ResourceKeys.anhn(), Core2.ResourceKeys.anho());
            }
            }
            // The same object is returned on every call, so a lookup on it sees every entry added
            // by the first fill.
            return NavEXT;
        }

        /// <summary>
        /// Starts empty and is filled by GetNavExt. It is also the lock object, so reassigning it
        /// would break the one-time fill.
        /// </summary>
        static ZmHash NavEXT = new ZmHash();
        #endregion

        /// <summary>
        /// Picks the power of 1024 that matches the size's range, divides by it, rounds to two
        /// decimals, and appends the unit key and then ajso. Sizes below 1024, including negative
        /// ones, are divided by 1. Example: 1536 falls in the second range, so num is 1024 and 1536
        /// / 1024 = 1.5. The result is "1.5" followed by ajsp and ajso.
        /// </summary>
        public static string SizeToWord(decimal size)
        {
            // ulong is used because the larger divisors exceed int range. In the division, num is
            // converted implicitly to decimal.
            ulong num = 1;
            string str = string.Empty;
            // Each threshold is the next power of 1024 (2^10, 2^20 and so on up to 2^60). The
            // ranges are half-open, so a size exactly at a threshold moves to the next unit: 1024
            // gives 1 with ajsp.
            if (size < 1024)
            {
                num = 1;
                // The unit key here is ajso, the same key appended at the end of every result, so
                // it appears twice for sizes in this range.
                str = Core2.ResourceKeys.ajso();
            }
            else if (size < 1048576)
            {
                num = 1024;
                str = Core2.ResourceKeys.ajsp();
            }
            else if (size < 1073741824)
            {
                num = 1048576;
                str = Core2.ResourceKeys.ajsq();
            }
            else if (size < 1099511627776)
            {
                num = 1073741824;
                str = Core2.ResourceKeys.ajsr();
            }
            else if (size < 1125899906842624)
            {
                num = 1099511627776;
                str = Core2.ResourceKeys.ajss();
            }
            else if (size < 1152921504606846976)
            {
                num = 1125899906842624;
                str = Core2.ResourceKeys.ajst();
            }
            else
            {
                // Sizes of 2^60 and above all stay in this last unit. Values of 2^70 or more
                // therefore show a number of 1024 or higher. decimal's range is far above these
                // sizes, so the division does not overflow.
                num = 1152921504606846976;
                str = Core2.ResourceKeys.ajsu();
            }
            // Math.Round on a decimal uses banker's rounding by default, so 2.345 becomes 2.34 and
            // 2.355 becomes 2.36. Convert.ToString formats with the current culture, so the
            // decimal separator can vary.
            return Convert.ToString(Math.Round(size / num, 2)) + str + Core2.ResourceKeys.ajso();
        }

        /// <summary>
        /// Any int converted to decimal lands in one of SizeToWord's ranges, the largest possible
        /// value reaching only the 2^30-based one.
        /// </summary>
        internal static string FormatByteCount(int size)
        {
            return SizeToWord(DataConvert.ToDecimal(size));
        }

        /// <summary>
        /// A long can reach about 2^63, past the 2^60 threshold, so the largest values use
        /// SizeToWord's last unit.
        /// </summary>
        internal static string FormatLongByteCount(long size)
        {
            return SizeToWord(DataConvert.ToDecimal(size));
        }

        /// <summary>
        /// Returns the folder and file names that follow the first occurrence of contextpath as a
        /// whole path segment, trimmed and with empty pieces dropped. When the folder is not found,
        /// or is found only at index 0, the list is empty. Example: "C:\app\files\a\b.txt" with
        /// "files" finds "\files\" at index 6. The substring starts at 6 + 5 + 1 = 12, which is
        /// "\a\b.txt", and the result is ["a", "b.txt"].
        /// </summary>
        internal static List<string> SplitPathAfterFolder(String path, String contextpath)
        {
            List<String> pru = new List<String>();
            // Both the path and contextpath are lowercased for the search, so the match ignores
            // case. The separators on both sides force contextpath to match a whole folder name,
            // not part of one. DirectorySeparatorChar is the platform's own separator, so where
            // that is '/', a path written with backslashes is never matched.
            int s = path.ToLower().IndexOf(System.IO.Path.DirectorySeparatorChar.ToString() + contextpath.ToLower() + System.IO.Path.DirectorySeparatorChar.ToString());
            // The test is s > 0, not s >= 0. A match at index 0 therefore returns an empty list,
            // the same as no match (-1).
            if (s > 0)
            {
                // s points at the leading separator, so s + contextpath.Length + 1 is the index of
                // the trailing separator. The substring starts with that separator, which makes
                // the first split piece empty. Both backslash and slash split here, whichever
                // separator the search used.
                String[] ss = path.Substring(s + contextpath.Length + 1).Split('\\', '/');
                foreach (String p in ss)
                {
                    // Pieces that are empty or whitespace-only after trimming are skipped, so
                    // doubled or trailing separators add nothing to the list.
                    if (!string.IsNullOrEmpty(p.Trim()))
                    {
                        pru.Add(p.Trim());
                    }
                }
            }
            // Only the first occurrence of the folder is used. A later segment with the same name
            // stays in the result as an ordinary entry.
            return pru;
        }
    }
}
