/*
 * Holds the parser's token-type sets as ANTLR BitSet constants in a private static class nested in
 * ZmScriptParser, so only code inside the parser type can reach them. Each set is built once from
 * a ulong array in which bit i of word k marks token type 64k + i as a member. A type that falls
 * past the array's last word is simply not a member. No initializer reads another field and
 * nothing here changes a set after it is built, so the fields share no state and their order
 * carries no meaning. Many sets repeat the same words, yet each is a separate BitSet object.
 */
using System.Collections.Generic;
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;


using Antlr.Runtime.Tree;

public partial class ZmScriptParser : Parser
{
    /// <summary>
    /// Because the class is private, the public modifier on its fields grants no access outside
    /// ZmScriptParser. The class cannot be instantiated. Its fields have initializers but no static
    /// constructor, so the runtime builds every set once, at or before the first access to any of
    /// them. Readonly fixes only the reference, not the bits. The ANTLR runtime's BitSet has
    /// methods that alter a set in place, and the recognizer's Match and PushFollow take BitSet
    /// arguments, so any code handed one of these shared objects must leave it unchanged.
    /// </summary>
    private static class FollowSets
    {
        /// <summary>
        /// A one-word array covers token types 0 to 63 only. Here 0x2 is binary 10, so bit 1 is set
        /// and type 1 is the sole member. Asking Member about type 64 or higher finds no second
        /// word and returns false rather than failing, so a short array never needs a range check.
        /// The long run of {0x2} fields after this one are distinct objects with equal bits, not
        /// one shared instance.
        /// </summary>
        public static readonly BitSet FollowSet1 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet2 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet3 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet4 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet5 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet6 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet7 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet8 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet9 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet10 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet11 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet12 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet13 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet14 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet15 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet16 = new BitSet(new ulong[]{0x2});
        /// <summary>
        /// The two leading zero words are padding that places the third word's bits at types 128 to
        /// 191. 0x480000000000000 is 2^58 plus 2^55, so the members are 128 + 58 = 186 and 128 + 55
        /// = 183. Dropping a zero word would move both members down by 64 and quietly change the
        /// set, so an edit has to respect the word index as well as the bit.
        /// </summary>
        public static readonly BitSet FollowSet17 = new BitSet(new ulong[]{0x0,0x0,0x480000000000000});
        public static readonly BitSet FollowSet18 = new BitSet(new ulong[]{0x2});
        /// <summary>
        /// Same layout as FollowSet17 with different high bits. 0x2200000000000000 is 2^61 plus
        /// 2^57, which gives types 189 and 185. FollowSet21, two lines down, uses
        /// 0x1100000000000000, that is 2^60 plus 2^56, for types 188 and 184.
        /// </summary>
        public static readonly BitSet FollowSet19 = new BitSet(new ulong[]{0x0,0x0,0x2200000000000000});
        public static readonly BitSet FollowSet20 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet21 = new BitSet(new ulong[]{0x0,0x0,0x1100000000000000});
        public static readonly BitSet FollowSet22 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet23 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet24 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet25 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet26 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet27 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet28 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet29 = new BitSet(new ulong[]{0x2});
        /// <summary>
        /// This triple of words is the most repeated large pattern in the table. It reappears
        /// verbatim at FollowSet68, FollowSet74, FollowSet84 and many later fields. Each copy is
        /// its own literal, so a change in token numbering has to be made in every copy by hand.
        /// Editing one copy leaves the others as they were. Its members lie in all three words, so
        /// it spans types below 64 as well as types above 128.
        /// </summary>
        public static readonly BitSet FollowSet30 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet31 = new BitSet(new ulong[]{0x0,0x0,0x100});
        public static readonly BitSet FollowSet32 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet33 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet34 = new BitSet(new ulong[]{0x2});
        /// <summary>
        /// Compared with FollowSet30, the first word gains 0x10000000 (bit 28, type 28) and the
        /// third word ends in 0x840 instead of 0x800. That extra 0x40 is bit 6 of word 2, type 134,
        /// and every other bit is equal. Those two extra bits are exactly FollowSet36 on the next
        /// line, so FollowSet35 is the union of FollowSet30 and FollowSet36. FollowSet37 and
        /// FollowSet38 repeat that same pair.
        /// </summary>
        public static readonly BitSet FollowSet35 = new BitSet(new ulong[]{0x200200410000020,0x40B000508142104,0x205141000840});
        public static readonly BitSet FollowSet36 = new BitSet(new ulong[]{0x10000000,0x0,0x40});
        public static readonly BitSet FollowSet37 = new BitSet(new ulong[]{0x200200410000020,0x40B000508142104,0x205141000840});
        public static readonly BitSet FollowSet38 = new BitSet(new ulong[]{0x10000000,0x0,0x40});
        public static readonly BitSet FollowSet39 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet40 = new BitSet(new ulong[]{0x2});
        /// <summary>
        /// This differs from FollowSet42 below only in the second word, 0x440110000 against
        /// 0x40110000. The difference, 0x400000000, is bit 34 of word 1, so FollowSet41 holds type
        /// 64 + 34 = 98 and FollowSet42 does not. FollowSet42's triple recurs at FollowSet272,
        /// FollowSet286, FollowSet288 and others.
        /// </summary>
        public static readonly BitSet FollowSet41 = new BitSet(new ulong[]{0x2000020002084000,0x440110000,0x10000});
        public static readonly BitSet FollowSet42 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet43 = new BitSet(new ulong[]{0x0,0x100000});
        /// <summary>
        /// When the only nonzero value is in word 1, every member lies between 64 and 127.
        /// 0x4000000 is bit 26, so the lone member is type 90. FollowSet43 just above uses bit 20
        /// of the same word, type 84, and that {0x0,0x100000} shape recurs often further down.
        /// </summary>
        public static readonly BitSet FollowSet44 = new BitSet(new ulong[]{0x0,0x4000000});
        public static readonly BitSet FollowSet45 = new BitSet(new ulong[]{0x0,0x0,0x4800000000000020});
        public static readonly BitSet FollowSet46 = new BitSet(new ulong[]{0x0,0x4000000,0x2000});
        public static readonly BitSet FollowSet47 = new BitSet(new ulong[]{0x0,0x0,0x4000000000000020});
        public static readonly BitSet FollowSet48 = new BitSet(new ulong[]{0x0,0x0,0x4000000000000020});
        public static readonly BitSet FollowSet49 = new BitSet(new ulong[]{0x0,0x4000000,0x2000});
        public static readonly BitSet FollowSet50 = new BitSet(new ulong[]{0x0,0x0,0x20});
        public static readonly BitSet FollowSet51 = new BitSet(new ulong[]{0x0,0x0,0x20});
        public static readonly BitSet FollowSet52 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet53 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet54 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet55 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet56 = new BitSet(new ulong[]{0x200200000000000,0x409000508100104,0x1140000800});
        public static readonly BitSet FollowSet57 = new BitSet(new ulong[]{0x2});
        /// <summary>
        /// Members come from all three words. Bit 1 of word 0 gives type 1. 0x8000000 is bit 27 of
        /// word 1, giving 64 + 27 = 91. 0x40000000000000 is bit 54 of word 2, giving 128 + 54 =
        /// 182. FollowSet303 and FollowSet305 keep only the first two of these, types 1 and 91.
        /// </summary>
        public static readonly BitSet FollowSet58 = new BitSet(new ulong[]{0x2,0x8000000,0x40000000000000});
        public static readonly BitSet FollowSet59 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet60 = new BitSet(new ulong[]{0x2,0x100000000});
        public static readonly BitSet FollowSet61 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet62 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet63 = new BitSet(new ulong[]{0x0,0x100000000,0x40});
        public static readonly BitSet FollowSet64 = new BitSet(new ulong[]{0x0,0x0,0x40});
        public static readonly BitSet FollowSet65 = new BitSet(new ulong[]{0x2});
        /// <summary>
        /// This matches FollowSet30 except that the third word ends in 0x900 instead of 0x800. The
        /// extra 0x100 is bit 8 of word 2, type 136, which is also the lone member of FollowSet31.
        /// FollowSet67 on the next line holds type 136 together with type 28 (0x10000000 in word
        /// 0). Because FollowSet66 lacks type 28, FollowSet67 is not simply the difference between
        /// FollowSet66 and FollowSet30.
        /// </summary>
        public static readonly BitSet FollowSet66 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000900});
        public static readonly BitSet FollowSet67 = new BitSet(new ulong[]{0x10000000,0x0,0x100});
        public static readonly BitSet FollowSet68 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet69 = new BitSet(new ulong[]{0x10000000,0x0,0x100});
        public static readonly BitSet FollowSet70 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet71 = new BitSet(new ulong[]{0x10000000002,0x508000000});
        public static readonly BitSet FollowSet72 = new BitSet(new ulong[]{0x0,0x100000000});
        public static readonly BitSet FollowSet73 = new BitSet(new ulong[]{0x10000000002,0x508000000});
        public static readonly BitSet FollowSet74 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet75 = new BitSet(new ulong[]{0x0,0x0,0x40});
        public static readonly BitSet FollowSet76 = new BitSet(new ulong[]{0x10000000002,0x508000000});
        public static readonly BitSet FollowSet77 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet78 = new BitSet(new ulong[]{0x10000000002,0x508000000});
        public static readonly BitSet FollowSet79 = new BitSet(new ulong[]{0x400000002,0x2000});
        public static readonly BitSet FollowSet80 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet81 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet82 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet83 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet84 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet85 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet86 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet87 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet88 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet89 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet90 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet91 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet92 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet93 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet94 = new BitSet(new ulong[]{0x2000000002,0xA000000000});
        public static readonly BitSet FollowSet95 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet96 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet97 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet98 = new BitSet(new ulong[]{0x2000000002,0xA000000000});
        public static readonly BitSet FollowSet99 = new BitSet(new ulong[]{0x22,0x0,0x1000000});
        public static readonly BitSet FollowSet100 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet101 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet102 = new BitSet(new ulong[]{0x22,0x0,0x1000000});
        public static readonly BitSet FollowSet103 = new BitSet(new ulong[]{0x2,0x0,0xA4000});
        public static readonly BitSet FollowSet104 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet105 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet106 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet107 = new BitSet(new ulong[]{0x2,0x0,0xA4000});
        public static readonly BitSet FollowSet108 = new BitSet(new ulong[]{0x2,0xC00008030});
        public static readonly BitSet FollowSet109 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet110 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet111 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet112 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet113 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet114 = new BitSet(new ulong[]{0x2,0xC00008030});
        public static readonly BitSet FollowSet115 = new BitSet(new ulong[]{0x4000000000002,0x4800000000000,0x1000});
        public static readonly BitSet FollowSet116 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet117 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet118 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet119 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet120 = new BitSet(new ulong[]{0x4000000000002,0x4800000000000,0x1000});
        /// <summary>
        /// 0x82L is a long literal. As a non-negative constant it converts implicitly to ulong
        /// inside the array initializer, so the L suffix leaves the value unchanged. In binary 0x82
        /// is 1000 0010, which puts types 1 and 7 in the set. FollowSet123 two lines down repeats
        /// it.
        /// </summary>
        public static readonly BitSet FollowSet121 = new BitSet(new ulong[]{0x82L});
        public static readonly BitSet FollowSet122 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet123 = new BitSet(new ulong[]{0x82L});
        public static readonly BitSet FollowSet124 = new BitSet(new ulong[]{0x2,0x0,0x8000000000000});
        public static readonly BitSet FollowSet125 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet126 = new BitSet(new ulong[]{0x2,0x0,0x8000000000000});
        public static readonly BitSet FollowSet127 = new BitSet(new ulong[]{0x2,0x20000000000000});
        public static readonly BitSet FollowSet128 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet129 = new BitSet(new ulong[]{0x2,0x20000000000000});
        public static readonly BitSet FollowSet130 = new BitSet(new ulong[]{0x2,0x2000000});
        public static readonly BitSet FollowSet131 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet132 = new BitSet(new ulong[]{0x2,0x2000000});
        public static readonly BitSet FollowSet133 = new BitSet(new ulong[]{0x2,0x80000000});
        public static readonly BitSet FollowSet134 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet135 = new BitSet(new ulong[]{0x2,0x80000000});
        public static readonly BitSet FollowSet136 = new BitSet(new ulong[]{0x2,0x0,0x10});
        public static readonly BitSet FollowSet137 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        /// <summary>
        /// A single bit: 0x8000000 is 2^27, so type 27 is the only member. The same one-member set
        /// reappears as FollowSet254, FollowSet257 and FollowSet260.
        /// </summary>
        public static readonly BitSet FollowSet138 = new BitSet(new ulong[]{0x8000000L});
        public static readonly BitSet FollowSet139 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet140 = new BitSet(new ulong[]{0x2L});
        /// <summary>
        /// The low end of word 0 is 0x942, which is 0x800 + 0x100 + 0x40 + 0x2, so bits 11, 8, 6
        /// and 1 are set. 0x4000000000 adds bit 38. Word 0 therefore contributes types 1, 6, 8, 11
        /// and 38, and the other two words add members above 64 and above 128.
        /// </summary>
        public static readonly BitSet FollowSet141 = new BitSet(new ulong[]{0x4000000942,0x40014000000000,0x10000002148000});
        public static readonly BitSet FollowSet142 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet143 = new BitSet(new ulong[]{0x2L});
        /// <summary>
        /// 0x10000002 sets bits 28 and 1, so types 1 and 28 are members. The same pair comes back
        /// at FollowSet146, FollowSet414, FollowSet416, FollowSet478 and FollowSet480, each time
        /// next to a set that carries FollowSet30's larger pattern.
        /// </summary>
        public static readonly BitSet FollowSet144 = new BitSet(new ulong[]{0x10000002L});
        public static readonly BitSet FollowSet145 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet146 = new BitSet(new ulong[]{0x10000002L});
        public static readonly BitSet FollowSet147 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet148 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet149 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet150 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet151 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet152 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet153 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet154 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet155 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet156 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet157 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet158 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet159 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet160 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet161 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet162 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet163 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet164 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet165 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet166 = new BitSet(new ulong[]{0x2L});
        /// <summary>
        /// 0xE20022844208C020 exceeds long.MaxValue, so the literal has type ulong and needs no
        /// suffix. Its leading E is binary 1110, which sets bits 63, 62 and 61. FollowSet167 and
        /// FollowSet168 differ from the FollowSet182 pattern only in the third word,
        /// 0x32073490128A0 against 0x3207349012880. The extra 0x20 is bit 5 of word 2, type 133.
        /// </summary>
        public static readonly BitSet FollowSet167 = new BitSet(new ulong[]{0xE20022844208C020,0x40B00054C153204,0x32073490128A0});
        public static readonly BitSet FollowSet168 = new BitSet(new ulong[]{0xE20022844208C020,0x40B00054C153204,0x32073490128A0});
        public static readonly BitSet FollowSet169 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet170 = new BitSet(new ulong[]{0x0,0x100000});
        /// <summary>
        /// An all-zero word gives a set with no members, so Member answers false for every token
        /// type. A one-word zero array behaves the same as a longer one would. FollowSet177,
        /// FollowSet194 and the zero fields between FollowSet231 and FollowSet238 are empty in the
        /// same way.
        /// </summary>
        public static readonly BitSet FollowSet171 = new BitSet(new ulong[]{0x0});
        public static readonly BitSet FollowSet172 = new BitSet(new ulong[]{0x2});
        /// <summary>
        /// 0x802 is 2^11 + 2^1, so types 1 and 11 are the members.
        /// </summary>
        public static readonly BitSet FollowSet173 = new BitSet(new ulong[]{0x802L});
        public static readonly BitSet FollowSet174 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet175 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet176 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet177 = new BitSet(new ulong[]{0x0});
        public static readonly BitSet FollowSet178 = new BitSet(new ulong[]{0x2L});
        public static readonly BitSet FollowSet179 = new BitSet(new ulong[]{0x0,0x100000000});
        public static readonly BitSet FollowSet180 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet181 = new BitSet(new ulong[]{0x0,0x0,0x100});
        public static readonly BitSet FollowSet182 = new BitSet(new ulong[]{0xE20022844208C020,0x40B00054C153204,0x3207349012880});
        /// <summary>
        /// 0x400000000002 is 2^46 + 2^1, so the members are types 1 and 46.
        /// </summary>
        public static readonly BitSet FollowSet183 = new BitSet(new ulong[]{0x400000000002});
        public static readonly BitSet FollowSet184 = new BitSet(new ulong[]{0xE20022844208C020,0x40B00054C153204,0x3207349012880});
        public static readonly BitSet FollowSet185 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet186 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet187 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet188 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet189 = new BitSet(new ulong[]{0xE20022844208C020,0x40B00054C153204,0x3207349012880});
        public static readonly BitSet FollowSet190 = new BitSet(new ulong[]{0x0,0x0,0x1000000000000});
        public static readonly BitSet FollowSet191 = new BitSet(new ulong[]{0x0,0x100000000});
        public static readonly BitSet FollowSet192 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet193 = new BitSet(new ulong[]{0x0,0x0,0x100});
        public static readonly BitSet FollowSet194 = new BitSet(new ulong[]{0x0});
        public static readonly BitSet FollowSet195 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet196 = new BitSet(new ulong[]{0x0,0x100000000});
        public static readonly BitSet FollowSet197 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet198 = new BitSet(new ulong[]{0x0,0x0,0x100});
        public static readonly BitSet FollowSet199 = new BitSet(new ulong[]{0xE20022844208C020,0x40B00054C153204,0x3207349012880});
        public static readonly BitSet FollowSet200 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet201 = new BitSet(new ulong[]{0x0,0x100000000});
        public static readonly BitSet FollowSet202 = new BitSet(new ulong[]{0x0,0x100000000});
        /// <summary>
        /// Checked word by word, every bit of FollowSet30 is also set here. Word 0 adds bits from
        /// 0x2000020002084000, word 1 adds 0x40010000, and word 2 adds 0x12000, so this set is a
        /// strict superset of FollowSet30.
        /// </summary>
        public static readonly BitSet FollowSet203 = new BitSet(new ulong[]{0x2200220402084020,0x40B000548152104,0x205141012800});
        public static readonly BitSet FollowSet204 = new BitSet(new ulong[]{0x0,0x0,0x100});
        public static readonly BitSet FollowSet205 = new BitSet(new ulong[]{0xE20022844208C020,0x40B00054C153204,0x3207349012880});
        public static readonly BitSet FollowSet206 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet207 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet208 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet209 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet210 = new BitSet(new ulong[]{0x0,0x100000});
        /// <summary>
        /// 0x18000000 sets bits 27 and 28, word 1's 0x1000 is bit 12 (type 76), and word 2's 0x2000
        /// is bit 13 (type 141). FollowSet220 further down holds the same words except that word 0
        /// is 0x8000000, which drops type 28.
        /// </summary>
        public static readonly BitSet FollowSet211 = new BitSet(new ulong[]{0x18000000,0x1000,0x2000});
        public static readonly BitSet FollowSet212 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet213 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet214 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet215 = new BitSet(new ulong[]{0x10000000L,0x0L,0x2000L});
        /// <summary>
        /// This is FollowSet30 with word 2 ending in 0x2800 instead of 0x800. The extra 0x2000 is
        /// type 141, the lone member of FollowSet217. FollowSet218 is FollowSet30 with word 0
        /// ending in 0x22 instead of 0x20, which adds type 1. The same trio of shapes repeats at
        /// FollowSet223 to FollowSet225 and FollowSet227 to FollowSet229.
        /// </summary>
        public static readonly BitSet FollowSet216 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141002800});
        public static readonly BitSet FollowSet217 = new BitSet(new ulong[]{0x0,0x0L,0x2000L});
        public static readonly BitSet FollowSet218 = new BitSet(new ulong[]{0x200200400000022,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet219 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet220 = new BitSet(new ulong[]{0x8000000,0x1000,0x2000});
        public static readonly BitSet FollowSet221 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet222 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet223 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141002800});
        public static readonly BitSet FollowSet224 = new BitSet(new ulong[]{0x0,0x0L,0x2000L});
        public static readonly BitSet FollowSet225 = new BitSet(new ulong[]{0x200200400000022,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet226 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet227 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141002800});
        public static readonly BitSet FollowSet228 = new BitSet(new ulong[]{0x0,0x0L,0x2000L});
        public static readonly BitSet FollowSet229 = new BitSet(new ulong[]{0x200200400000022,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet230 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet231 = new BitSet(new ulong[]{0x0});
        public static readonly BitSet FollowSet232 = new BitSet(new ulong[]{0x0});
        public static readonly BitSet FollowSet233 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet234 = new BitSet(new ulong[]{0x0});
        public static readonly BitSet FollowSet235 = new BitSet(new ulong[]{0x0});
        public static readonly BitSet FollowSet236 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet237 = new BitSet(new ulong[]{0x0});
        public static readonly BitSet FollowSet238 = new BitSet(new ulong[]{0x0});
        public static readonly BitSet FollowSet239 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet240 = new BitSet(new ulong[]{0x0,0x100000000});
        public static readonly BitSet FollowSet241 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet242 = new BitSet(new ulong[]{0x0,0x0,0x100});
        public static readonly BitSet FollowSet243 = new BitSet(new ulong[]{0xE20022844208C020,0x40B00054C153204,0x3207349012880});
        public static readonly BitSet FollowSet244 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet245 = new BitSet(new ulong[]{0x0,0x100000000});
        public static readonly BitSet FollowSet246 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet247 = new BitSet(new ulong[]{0x0,0x0,0x100});
        public static readonly BitSet FollowSet248 = new BitSet(new ulong[]{0x0,0x4000000});
        public static readonly BitSet FollowSet249 = new BitSet(new ulong[]{0x800400000,0x0,0x20});
        public static readonly BitSet FollowSet250 = new BitSet(new ulong[]{0x800400000,0x0,0x20});
        public static readonly BitSet FollowSet251 = new BitSet(new ulong[]{0x800400000,0x0,0x20});
        public static readonly BitSet FollowSet252 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet253 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet254 = new BitSet(new ulong[]{0x8000000L});
        /// <summary>
        /// This is the FollowSet182 pattern with word 0 ending in 0x...C022 instead of 0x...C020,
        /// which adds type 1. FollowSet256, FollowSet258 and FollowSet259 match it. The one-member
        /// FollowSet257 and FollowSet260 (type 27) sit between them, and FollowSet261 returns to
        /// the pattern without type 1.
        /// </summary>
        public static readonly BitSet FollowSet255 = new BitSet(new ulong[]{0xE20022844208C022,0x40B00054C153204,0x3207349012880});
        public static readonly BitSet FollowSet256 = new BitSet(new ulong[]{0xE20022844208C022,0x40B00054C153204,0x3207349012880});
        public static readonly BitSet FollowSet257 = new BitSet(new ulong[]{0x8000000L});
        public static readonly BitSet FollowSet258 = new BitSet(new ulong[]{0xE20022844208C022,0x40B00054C153204,0x3207349012880});
        public static readonly BitSet FollowSet259 = new BitSet(new ulong[]{0xE20022844208C022,0x40B00054C153204,0x3207349012880});
        public static readonly BitSet FollowSet260 = new BitSet(new ulong[]{0x8000000L});
        public static readonly BitSet FollowSet261 = new BitSet(new ulong[]{0xE20022844208C020,0x40B00054C153204,0x3207349012880});
        public static readonly BitSet FollowSet262 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet263 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet264 = new BitSet(new ulong[]{0x0});
        public static readonly BitSet FollowSet265 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet266 = new BitSet(new ulong[]{0x0,0x4000000});
        /// <summary>
        /// 0x1000000000800000 is 2^60 + 2^23, giving types 60 and 23. FollowSet268 on the next line
        /// keeps bit 60 and swaps bit 23 for bit 1, giving types 60 and 1.
        /// </summary>
        public static readonly BitSet FollowSet267 = new BitSet(new ulong[]{0x1000000000800000});
        public static readonly BitSet FollowSet268 = new BitSet(new ulong[]{0x1000000000000002});
        public static readonly BitSet FollowSet269 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet270 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet271 = new BitSet(new ulong[]{0x0,0x100000000});
        public static readonly BitSet FollowSet272 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet273 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet274 = new BitSet(new ulong[]{0x0,0x0,0x100});
        public static readonly BitSet FollowSet275 = new BitSet(new ulong[]{0x0,0x4000000});
        public static readonly BitSet FollowSet276 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet277 = new BitSet(new ulong[]{0x0,0x4000000});
        public static readonly BitSet FollowSet278 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet279 = new BitSet(new ulong[]{0x2000020002084000,0x440110000,0x200000010000});
        public static readonly BitSet FollowSet280 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x200000010000});
        public static readonly BitSet FollowSet281 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet282 = new BitSet(new ulong[]{0x0,0x100000});
        /// <summary>
        /// 0x500000000 in word 1 is 0x400000000 + 0x100000000, bits 34 and 32, so the members are
        /// 64 + 34 = 98 and 64 + 32 = 96.
        /// </summary>
        public static readonly BitSet FollowSet283 = new BitSet(new ulong[]{0x0,0x500000000});
        public static readonly BitSet FollowSet284 = new BitSet(new ulong[]{0x0,0x100000000});
        /// <summary>
        /// Word 1's 0x4000000 gives type 90. Word 2's 0x400000000 is bit 34, giving 128 + 34 = 162.
        /// The zero first word is needed to keep both values at these offsets.
        /// </summary>
        public static readonly BitSet FollowSet285 = new BitSet(new ulong[]{0x0,0x4000000,0x400000000});
        public static readonly BitSet FollowSet286 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet287 = new BitSet(new ulong[]{0x10000000L,0x4000000});
        public static readonly BitSet FollowSet288 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet289 = new BitSet(new ulong[]{0x10000000L,0x4000000});
        public static readonly BitSet FollowSet290 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet291 = new BitSet(new ulong[]{0x0,0x100100000});
        public static readonly BitSet FollowSet292 = new BitSet(new ulong[]{0x0,0x100000000});
        public static readonly BitSet FollowSet293 = new BitSet(new ulong[]{0x0,0x4000000});
        public static readonly BitSet FollowSet294 = new BitSet(new ulong[]{0x0,0x100100000});
        public static readonly BitSet FollowSet295 = new BitSet(new ulong[]{0x0,0x20000000,0x8000000000});
        public static readonly BitSet FollowSet296 = new BitSet(new ulong[]{0x0,0x100000000});
        public static readonly BitSet FollowSet297 = new BitSet(new ulong[]{0x0,0x20000000});
        public static readonly BitSet FollowSet298 = new BitSet(new ulong[]{0x0,0x20000000});
        public static readonly BitSet FollowSet299 = new BitSet(new ulong[]{0x0,0x4000000});
        public static readonly BitSet FollowSet300 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet301 = new BitSet(new ulong[]{0x2000020002084000,0x48110000,0x40000000010000});
        public static readonly BitSet FollowSet302 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet303 = new BitSet(new ulong[]{0x2,0x8000000});
        public static readonly BitSet FollowSet304 = new BitSet(new ulong[]{0x0,0x0,0x40});
        public static readonly BitSet FollowSet305 = new BitSet(new ulong[]{0x2,0x8000000});
        public static readonly BitSet FollowSet306 = new BitSet(new ulong[]{0x2000020002084000,0x48110000,0x40000000010100});
        public static readonly BitSet FollowSet307 = new BitSet(new ulong[]{0x10000000,0x0,0x100});
        public static readonly BitSet FollowSet308 = new BitSet(new ulong[]{0x2000020002084000,0x48110000,0x40000000010000});
        public static readonly BitSet FollowSet309 = new BitSet(new ulong[]{0x10000000,0x0,0x100});
        public static readonly BitSet FollowSet310 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet311 = new BitSet(new ulong[]{0xE20022844208C020,0x40B00054C153204,0x32073490128A0});
        public static readonly BitSet FollowSet312 = new BitSet(new ulong[]{0xE20022844208C020,0x40B00054C153204,0x32073490128A0});
        public static readonly BitSet FollowSet313 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet314 = new BitSet(new ulong[]{0x0,0x800000008000000,0x40000000000000});
        /// <summary>
        /// Word 2 here begins with 8, so bit 63 is set and type 128 + 63 = 191 is a member. No
        /// array in this class is longer than three words, so 191 is the highest type any of these
        /// sets can contain. A type of 192 or more would be reported as absent from all of them.
        /// The trailing B (binary 1011) adds types 128, 129 and 131.
        /// </summary>
        public static readonly BitSet FollowSet315 = new BitSet(new ulong[]{0x809001004000012,0x80180008024800,0x804051081080200B});
        public static readonly BitSet FollowSet316 = new BitSet(new ulong[]{0x809001004000012,0x80180008024800,0x804051081080200B});
        /// <summary>
        /// FollowSet316 repeats FollowSet315, and the next two sets shrink step by step.
        /// FollowSet317 clears 0x800 in word 1 (type 75) and 0x10000000000 in word 2 (bit 40, type
        /// 168). FollowSet318 further clears 0x4000 in word 1 (type 78). So FollowSet316 contains
        /// FollowSet317, which contains FollowSet318.
        /// </summary>
        public static readonly BitSet FollowSet317 = new BitSet(new ulong[]{0x809001004000012,0x80180008024000,0x804050081080200B});
        public static readonly BitSet FollowSet318 = new BitSet(new ulong[]{0x809001004000012,0x80180008020000,0x804050081080200B});
        public static readonly BitSet FollowSet319 = new BitSet(new ulong[]{0x0,0x80008000000,0x40000000000000});
        public static readonly BitSet FollowSet320 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet321 = new BitSet(new ulong[]{0x0,0x4000000});
        /// <summary>
        /// Unlike FollowSet318, word 0 ends in 0x10 rather than 0x12, so type 1 is not a member.
        /// Word 2 ends in 0x202B rather than 0x200B, which adds type 133. FollowSet323 repeats
        /// these words.
        /// </summary>
        public static readonly BitSet FollowSet322 = new BitSet(new ulong[]{0x809001004000010,0x80100008020000,0x804050081080202B});
        public static readonly BitSet FollowSet323 = new BitSet(new ulong[]{0x809001004000010,0x80100008020000,0x804050081080202B});
        public static readonly BitSet FollowSet324 = new BitSet(new ulong[]{0x2,0x80008000000,0x40000000000000});
        public static readonly BitSet FollowSet325 = new BitSet(new ulong[]{0x0,0x0,0x40000000});
        public static readonly BitSet FollowSet326 = new BitSet(new ulong[]{0x0,0x0,0x2000});
        public static readonly BitSet FollowSet327 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet328 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet329 = new BitSet(new ulong[]{0x0,0x0,0x2000});
        public static readonly BitSet FollowSet330 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet331 = new BitSet(new ulong[]{0x0,0x100000,0x800000});
        public static readonly BitSet FollowSet332 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet333 = new BitSet(new ulong[]{0x10000000000});
        public static readonly BitSet FollowSet334 = new BitSet(new ulong[]{0x0,0x8000000000});
        public static readonly BitSet FollowSet335 = new BitSet(new ulong[]{0x0,0x0,0x2000});
        public static readonly BitSet FollowSet336 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet337 = new BitSet(new ulong[]{0x0,0x100000,0x800000});
        public static readonly BitSet FollowSet338 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet339 = new BitSet(new ulong[]{0x10000000000});
        public static readonly BitSet FollowSet340 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet341 = new BitSet(new ulong[]{0x10000000000,0x0,0x2000});
        public static readonly BitSet FollowSet342 = new BitSet(new ulong[]{0x0,0x8000000000});
        public static readonly BitSet FollowSet343 = new BitSet(new ulong[]{0x0,0x0,0x2000});
        public static readonly BitSet FollowSet344 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet345 = new BitSet(new ulong[]{0x10000000002});
        public static readonly BitSet FollowSet346 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet347 = new BitSet(new ulong[]{0x10000000002});
        public static readonly BitSet FollowSet348 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet349 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet350 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet351 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet352 = new BitSet(new ulong[]{0x2});
        /// <summary>
        /// FollowSet353 through FollowSet367 are fifteen fields with identical words. Word 0's 0x12
        /// sets bits 1 and 4, and word 2's trailing B sets types 128, 129 and 131. Since they are
        /// separate objects, a change meant for all of them has to be made fifteen times.
        /// </summary>
        public static readonly BitSet FollowSet353 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet354 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet355 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet356 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet357 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet358 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet359 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet360 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet361 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet362 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet363 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet364 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet365 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet366 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet367 = new BitSet(new ulong[]{0x808000000000012,0x80100008000000,0x804050081080000B});
        public static readonly BitSet FollowSet368 = new BitSet(new ulong[]{0x4000000L});
        public static readonly BitSet FollowSet369 = new BitSet(new ulong[]{0x0,0x100000});
        /// <summary>
        /// 0x40000008000000 is 2^54 + 2^27, giving types 54 and 27. Word 1's 0x404000400 sets bits
        /// 34, 26 and 10, giving types 98, 90 and 74. FollowSet371 drops only type 98. FollowSet406
        /// and FollowSet407 repeat the pair without the 0x400 bit, so type 74 is absent from both.
        /// </summary>
        public static readonly BitSet FollowSet370 = new BitSet(new ulong[]{0x40000008000000,0x404000400});
        public static readonly BitSet FollowSet371 = new BitSet(new ulong[]{0x40000008000000,0x4000400});
        public static readonly BitSet FollowSet372 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet373 = new BitSet(new ulong[]{0x0,0x4000400});
        public static readonly BitSet FollowSet374 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet375 = new BitSet(new ulong[]{0x0,0x4000000});
        public static readonly BitSet FollowSet376 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet377 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet378 = new BitSet(new ulong[]{0x0,0x10});
        public static readonly BitSet FollowSet379 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet380 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet381 = new BitSet(new ulong[]{0x10000000,0x10});
        public static readonly BitSet FollowSet382 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet383 = new BitSet(new ulong[]{0x10000000,0x10});
        public static readonly BitSet FollowSet384 = new BitSet(new ulong[]{0x2});
        /// <summary>
        /// Word 0 gives types 1, 27 and 54. The zero middle word keeps word 2's 0x4000000 (bit 26)
        /// at type 128 + 26 = 154; leaving it out would turn that member into type 90.
        /// </summary>
        public static readonly BitSet FollowSet385 = new BitSet(new ulong[]{0x40000008000002,0x0,0x4000000});
        public static readonly BitSet FollowSet386 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet387 = new BitSet(new ulong[]{0x2});
        /// <summary>
        /// 0x1000000000000 is 16^12 = 2^48, so type 48 is the single member. FollowSet448 below,
        /// 0x1000000000, is 2^36 and holds type 36 alone.
        /// </summary>
        public static readonly BitSet FollowSet388 = new BitSet(new ulong[]{0x1000000000000L});
        public static readonly BitSet FollowSet389 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet390 = new BitSet(new ulong[]{0x0,0x4000400});
        public static readonly BitSet FollowSet391 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet392 = new BitSet(new ulong[]{0x0,0x4000000});
        public static readonly BitSet FollowSet393 = new BitSet(new ulong[]{0x0,0x100000,0x20});
        public static readonly BitSet FollowSet394 = new BitSet(new ulong[]{0x10000000,0x0,0x20});
        public static readonly BitSet FollowSet395 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet396 = new BitSet(new ulong[]{0x10000000,0x0,0x20});
        public static readonly BitSet FollowSet397 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet398 = new BitSet(new ulong[]{0x802,0x100000000});
        public static readonly BitSet FollowSet399 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet400 = new BitSet(new ulong[]{0x0,0x0,0x100});
        public static readonly BitSet FollowSet401 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet402 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet403 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet404 = new BitSet(new ulong[]{0x0,0x20000});
        public static readonly BitSet FollowSet405 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet406 = new BitSet(new ulong[]{0x40000008000000,0x404000000});
        public static readonly BitSet FollowSet407 = new BitSet(new ulong[]{0x40000008000000,0x4000000});
        public static readonly BitSet FollowSet408 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet409 = new BitSet(new ulong[]{0x0,0x4000000});
        /// <summary>
        /// FollowSet410 to FollowSet412 share one triple. Word 0 starts with 0x28, so bits 61 and
        /// 59 are among its members, and word 2 again starts with 8, so type 191 is included.
        /// </summary>
        public static readonly BitSet FollowSet410 = new BitSet(new ulong[]{0x2808020002084010,0x80100448110000,0x804070081081002B});
        public static readonly BitSet FollowSet411 = new BitSet(new ulong[]{0x2808020002084010,0x80100448110000,0x804070081081002B});
        public static readonly BitSet FollowSet412 = new BitSet(new ulong[]{0x2808020002084010,0x80100448110000,0x804070081081002B});
        public static readonly BitSet FollowSet413 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet414 = new BitSet(new ulong[]{0x10000002L});
        public static readonly BitSet FollowSet415 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet416 = new BitSet(new ulong[]{0x10000002L});
        /// <summary>
        /// Compared with FollowSet410, every word gains bits. Word 0 adds 0x1004000000, word 1 adds
        /// 0x4020000, and word 2 adds 0x2000 (type 141). FollowSet418 repeats this set.
        /// </summary>
        public static readonly BitSet FollowSet417 = new BitSet(new ulong[]{0x2809021006084010,0x8010044C130000,0x804070081081202B});
        public static readonly BitSet FollowSet418 = new BitSet(new ulong[]{0x2809021006084010,0x8010044C130000,0x804070081081202B});
        public static readonly BitSet FollowSet419 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet420 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet421 = new BitSet(new ulong[]{0x0,0x4000000});
        public static readonly BitSet FollowSet422 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet423 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet424 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet425 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet426 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet427 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet428 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet429 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet430 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet431 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet432 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet433 = new BitSet(new ulong[]{0x10000000,0x0,0x2000});
        public static readonly BitSet FollowSet434 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet435 = new BitSet(new ulong[]{0x10000000,0x0,0x2000});
        public static readonly BitSet FollowSet436 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet437 = new BitSet(new ulong[]{0x2000020002084000,0x440110000,0x200000010000});
        public static readonly BitSet FollowSet438 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x200000010000});
        public static readonly BitSet FollowSet439 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet440 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet441 = new BitSet(new ulong[]{0x0,0x100000000});
        public static readonly BitSet FollowSet442 = new BitSet(new ulong[]{0x0,0x0,0x400002000});
        public static readonly BitSet FollowSet443 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet444 = new BitSet(new ulong[]{0x10000000,0x0,0x2000});
        public static readonly BitSet FollowSet445 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet446 = new BitSet(new ulong[]{0x10000000,0x0,0x2000});
        public static readonly BitSet FollowSet447 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet448 = new BitSet(new ulong[]{0x1000000000});
        public static readonly BitSet FollowSet449 = new BitSet(new ulong[]{0x2000020002084000,0x440110000,0x200000010000});
        public static readonly BitSet FollowSet450 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x200000010000});
        public static readonly BitSet FollowSet451 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet452 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet453 = new BitSet(new ulong[]{0x0,0x100000000});
        public static readonly BitSet FollowSet454 = new BitSet(new ulong[]{0x0,0x0,0x2000});
        public static readonly BitSet FollowSet455 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet456 = new BitSet(new ulong[]{0x2000020002084000,0x40110000,0x10000});
        public static readonly BitSet FollowSet457 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet458 = new BitSet(new ulong[]{0x10000000,0x0,0x2000});
        public static readonly BitSet FollowSet459 = new BitSet(new ulong[]{0x0,0x100000});
        public static readonly BitSet FollowSet460 = new BitSet(new ulong[]{0x10000000,0x0,0x2000});
        public static readonly BitSet FollowSet461 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet462 = new BitSet(new ulong[]{0x2,0x8000000});
        public static readonly BitSet FollowSet463 = new BitSet(new ulong[]{0x0,0x0,0x40});
        public static readonly BitSet FollowSet464 = new BitSet(new ulong[]{0x2,0x8000000});
        public static readonly BitSet FollowSet465 = new BitSet(new ulong[]{0x2,0x8000000});
        public static readonly BitSet FollowSet466 = new BitSet(new ulong[]{0x0,0x0,0x40});
        public static readonly BitSet FollowSet467 = new BitSet(new ulong[]{0x2,0x8000000});
        /// <summary>
        /// Types 1 and 98: bit 1 of word 0, plus 0x400000000 (bit 34) of word 1.
        /// </summary>
        public static readonly BitSet FollowSet468 = new BitSet(new ulong[]{0x2,0x400000000});
        public static readonly BitSet FollowSet469 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet470 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet471 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet472 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet473 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet474 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet475 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet476 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet477 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet478 = new BitSet(new ulong[]{0x10000002L});
        /// <summary>
        /// Word 0 carries the extra 0x10000000 (type 28), while word 2 keeps FollowSet30's 0x800
        /// ending. This set is therefore FollowSet30 plus type 28, without the type 134 that
        /// FollowSet35 also adds. The sets on either side, FollowSet478 and FollowSet480, hold
        /// types 1 and 28.
        /// </summary>
        public static readonly BitSet FollowSet479 = new BitSet(new ulong[]{0x200200410000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet480 = new BitSet(new ulong[]{0x10000002L});
        public static readonly BitSet FollowSet481 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet482 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet483 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet484 = new BitSet(new ulong[]{0x0,0x100000000});
        public static readonly BitSet FollowSet485 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet486 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet487 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet488 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet489 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet490 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet491 = new BitSet(new ulong[]{0xE20022844208C020,0x40B00054C153204,0x3207349012880});
        public static readonly BitSet FollowSet492 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet493 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet494 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet495 = new BitSet(new ulong[]{0x2});
        /// <summary>
        /// Same words as FollowSet314. 0x800000008000000 in word 1 is 2^59 + 2^27, giving types 123
        /// and 91. Word 2's 0x40000000000000 gives type 182.
        /// </summary>
        public static readonly BitSet FollowSet496 = new BitSet(new ulong[]{0x0,0x800000008000000,0x40000000000000});
        public static readonly BitSet FollowSet497 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet498 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet499 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet500 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet501 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet502 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet503 = new BitSet(new ulong[]{0x200200400000020,0x40B000508142104,0x205141000800});
        public static readonly BitSet FollowSet504 = new BitSet(new ulong[]{0x0,0x0,0x100});
        public static readonly BitSet FollowSet505 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet506 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet507 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet508 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet509 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet510 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet511 = new BitSet(new ulong[]{0x2});
        public static readonly BitSet FollowSet512 = new BitSet(new ulong[]{0x2});
        /// <summary>
        /// Because no initializer reads another field, the sets can be reordered or a new one added
        /// anywhere without changing any other set's contents. A new set that must hold a type
        /// above 191 needs a fourth ulong word.
        /// </summary>
        public static readonly BitSet FollowSet513 = new BitSet(new ulong[]{0x2});
    }

#pragma warning restore 168, 219
#pragma warning restore 162
}
