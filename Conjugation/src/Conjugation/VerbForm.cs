/*
 * Holds one verb's grammatical features (number, person, tense/mood/aspect, positivity and voice)
 * as a mutable object. One constructor takes the values directly. The other takes number, person
 * and tense as text, which three private lookups turn into values; any unmatched text falls back
 * to that type's ssNone member. ToString writes only tense and person as short tags, and Clone
 * copies all five values through the direct constructor.
 */
namespace Conjugation
{
using VerbInflector;

    public sealed class VerbForm
    {
        private GrammaticalNumber number;
        private PersonType person;
        private TenseFormationType tenseMoodAspect;
        private TensePositivity positivity;
        private VerbVoice voice;

        /// <summary>
        /// Assigns through the properties with no checks, so any combination is accepted, including
        /// ssNone members.
        /// </summary>
        public VerbForm(GrammaticalNumber number, PersonType person, TenseFormationType tense,
                                    TensePositivity positivity, VerbVoice voice)
        {
            this.Number         = number;
            this.Person         = person;
            this.TenseMoodAspect = tense;
            this.Positivity     = positivity;
            this.Voice          = voice;
        }
        /// <summary>
        /// The text must match a case exactly, because C# string switches are case-sensitive. A
        /// null string matches no case and yields ssNone. Positivity and voice have no text mapping
        /// and are passed in directly. Number and person are looked up separately, so "Singular"
        /// with "3p" is stored as given.
        /// </summary>
        public VerbForm(string number, string person, string tense,
                                    TensePositivity positivity, VerbVoice voice)
        {
            this.Number = GetNumber(number);
            this.Person = GetPerson(person);
            this.TenseMoodAspect = GetTense(tense);
            this.Positivity = positivity;
            this.Voice = voice;
        }
        /// <summary>
        /// Maps a descriptive tense label to its value. For example, "Indicative Remote past" gives
        /// IndicativePluperfect, and "Indicative Future historical" gives IndicativePastFuture. A
        /// label with different casing or spacing, such as "indicative present", falls to ssNone.
        /// </summary>
        private TenseFormationType GetTense(string tense)
        {
            switch (tense)
            {
                case "Indicative Present":
                    return TenseFormationType.IndicativePresent;
                case "Indicative Imperfect":
                    return TenseFormationType.IndicativeImperfect;
                case "Indicative Preterite":
                    return TenseFormationType.IndicativePreterite;
                case "Indicative Future directly formed":
                    return TenseFormationType.IndicativeDirectFuture;
                case "Indicative Future indirectly formed":
                    return TenseFormationType.IndicativeIndirectFuture;
                case "Indicative Future historical":
                    return TenseFormationType.IndicativePastFuture;
                case "Indicative Distant past":
                    return TenseFormationType.IndicativeDistantPast;
                case "Indicative Perfect":
                    return TenseFormationType.IndicativePerfect;
                case "Indicative Remote past":
                    return TenseFormationType.IndicativePluperfect;
                case "Indicative Past perfect":
                    return TenseFormationType.IndicativePastPerfect;
                case "Indicative Preterite perfect":
                    return TenseFormationType.IndicativePreteritePerfect;
                case "Indicative Future perfect":
                    return TenseFormationType.IndicativeFuturePerfect;
                case "Indicative Future perfect historical":
                    return TenseFormationType.IndicativePastFuturePerfect;
                case "Conditional Present":
                    return TenseFormationType.ConditionalPresent;
                case "Conditional Perfect":
                    return TenseFormationType.ConditionalPerfect;
                default:
                    return TenseFormationType.ssNone;
            }
        }

        /// <summary>
        /// Accepts compact person codes, a digit plus "s" or "p"; for example, "2p" gives
        /// SecondPersonPlural. These are the same codes that ToString writes for person.
        /// </summary>
        private PersonType GetPerson(string person)
        {
            switch (person)
            {
                case "1s":
                    return PersonType.FirstPersonSingular;
                case "2s":
                    return PersonType.SecondPersonSingular;
                case "3s":
                    return PersonType.ThirdPersonSingular;
                case "1p":
                    return PersonType.FirstPersonPlural;
                case "2p":
                    return PersonType.SecondPersonPlural;
                case "3p":
                    return PersonType.ThirdPersonPlural;
                default:
                    return PersonType.ssNone;
            }
        }
        /// <summary>
        /// Only the two exact words are recognised; anything else, including "singular" or null,
        /// gives ssNone.
        /// </summary>
        private GrammaticalNumber GetNumber(string number)
        {
            switch (number)
            {
                case "Singular":
                    return GrammaticalNumber.Singular;
                case "Plural":
                    return GrammaticalNumber.Plural;
                default:
                    return GrammaticalNumber.ssNone;
            }
        }

