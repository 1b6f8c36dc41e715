/*
 * Rewrites text so that emoji either become hex-coded tokens or are masked with asterisks.
 * EncodeEmoji walks a string one UTF-16 unit at a time. It checks each position against three
 * tables filled by the constructor, in order: single units, two-unit pairs, then four-unit
 * sequences. On a match it writes the matched units as lowercase hex between two '≙' marks and
 * skips past them. A position that matches no table is passed to IS_EMOJI, a code-point range
 * test; a hit becomes '*' and anything else is copied as is. ContainsEmoji and FinalFormatEmoji
 * are static and use only IS_EMOJI, while EncodeEmoji reads the per-instance tables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using UnityEngine.Serialization;
using UnityEngine.UI;

/// <summary>
/// Holds the three lookup tables as instance fields. The constructor is the only code here that
/// writes them, and the scanning methods only read them. The attribute is SLua's marker for classes
/// exported to Lua, so these public members are also meant to be reached from Lua script.
/// </summary>
[SLua.CustomLuaClass]
public class EmojiDecoder
{
    //单个emoji 表情
    List<Char> code1;
    //2个合并字符的
    List<Char[]> code2;
    //4个合并字符的
    List<Char[]> code4;


    /// <summary>
    /// Built when the class is first initialized, so its constructor has filled code1, code2 and
    /// code4 before any call goes through it. Every other instance made with the public constructor
    /// builds its own separate copies of the tables.
    /// </summary>
    public static EmojiDecoder instance = new EmojiDecoder();
    //编码后的替换标志
    const Char CHAR = '≙';

    /// <summary>
    /// Returns a new string; the input is not changed. A null input throws on org.Length, and an
    /// empty input gives "". The order of checks decides which table wins when more than one could
    /// match at a position: single units first, then pairs, then four-unit sequences. None of
    /// code2's pairs equals the first two units of a code4 entry, so the four-unit sequences are
    /// not cut short by the pair check. Text that appears in no table but passes IS_EMOJI is
    /// masked, not encoded.
    /// </summary>
    public string EncodeEmoji(string org)
    {
        {
            // Collects the output. Its length varies: an encoded single unit takes six characters,
            // and a masked emoji takes one.
            StringBuilder sb = new StringBuilder();
            // The loop adds one to i on each pass. The branches add the extra units they consumed,
            // so each unit of org is read as the start of at most one token.
            for (int i = 0; i < org.Length; i++)
            {
                // A match in code1 covers exactly one unit, so no extra skip is needed after it.
                if (FindCode1(org, i))
                {
                    sb.Append(CHAR + EncodeName(org, i, 1) + CHAR);
                }
                else if (FindCode2(org, i))
                {
                    // Two units give eight hex digits. The pair D83D DE00 becomes "≙d83dde00≙".
                    sb.Append(CHAR + EncodeName(org, i, 2) + CHAR);
                    // Skips the second unit of the pair. With the loop's own increment, scanning
                    // resumes at index + 2.
                    i += 1;
                }
                else if (FindCode4(org, i))
                {
                    // Four units give sixteen hex digits. The entry D83C DDE8 D83C DDF3 becomes
                    // "≙d83cdde8d83cddf3≙".
                    sb.Append(CHAR + EncodeName(org, i, 4) + CHAR);
                    // Skips the other three units of the sequence, so the next pass starts at
                    // index + 4.
                    i += 3;
                }
                else
                {
                    // Reached only when no table matches. IS_EMOJI returns how many units to treat
                    // as one emoji (1 or 2), or 0 for ordinary text.
                    int len = IS_EMOJI(org, i);
                    // Any nonzero length means the unit, and possibly the next one, is an emoji
                    // that the tables do not encode.
                    if (len > 0)
                    {
                        // These emoji become a plain '*' with no hex. The output therefore keeps
                        // no trace of which emoji stood here, and the mark looks the same as a
                        // literal '*' in the input.
                        sb.Append("*");
                        // Skips the remaining units of the emoji. When len is 1 nothing extra is
                        // skipped. When len is 2 the low surrogate or keycap mark is skipped, and
                        // the loop's increment moves past it.
                        i += (len - 1);
                    }
                    else
                    {
                        // Copies the unit unchanged. This includes a high surrogate whose code
                        // point falls outside IS_EMOJI's range; its low half is then copied on the
                        // next pass.
                        sb.Append(org[i]);
                    }
                }
            }
            // Ordinary text keeps its position and order, because every unit is either copied,
            // encoded or masked exactly once.
            return sb.ToString();
        }
    }

    //多个字符合并表情 编码 这里先编码成 16进制 
    string EncodeName(string s, int startIndex, int length)
    {
        // Built by repeated concatenation. At most sixteen hex digits are produced (length 4), so
        // the cost stays small.
        string str = "";
        // Reads units startIndex through startIndex + length - 1. The caller must make sure these
        // exist; the Find methods check the bounds before EncodeEmoji calls this.
        for (int i = 0; i < length; i++)
        {
            byte[] bytes = BitConverter.GetBytes(s[i + startIndex]);
            for (int k = sizeof(ushort) - 1; k >= 0; k--)
            {
                // The "x" format gives lowercase hex with no leading zero, so 0x0A becomes "a" and
                // 0x00 becomes "0".
                string hex = bytes[k].ToString("x");
                if (hex.Length < 2)
                    hex = "0" + hex;
                // Appends the byte's two digits, so each unit adds four characters to str.
                str += hex;
            }
        }
        // Returns 4 × length hex characters: 4, 8 or 16 for the three kinds of table match.
        return str;

    }


    /// <summary>
    /// Linear search of code1 for the unit at index. The cost grows with the size of the table, and
    /// it runs at every position of the input.
    /// </summary>
    bool FindCode1(string org, int index)
    {
        // index must be a valid position; EncodeEmoji's loop bound guarantees this.
        Char c = org[index];
        // List<char>.IndexOf returns -1 when the unit is absent, so any other result means a
        // match.
        return code1.IndexOf(c) != -1;
    }


    /// <summary>
    /// Tests whether the unit at index and the next one equal any pair in code2. The first matching
    /// entry ends the search.
    /// </summary>
    bool FindCode2(string org, int index)
    {
        // Guards index + 1. For a string of length 5, index 4 returns false here, which prevents
        // reading past the end.
        if (index >= org.Length - 1)
            return false;
        // Linear scan over every pair in order; nothing is indexed or sorted.
        for (int i = 0; i < code2.Count; i++)
        {
            // Each entry holds exactly two units, as built by the constructor.
            Char[] a = code2[i];
            // Both units must match in order. A single matching unit is not enough.
            if ((org[index] == a[0]) && (org[index + 1] == a[1]))
                return true;
        }
        // No pair starts at index, so EncodeEmoji goes on to try code4.
        return false;
    }

    /// <summary>
    /// Tests whether the four units starting at index equal any entry in code4.
    /// </summary>
    bool FindCode4(string org, int index)
    {
        // Requires index + 3 to be inside the string. For length 4, index 0 passes (0 < 1) and
        // index 1 returns false.
        if (index >= org.Length - 3)
            return false;
        // Linear scan; it stops at the first entry whose four units all match.
        for (int i = 0; i < code4.Count; i++)
        {
            // Each entry holds four units, two surrogate pairs as laid out in the constructor.
            var a = code4[i];
            // All four units are compared in order, so a sequence that shares only its first pair
            // with an entry does not match.
            if ((org[index] == a[0]) && (org[index + 1] == a[1]) && (org[index + 2] == a[2]) && (org[index + 3] == a[3]))
                return true;
        }
        // No four-unit sequence matches, so EncodeEmoji falls back to IS_EMOJI.
        return false;
    }

    /// <summary>
    /// Inclusive range test: both min and max count as inside. The char arguments at the call sites
    /// widen to int.
    /// </summary>
    private static bool IS_IN(int val, int min, int max)
    {
        // For example, IS_IN(0x2199, 0x2194, 0x2199) is true because the upper bound is included.
        return (val >= min && val <= max);
    }
    private static int IS_EMOJI(String s, int index)
    {

        // index must be valid; the callers loop only while i < Length.
        char first = s[index];
        // At the last index there is no next unit, so second is 0. The keycap test then fails, and
        // the surrogate arithmetic uses 0 as the low half.
        char second = ((s.Length > index + 1) ? s[index + 1]
                : (char)0);
        // A unit in 0xD800..0xDBFF is treated as the high half of a surrogate pair.
        if (IS_IN(first, 0xD800, 0xDBFF))
        {
            // Rebuilds the code point from the two halves. For D83D DE00: 0x3D × 0x400 = 0xF400,
            // plus 0x200, plus 0x10000, gives 0x1F600, which lies in 0x1D000..0x1FAFF, so the
            // result is 2. A high surrogate outside this range skips every branch below and
            // reaches return 0.
            if ((IS_IN(((first - 0xD800) * 0x400) + (second - 0xDC00) + 0x10000, 0x1D000, 0x1FAFF)))
                return 2;
        }

        else if (second == '\u20E3')
        {
            // A following U+20E3 counts the pair as one two-unit emoji, whatever the first unit
            // is, not only '#' or a digit.
            return 2;
        }
        else if (first == '\u00a9' || first == '\u00ae' || first == '\u203c'
                || first == '\u2049' || first == '\u2122'
                || first == '\u2139' || (IS_IN(first, 0x2194, 0x2199))
                || (IS_IN(first, 0x21a9, 0x21aa))
                || (IS_IN(first, 0x231a, 0x231b)) || first == 0x2328
                || first == 0x23cf || IS_IN(first, 0x23e9, 0x23f3)
                || (IS_IN(first, 0x23f8, 0x23fa))
                || (IS_IN(first, 0x25aa, 0x25ab)) || first == 0x25b6
                || first == 0x25c0 || IS_IN(first, 0x25fb, 0x25fe)
                || IS_IN(first, 0x2600, 0x2604) || first == 0x260e
                || first == 0x2611 || (IS_IN(first, 0x2614, 0x2615))
                || first == 0x2618 || first == 0x261d || first == 0x2620
                || (IS_IN(first, 0x2622, 0x2623)) || first == 0x2626
                || first == 0x262a || (IS_IN(first, 0x262e, 0x262f))
                || (IS_IN(first, 0x2638, 0x263a))
                || IS_IN(first, 0x2648, 0x2653) || first == 0x2660
                || first == 0x2663 || (IS_IN(first, 0x2665, 0x2666))
                || first == 0x2668 || first == 0x267b || first == 0x267f
                || IS_IN(first, 0x2692, 0x2694) || first == 0x2696
                || first == 0x2697 || first == 0x2699 || first == 0x269b
                || first == 0x269c || (IS_IN(first, 0x26a0, 0x26a1))
                || (IS_IN(first, 0x26aa, 0x26ab))
                || (IS_IN(first, 0x26b0, 0x26b1))
                || (IS_IN(first, 0x26bd, 0x26be))
                || (IS_IN(first, 0x26c4, 0x26c5)) || first == 0x26c8
                || first == 0x26ce || first == 0x26cf || first == 0x26d1
                || (IS_IN(first, 0x26d3, 0x26d4))
                || (IS_IN(first, 0x26e9, 0x26ea))
                || (IS_IN(first, 0x26f0, 0x26f5))
                || (IS_IN(first, 0x26f7, 0x26fa)) || first == 0x26fd
                || first == 0x2702 || first == 0x2705
                || (IS_IN(first, 0x2708, 0x270d)) || first == 0x270f
                || first == 0x2712 || first == 0x2714 || first == 0x2716
                || first == 0x271d || first == 0x2721 || first == 0x2728
                || first == 0x2733 || first == 0x2734
                || first == 0x2744 || first == 0x2747 || first == 0x274c
                || first == 0x274e || (IS_IN(first, 0x2753, 0x2755))
                || first == 0x2757 || (IS_IN(first, 0x2763, 0x2764))
                || IS_IN(first, 0x2795, 0x2797) || first == 0x27a1
                || first == 0x27b0 || first == 0x27bf
                || (IS_IN(first, 0x2934, 0x2935))
                || (IS_IN(first, 0x2b05, 0x2b07))
                || (IS_IN(first, 0x2b1b, 0x2b1c)) || first == 0x2b50
                || first == 0x2b55 || first == 0x3030 || first == 0x303d
                || first == 0x3297 || first == 0x3299)
        {
            // A single listed unit in the Basic Multilingual Plane counts as a one-unit emoji.
            return 1;
        }
        // Ordinary text, or a high surrogate whose code point falls outside the range above.
        return 0;

    }

    /// <summary>
    /// Reports whether IS_EMOJI finds an emoji at any position. It returns as soon as one is found.
    /// An empty string gives false, and null throws on s.Length.
    /// </summary>
    public static bool ContainsEmoji(string s)
    {
        // Tests every position from the start until the first hit.
        for (int i = 0; i < s.Length; i++)
        {
            var len = IS_EMOJI(s, i);
            // Returns on the first nonzero length; the rest of the string is not read.
            if (len != 0)
                return true;
            i += len;
        }
        // Reached only when IS_EMOJI returned 0 at every position.
        return false;
    }

    /// <summary>
    /// 兼容性处理 把表情替换成 *
    /// </summary>
    public static string FinalFormatEmoji(string s)
    {
        // Output is never longer than s, because each emoji of one or two units becomes one
        // character.
        var str = new StringBuilder();
        // Same scan as in EncodeEmoji, but with no table lookups, so no '≙' tokens are produced
        // here.
        for (int i = 0; i < s.Length; i++)
        {
            // Both the one-unit and the two-unit cases of IS_EMOJI are masked.
            var len = IS_EMOJI(s, i);
            // Zero means ordinary text, which is copied unchanged.
            if (len == 0)
                str.Append(s[i]);
            else
            {
                // One '*' for each IS_EMOJI hit. A four-unit code4 sequence such as D83C DDE8 D83C
                // DDF3 is two separate in-range pairs (the first works out to 0x1F1E8), so it
                // becomes "**". A keycap "1" followed by U+20E3 becomes a single "*".
                str.Append("*");
                // Together with the loop's i++, this moves past all len units. "a" D83D DE00 "b"
                // gives "a*b".
                i += len - 1;
            }
        }
        // Length equals s.Length minus one for each two-unit emoji replaced.
        return str.ToString();
    }

    /// <summary>
    /// Fills the three tables that EncodeEmoji's Find methods read. This runs once per instance,
    /// including the static instance, and nothing shown changes the tables afterward.
    /// </summary>
    public EmojiDecoder()
    {
        // Single units matched by FindCode1. Because code1 is tried first, any unit listed here is
        // encoded on its own, as a six-character token.
        code1 = new List<char>()
        {
                '\u00A9',
                '\u00AE',
                '\u203C',
                '\u2049',
                '\u2122',
                '\u2139',
                '\u2194',
                '\u2195',
                '\u2196',
                '\u2197',
                '\u2198',
                '\u2199',
                '\u21A9',
                '\u21AA',
                '\u231A',
                '\u231B',
                '\u23E9',
                '\u23EA',
                '\u23EB',
                '\u23EC',
                '\u23F0',
                '\u23F3',
                '\u24C2',
                '\u25AA',
                '\u25AB',
                '\u25B6',
                '\u25C0',
                '\u25FB',
                '\u25FC',
                '\u25FD',
                '\u25FE',
                '\u2600',
                '\u2601',
                '\u260E',
                '\u2611',
                '\u2614',
                '\u2615',
                '\u261D',
                '\u263A',
                '\u2648',
                '\u2649',
                '\u264A',
                '\u264B',
                '\u264C',
                '\u264D',
                '\u264E',
                '\u264F',
                '\u2650',
                '\u2651',
                '\u2652',
                '\u2653',
                '\u2660',
                '\u2663',
                '\u2665',
                '\u2666',
                '\u2668',
                '\u267B',
                '\u267F',
                '\u2693',
                '\u26A0',
                '\u26A1',
                '\u26AA',
                '\u26AB',
                '\u26BD',
                '\u26BE',
                '\u26C4',
                '\u26C5',
                '\u26CE',
                '\u26D4',
                '\u26EA',
                '\u26F2',
                '\u26F3',
                '\u26F5',
                '\u26FA',
                '\u26FD',
                '\u2702',
                '\u2705',
                '\u2708',
                '\u2709',
                '\u270A',
                '\u270B',
                '\u270C',
                '\u270F',
                '\u2712',
                '\u2714',
                '\u2716',
                '\u2728',
                '\u2733',
                '\u2734',
                '\u2744',
                '\u2747',
                '\u274C',
                '\u274E',
                '\u2753',
                '\u2754',
                '\u2755',
                '\u2757',
                '\u2764',
                '\u2795',
                '\u2796',
                '\u2797',
                '\u27A1',
                '\u27B0',
                '\u27BF',
                '\u2934',
                '\u2935',
                '\u2B05',
                '\u2B06',
                '\u2B07',
                '\u2B1B',
                '\u2B1C',
                '\u2B50',
                '\u2B55',
                '\u3030',
                '\u303D',
                '\u3297',
                '\u3299',

        };


        code2 = new List<char[]>()
        {
new char[] {'#','⃣'},
new char[] {'0','⃣'},
new char[] {'1','⃣'},
new char[] {'2','⃣'},
new char[] {'3','⃣'},
new char[] {'4','⃣'},
new char[] {'5','⃣'},
new char[] {'6','⃣'},
new char[] {'7','⃣'},
new char[] {'8','⃣'},
new char[] {'9','⃣'},
new char[] {'\uD83C', '\uDC04'},
new char[] {'\uD83C', '\uDCCF'},
new char[] {'\uD83C', '\uDD70'},
new char[] {'\uD83C', '\uDD71'},
new char[] {'\uD83C', '\uDD7E'},
new char[] {'\uD83C', '\uDD7F'},
new char[] {'\uD83C', '\uDD8E'},
new char[] {'\uD83C', '\uDD91'},
new char[] {'\uD83C', '\uDD92'},
new char[] {'\uD83C', '\uDD93'},
new char[] {'\uD83C', '\uDD94'},
new char[] {'\uD83C', '\uDD95'},
new char[] {'\uD83C', '\uDD96'},
new char[] {'\uD83C', '\uDD97'},
new char[] {'\uD83C', '\uDD98'},
new char[] {'\uD83C', '\uDD99'},
new char[] {'\uD83C', '\uDD9A'},
new char[] {'\uD83C', '\uDE01'},
new char[] {'\uD83C', '\uDE02'},
new char[] {'\uD83C', '\uDE1A'},
new char[] {'\uD83C', '\uDE2F'},
new char[] {'\uD83C', '\uDE32'},
new char[] {'\uD83C', '\uDE33'},
new char[] {'\uD83C', '\uDE34'},
new char[] {'\uD83C', '\uDE35'},
new char[] {'\uD83C', '\uDE36'},
new char[] {'\uD83C', '\uDE37'},
new char[] {'\uD83C', '\uDE38'},
new char[] {'\uD83C', '\uDE39'},
new char[] {'\uD83C', '\uDE3A'},
new char[] {'\uD83C', '\uDE50'},
new char[] {'\uD83C', '\uDE51'},
new char[] {'\uD83C', '\uDF00'},
new char[] {'\uD83C', '\uDF01'},
new char[] {'\uD83C', '\uDF02'},
new char[] {'\uD83C', '\uDF03'},
new char[] {'\uD83C', '\uDF04'},
new char[] {'\uD83C', '\uDF05'},
new char[] {'\uD83C', '\uDF06'},
new char[] {'\uD83C', '\uDF07'},
new char[] {'\uD83C', '\uDF08'},
new char[] {'\uD83C', '\uDF09'},
new char[] {'\uD83C', '\uDF0A'},
new char[] {'\uD83C', '\uDF0B'},
new char[] {'\uD83C', '\uDF0C'},
new char[] {'\uD83C', '\uDF0D'},
new char[] {'\uD83C', '\uDF0E'},
new char[] {'\uD83C', '\uDF0F'},
new char[] {'\uD83C', '\uDF10'},
new char[] {'\uD83C', '\uDF11'},
new char[] {'\uD83C', '\uDF12'},
new char[] {'\uD83C', '\uDF13'},
new char[] {'\uD83C', '\uDF14'},
new char[] {'\uD83C', '\uDF15'},
new char[] {'\uD83C', '\uDF16'},
new char[] {'\uD83C', '\uDF17'},
new char[] {'\uD83C', '\uDF18'},
new char[] {'\uD83C', '\uDF19'},
new char[] {'\uD83C', '\uDF1A'},
new char[] {'\uD83C', '\uDF1B'},
new char[] {'\uD83C', '\uDF1C'},
new char[] {'\uD83C', '\uDF1D'},
new char[] {'\uD83C', '\uDF1E'},
new char[] {'\uD83C', '\uDF1F'},
new char[] {'\uD83C', '\uDF20'},
new char[] {'\uD83C', '\uDF30'},
new char[] {'\uD83C', '\uDF31'},
new char[] {'\uD83C', '\uDF32'},
new char[] {'\uD83C', '\uDF33'},
new char[] {'\uD83C', '\uDF34'},
new char[] {'\uD83C', '\uDF35'},
new char[] {'\uD83C', '\uDF37'},
new char[] {'\uD83C', '\uDF38'},
new char[] {'\uD83C', '\uDF39'},
new char[] {'\uD83C', '\uDF3A'},
new char[] {'\uD83C', '\uDF3B'},
new char[] {'\uD83C', '\uDF3C'},
new char[] {'\uD83C', '\uDF3D'},
new char[] {'\uD83C', '\uDF3E'},
new char[] {'\uD83C', '\uDF3F'},
new char[] {'\uD83C', '\uDF40'},
new char[] {'\uD83C', '\uDF41'},
new char[] {'\uD83C', '\uDF42'},
new char[] {'\uD83C', '\uDF43'},
new char[] {'\uD83C', '\uDF44'},
new char[] {'\uD83C', '\uDF45'},
new char[] {'\uD83C', '\uDF46'},
new char[] {'\uD83C', '\uDF47'},
new char[] {'\uD83C', '\uDF48'},
new char[] {'\uD83C', '\uDF49'},
new char[] {'\uD83C', '\uDF4A'},
new char[] {'\uD83C', '\uDF4B'},
new char[] {'\uD83C', '\uDF4C'},
new char[] {'\uD83C', '\uDF4D'},
new char[] {'\uD83C', '\uDF4E'},
new char[] {'\uD83C', '\uDF4F'},
new char[] {'\uD83C', '\uDF50'},
new char[] {'\uD83C', '\uDF51'},
new char[] {'\uD83C', '\uDF52'},
new char[] {'\uD83C', '\uDF53'},
new char[] {'\uD83C', '\uDF54'},
new char[] {'\uD83C', '\uDF55'},
new char[] {'\uD83C', '\uDF56'},
new char[] {'\uD83C', '\uDF57'},
new char[] {'\uD83C', '\uDF58'},
new char[] {'\uD83C', '\uDF59'},
new char[] {'\uD83C', '\uDF5A'},
new char[] {'\uD83C', '\uDF5B'},
new char[] {'\uD83C', '\uDF5C'},
new char[] {'\uD83C', '\uDF5D'},
new char[] {'\uD83C', '\uDF5E'},
new char[] {'\uD83C', '\uDF5F'},
new char[] {'\uD83C', '\uDF60'},
new char[] {'\uD83C', '\uDF61'},
new char[] {'\uD83C', '\uDF62'},
new char[] {'\uD83C', '\uDF63'},
new char[] {'\uD83C', '\uDF64'},
new char[] {'\uD83C', '\uDF65'},
new char[] {'\uD83C', '\uDF66'},
new char[] {'\uD83C', '\uDF67'},
new char[] {'\uD83C', '\uDF68'},
new char[] {'\uD83C', '\uDF69'},
new char[] {'\uD83C', '\uDF6A'},
new char[] {'\uD83C', '\uDF6B'},
new char[] {'\uD83C', '\uDF6C'},
new char[] {'\uD83C', '\uDF6D'},
new char[] {'\uD83C', '\uDF6E'},
new char[] {'\uD83C', '\uDF6F'},
new char[] {'\uD83C', '\uDF70'},
new char[] {'\uD83C', '\uDF71'},
new char[] {'\uD83C', '\uDF72'},
new char[] {'\uD83C', '\uDF73'},
new char[] {'\uD83C', '\uDF74'},
new char[] {'\uD83C', '\uDF75'},
new char[] {'\uD83C', '\uDF76'},
new char[] {'\uD83C', '\uDF77'},
new char[] {'\uD83C', '\uDF78'},
new char[] {'\uD83C', '\uDF79'},
new char[] {'\uD83C', '\uDF7A'},
new char[] {'\uD83C', '\uDF7B'},
new char[] {'\uD83C', '\uDF7C'},
new char[] {'\uD83C', '\uDF80'},
new char[] {'\uD83C', '\uDF81'},
new char[] {'\uD83C', '\uDF82'},
new char[] {'\uD83C', '\uDF83'},
new char[] {'\uD83C', '\uDF84'},
new char[] {'\uD83C', '\uDF85'},
new char[] {'\uD83C', '\uDF86'},
new char[] {'\uD83C', '\uDF87'},
new char[] {'\uD83C', '\uDF88'},
new char[] {'\uD83C', '\uDF89'},
new char[] {'\uD83C', '\uDF8A'},
new char[] {'\uD83C', '\uDF8B'},
new char[] {'\uD83C', '\uDF8C'},
new char[] {'\uD83C', '\uDF8D'},
new char[] {'\uD83C', '\uDF8E'},
new char[] {'\uD83C', '\uDF8F'},
new char[] {'\uD83C', '\uDF90'},
new char[] {'\uD83C', '\uDF91'},
new char[] {'\uD83C', '\uDF92'},
new char[] {'\uD83C', '\uDF93'},
new char[] {'\uD83C', '\uDFA0'},
new char[] {'\uD83C', '\uDFA1'},
new char[] {'\uD83C', '\uDFA2'},
new char[] {'\uD83C', '\uDFA3'},
new char[] {'\uD83C', '\uDFA4'},
new char[] {'\uD83C', '\uDFA5'},
new char[] {'\uD83C', '\uDFA6'},
new char[] {'\uD83C', '\uDFA7'},
new char[] {'\uD83C', '\uDFA8'},
new char[] {'\uD83C', '\uDFA9'},
new char[] {'\uD83C', '\uDFAA'},
new char[] {'\uD83C', '\uDFAB'},
new char[] {'\uD83C', '\uDFAC'},
new char[] {'\uD83C', '\uDFAD'},
new char[] {'\uD83C', '\uDFAE'},
new char[] {'\uD83C', '\uDFAF'},
new char[] {'\uD83C', '\uDFB0'},
new char[] {'\uD83C', '\uDFB1'},
new char[] {'\uD83C', '\uDFB2'},
new char[] {'\uD83C', '\uDFB3'},
new char[] {'\uD83C', '\uDFB4'},
new char[] {'\uD83C', '\uDFB5'},
new char[] {'\uD83C', '\uDFB6'},
new char[] {'\uD83C', '\uDFB7'},
new char[] {'\uD83C', '\uDFB8'},
new char[] {'\uD83C', '\uDFB9'},
new char[] {'\uD83C', '\uDFBA'},
new char[] {'\uD83C', '\uDFBB'},
new char[] {'\uD83C', '\uDFBC'},
new char[] {'\uD83C', '\uDFBD'},
new char[] {'\uD83C', '\uDFBE'},
new char[] {'\uD83C', '\uDFBF'},
new char[] {'\uD83C', '\uDFC0'},
new char[] {'\uD83C', '\uDFC1'},
new char[] {'\uD83C', '\uDFC2'},
new char[] {'\uD83C', '\uDFC3'},
new char[] {'\uD83C', '\uDFC4'},
new char[] {'\uD83C', '\uDFC6'},
new char[] {'\uD83C', '\uDFC7'},
new char[] {'\uD83C', '\uDFC8'},
new char[] {'\uD83C', '\uDFC9'},
new char[] {'\uD83C', '\uDFCA'},
new char[] {'\uD83C', '\uDFE0'},
new char[] {'\uD83C', '\uDFE1'},
new char[] {'\uD83C', '\uDFE2'},
new char[] {'\uD83C', '\uDFE3'},
new char[] {'\uD83C', '\uDFE4'},
new char[] {'\uD83C', '\uDFE5'},
new char[] {'\uD83C', '\uDFE6'},
new char[] {'\uD83C', '\uDFE7'},
new char[] {'\uD83C', '\uDFE8'},
new char[] {'\uD83C', '\uDFE9'},
new char[] {'\uD83C', '\uDFEA'},
new char[] {'\uD83C', '\uDFEB'},
new char[] {'\uD83C', '\uDFEC'},
new char[] {'\uD83C', '\uDFED'},
new char[] {'\uD83C', '\uDFEE'},
new char[] {'\uD83C', '\uDFEF'},
new char[] {'\uD83C', '\uDFF0'},
new char[] {'\uD83D', '\uDC00'},
new char[] {'\uD83D', '\uDC01'},
new char[] {'\uD83D', '\uDC02'},
new char[] {'\uD83D', '\uDC03'},
new char[] {'\uD83D', '\uDC04'},
new char[] {'\uD83D', '\uDC05'},
new char[] {'\uD83D', '\uDC06'},
new char[] {'\uD83D', '\uDC07'},
new char[] {'\uD83D', '\uDC08'},
new char[] {'\uD83D', '\uDC09'},
new char[] {'\uD83D', '\uDC0A'},
new char[] {'\uD83D', '\uDC0B'},
new char[] {'\uD83D', '\uDC0C'},
new char[] {'\uD83D', '\uDC0D'},
new char[] {'\uD83D', '\uDC0E'},
new char[] {'\uD83D', '\uDC0F'},
new char[] {'\uD83D', '\uDC10'},
new char[] {'\uD83D', '\uDC11'},
new char[] {'\uD83D', '\uDC12'},
new char[] {'\uD83D', '\uDC13'},
new char[] {'\uD83D', '\uDC14'},
new char[] {'\uD83D', '\uDC15'},
new char[] {'\uD83D', '\uDC16'},
new char[] {'\uD83D', '\uDC17'},
new char[] {'\uD83D', '\uDC18'},
new char[] {'\uD83D', '\uDC19'},
new char[] {'\uD83D', '\uDC1A'},
new char[] {'\uD83D', '\uDC1B'},
new char[] {'\uD83D', '\uDC1C'},
new char[] {'\uD83D', '\uDC1D'},
new char[] {'\uD83D', '\uDC1E'},
new char[] {'\uD83D', '\uDC1F'},
new char[] {'\uD83D', '\uDC20'},
new char[] {'\uD83D', '\uDC21'},
new char[] {'\uD83D', '\uDC22'},
new char[] {'\uD83D', '\uDC23'},
new char[] {'\uD83D', '\uDC24'},
new char[] {'\uD83D', '\uDC25'},
new char[] {'\uD83D', '\uDC26'},
new char[] {'\uD83D', '\uDC27'},
new char[] {'\uD83D', '\uDC28'},
new char[] {'\uD83D', '\uDC29'},
new char[] {'\uD83D', '\uDC2A'},
new char[] {'\uD83D', '\uDC2B'},
new char[] {'\uD83D', '\uDC2C'},
new char[] {'\uD83D', '\uDC2D'},
new char[] {'\uD83D', '\uDC2E'},
new char[] {'\uD83D', '\uDC2F'},
new char[] {'\uD83D', '\uDC30'},
new char[] {'\uD83D', '\uDC31'},
new char[] {'\uD83D', '\uDC32'},
new char[] {'\uD83D', '\uDC33'},
new char[] {'\uD83D', '\uDC34'},
new char[] {'\uD83D', '\uDC35'},
new char[] {'\uD83D', '\uDC36'},
new char[] {'\uD83D', '\uDC37'},
new char[] {'\uD83D', '\uDC38'},
new char[] {'\uD83D', '\uDC39'},
new char[] {'\uD83D', '\uDC3A'},
new char[] {'\uD83D', '\uDC3B'},
new char[] {'\uD83D', '\uDC3C'},
new char[] {'\uD83D', '\uDC3D'},
new char[] {'\uD83D', '\uDC3E'},
new char[] {'\uD83D', '\uDC40'},
new char[] {'\uD83D', '\uDC42'},
new char[] {'\uD83D', '\uDC43'},
new char[] {'\uD83D', '\uDC44'},
new char[] {'\uD83D', '\uDC45'},
new char[] {'\uD83D', '\uDC46'},
new char[] {'\uD83D', '\uDC47'},
new char[] {'\uD83D', '\uDC48'},
new char[] {'\uD83D', '\uDC49'},
new char[] {'\uD83D', '\uDC4A'},
new char[] {'\uD83D', '\uDC4B'},
new char[] {'\uD83D', '\uDC4C'},
new char[] {'\uD83D', '\uDC4D'},
new char[] {'\uD83D', '\uDC4E'},
new char[] {'\uD83D', '\uDC4F'},
new char[] {'\uD83D', '\uDC50'},
new char[] {'\uD83D', '\uDC51'},
new char[] {'\uD83D', '\uDC52'},
new char[] {'\uD83D', '\uDC53'},
new char[] {'\uD83D', '\uDC54'},
new char[] {'\uD83D', '\uDC55'},
new char[] {'\uD83D', '\uDC56'},
new char[] {'\uD83D', '\uDC57'},
new char[] {'\uD83D', '\uDC58'},
new char[] {'\uD83D', '\uDC59'},
new char[] {'\uD83D', '\uDC5A'},
new char[] {'\uD83D', '\uDC5B'},
new char[] {'\uD83D', '\uDC5C'},
new char[] {'\uD83D', '\uDC5D'},
new char[] {'\uD83D', '\uDC5E'},
new char[] {'\uD83D', '\uDC5F'},
new char[] {'\uD83D', '\uDC60'},
new char[] {'\uD83D', '\uDC61'},
new char[] {'\uD83D', '\uDC62'},
new char[] {'\uD83D', '\uDC63'},
new char[] {'\uD83D', '\uDC64'},
new char[] {'\uD83D', '\uDC65'},
new char[] {'\uD83D', '\uDC66'},
new char[] {'\uD83D', '\uDC67'},
new char[] {'\uD83D', '\uDC68'},
new char[] {'\uD83D', '\uDC69'},
new char[] {'\uD83D', '\uDC6A'},
new char[] {'\uD83D', '\uDC6B'},
new char[] {'\uD83D', '\uDC6C'},
new char[] {'\uD83D', '\uDC6D'},
new char[] {'\uD83D', '\uDC6E'},
new char[] {'\uD83D', '\uDC6F'},
new char[] {'\uD83D', '\uDC70'},
new char[] {'\uD83D', '\uDC71'},
new char[] {'\uD83D', '\uDC72'},
new char[] {'\uD83D', '\uDC73'},
new char[] {'\uD83D', '\uDC74'},
new char[] {'\uD83D', '\uDC75'},
new char[] {'\uD83D', '\uDC76'},
new char[] {'\uD83D', '\uDC77'},
new char[] {'\uD83D', '\uDC78'},
new char[] {'\uD83D', '\uDC79'},
new char[] {'\uD83D', '\uDC7A'},
new char[] {'\uD83D', '\uDC7B'},
new char[] {'\uD83D', '\uDC7C'},
new char[] {'\uD83D', '\uDC7D'},
new char[] {'\uD83D', '\uDC7E'},
new char[] {'\uD83D', '\uDC7F'},
new char[] {'\uD83D', '\uDC80'},
new char[] {'\uD83D', '\uDC81'},
new char[] {'\uD83D', '\uDC82'},
new char[] {'\uD83D', '\uDC83'},
new char[] {'\uD83D', '\uDC84'},
new char[] {'\uD83D', '\uDC85'},
new char[] {'\uD83D', '\uDC86'},
new char[] {'\uD83D', '\uDC87'},
new char[] {'\uD83D', '\uDC88'},
new char[] {'\uD83D', '\uDC89'},
new char[] {'\uD83D', '\uDC8A'},
new char[] {'\uD83D', '\uDC8B'},
new char[] {'\uD83D', '\uDC8C'},
new char[] {'\uD83D', '\uDC8D'},
new char[] {'\uD83D', '\uDC8E'},
new char[] {'\uD83D', '\uDC8F'},
new char[] {'\uD83D', '\uDC90'},
new char[] {'\uD83D', '\uDC91'},
new char[] {'\uD83D', '\uDC92'},
new char[] {'\uD83D', '\uDC93'},
new char[] {'\uD83D', '\uDC94'},
new char[] {'\uD83D', '\uDC95'},
new char[] {'\uD83D', '\uDC96'},
new char[] {'\uD83D', '\uDC97'},
new char[] {'\uD83D', '\uDC98'},
new char[] {'\uD83D', '\uDC99'},
new char[] {'\uD83D', '\uDC9A'},
new char[] {'\uD83D', '\uDC9B'},
new char[] {'\uD83D', '\uDC9C'},
new char[] {'\uD83D', '\uDC9D'},
new char[] {'\uD83D', '\uDC9E'},
new char[] {'\uD83D', '\uDC9F'},
new char[] {'\uD83D', '\uDCA0'},
new char[] {'\uD83D', '\uDCA1'},
new char[] {'\uD83D', '\uDCA2'},
new char[] {'\uD83D', '\uDCA3'},
new char[] {'\uD83D', '\uDCA4'},
new char[] {'\uD83D', '\uDCA5'},
new char[] {'\uD83D', '\uDCA6'},
new char[] {'\uD83D', '\uDCA7'},
new char[] {'\uD83D', '\uDCA8'},
new char[] {'\uD83D', '\uDCA9'},
new char[] {'\uD83D', '\uDCAA'},
new char[] {'\uD83D', '\uDCAB'},
new char[] {'\uD83D', '\uDCAC'},
new char[] {'\uD83D', '\uDCAD'},
new char[] {'\uD83D', '\uDCAE'},
new char[] {'\uD83D', '\uDCAF'},
new char[] {'\uD83D', '\uDCB0'},
new char[] {'\uD83D', '\uDCB1'},
new char[] {'\uD83D', '\uDCB2'},
new char[] {'\uD83D', '\uDCB3'},
new char[] {'\uD83D', '\uDCB4'},
new char[] {'\uD83D', '\uDCB5'},
new char[] {'\uD83D', '\uDCB6'},
new char[] {'\uD83D', '\uDCB7'},
new char[] {'\uD83D', '\uDCB8'},
new char[] {'\uD83D', '\uDCB9'},
new char[] {'\uD83D', '\uDCBA'},
new char[] {'\uD83D', '\uDCBB'},
new char[] {'\uD83D', '\uDCBC'},
new char[] {'\uD83D', '\uDCBD'},
new char[] {'\uD83D', '\uDCBE'},
new char[] {'\uD83D', '\uDCBF'},
new char[] {'\uD83D', '\uDCC0'},
new char[] {'\uD83D', '\uDCC1'},
new char[] {'\uD83D', '\uDCC2'},
new char[] {'\uD83D', '\uDCC3'},
new char[] {'\uD83D', '\uDCC4'},
new char[] {'\uD83D', '\uDCC5'},
new char[] {'\uD83D', '\uDCC6'},
new char[] {'\uD83D', '\uDCC7'},
new char[] {'\uD83D', '\uDCC8'},
new char[] {'\uD83D', '\uDCC9'},
new char[] {'\uD83D', '\uDCCA'},
new char[] {'\uD83D', '\uDCCB'},
new char[] {'\uD83D', '\uDCCC'},
new char[] {'\uD83D', '\uDCCD'},
new char[] {'\uD83D', '\uDCCE'},
new char[] {'\uD83D', '\uDCCF'},
new char[] {'\uD83D', '\uDCD0'},
new char[] {'\uD83D', '\uDCD1'},
new char[] {'\uD83D', '\uDCD2'},
new char[] {'\uD83D', '\uDCD3'},
new char[] {'\uD83D', '\uDCD4'},
new char[] {'\uD83D', '\uDCD5'},
new char[] {'\uD83D', '\uDCD6'},
new char[] {'\uD83D', '\uDCD7'},
new char[] {'\uD83D', '\uDCD8'},
new char[] {'\uD83D', '\uDCD9'},
new char[] {'\uD83D', '\uDCDA'},
new char[] {'\uD83D', '\uDCDB'},
new char[] {'\uD83D', '\uDCDC'},
new char[] {'\uD83D', '\uDCDD'},
new char[] {'\uD83D', '\uDCDE'},
new char[] {'\uD83D', '\uDCDF'},
new char[] {'\uD83D', '\uDCE0'},
new char[] {'\uD83D', '\uDCE1'},
new char[] {'\uD83D', '\uDCE2'},
new char[] {'\uD83D', '\uDCE3'},
new char[] {'\uD83D', '\uDCE4'},
new char[] {'\uD83D', '\uDCE5'},
new char[] {'\uD83D', '\uDCE6'},
new char[] {'\uD83D', '\uDCE7'},
new char[] {'\uD83D', '\uDCE8'},
new char[] {'\uD83D', '\uDCE9'},
new char[] {'\uD83D', '\uDCEA'},
new char[] {'\uD83D', '\uDCEB'},
new char[] {'\uD83D', '\uDCEC'},
new char[] {'\uD83D', '\uDCED'},
new char[] {'\uD83D', '\uDCEE'},
new char[] {'\uD83D', '\uDCEF'},
new char[] {'\uD83D', '\uDCF0'},
new char[] {'\uD83D', '\uDCF1'},
new char[] {'\uD83D', '\uDCF2'},
new char[] {'\uD83D', '\uDCF3'},
new char[] {'\uD83D', '\uDCF4'},
new char[] {'\uD83D', '\uDCF5'},
new char[] {'\uD83D', '\uDCF6'},
new char[] {'\uD83D', '\uDCF7'},
new char[] {'\uD83D', '\uDCF9'},
new char[] {'\uD83D', '\uDCFA'},
new char[] {'\uD83D', '\uDCFB'},
new char[] {'\uD83D', '\uDCFC'},
new char[] {'\uD83D', '\uDD00'},
new char[] {'\uD83D', '\uDD01'},
new char[] {'\uD83D', '\uDD02'},
new char[] {'\uD83D', '\uDD03'},
new char[] {'\uD83D', '\uDD04'},
new char[] {'\uD83D', '\uDD05'},
new char[] {'\uD83D', '\uDD06'},
new char[] {'\uD83D', '\uDD07'},
new char[] {'\uD83D', '\uDD08'},
new char[] {'\uD83D', '\uDD09'},
new char[] {'\uD83D', '\uDD0A'},
new char[] {'\uD83D', '\uDD0B'},
new char[] {'\uD83D', '\uDD0C'},
new char[] {'\uD83D', '\uDD0D'},
new char[] {'\uD83D', '\uDD0E'},
new char[] {'\uD83D', '\uDD0F'},
new char[] {'\uD83D', '\uDD10'},
new char[] {'\uD83D', '\uDD11'},
new char[] {'\uD83D', '\uDD12'},
new char[] {'\uD83D', '\uDD13'},
new char[] {'\uD83D', '\uDD14'},
new char[] {'\uD83D', '\uDD15'},
new char[] {'\uD83D', '\uDD16'},
new char[] {'\uD83D', '\uDD17'},
new char[] {'\uD83D', '\uDD18'},
new char[] {'\uD83D', '\uDD19'},
new char[] {'\uD83D', '\uDD1A'},
new char[] {'\uD83D', '\uDD1B'},
new char[] {'\uD83D', '\uDD1C'},
new char[] {'\uD83D', '\uDD1D'},
new char[] {'\uD83D', '\uDD1E'},
new char[] {'\uD83D', '\uDD1F'},
new char[] {'\uD83D', '\uDD20'},
new char[] {'\uD83D', '\uDD21'},
new char[] {'\uD83D', '\uDD22'},
new char[] {'\uD83D', '\uDD23'},
new char[] {'\uD83D', '\uDD24'},
new char[] {'\uD83D', '\uDD25'},
new char[] {'\uD83D', '\uDD26'},
new char[] {'\uD83D', '\uDD27'},
new char[] {'\uD83D', '\uDD28'},
new char[] {'\uD83D', '\uDD29'},
new char[] {'\uD83D', '\uDD2A'},
new char[] {'\uD83D', '\uDD2B'},
new char[] {'\uD83D', '\uDD2C'},
new char[] {'\uD83D', '\uDD2D'},
new char[] {'\uD83D', '\uDD2E'},
new char[] {'\uD83D', '\uDD2F'},
new char[] {'\uD83D', '\uDD30'},
new char[] {'\uD83D', '\uDD31'},
new char[] {'\uD83D', '\uDD32'},
new char[] {'\uD83D', '\uDD33'},
new char[] {'\uD83D', '\uDD34'},
new char[] {'\uD83D', '\uDD35'},
new char[] {'\uD83D', '\uDD36'},
new char[] {'\uD83D', '\uDD37'},
new char[] {'\uD83D', '\uDD38'},
new char[] {'\uD83D', '\uDD39'},
new char[] {'\uD83D', '\uDD3A'},
new char[] {'\uD83D', '\uDD3B'},
new char[] {'\uD83D', '\uDD3C'},
new char[] {'\uD83D', '\uDD3D'},
new char[] {'\uD83D', '\uDD50'},
new char[] {'\uD83D', '\uDD51'},
new char[] {'\uD83D', '\uDD52'},
new char[] {'\uD83D', '\uDD53'},
new char[] {'\uD83D', '\uDD54'},
new char[] {'\uD83D', '\uDD55'},
new char[] {'\uD83D', '\uDD56'},
new char[] {'\uD83D', '\uDD57'},
new char[] {'\uD83D', '\uDD58'},
new char[] {'\uD83D', '\uDD59'},
new char[] {'\uD83D', '\uDD5A'},
new char[] {'\uD83D', '\uDD5B'},
new char[] {'\uD83D', '\uDD5C'},
new char[] {'\uD83D', '\uDD5D'},
new char[] {'\uD83D', '\uDD5E'},
new char[] {'\uD83D', '\uDD5F'},
new char[] {'\uD83D', '\uDD60'},
new char[] {'\uD83D', '\uDD61'},
new char[] {'\uD83D', '\uDD62'},
new char[] {'\uD83D', '\uDD63'},
new char[] {'\uD83D', '\uDD64'},
new char[] {'\uD83D', '\uDD65'},
new char[] {'\uD83D', '\uDD66'},
new char[] {'\uD83D', '\uDD67'},
new char[] {'\uD83D', '\uDDFB'},
new char[] {'\uD83D', '\uDDFC'},
new char[] {'\uD83D', '\uDDFD'},
new char[] {'\uD83D', '\uDDFE'},
new char[] {'\uD83D', '\uDDFF'},
new char[] {'\uD83D', '\uDE00'},
new char[] {'\uD83D', '\uDE01'},
new char[] {'\uD83D', '\uDE02'},
new char[] {'\uD83D', '\uDE03'},
new char[] {'\uD83D', '\uDE04'},
new char[] {'\uD83D', '\uDE05'},
new char[] {'\uD83D', '\uDE06'},
new char[] {'\uD83D', '\uDE07'},
new char[] {'\uD83D', '\uDE08'},
new char[] {'\uD83D', '\uDE09'},
new char[] {'\uD83D', '\uDE0A'},
new char[] {'\uD83D', '\uDE0B'},
new char[] {'\uD83D', '\uDE0C'},
new char[] {'\uD83D', '\uDE0D'},
new char[] {'\uD83D', '\uDE0E'},
new char[] {'\uD83D', '\uDE0F'},
new char[] {'\uD83D', '\uDE10'},
new char[] {'\uD83D', '\uDE11'},
new char[] {'\uD83D', '\uDE12'},
new char[] {'\uD83D', '\uDE13'},
new char[] {'\uD83D', '\uDE14'},
new char[] {'\uD83D', '\uDE15'},
new char[] {'\uD83D', '\uDE16'},
new char[] {'\uD83D', '\uDE17'},
new char[] {'\uD83D', '\uDE18'},
new char[] {'\uD83D', '\uDE19'},
new char[] {'\uD83D', '\uDE1A'},
new char[] {'\uD83D', '\uDE1B'},
new char[] {'\uD83D', '\uDE1C'},
new char[] {'\uD83D', '\uDE1D'},
new char[] {'\uD83D', '\uDE1E'},
new char[] {'\uD83D', '\uDE1F'},
new char[] {'\uD83D', '\uDE20'},
new char[] {'\uD83D', '\uDE21'},
new char[] {'\uD83D', '\uDE22'},
new char[] {'\uD83D', '\uDE23'},
new char[] {'\uD83D', '\uDE24'},
new char[] {'\uD83D', '\uDE25'},
new char[] {'\uD83D', '\uDE26'},
new char[] {'\uD83D', '\uDE27'},
new char[] {'\uD83D', '\uDE28'},
new char[] {'\uD83D', '\uDE29'},
new char[] {'\uD83D', '\uDE2A'},
new char[] {'\uD83D', '\uDE2B'},
new char[] {'\uD83D', '\uDE2C'},
new char[] {'\uD83D', '\uDE2D'},
new char[] {'\uD83D', '\uDE2E'},
new char[] {'\uD83D', '\uDE2F'},
new char[] {'\uD83D', '\uDE30'},
new char[] {'\uD83D', '\uDE31'},
new char[] {'\uD83D', '\uDE32'},
new char[] {'\uD83D', '\uDE33'},
new char[] {'\uD83D', '\uDE34'},
new char[] {'\uD83D', '\uDE35'},
new char[] {'\uD83D', '\uDE36'},
new char[] {'\uD83D', '\uDE37'},
new char[] {'\uD83D', '\uDE38'},
new char[] {'\uD83D', '\uDE39'},
new char[] {'\uD83D', '\uDE3A'},
new char[] {'\uD83D', '\uDE3B'},
new char[] {'\uD83D', '\uDE3C'},
new char[] {'\uD83D', '\uDE3D'},
new char[] {'\uD83D', '\uDE3E'},
new char[] {'\uD83D', '\uDE3F'},
new char[] {'\uD83D', '\uDE40'},
new char[] {'\uD83D', '\uDE45'},
new char[] {'\uD83D', '\uDE46'},
new char[] {'\uD83D', '\uDE47'},
new char[] {'\uD83D', '\uDE48'},
new char[] {'\uD83D', '\uDE49'},
new char[] {'\uD83D', '\uDE4A'},
new char[] {'\uD83D', '\uDE4B'},
new char[] {'\uD83D', '\uDE4C'},
new char[] {'\uD83D', '\uDE4D'},
new char[] {'\uD83D', '\uDE4E'},
new char[] {'\uD83D', '\uDE4F'},
new char[] {'\uD83D', '\uDE80'},
new char[] {'\uD83D', '\uDE81'},
new char[] {'\uD83D', '\uDE82'},
new char[] {'\uD83D', '\uDE83'},
new char[] {'\uD83D', '\uDE84'},
new char[] {'\uD83D', '\uDE85'},
new char[] {'\uD83D', '\uDE86'},
new char[] {'\uD83D', '\uDE87'},
new char[] {'\uD83D', '\uDE88'},
new char[] {'\uD83D', '\uDE89'},
new char[] {'\uD83D', '\uDE8A'},
new char[] {'\uD83D', '\uDE8B'},
new char[] {'\uD83D', '\uDE8C'},
new char[] {'\uD83D', '\uDE8D'},
new char[] {'\uD83D', '\uDE8E'},
new char[] {'\uD83D', '\uDE8F'},
new char[] {'\uD83D', '\uDE90'},
new char[] {'\uD83D', '\uDE91'},
new char[] {'\uD83D', '\uDE92'},
new char[] {'\uD83D', '\uDE93'},
new char[] {'\uD83D', '\uDE94'},
new char[] {'\uD83D', '\uDE95'},
new char[] {'\uD83D', '\uDE96'},
new char[] {'\uD83D', '\uDE97'},
new char[] {'\uD83D', '\uDE98'},
new char[] {'\uD83D', '\uDE99'},
new char[] {'\uD83D', '\uDE9A'},
new char[] {'\uD83D', '\uDE9B'},
new char[] {'\uD83D', '\uDE9C'},
new char[] {'\uD83D', '\uDE9D'},
new char[] {'\uD83D', '\uDE9E'},
new char[] {'\uD83D', '\uDE9F'},
new char[] {'\uD83D', '\uDEA0'},
new char[] {'\uD83D', '\uDEA1'},
new char[] {'\uD83D', '\uDEA2'},
new char[] {'\uD83D', '\uDEA3'},
new char[] {'\uD83D', '\uDEA4'},
new char[] {'\uD83D', '\uDEA5'},
new char[] {'\uD83D', '\uDEA6'},
new char[] {'\uD83D', '\uDEA7'},
new char[] {'\uD83D', '\uDEA8'},
new char[] {'\uD83D', '\uDEA9'},
new char[] {'\uD83D', '\uDEAA'},
new char[] {'\uD83D', '\uDEAB'},
new char[] {'\uD83D', '\uDEAC'},
new char[] {'\uD83D', '\uDEAD'},
new char[] {'\uD83D', '\uDEAE'},
new char[] {'\uD83D', '\uDEAF'},
new char[] {'\uD83D', '\uDEB0'},
new char[] {'\uD83D', '\uDEB1'},
new char[] {'\uD83D', '\uDEB2'},
new char[] {'\uD83D', '\uDEB3'},
new char[] {'\uD83D', '\uDEB4'},
new char[] {'\uD83D', '\uDEB5'},
new char[] {'\uD83D', '\uDEB6'},
new char[] {'\uD83D', '\uDEB7'},
new char[] {'\uD83D', '\uDEB8'},
new char[] {'\uD83D', '\uDEB9'},
new char[] {'\uD83D', '\uDEBA'},
new char[] {'\uD83D', '\uDEBB'},
new char[] {'\uD83D', '\uDEBC'},
new char[] {'\uD83D', '\uDEBD'},
new char[] {'\uD83D', '\uDEBE'},
new char[] {'\uD83D', '\uDEBF'},
new char[] {'\uD83D', '\uDEC0'},
new char[] {'\uD83D', '\uDEC1'},
new char[] {'\uD83D', '\uDEC2'},
new char[] {'\uD83D', '\uDEC3'},
new char[] {'\uD83D', '\uDEC4'},
new char[] {'\uD83D', '\uDEC5'},
        };

        code4 = new List<char[]>()
                {
new char[] {'\uD83C', '\uDDE8', '\uD83C', '\uDDF3'},
new char[] {'\uD83C', '\uDDE9', '\uD83C', '\uDDEA'},
new char[] {'\uD83C', '\uDDEA', '\uD83C', '\uDDF8'},
new char[] {'\uD83C', '\uDDEB', '\uD83C', '\uDDF7'},
new char[] {'\uD83C', '\uDDEC', '\uD83C', '\uDDE7'},
new char[] {'\uD83C', '\uDDEE', '\uD83C', '\uDDF9'},
new char[] {'\uD83C', '\uDDEF', '\uD83C', '\uDDF5'},
new char[] {'\uD83C', '\uDDF0', '\uD83C', '\uDDF7'},
new char[] {'\uD83C', '\uDDF7', '\uD83C', '\uDDFA'},
new char[] {'\uD83C', '\uDDFA', '\uD83C', '\uDDF8'},
                };
    }
}
