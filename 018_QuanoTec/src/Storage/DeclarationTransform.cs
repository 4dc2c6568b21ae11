/*
 * Supplies CSS name conversion through regular expressions whose patterns come from ResourceKeys.
 * It also holds two static tables of name pairs, filled once when CssPropertyMappings is first
 * used, plus small data holders for declarations and value slots. The rule collector calls
 * CreateDeclaration here to wrap each value before storing it. The conversion methods each compile
 * a new Regex on every call and pass their input straight to Regex.Replace, so a null input throws
 * ArgumentNullException.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Core2;

namespace Storage
{
    internal class CssNameConverter
    {
        internal static string ToCamelCase(string css_property)
        {
            Regex reg = new Regex(ResourceKeys.aktk());

            // Each match loses its leading '-' characters and is upper-cased, so a match of "-b"
            // becomes "B". Text outside matches is kept as it is.
            return reg.Replace(css_property, match => match.Value.TrimStart('-').ToUpper());
        }

        internal static string NormalizeName(string value)
        {
            // The prefixing runs first, then whitespace is trimmed, then '-' from both ends, so "
            // -x- " ends as "x". Whitespace left behind once the dashes are removed stays, so "-
            // a" becomes " a".
            return PrefixWithLowercase(value).Trim().Trim('-');
        }

        internal static string PrefixWithLowercase(string value)
        {
            Regex reg = new Regex(ResourceKeys.aixf());

            // Each match is lower-cased and preceded by the ResourceKeys.ahpo() value.
            return reg.Replace(value, match => ResourceKeys.ahpo() + match.Value.ToLower());
        }

        internal static string ApplyVendorPrefix(string value)
        {
            Regex reg = new Regex(ResourceKeys.aktl());

            // Same shape as PrefixWithLowercase, but the prefix is the ResourceKeys.awcz() value
            // and the pattern comes from ResourceKeys.aktl().
            return reg.Replace(value, match => ResourceKeys.awcz() + match.Value.ToLower());
        }
    }


    internal class CssPropertyMappings
    {
        /// <summary>
        /// Fifteen of its sixteen pairs reappear in AlternatePropertyMap with the same value. The
        /// aktu key is the only one that does not.
        /// </summary>
        internal static Dictionary<string, string> PropertyMap;
        /// <summary>
        /// A much larger table in which several keys share one value, which Dictionary allows
        /// because only keys must be unique.
        /// </summary>
        internal static Dictionary<string, string> AlternatePropertyMap;
        static CssPropertyMappings()
        {
            // Every Add throws ArgumentException on a key already present. Because this is a
            // static constructor, such a throw leaves the type unusable, and each later access
            // raises TypeInitializationException. Any new pair therefore needs a key distinct from
            // all others in the same map.
            PropertyMap = new Dictionary<string, string>();
            AlternatePropertyMap = new Dictionary<string, string>();
            PropertyMap.Add(ResourceKeys.aktm(), ResourceKeys.aktn());
            PropertyMap.Add(ResourceKeys.akto(), ResourceKeys.aktp());
            PropertyMap.Add(ResourceKeys.aktq(), ResourceKeys.aktr());
            PropertyMap.Add(ResourceKeys.akts(), ResourceKeys.aktt());
            PropertyMap.Add(ResourceKeys.aktu(), ResourceKeys.aktv());
            PropertyMap.Add(ResourceKeys.aktw(), ResourceKeys.aktx());
            PropertyMap.Add(ResourceKeys.akty(), ResourceKeys.aktz());
            PropertyMap.Add(ResourceKeys.akua(), ResourceKeys.akub());
            PropertyMap.Add(ResourceKeys.akuc(), ResourceKeys.akud());
            PropertyMap.Add(ResourceKeys.akue(), ResourceKeys.akuf());
            PropertyMap.Add(ResourceKeys.akug(), ResourceKeys.akuh());
            PropertyMap.Add(ResourceKeys.akui(), ResourceKeys.akuj());
            PropertyMap.Add(ResourceKeys.akuk(), ResourceKeys.akul());
            PropertyMap.Add(ResourceKeys.akum(), ResourceKeys.akun());
            PropertyMap.Add(ResourceKeys.akuo(), ResourceKeys.akup());
            PropertyMap.Add(ResourceKeys.akuq(), ResourceKeys.akur());

            // Repeats PropertyMap pairs here is harmless, since the two maps are separate
            // dictionaries. Only a repeat within one map throws.
            AlternatePropertyMap.Add(ResourceKeys.akus(), ResourceKeys.akut());
            AlternatePropertyMap.Add(ResourceKeys.akuu(), ResourceKeys.akuv());
            AlternatePropertyMap.Add(ResourceKeys.akuq(), ResourceKeys.akur());
            AlternatePropertyMap.Add(ResourceKeys.akuw(), ResourceKeys.akux());
            AlternatePropertyMap.Add(ResourceKeys.akuy(), ResourceKeys.akuz());
            AlternatePropertyMap.Add(ResourceKeys.akva(), ResourceKeys.akvb());
            AlternatePropertyMap.Add(ResourceKeys.akvc(), ResourceKeys.akvd());
            AlternatePropertyMap.Add(ResourceKeys.aktm(), ResourceKeys.aktn());
            AlternatePropertyMap.Add(ResourceKeys.akve(), ResourceKeys.akvf());
            AlternatePropertyMap.Add(ResourceKeys.akum(), ResourceKeys.akun());
            AlternatePropertyMap.Add(ResourceKeys.akvg(), ResourceKeys.akvh());
            AlternatePropertyMap.Add(ResourceKeys.akvi(), ResourceKeys.akvj());
            AlternatePropertyMap.Add(ResourceKeys.akvk(), ResourceKeys.akvl());
            AlternatePropertyMap.Add(ResourceKeys.akvm(), ResourceKeys.akvn());
            AlternatePropertyMap.Add(ResourceKeys.akvo(), ResourceKeys.akvp());
            AlternatePropertyMap.Add(ResourceKeys.akvq(), ResourceKeys.akvr());
            AlternatePropertyMap.Add(ResourceKeys.akvs(), ResourceKeys.akvt());
            AlternatePropertyMap.Add(ResourceKeys.akvu(), ResourceKeys.akvv());
            AlternatePropertyMap.Add(ResourceKeys.akvw(), ResourceKeys.akvx());
            AlternatePropertyMap.Add(ResourceKeys.akvy(), ResourceKeys.akvz());
            // akwa reuses the akur value already given to akuq above.
            AlternatePropertyMap.Add(ResourceKeys.akwa(), ResourceKeys.akur());
            AlternatePropertyMap.Add(ResourceKeys.akwb(), ResourceKeys.akwc());
            AlternatePropertyMap.Add(ResourceKeys.akwd(), ResourceKeys.akwe());
            AlternatePropertyMap.Add(ResourceKeys.akwf(), ResourceKeys.akwg());
            AlternatePropertyMap.Add(ResourceKeys.akwh(), ResourceKeys.akwi());
            AlternatePropertyMap.Add(ResourceKeys.akwj(), ResourceKeys.akwk());
            // akwl shares the akwi value given to akwh.
            AlternatePropertyMap.Add(ResourceKeys.akwl(), ResourceKeys.akwi());
            AlternatePropertyMap.Add(ResourceKeys.akwm(), ResourceKeys.akwn());
            AlternatePropertyMap.Add(ResourceKeys.akwo(), ResourceKeys.akwp());
            AlternatePropertyMap.Add(ResourceKeys.akwq(), ResourceKeys.akwr());
            AlternatePropertyMap.Add(ResourceKeys.akws(), ResourceKeys.akwt());
            AlternatePropertyMap.Add(ResourceKeys.akwu(), ResourceKeys.akwv());
            AlternatePropertyMap.Add(ResourceKeys.akww(), ResourceKeys.akwx());
            AlternatePropertyMap.Add(ResourceKeys.akwy(), ResourceKeys.akwz());
            AlternatePropertyMap.Add(ResourceKeys.akxa(), ResourceKeys.akxb());
            AlternatePropertyMap.Add(ResourceKeys.akxc(), ResourceKeys.akxd());
            AlternatePropertyMap.Add(ResourceKeys.akxe(), ResourceKeys.akxf());
            AlternatePropertyMap.Add(ResourceKeys.akxg(), ResourceKeys.akxf());
            AlternatePropertyMap.Add(ResourceKeys.akxh(), ResourceKeys.akxi());
            AlternatePropertyMap.Add(ResourceKeys.akxj(), ResourceKeys.akxk());
            AlternatePropertyMap.Add(ResourceKeys.akxl(), ResourceKeys.akxm());
            AlternatePropertyMap.Add(ResourceKeys.akxn(), ResourceKeys.akxo());
            AlternatePropertyMap.Add(ResourceKeys.akxp(), ResourceKeys.akxq());
            AlternatePropertyMap.Add(ResourceKeys.akxr(), ResourceKeys.akxq());
            AlternatePropertyMap.Add(ResourceKeys.akxs(), ResourceKeys.akxt());
            AlternatePropertyMap.Add(ResourceKeys.akxu(), ResourceKeys.akxv());
            AlternatePropertyMap.Add(ResourceKeys.akxw(), ResourceKeys.akxx());
            AlternatePropertyMap.Add(ResourceKeys.akxy(), ResourceKeys.akxz());
            AlternatePropertyMap.Add(ResourceKeys.akua(), ResourceKeys.akub());
            AlternatePropertyMap.Add(ResourceKeys.akya(), ResourceKeys.akyb());
            AlternatePropertyMap.Add(ResourceKeys.akyc(), ResourceKeys.akyd());
            AlternatePropertyMap.Add(ResourceKeys.akye(), ResourceKeys.akyf());
            AlternatePropertyMap.Add(ResourceKeys.akyg(), ResourceKeys.akyh());
            AlternatePropertyMap.Add(ResourceKeys.aktq(), ResourceKeys.aktr());
            AlternatePropertyMap.Add(ResourceKeys.akuc(), ResourceKeys.akud());
            AlternatePropertyMap.Add(ResourceKeys.akyi(), ResourceKeys.akyj());
            // akyk shares the aktr value given to aktq.
            AlternatePropertyMap.Add(ResourceKeys.akyk(), ResourceKeys.aktr());
            AlternatePropertyMap.Add(ResourceKeys.akyl(), ResourceKeys.akym());
            AlternatePropertyMap.Add(ResourceKeys.akyn(), ResourceKeys.akyo());
            AlternatePropertyMap.Add(ResourceKeys.akyp(), ResourceKeys.akyq());
            AlternatePropertyMap.Add(ResourceKeys.akyr(), ResourceKeys.akys());
            AlternatePropertyMap.Add(ResourceKeys.akyt(), ResourceKeys.akyu());
            AlternatePropertyMap.Add(ResourceKeys.akyv(), ResourceKeys.akyw());
            AlternatePropertyMap.Add(ResourceKeys.akyx(), ResourceKeys.akyy());
            AlternatePropertyMap.Add(ResourceKeys.akyz(), ResourceKeys.akza());
            AlternatePropertyMap.Add(ResourceKeys.akzb(), ResourceKeys.akzc());
            AlternatePropertyMap.Add(ResourceKeys.akzd(), ResourceKeys.akze());
            AlternatePropertyMap.Add(ResourceKeys.akzf(), ResourceKeys.akzg());
            AlternatePropertyMap.Add(ResourceKeys.akzh(), ResourceKeys.akzi());
            AlternatePropertyMap.Add(ResourceKeys.akzj(), ResourceKeys.akzk());
            AlternatePropertyMap.Add(ResourceKeys.akzl(), ResourceKeys.akzm());
            AlternatePropertyMap.Add(ResourceKeys.akzn(), ResourceKeys.akzo());
            AlternatePropertyMap.Add(ResourceKeys.akzp(), ResourceKeys.akzq());
            AlternatePropertyMap.Add(ResourceKeys.akzr(), ResourceKeys.akzo());
            AlternatePropertyMap.Add(ResourceKeys.akzs(), ResourceKeys.akzt());
            AlternatePropertyMap.Add(ResourceKeys.akzu(), ResourceKeys.akzv());
            AlternatePropertyMap.Add(ResourceKeys.akzw(), ResourceKeys.akzx());
            AlternatePropertyMap.Add(ResourceKeys.akzy(), ResourceKeys.akzz());
            AlternatePropertyMap.Add(ResourceKeys.alaa(), ResourceKeys.alab());
            AlternatePropertyMap.Add(ResourceKeys.alac(), ResourceKeys.alab());
            AlternatePropertyMap.Add(ResourceKeys.alad(), ResourceKeys.alae());
            AlternatePropertyMap.Add(ResourceKeys.alaf(), ResourceKeys.alag());
            AlternatePropertyMap.Add(ResourceKeys.akue(), ResourceKeys.akuf());
            AlternatePropertyMap.Add(ResourceKeys.alah(), ResourceKeys.alai());
            AlternatePropertyMap.Add(ResourceKeys.alaj(), ResourceKeys.alak());
            // alal shares akub with akua, and alam on the next line maps to aktv, the value
            // PropertyMap gives aktu.
            AlternatePropertyMap.Add(ResourceKeys.alal(), ResourceKeys.akub());
            AlternatePropertyMap.Add(ResourceKeys.alam(), ResourceKeys.aktv());
            AlternatePropertyMap.Add(ResourceKeys.alan(), ResourceKeys.alao());
            AlternatePropertyMap.Add(ResourceKeys.alap(), ResourceKeys.alaq());
            AlternatePropertyMap.Add(ResourceKeys.alar(), ResourceKeys.alas());
            AlternatePropertyMap.Add(ResourceKeys.alat(), ResourceKeys.alau());
            AlternatePropertyMap.Add(ResourceKeys.alav(), ResourceKeys.alaw());
            AlternatePropertyMap.Add(ResourceKeys.alax(), ResourceKeys.alay());
            AlternatePropertyMap.Add(ResourceKeys.alaz(), ResourceKeys.alba());
            AlternatePropertyMap.Add(ResourceKeys.albb(), ResourceKeys.albc());
            AlternatePropertyMap.Add(ResourceKeys.albd(), ResourceKeys.albe());
            AlternatePropertyMap.Add(ResourceKeys.albf(), ResourceKeys.albg());
            AlternatePropertyMap.Add(ResourceKeys.albh(), ResourceKeys.albi());
            AlternatePropertyMap.Add(ResourceKeys.albj(), ResourceKeys.albk());
            AlternatePropertyMap.Add(ResourceKeys.albl(), ResourceKeys.albm());
            AlternatePropertyMap.Add(ResourceKeys.albn(), ResourceKeys.albo());
            AlternatePropertyMap.Add(ResourceKeys.akuk(), ResourceKeys.akul());
            AlternatePropertyMap.Add(ResourceKeys.albp(), ResourceKeys.albq());
            AlternatePropertyMap.Add(ResourceKeys.akug(), ResourceKeys.akuh());
            AlternatePropertyMap.Add(ResourceKeys.albr(), ResourceKeys.albs());
            AlternatePropertyMap.Add(ResourceKeys.albt(), ResourceKeys.albu());
            AlternatePropertyMap.Add(ResourceKeys.albv(), ResourceKeys.albw());
            AlternatePropertyMap.Add(ResourceKeys.albx(), ResourceKeys.alby());
            AlternatePropertyMap.Add(ResourceKeys.albz(), ResourceKeys.alca());
            AlternatePropertyMap.Add(ResourceKeys.alcb(), ResourceKeys.alcc());
            AlternatePropertyMap.Add(ResourceKeys.alcd(), ResourceKeys.alce());
            AlternatePropertyMap.Add(ResourceKeys.alcf(), ResourceKeys.alcg());
            AlternatePropertyMap.Add(ResourceKeys.alch(), ResourceKeys.alci());
            AlternatePropertyMap.Add(ResourceKeys.alcj(), ResourceKeys.alck());
            AlternatePropertyMap.Add(ResourceKeys.alcl(), ResourceKeys.alcm());
            AlternatePropertyMap.Add(ResourceKeys.alcn(), ResourceKeys.alco());
            AlternatePropertyMap.Add(ResourceKeys.alcp(), ResourceKeys.alcq());
            AlternatePropertyMap.Add(ResourceKeys.alcr(), ResourceKeys.alcs());
            AlternatePropertyMap.Add(ResourceKeys.akty(), ResourceKeys.aktz());
            AlternatePropertyMap.Add(ResourceKeys.aktw(), ResourceKeys.aktx());
            AlternatePropertyMap.Add(ResourceKeys.alct(), ResourceKeys.alcu());
            AlternatePropertyMap.Add(ResourceKeys.alcv(), ResourceKeys.alcw());
            AlternatePropertyMap.Add(ResourceKeys.alcx(), ResourceKeys.alcy());
            AlternatePropertyMap.Add(ResourceKeys.alcz(), ResourceKeys.alda());
            AlternatePropertyMap.Add(ResourceKeys.aldb(), ResourceKeys.aldc());
            AlternatePropertyMap.Add(ResourceKeys.aldd(), ResourceKeys.alde());
            AlternatePropertyMap.Add(ResourceKeys.aldf(), ResourceKeys.aldg());
            AlternatePropertyMap.Add(ResourceKeys.aldh(), ResourceKeys.aldi());
            AlternatePropertyMap.Add(ResourceKeys.akto(), ResourceKeys.aktp());
            AlternatePropertyMap.Add(ResourceKeys.aldj(), ResourceKeys.aldk());
            AlternatePropertyMap.Add(ResourceKeys.aldl(), ResourceKeys.aldm());
            AlternatePropertyMap.Add(ResourceKeys.aldn(), ResourceKeys.aldo());
            // aldp shares the aldo value given to aldn.
            AlternatePropertyMap.Add(ResourceKeys.aldp(), ResourceKeys.aldo());
            AlternatePropertyMap.Add(ResourceKeys.aldq(), ResourceKeys.aldr());
            AlternatePropertyMap.Add(ResourceKeys.alds(), ResourceKeys.aldt());
            AlternatePropertyMap.Add(ResourceKeys.aldu(), ResourceKeys.aldv());
            AlternatePropertyMap.Add(ResourceKeys.aldw(), ResourceKeys.aldx());
            AlternatePropertyMap.Add(ResourceKeys.akuo(), ResourceKeys.akup());
            AlternatePropertyMap.Add(ResourceKeys.aldy(), ResourceKeys.aldz());
            AlternatePropertyMap.Add(ResourceKeys.alea(), ResourceKeys.aleb());
            AlternatePropertyMap.Add(ResourceKeys.alec(), ResourceKeys.aled());
            AlternatePropertyMap.Add(ResourceKeys.alee(), ResourceKeys.alef());
            AlternatePropertyMap.Add(ResourceKeys.aleg(), ResourceKeys.aleh());
            AlternatePropertyMap.Add(ResourceKeys.akts(), ResourceKeys.aktt());
            AlternatePropertyMap.Add(ResourceKeys.alei(), ResourceKeys.alej());
            AlternatePropertyMap.Add(ResourceKeys.akui(), ResourceKeys.akuj());
            AlternatePropertyMap.Add(ResourceKeys.alek(), ResourceKeys.alel());
        }

        private static string property_pair_value_type_source(object value)
        {
            return string.Empty;
        }
        private static string property_pair_value_type_btn(object value)
        {
            return string.Empty;
        }
        private static string property_pair_value_type_enum(object value)
        {
            return string.Empty;
        }
        private static string property_pair_value_type_image(object value)
        {
            return string.Empty;
        }
        private static string property_pair_value_type_com(object value)
        {
            return string.Empty;
        }
        private static string property_pair_value_type_color(object value)
        {
            return string.Empty;
        }

        private static string property_pair_value_type_pixel(object value)
        {
            return string.Empty;
        }
        private static string property_pair_value_type_bool(object value)
        {
            return string.Empty;
        }

        internal void RegisterDefaultFormatters()
        {
            Dictionary<string, Dictionary<string, ValueFormatter>> cvPropertyPairValue = new Dictionary<string, Dictionary<string, ValueFormatter>>();

            Dictionary<string, ValueFormatter> kvPairValueSource = new Dictionary<string, ValueFormatter>();
            kvPairValueSource.Add(ResourceKeys.akej(), PrimaryFormatter);
            cvPropertyPairValue.Add(ResourceKeys.alem(), kvPairValueSource);
        }

        internal static CssDeclaration CreateDeclaration(string property, string value)
        {
            // Value holds the string exactly as passed. Segments keeps the empty list created with
            // the instance.
            CssDeclaration declaration = new CssDeclaration();
            declaration.Name = property;
            declaration.Value = value;
            return declaration;
        }

        /// <summary>
        /// These are instance fields, so each CssPropertyMappings object holds its own delegate
        /// references. OctonaryFormatter and NonaryFormatter point at the same method.
        /// </summary>
        internal ValueFormatter PrimaryFormatter = property_pair_value_type_source;
        internal ValueFormatter SecondaryFormatter = property_pair_value_type_btn;
        internal ValueFormatter TertiaryFormatter = property_pair_value_type_enum;
        internal ValueFormatter QuaternaryFormatter = property_pair_value_type_image;
        internal ValueFormatter QuinaryFormatter = property_pair_value_type_com;
        internal ValueFormatter SenaryFormatter = property_pair_value_type_color;
        internal ValueFormatter SeptenaryFormatter = property_pair_value_type_pixel;
        internal ValueFormatter OctonaryFormatter = property_pair_value_type_bool;
        internal ValueFormatter NonaryFormatter = property_pair_value_type_bool;

        /// <summary>
        /// Signature shared by the formatter fields: an object value in, a string out.
        /// </summary>
        internal delegate string ValueFormatter(object value);
    }

    /// <summary>
    /// Pairs an object payload with a string label. IsEnabled is a plain field rather than a
    /// property and starts as true.
    /// </summary>
    internal class CssValueSlot
    {
        private object payload;
        private string label;

        internal object Payload
        {
            get { return payload; }
            set { payload = value; }
        }

        internal string Label
        {
            get { return label; }
            set { label = value; }
        }

        internal bool IsEnabled = true;
    }

    /// <summary>
    /// A named value with a list of source spans. Name and Value are stored without checks, and
    /// Value is typed object so it can hold strings or boxed numbers.
    /// </summary>
    internal class CssDeclaration
    {
        private string name;
        private object value;
        internal string Name
        {
            get { return name; }
            set { name = value; }
        }

        internal object Value
        {
            get { return value; }

            // The this qualifier is needed because the setter's implicit value parameter hides the
            // field of the same name. Without it the assignment would target the parameter, and
            // the field would never change.
            set { this.value = value; }
        }

        /// <summary>
        /// Initialized per instance, so each declaration owns a separate list.
        /// </summary>
        internal List<CssSourceSpan> Segments = new List<CssSourceSpan>();
    }
}