        /// <summary>
        /// Builds a tag string from tense and then person, each followed by a space. For example,
        /// IndicativePreterite with ThirdPersonPlural gives "PretIn 3p ", with the trailing space
        /// kept. Values that no case handles, such as ssNone, add nothing, so a form with neither
        /// set gives an empty string. Number, positivity and voice never appear. The tense tags
        /// differ from the labels GetTense accepts, so this output cannot be fed back into the
        /// string constructor.
        /// </summary>
        public override string ToString()
        {
            string synCat = string.Empty;
            switch (this.TenseMoodAspect)
                {
                    case TenseFormationType.IndicativePresent:
                        synCat += "PrIn ";                      break;
                    case TenseFormationType.IndicativeImperfect:
                        synCat += "ImpIn ";                     break;
                    case TenseFormationType.IndicativePreterite:
                        synCat += "PretIn ";                    break;
                    case TenseFormationType.IndicativeIndirectFuture:
                        synCat += "IndirFutIn ";                break;
                    case TenseFormationType.IndicativeDirectFuture:
                        synCat += "DirFutIn ";                  break;
                    case TenseFormationType.IndicativePastFuture:
                        synCat += "HistFutIn ";                 break;
                    case TenseFormationType.IndicativeDistantPast:
                        synCat += "DisPastIn ";                  break;
                    case TenseFormationType.IndicativePerfect:
                        synCat += "PerIn ";                     break;
                    case TenseFormationType.IndicativePluperfect:
                        synCat += "RemPastIn ";                 break;
                    case TenseFormationType.IndicativePastPerfect:
                        synCat += "HPerIn ";                    break;
                    case TenseFormationType.IndicativePreteritePerfect:
                        synCat += "PretPerIn ";                 break;
                    case TenseFormationType.IndicativeFuturePerfect:
                        synCat += "DirFutPerIn ";               break;
                    case TenseFormationType.IndicativePastFuturePerfect:
                        synCat += "HistFutPerIn ";              break;
                    case TenseFormationType.ConditionalPresent:
                        synCat += "PrCond ";                    break;
                    case TenseFormationType.ConditionalPerfect:
                        synCat += "PastCond ";
                        break;
                }
                // Person is written after tense, so any caller that splits the string on spaces
                // gets the tense tag first when both are present.
                switch (this.Person)
                {
                    case PersonType.FirstPersonSingular:
                        synCat += "1s ";
                        break;
                    case PersonType.SecondPersonSingular:
                        synCat += "2s ";
                        break;
                    case PersonType.ThirdPersonSingular:
                        synCat += "3s ";
                        break;
                    case PersonType.FirstPersonPlural:
                        synCat += "1p ";
                        break;
                    case PersonType.SecondPersonPlural:
                        synCat += "2p ";
                        break;
                    case PersonType.ThirdPersonPlural:
                        synCat += "3p ";
                        break;
                }

                return synCat;

            }

        /// <summary>
        /// All five properties have plain public setters. A VerbForm shared by reference can
        /// therefore be changed by any holder; Clone gives an independent instance.
        /// </summary>
        public GrammaticalNumber Number
        {
            get { return number; }
            set { number = value; }
        }
        public PersonType Person
        {
            get { return person; }
            set { person = value; }
        }
        public TenseFormationType TenseMoodAspect
        {
            get { return tenseMoodAspect; }
            set { tenseMoodAspect = value; }
        }
        public TensePositivity Positivity
        {
            get { return positivity; }
            set { positivity = value; }
        }
        public VerbVoice Voice
        {
            get { return voice; }
            set { voice = value; }
        }

        /// <summary>
        /// Uses the direct constructor, so values such as ssNone carry over unchanged instead of
        /// passing through the string lookups.
        /// </summary>
        public VerbForm Clone()
        {
            return new VerbForm(this.Number, this.Person, this.TenseMoodAspect, this.Positivity, this.Voice);
        }
    }
}
