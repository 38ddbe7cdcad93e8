/*
 * Normalizes text strings and classifies tokens by their characters. The static constructor builds
 * the lookup tables once: replacement maps, character sets, a suffix set, and lexicon lines read
 * from resources. NormalizeText runs input through these tables in a fixed sequence: Unicode
 * normalization, table-driven replacements, removal of single characters, literal and regex
 * cleanup, joining of suffix candidates with SeparatorToken, and a final trim. Small predicates
 * test whether a token's characters fall in WordChars, SpecialChars or DelimiterChars. The
 * constructor calls NormalizeText to build NormalizedTerms, so every table that method reads must
 * already be assigned at that point. Lemmatize and LemmatizeList pass their work on to
 * PhraseParser and TextResources.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Hyphenation
{
    public static partial class TextNormalizer
{
/// <summary>
/// Public and writable, but NormalizedTerms is built with the value it holds during the static
/// constructor, so reassigning it later changes only later NormalizeText output. It is read from
/// the same string as PunctuationTokens[0], several CharacterReplacements values and the last regex
/// replacement in NormalizeText.
/// </summary>
public static string SeparatorToken;
/// <summary>
/// Length and contents both come from NumericConstants; the array is allocated first and then
/// filled in place.
/// </summary>
internal static readonly char[] FilledCharacters;
internal static readonly HashSet<string> SkippedTokens;
public static readonly char[] TrimCharacters;
/// <summary>
/// Keeps the resource lines as an array, in file order and with duplicates. Lexicon below reads
/// another resource into a set, which drops duplicate lines.
/// </summary>
internal static readonly string[] LexiconEntries;
public static readonly HashSet<string> Lexicon;
/// <summary>
/// Holds terms after NormalizeText has run on them, with the optional-replacement flag taken from a
/// constant. A lookup only matches input that was normalized the same way.
/// </summary>
public static readonly HashSet<string> NormalizedTerms;
internal static readonly HashSet<string> Abbreviations;
internal static readonly string[] PunctuationTokens;
/// <summary>
/// IsWord tests membership here. NormalizeText also enumerates this set to find the character that
/// follows a suffix candidate and to rewrite word endings.
/// </summary>
public static readonly HashSet<char> WordChars;
internal static readonly HashSet<char> SpecialChars;
internal static readonly HashSet<char> DelimiterChars;
/// <summary>
/// A key is either a literal substring or a character range written with a separator;
/// ApplyReplacements tells the two apart by splitting the key. Some values reappear as keys further
/// down, so their output can be rewritten a second time.
/// </summary>
static readonly Dictionary<string, string> CharacterReplacements;
static readonly HashSet<char> RemovedChars;
/// <summary>
/// Not readonly, unlike most tables. NormalizeText enumerates it, so its contents affect every
/// normalization.
/// </summary>
static HashSet<string> Suffixes;
public static HashSet<char> AllowedChars;
/// <summary>
/// Applied only when NormalizeText is called with useOptionalReplacements set.
/// </summary>
static readonly Dictionary<string, string> OptionalReplacements;
/// <summary>
/// Maps endings to replacements. Three pairs of keys share one value each.
/// </summary>
static Dictionary<string, string> EndingReplacements;
/// <summary>
/// Runs once, before the class is first used. Any exception thrown here, for example by a duplicate
/// dictionary key or a resource read, surfaces as a TypeInitializationException and leaves the
/// class unusable.
/// </summary>
static TextNormalizer()
{
SeparatorToken=StringConstants.Get(1684);
FilledCharacters=new char[NumericConstants.Get(3148)];
NumericConstants.Fill(FilledCharacters,3152);
// A set of four strings, two of which also appear in the suffix list below.
SkippedTokens=new HashSet<string>(new string[]{StringConstants.Get(2267),StringConstants.Get(916),StringConstants.Get(2274),StringConstants.Get(2279)}
);
TrimCharacters=new char[NumericConstants.Get(3203)];
NumericConstants.Fill(TrimCharacters,3207);
Abbreviations=new HashSet<string>(new string[]{StringConstants.Get(1125),StringConstants.Get(1120),StringConstants.Get(2286),StringConstants.Get(2291),StringConstants.Get(2298),StringConstants.Get(1096),StringConstants.Get(967)}
);
PunctuationTokens=new string[]{StringConstants.Get(1684),StringConstants.Get(1681),StringConstants.Get(2260)}
;
// These sets are built from constant strings, so repeated characters collapse into one entry.
WordChars=new HashSet<char>(StringConstants.Get(2305).ToCharArray());
SpecialChars=new HashSet<char>(StringConstants.Get(2428).ToCharArray());
DelimiterChars=new HashSet<char>(StringConstants.Get(2489).ToCharArray());
// A collection initializer calls Add for each pair, so the keys must stay distinct; a repeated key
// throws. One key further down is built from a numeric character code rather than a string.
CharacterReplacements=new Dictionary<string,string>{{StringConstants.Get(2614),StringConstants.Get(905)}
,{StringConstants.Get(2627),StringConstants.Get(1101)}
,{StringConstants.Get(2640),StringConstants.Get(2653)}
,{StringConstants.Get(2656),StringConstants.Get(2669)}
,{StringConstants.Get(2672),StringConstants.Get(2685)}
,{StringConstants.Get(2688),StringConstants.Get(1114)}
,{StringConstants.Get(2701),StringConstants.Get(2714)}
,{StringConstants.Get(2717),StringConstants.Get(913)}
,{StringConstants.Get(2730),StringConstants.Get(2743)}
,{StringConstants.Get(2746),StringConstants.Get(2759)}
,{StringConstants.Get(2762),StringConstants.Get(2775)}
,{StringConstants.Get(2778),StringConstants.Get(2791)}
,{StringConstants.Get(2794),StringConstants.Get(1117)}
,{StringConstants.Get(2807),StringConstants.Get(2820)}
,{StringConstants.Get(2823),StringConstants.Get(1338)}
,{StringConstants.Get(2836),StringConstants.Get(2849)}
,{StringConstants.Get(2852),StringConstants.Get(2865)}
,{StringConstants.Get(2868),StringConstants.Get(801)}
,{StringConstants.Get(2881),StringConstants.Get(2894)}
,{StringConstants.Get(2897),StringConstants.Get(2910)}
,{StringConstants.Get(2913),StringConstants.Get(2926)}
,{StringConstants.Get(2929),StringConstants.Get(2942)}
,{StringConstants.Get(2945),StringConstants.Get(2958)}
,{StringConstants.Get(2961),StringConstants.Get(2974)}
,{StringConstants.Get(2977),StringConstants.Get(2990)}
,{StringConstants.Get(2993),StringConstants.Get(3006)}
,{StringConstants.Get(3009),StringConstants.Get(3022)}
,{StringConstants.Get(3025),StringConstants.Get(711)}
,{StringConstants.Get(3038),StringConstants.Get(793)}
,{StringConstants.Get(3051),StringConstants.Get(708)}
,{StringConstants.Get(3064),StringConstants.Get(698)}
,{StringConstants.Get(3077),StringConstants.Get(926)}
,{StringConstants.Get(2653),StringConstants.Get(905)}
,{StringConstants.Get(2685),StringConstants.Get(905)}
,{StringConstants.Get(2669),StringConstants.Get(698)}
,{StringConstants.Get(3090),StringConstants.Get(926)}
,{StringConstants.Get(3103),StringConstants.Get(926)}
,{StringConstants.Get(3116),StringConstants.Get(926)}
,{StringConstants.Get(3129),StringConstants.Get(926)}
,{StringConstants.Get(3142),StringConstants.Get(926)}
,{StringConstants.Get(3145),StringConstants.Get(708)}
,{StringConstants.Get(3148),StringConstants.Get(708)}
,{StringConstants.Get(3155),StringConstants.Get(3168)}
,{StringConstants.Get(3171),StringConstants.Get(3168)}
,{StringConstants.Get(3184),StringConstants.Get(3168)}
,{StringConstants.Get(3197),StringConstants.Get(3168)}
,{StringConstants.Get(3210),StringConstants.Get(3168)}
,{StringConstants.Get(3213),StringConstants.Get(3168)}
,{StringConstants.Get(3216),StringConstants.Get(2260)}
,{StringConstants.Get(3219),StringConstants.Get(2260)}
,{StringConstants.Get(3226),StringConstants.Get(3229)}
,{StringConstants.Get(3232),StringConstants.Get(3235)}
,{StringConstants.Get(3238),StringConstants.Get(3241)}
,{StringConstants.Get(3244),StringConstants.Get(3247)}
,{StringConstants.Get(3250),StringConstants.Get(3253)}
,{StringConstants.Get(3256),StringConstants.Get(3259)}
,{StringConstants.Get(3262),StringConstants.Get(3265)}
,{StringConstants.Get(3268),StringConstants.Get(3271)}
,{StringConstants.Get(3274),StringConstants.Get(3277)}
,{StringConstants.Get(3280),StringConstants.Get(3283)}
,{StringConstants.Get(3286),StringConstants.Get(3299)}
,{StringConstants.Get(3312),StringConstants.Get(3325)}
,{StringConstants.Get(3338),StringConstants.Get(3351)}
,{StringConstants.Get(3364),StringConstants.Get(3377)}
,{StringConstants.Get(3390),StringConstants.Get(3403)}
,{StringConstants.Get(3416),StringConstants.Get(3429)}
,{StringConstants.Get(3442),StringConstants.Get(3455)}
,{StringConstants.Get(3468),StringConstants.Get(3481)}
,{StringConstants.Get(3494),StringConstants.Get(3507)}
,{StringConstants.Get(3520),StringConstants.Get(3533)}
,{StringConstants.Get(3546),StringConstants.Get(1681)}
,{Convert.ToChar(NumericConstants.Get(3276)).ToString(CultureInfo.InvariantCulture),StringConstants.Get(1681)}
,{StringConstants.Get(3553),StringConstants.Get(1684)}
,{StringConstants.Get(3560),StringConstants.Get(1684)}
,{StringConstants.Get(3563),StringConstants.Get(1684)}
,{StringConstants.Get(3566),StringConstants.Get(1684)}
,{StringConstants.Get(3569),StringConstants.Get(1684)}
,{StringConstants.Get(3572),StringConstants.Get(3585)}
,{StringConstants.Get(3598),StringConstants.Get(2260)}
,{StringConstants.Get(3605),StringConstants.Get(2260)}
,{StringConstants.Get(3612),StringConstants.Get(2260)}
,{StringConstants.Get(3619),StringConstants.Get(2260)}
,{StringConstants.Get(3626),StringConstants.Get(2260)}
,{StringConstants.Get(3633),StringConstants.Get(2260)}
,{StringConstants.Get(3640),StringConstants.Get(2260)}
,{StringConstants.Get(3647),StringConstants.Get(2260)}
};
// Each of these characters is deleted outright by NormalizeText. Any repeated codes collapse, so
// the set holds at most eleven characters.
RemovedChars=new HashSet<char>();
RemovedChars.Add((char)NumericConstants.Get(3280));
RemovedChars.Add((char)NumericConstants.Get(3284));
RemovedChars.Add((char)NumericConstants.Get(3288));
RemovedChars.Add((char)NumericConstants.Get(3292));
RemovedChars.Add((char)NumericConstants.Get(3296));
RemovedChars.Add((char)NumericConstants.Get(3300));
RemovedChars.Add((char)NumericConstants.Get(3304));
RemovedChars.Add((char)NumericConstants.Get(3308));
RemovedChars.Add((char)NumericConstants.Get(3312));
RemovedChars.Add((char)NumericConstants.Get(3316));
RemovedChars.Add((char)NumericConstants.Get(3320));
// The params overload of TrimSpecialChars trims the new array in place. The HashSet then merges
// any entries that became equal after trimming.
Suffixes=new HashSet<string>((TrimSpecialChars(new string[]{StringConstants.Get(946),StringConstants.Get(958),StringConstants.Get(3654),StringConstants.Get(3663),StringConstants.Get(929),StringConstants.Get(934),StringConstants.Get(3676),StringConstants.Get(3685),StringConstants.Get(3694),StringConstants.Get(3701),StringConstants.Get(3710),StringConstants.Get(3717),StringConstants.Get(3726),StringConstants.Get(3733),StringConstants.Get(3746),StringConstants.Get(3759),StringConstants.Get(3772),StringConstants.Get(3783),StringConstants.Get(3796),StringConstants.Get(908),StringConstants.Get(941),StringConstants.Get(3807),StringConstants.Get(3814),StringConstants.Get(3821),StringConstants.Get(916),StringConstants.Get(921),StringConstants.Get(926),StringConstants.Get(3828),StringConstants.Get(3833),StringConstants.Get(2279)}
)));
OptionalReplacements=new Dictionary<string,string>{{StringConstants.Get(3838),StringConstants.Get(1773)}
,{StringConstants.Get(3841),StringConstants.Get(3844)}
,{StringConstants.Get(3847),StringConstants.Get(3850)}
};
EndingReplacements=new Dictionary<string,string>{{StringConstants.Get(913),StringConstants.Get(3853)}
,{StringConstants.Get(801),StringConstants.Get(1074)}
,{StringConstants.Get(825),StringConstants.Get(3858)}
,{StringConstants.Get(809),StringConstants.Get(3858)}
,{StringConstants.Get(857),StringConstants.Get(3863)}
,{StringConstants.Get(841),StringConstants.Get(3863)}
,{StringConstants.Get(889),StringConstants.Get(3870)}
,{StringConstants.Get(873),StringConstants.Get(3870)}
};
// Reads resources during type initialization, so the resources must be readable whenever the class
// is first touched.
LexiconEntries=TextResources.ReadResourceLines(StringConstants.Get(3881)).ToArray();
Lexicon=new HashSet<string>(TextResources.ReadResourceLines(StringConstants.Get(3906)));
// Must stay after every table that NormalizeText reads, including SeparatorToken, RemovedChars,
// Suffixes and WordChars; moving it earlier would run NormalizeText against unassigned fields.
NormalizedTerms=new HashSet<string>(new string[]{StringConstants.Get(3933),StringConstants.Get(3938),StringConstants.Get(3943),StringConstants.Get(3948),StringConstants.Get(3957),StringConstants.Get(3964),StringConstants.Get(3969),StringConstants.Get(3976),StringConstants.Get(3983),StringConstants.Get(3988),StringConstants.Get(3993),StringConstants.Get(4004),StringConstants.Get(4017),StringConstants.Get(4028),StringConstants.Get(4041),StringConstants.Get(4054),StringConstants.Get(4067),StringConstants.Get(4076),StringConstants.Get(4085),StringConstants.Get(4096),StringConstants.Get(4105),StringConstants.Get(4110),StringConstants.Get(4117),StringConstants.Get(4128),StringConstants.Get(4135),StringConstants.Get(4146),StringConstants.Get(4157),StringConstants.Get(4164),StringConstants.Get(4169),StringConstants.Get(4178),StringConstants.Get(4189),StringConstants.Get(4198),StringConstants.Get(4211),StringConstants.Get(4222),StringConstants.Get(4231),StringConstants.Get(4242),StringConstants.Get(4253),StringConstants.Get(4262),StringConstants.Get(4271),StringConstants.Get(4284)}
.Select(term=>NormalizeText(term,NumericConstants.Get(3144)!=0)));
// Starts from the characters of one string, then appends several inclusive ranges and one single
// character. Distinct removes overlaps between them.
var allowed=new List<char>(StringConstants.Get(4299).ToCharArray());
// CharRange returns null when a span is below its threshold, and List.AddRange throws on null, so
// each pair of bounds here must form a valid range.
allowed.AddRange(CharRange((char)NumericConstants.Get(3612),(char)NumericConstants.Get(3616)));
allowed.AddRange(CharRange((char)NumericConstants.Get(3620),(char)NumericConstants.Get(3624)));
allowed.AddRange(CharRange((char)NumericConstants.Get(3628),(char)NumericConstants.Get(3632)));
allowed.AddRange(CharRange((char)NumericConstants.Get(3636),(char)NumericConstants.Get(3640)));
allowed.AddRange(CharRange((char)NumericConstants.Get(3644),(char)NumericConstants.Get(3648)));
allowed.AddRange(CharRange((char)NumericConstants.Get(3652),(char)NumericConstants.Get(3656)));
allowed.AddRange(CharRange((char)NumericConstants.Get(3660),(char)NumericConstants.Get(3664)));
allowed.AddRange(CharRange((char)NumericConstants.Get(3668),(char)NumericConstants.Get(3672)));
allowed.Add((char)NumericConstants.Get(3676));
AllowedChars=new HashSet<char>(allowed.Distinct());
}
/// <summary>
/// Null or empty input skips the character test and returns a constant flag; otherwise every
/// character must be in WordChars.
/// </summary>
public static bool IsWord(string token)
{return!string.IsNullOrEmpty(token)?token.All(c=>WordChars.Contains(c)):NumericConstants.Get(2416)!=0;
}
/// <summary>
/// For a non-empty token, any character from SpecialChars returns a constant at once. Otherwise the
/// result is whether at least one character is in DelimiterChars.
/// </summary>
public static bool IsDelimitedToken(string token)
{return!string.IsNullOrEmpty(token)?(!token.Any(c=>SpecialChars.Contains(c))?token.Any(c=>DelimiterChars.Contains(c)):NumericConstants.Get(2420)!=0):NumericConstants.Get(2424)!=0;
}
/// <summary>
/// Despite the name, it tests that every character belongs to SpecialChars.
/// </summary>
public static bool IsLetterOnly(string token)
{return!string.IsNullOrEmpty(token)?token.All(c=>SpecialChars.Contains(c)):NumericConstants.Get(2428)!=0;
}
/// <summary>
/// The lambda parses as (delimiter or first constant char) ? constant : equals second constant
/// char, because || binds tighter than ?:. A delimiter, or that first character, yields the
/// constant. Any other character must equal the second constant character. The token must also
/// contain at least one delimiter.
/// </summary>
public static bool IsDelimitedWord(string token)
{return!string.IsNullOrEmpty(token)&&token.Any(c=>DelimiterChars.Contains(c))?token.All(c=>DelimiterChars.Contains(c)||c.Equals((char)NumericConstants.Get(3132))?NumericConstants.Get(3140)!=0:c.Equals((char)NumericConstants.Get(3136))):NumericConstants.Get(2432)!=0;
}
/// <summary>
/// Trim removes the listed characters from both ends only; characters in the middle are kept.
/// </summary>
public static string TrimSpecialChars(string token)
{char[] trimChars=new char[NumericConstants.Get(2436)];
trimChars[NumericConstants.Get(2440)]=(char)NumericConstants.Get(2444);
trimChars[NumericConstants.Get(2448)]=(char)NumericConstants.Get(2452);
trimChars[NumericConstants.Get(2456)]=(char)NumericConstants.Get(2460);
trimChars[NumericConstants.Get(2464)]=(char)NumericConstants.Get(2468);
trimChars[NumericConstants.Get(2472)]=(char)NumericConstants.Get(2476);
return token.Trim(trimChars);
}
/// <summary>
/// Changes the caller's array in place and returns that same array, not a copy. The set of trim
/// characters is rebuilt on each pass.
/// </summary>
public static string[] TrimSpecialChars(params string[] tokens)
{for(int index=NumericConstants.Get(2480);index<tokens.Length; index+=NumericConstants.Get(2528))
{char[] trimChars=new char[NumericConstants.Get(2484)];
trimChars[NumericConstants.Get(2488)]=(char)NumericConstants.Get(2492);
trimChars[NumericConstants.Get(2496)]=(char)NumericConstants.Get(2500);
trimChars[NumericConstants.Get(2504)]=(char)NumericConstants.Get(2508);
trimChars[NumericConstants.Get(2512)]=(char)NumericConstants.Get(2516);
trimChars[NumericConstants.Get(2520)]=(char)NumericConstants.Get(2524);
tokens[index]=tokens[index].Trim(trimChars);
}
return tokens;
}
/// <summary>
/// The span is the difference of the two character codes; for example, first 'a' and last 'c' give
/// a span of 2. The loop walks from first to last inclusive, so the array is sized from the span
/// plus a constant.
/// </summary>
static char[] CharRange(char first,char last)
{int span=Convert.ToInt32(last)-Convert.ToInt32(first);
// A reversed range, where last is below first, gives a negative span; spans below the constant
// threshold return null rather than an empty array.
if(span<NumericConstants.Get(2532))return null;
char[] range=new char[span+NumericConstants.Get(2536)];
int index=NumericConstants.Get(2540);
for(char c=first; c<=last; c=(char)(c+NumericConstants.Get(2548)))
{range[index]=c;
index+=NumericConstants.Get(2544);
}
return range;
}
/// <summary>
/// Entries are applied one after another, each to the output of the ones before it, so the result
/// depends on the dictionary's enumeration order.
/// </summary>
static string ApplyReplacements(string text,Dictionary<string,string> replacements)
{foreach(var replacement in replacements)
{char[] separators=new char[NumericConstants.Get(2552)];
separators[NumericConstants.Get(2556)]=(char)NumericConstants.Get(2560);
// Splits the key on a single separator character. When enough parts come back, the key is treated
// as a character range rather than a literal.
string[] bounds=replacement.Key.Split(separators,(StringSplitOptions)NumericConstants.Get(2564));
if(bounds.Length>NumericConstants.Get(2568))
{var range=CharRange(Convert.ToChar(bounds[NumericConstants.Get(2572)]),Convert.ToChar(bounds[NumericConstants.Get(2576)]));
// Replaces each character of the range in turn with the same value.
text=range.Aggregate(text,(current,c)=>current.Replace(c.ToString(CultureInfo.InvariantCulture),replacement.Value));
}
else
{text=text.Replace(replacement.Key,replacement.Value);
}
}
return text;
}
public static string NormalizeText(string text,bool useOptionalReplacements=false)
{var result=ApplyReplacements(text.Normalize(),CharacterReplacements);
if(useOptionalReplacements)
{result=ApplyReplacements(result,OptionalReplacements);
}
// Deletes each character in RemovedChars by replacing it with the empty string.
result=RemovedChars.Aggregate(result,(current,c)=>current.Replace(c.ToString(CultureInfo.InvariantCulture),""));
result=result.Replace(StringConstants.Get(1967),StringConstants.Get(1978));
// This replacement writes the same string that the suffix candidates below use as their prefix, so
// it has to run before the suffix loop.
result=Regex.Replace(result,StringConstants.Get(1989),StringConstants.Get(1681));
result=Regex.Replace(result,StringConstants.Get(1994),StringConstants.Get(2011));
// Each suffix yields one or two candidate strings, depending on how it begins. Candidates found in
// the text have their prefix string swapped for SeparatorToken.
foreach(var suffix in Suffixes)
{string[] candidates;
if(!suffix.StartsWith(StringConstants.Get(905)))
{candidates=new string[NumericConstants.Get(2580)];
candidates[NumericConstants.Get(2584)]=StringConstants.Get(1681)+suffix;
}
else{candidates=new string[NumericConstants.Get(2588)];
candidates[NumericConstants.Get(2592)]=StringConstants.Get(2016)+suffix;
candidates[NumericConstants.Get(2596)]=StringConstants.Get(2021)+suffix;
}
for(int index=NumericConstants.Get(2600);index<candidates.Length;index+=NumericConstants.Get(2612))
{var candidate=candidates[index];
if(result.Contains(candidate))
{var joined=candidate.Replace(StringConstants.Get(1681),SeparatorToken);
// Checks whether the first occurrence ends at or near the end of the text. For example, a
// 3-character candidate at index 7 in a 10-character result ends at 7+3=10, before the constant
// offset is added. In that case Replace rewrites every occurrence, not just the last.
if(result.IndexOf(candidate,(StringComparison)NumericConstants.Get(2604))+candidate.Length+NumericConstants.Get(2608)>=result.Count())
{result=result.Replace(candidate,joined);
}
else
{foreach(char wordChar in WordChars)
{var following=wordChar.ToString(CultureInfo.InvariantCulture);
if(result.Contains(candidate+following))
{result=result.Replace(candidate+following,joined+following);
break;
}
}
}
}
}
}
char[] excluded=new char[NumericConstants.Get(2616)];
excluded[NumericConstants.Get(2620)]=(char)NumericConstants.Get(2624);
// For each word character except the excluded ones, inserts one string and then SeparatorToken
// between that character and the string that followed it.
result=WordChars.Except(excluded).Aggregate(result,(current,c)=>current.Replace(c+StringConstants.Get(2260),c+StringConstants.Get(1104)+SeparatorToken));
result=Regex.Replace(result,StringConstants.Get(2026),StringConstants.Get(1684));
// Trims the same fixed character set as the single-string overload from both ends.
return TrimSpecialChars(result);
}
/// <summary>
/// Parses the sentence and joins the reduced tokens again; attachPunctuation is passed through to
/// the join, and the empty string array holds no values.
/// </summary>
public static string Lemmatize(string text,bool withPunctMarks=false,bool attachPunctuation=true)
{return TextResources.JoinTokens(new PhraseParser().Parse(text,withPunctMarks),attachPunctuation,(Lemmatizer.LevelOfLemmatizer)NumericConstants.Get(2628),new string[NumericConstants.Get(2632)]);
}
/// <summary>
/// Delegates to the overload that takes a WordFilter, passing PhraseParser.IsVerbToken as that
/// filter.
/// </summary>
public static List<string> LemmatizeList(List<string> words,bool withPunctMarks=false)
{return LemmatizeList(words,withPunctMarks,new WordFilter(PhraseParser.IsVerbToken));
}
/// <summary>
/// A predicate over a single word plus a boolean named for the word's sentence-end position;
/// PhraseParser.IsVerbToken fits this signature.
/// </summary>
internal delegate bool WordFilter(string word,bool isInEndOfSentence);
}
}
