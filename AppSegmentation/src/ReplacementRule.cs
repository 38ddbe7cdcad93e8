/*
 * Rewrites the tag strings that are paired with words, using rules that turn one tag into another
 * when a condition holds at a relative offset. ReplacementRule holds the old tag, the new tag and
 * a list of conditions. ParseRule and LoadRules build rules from text lines. The ApplyRules
 * overloads return a new list with one rule applied, reading every condition against the unchanged
 * input. ApplyRulesCounted and CountChanges apply a rule to a reference tagging and count how
 * often the result disagrees with a current tagging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using posTagger;
using Token = Hyphenation.WordEntry;
namespace App.Segmentation{
#pragma warning disable 1591
	
	/// <summary>
	/// A rule changes tag OldForm to NewForm, and it has no effect unless at least one of its
	/// conditions holds.
	/// </summary>
	internal sealed class ReplacementRule{

		/// <summary>
		/// May be null; every reader in this class either checks for null or creates an empty list
		/// first.
		/// </summary>
		private List<TaggedToken> conditions;
		
		private string oldForm, newForm;
		#region setter getter
		public string OldForm{
			get{ return oldForm;}
			set{ oldForm = value;}
		}
		
		public string NewForm{
			get{ return newForm;}
			set{newForm = value;}
		}		

		/// <summary>
		/// Creates an empty list on first read, so the Apply methods can iterate without a null
		/// check; a rule with no conditions never fires.
		/// </summary>
		public List<TaggedToken> RuleConditions{
			get{
				if(conditions == null){
					conditions = new List<TaggedToken>();
				}
				return conditions;
			}
		}
		#endregion
		
		/// <summary>
		/// The given list is kept by reference, not copied, so AddCondition and RemoveCondition
		/// later change the caller's list as well; a null list is allowed.
		/// </summary>
		public ReplacementRule(string oldForm, string newForm, List<TaggedToken> ruleConditions){
			OldForm = oldForm;
			NewForm = newForm;
			conditions = ruleConditions;
		}
		
		/*use this contructor when want to transfer string in file to object
		*/
		public ReplacementRule(string oldForm, string newForm){
			OldForm = oldForm;
			NewForm = newForm;
			conditions = null;
		}
		
		/*
		 *add new rule condition to List 
		 */
		public void AddCondition(List<int> position, ConditionType conditionType, string value){
			// Conditions are appended in call order, and duplicates are not filtered.
			if(conditions == null)
				conditions = new List<TaggedToken>();
			conditions.Add(new TaggedToken{Position = position, Type = conditionType, Value=value});	
		}
		/// <summary>
		/// An index outside 0..Count-1, or a rule with no list yet, is ignored silently rather than
		/// throwing.
		/// </summary>
		public void RemoveCondition(int index){
			if(conditions != null)
				if(index >= 0){
					if(index < conditions.Count){
						conditions.RemoveAt(index);
					}
				}
		}
		/*
		 *convert this object to string 
		 */
		override public string ToString(){

			if(conditions == null)
				conditions = new List<TaggedToken>();

			string str = OldForm + " → " + NewForm;
			// Each condition's own text form is appended after a single space, in list order.
			str = conditions.Aggregate(str, (current, item) => current + (" " + item));

			// With two or more conditions, the character two places from the end is removed before
			// the closing parenthesis is added; with zero or one condition the string is left as
			// built.
			str = (conditions.Count > 1 ? str.Remove(str.Length - 2, 1) : str) + ")";
			return str + " $";
		}

		
		/*
		 *convert string to rule object
		 */
		public static ReplacementRule ParseRule(string str){
			
			// The trimmed line must begin with "(" and contain a "$" that is followed by at most
			// three space-separated tokens.
			Regex regex = new Regex(@"^(| )\(.+(| )\$(| )(| |\S+| \S+ \S+| \S+ \S+ \S+)(| )$", RegexOptions.IgnoreCase|RegexOptions.Multiline);

			if(!string.IsNullOrEmpty(str))
				if(regex.IsMatch(str.Trim())){
					// The same pattern without the end anchor returns the text up to and including
					// the "$" and any tokens after it, and that text is split into the two forms.
					var mt = Regex.Match(str.Trim(), @"^(| )\(.+(| )\$(| )(| |\S+| \S+ \S+| \S+ \S+ \S+)" );
					if(mt.Success){
						string value = mt.Value;
						// Exactly one " → " separator is accepted; a line with none or with
						// several yields null.
						string[] forms = value.Split(new[] { " → " }, StringSplitOptions.RemoveEmptyEntries);
						if(forms.Length != 2)
							return null;

						// The text on each side of the separator, trimmed, becomes the old and the
						// new form as it stands.
						ReplacementRule _rule = new ReplacementRule(forms[0].Trim(), forms[1].Trim());

						// Each "(" group is one condition: its type, its value, then the relative
						// offsets, e.g. "(tag TO -1 2".
						var matches = Regex.Matches(str.Trim(), @"(| )\((?<type>\S+)\s(?<value>\S+)\s(?<position>-?\d+(\s-?\d+)*)" , RegexOptions.ExplicitCapture);

						foreach (Match match in matches) {

							var information = match.Groups["position"].Value.Trim();
							string[] position = information.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
							
							// Enum.Parse ignores case but throws for a type name that is not a
							// ConditionType member, and an offset too large for Int32 makes
							// Convert.ToInt32 throw, so one such line fails the whole call.
							// Conditions are searched in the whole trimmed line, not only in the
							// matched prefix.
							_rule.AddCondition(position.Select(p => Convert.ToInt32(p)).ToList(), (ConditionType)Enum.Parse(typeof(ConditionType), match.Groups["type"].Value, true), match.Groups["value"].Value);
						}
						return _rule;
					}
				}
			// Null covers a null or empty line and a line that does not fit the pattern.
			return null;
		}
		/*convert rules in file to rules
		 * 
		 */
		public static List<ReplacementRule> LoadRules(string path){
			
			List<ReplacementRule> rules = new List<ReplacementRule>();
			// A missing file gives an empty list rather than an exception.
			if(File.Exists(path)){
				string[] lines = File.ReadAllLines(path);
				// Lines that ParseRule rejects are dropped, so the rules follow file order minus
				// blank and malformed lines; an exception thrown by ParseRule still propagates.
				rules.AddRange(lines.Select(ParseRule).Where(_rule => _rule != null));
			}
			return rules;
		}

		/// <summary>
		/// Each pair is (word, tag). Conditions are ORed: the tag becomes NewForm if any offset of
		/// any condition matches. Checks read the input list rather than taggedWords, so a change
		/// at one position never affects matching at a later one. Example: with tags DT TO NN and
		/// rule NN→VB with condition Tag "TO" at offset -1, position 2 looks at index 1, finds TO,
		/// and the output is DT TO VB.
		/// </summary>
		public static List<KeyValuePair<string, string>> ApplyRules(List<KeyValuePair<string, string>> words, ReplacementRule rule)
		{
            List<KeyValuePair<string, string>> taggedWords = new List<KeyValuePair<string, string>>();

            int position = 0;
            int size = words.Count;

			foreach (var _pair in words) {
				string val = _pair.Value;

				if (_pair.Value.Equals (rule.OldForm)) {
					                    
					bool conform = false;

					foreach (var _condition in rule.RuleConditions) {
						// Conditions with an empty value or no offsets are skipped, not treated as
						// matches.
						if (!string.IsNullOrEmpty (_condition.Value))
							if (_condition.Position != null)
								foreach (var _insideIndex in _condition.Position) {

									// Offsets are relative to the current position. For example,
									// position 0 with offset -1 gives -1, which is out of range
									// and is simply ignored.
									var posIndex = position + _insideIndex;
									if (posIndex >= 0 && posIndex < size)
										switch (_condition.Type) {
										case ConditionType.Tag:
											{
												var _currentPair = words [posIndex];
												if (_currentPair.Value.Equals (_condition.Value))
													conform = true;
											}
											break;
										case ConditionType.Word:
											{
												var _currentPair = words [posIndex];
												if (_currentPair.Key.Equals (_condition.Value))
													conform = true;
											}
											break;
										case ConditionType.WordSuffix:
											{
												var _currentPair = words [posIndex];

												// The word must be strictly longer than the suffix,
												// so a word equal to the suffix does not match; the
												// prefix case below uses the same rule.
												if (_currentPair.Key.Length > _condition.Value.Length)
													if (_currentPair.Key.EndsWith (_condition.Value))
														conform = true;
											}
											break;
										case ConditionType.WordPerfix:
											{
												var _currentPair = words [posIndex];
												if (_currentPair.Key.Length > _condition.Value.Length)
													if (words [posIndex].Key.StartsWith (_condition.Value))
														conform = true;
											}
											break;
										default:
											// Reached only for an in-range offset whose condition
											// type has no case above.
											throw new ArgumentOutOfRangeException ();
									}
								}
					}
					if (conform)
						val = rule.NewForm;
				}
				// Every input pair is copied to the output in order, so the result has the same
				// length and words as the input.
				taggedWords.Add (new KeyValuePair<string, string> (_pair.Key, val));
				position += 1;
			}
			return taggedWords;
		}
		/// <summary>
		/// Uses the same matching as the string overload, but reads the word text from the Word
		/// property of each token key.
		/// </summary>
		public static List<KeyValuePair<Token, string>> ApplyRules(List<KeyValuePair<Token, string>> words, ReplacementRule rule)
		{
            List<KeyValuePair<Token, string>> taggedWords = new List<KeyValuePair<Token, string>>();

            int position = 0;
            int size = words.Count;

			foreach (var _pair in words) {
				string val = _pair.Value;

				if (_pair.Value.Equals (rule.OldForm)) {
					bool conform = false;

					foreach (var _condition in rule.RuleConditions) {
						if (!string.IsNullOrEmpty (_condition.Value))
							if (_condition.Position != null)
								foreach (var _insideIndex in _condition.Position) {

									var posIndex = position + _insideIndex;
									if (posIndex >= 0 && posIndex < size)
										switch (_condition.Type) {
										case ConditionType.Tag:
											{
												var _currentPair = words [posIndex];
												if (_currentPair.Value.Equals (_condition.Value))
													conform = true;
											}
											break;
										case ConditionType.Word:
											{
												var _currentPair = words [posIndex];
												if (_currentPair.Key.Word.Equals (_condition.Value))
													conform = true;
											}
											break;
										case ConditionType.WordSuffix:
											{
												var _currentPair = words [posIndex];

												if (_currentPair.Key.Word.Length > _condition.Value.Length)
													if (_currentPair.Key.Word.EndsWith (_condition.Value))
														conform = true;
											}
											break;
										case ConditionType.WordPerfix:
											{
												var _currentPair = words [posIndex];
												if (_currentPair.Key.Word.Length > _condition.Value.Length)
													if (words [posIndex].Key.Word.StartsWith (_condition.Value))
														conform = true;
											}
											break;
										default:
											throw new ArgumentOutOfRangeException ();
									}
								}
					}
					if (conform)
						val = rule.NewForm;
				}
				taggedWords.Add (new KeyValuePair<Token, string> (_pair.Key, val));
				position = position + 1;
			}
			return taggedWords;
		}
		
        /// <summary>
        /// Applies the rule to referenceTaggedWords with the same matching as ApplyRules. It sets
        /// currentMisstag to the number of positions whose resulting tag differs from the tag at
        /// the same position in currentTaggedWords. The loop runs over the reference length, so
        /// currentTaggedWords must be at least that long or indexing throws.
        /// </summary>
        public static List<KeyValuePair<string, string>> ApplyRulesCounted(List<KeyValuePair<string, string>> currentTaggedWords, List<KeyValuePair<string, string>> referenceTaggedWords, ReplacementRule rule, out int currentMisstag)
		{
			List<KeyValuePair<string, string>> taggedWords = new List<KeyValuePair<string, string>>();
			int size = referenceTaggedWords.Count;
			currentMisstag = 0;
		
			for (int position = 0; position < size; position = position + 1) {
				KeyValuePair<string, string> _pair = referenceTaggedWords [position];
				string val = _pair.Value;

				if (_pair.Value.Equals (rule.OldForm)) {
					bool conform = false;

					foreach (var _condition in rule.RuleConditions) {
						if (!string.IsNullOrEmpty (_condition.Value))
							if (_condition.Position != null)
								foreach (var _insideIndex in _condition.Position) {

									var posIndex = position + _insideIndex;
									if (posIndex >= 0 && posIndex < size)
										switch (_condition.Type) {
										case ConditionType.Tag:
											{
												var _currentPair = referenceTaggedWords [posIndex];
												if (_currentPair.Value.Equals (_condition.Value))
													conform = true;
											}
											break;
										case ConditionType.Word:
											{
												var _currentPair = referenceTaggedWords [posIndex];
												if (_currentPair.Key.Equals (_condition.Value))
													conform = true;
											}
											break;
										case ConditionType.WordSuffix:
											{
												var _currentPair = referenceTaggedWords [posIndex];

												if (_currentPair.Key.Length > _condition.Value.Length)
													if (_currentPair.Key.EndsWith (_condition.Value))
														conform = true;
											}
											break;
										case ConditionType.WordPerfix:
											{
												var _currentPair = referenceTaggedWords [posIndex];
												if (_currentPair.Key.Length > _condition.Value.Length)
													if (referenceTaggedWords [posIndex].Key.StartsWith (_condition.Value))
														conform = true;
											}
											break;
											
										default:
											throw new ArgumentOutOfRangeException ();
									}
								}
					}
					if (conform)
						val = rule.NewForm;
				}
				taggedWords.Add (new KeyValuePair<string, string> (_pair.Key, val));
				
				// The comparison runs at every position, including those the rule did not
				// consider, so differences already present elsewhere are counted too.
				if(!currentTaggedWords[position].Value.Equals(val))
					currentMisstag = currentMisstag + 1;
			}
			return taggedWords;
		}
		
		
		/// <summary>
		/// Works like ApplyRulesCounted without building a list, but counts only positions whose
		/// reference tag equals OldForm. For example, a position where the rule yields VB and the
		/// current tag is VB adds nothing. A position tagged NN in the reference but VB in the
		/// current tagging is not counted unless NN is OldForm.
		/// </summary>
		public static int CountChanges(List<KeyValuePair<string, string>> currentTaggedWords, List<KeyValuePair<string, string>> referenceTaggedWords, ReplacementRule rule)
		{
			int size = referenceTaggedWords.Count;
			int currentMisstag = 0;
		
			for (int position = 0; position < size; position = position + 1) {
				KeyValuePair<string, string> _pair = referenceTaggedWords [position];
				string val = _pair.Value;

				if (_pair.Value.Equals (rule.OldForm)) {
					bool conform = false;

					foreach (var _condition in rule.RuleConditions) {
						if (!string.IsNullOrEmpty (_condition.Value))
							if (_condition.Position != null)
								foreach (var _insideIndex in _condition.Position) {

									var posIndex = position + _insideIndex;
									if (posIndex >= 0 && posIndex < size)
										switch (_condition.Type) {
										case ConditionType.Tag:
											{
												var _currentPair = referenceTaggedWords [posIndex];
												if (_currentPair.Value.Equals (_condition.Value))
													conform = true;
											}
											break;
										case ConditionType.Word:
											{
												var _currentPair = referenceTaggedWords [posIndex];
												if (_currentPair.Key.Equals (_condition.Value))
													conform = true;
											}
											break;
										case ConditionType.WordSuffix:
											{
												var _currentPair = referenceTaggedWords [posIndex];

												if (_currentPair.Key.Length > _condition.Value.Length)
													if (_currentPair.Key.EndsWith (_condition.Value))
														conform = true;
											}
											break;
										case ConditionType.WordPerfix:
											{
												var _currentPair = referenceTaggedWords [posIndex];
												if (_currentPair.Key.Length > _condition.Value.Length)
													if (referenceTaggedWords [posIndex].Key.StartsWith (_condition.Value))
														conform = true;
											}
											break;
											
										default:
											throw new ArgumentOutOfRangeException ();
									}
								}
					}
					if (conform)
						val = rule.NewForm;
					
					if(!currentTaggedWords[position].Value.Equals(val))
						currentMisstag = currentMisstag + 1;
				}
			}
			// Returns zero when no reference tag equals OldForm or when every such result agrees
			// with the current tag.
			return currentMisstag;
		}
	}
}
