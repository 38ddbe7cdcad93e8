/*
 * Parses the input text, shows the results as formatted text or as a tree, and keeps the result
 * controls in step with the input. LemmatizeText_button_Click runs ContentParser on the input and
 * stores its output in m_Content and the three parallel arrays. The format methods and BuildTree
 * read only those fields. That is why their buttons stay hidden until a parse succeeds. Loading a
 * file or editing the input hides those buttons again and clears the output box, so old results
 * are never shown for new text.
 */
using System;
using System.Windows.Forms;

namespace App.Lemmatizing
{
    public sealed partial class MainForm4 : Form
    {
        /// <summary>
        /// Raw content returned by the parser; BuildTree splits it into sentences.
        /// </summary>
        private string m_Content;

        /// <summary>
        /// words, pos_words and ner_words are filled together by GetResults and read by the same
        /// index, so words and ner_words must be at least as long as pos_words.
        /// </summary>
        private string[] words;
        private string[] pos_words;
        private string[] ner_words;

        public MainForm4()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Joins words[i] and pos_words[i] for i = 0, 3, 6, …, each followed by StringTable
        /// separator 970. For example, a length of 7 yields three pairs (i = 0, 3, 6). Empty arrays
        /// yield an empty string before detokenizing.
        /// </summary>
        public string FormatFirstStyle()
        {
            string dst = "";

            for (int i = 0; i < pos_words.Length; i += 3)
            {
                dst += words[i] + StringTable.ReadString(970) + pos_words[i] + StringTable.ReadString(970);
            }

            // The replacements run on the finished string, so they can match text that spans
            // neighbouring pairs.
            dst = dst.Replace(StringTable.ReadString(973), "");
            dst = dst.Replace(StringTable.ReadString(1004), "");
            dst = dst.Replace(StringTable.ReadString(1023), StringTable.ReadString(1030));
            dst = dst.Replace(StringTable.ReadString(1035), StringTable.ReadString(1030));
            dst = ContentParser.DetokenizeCore(dst);

            return dst;
        }

        /// <summary>
        /// Same as FormatFirstStyle but takes tags from ner_words, and it indexes words with
        /// ner_words' length. The cleanup chain is identical in both.
        /// </summary>
        public string FormatSecondStyle()
        {
            string dst = "";

            for (int i = 0; i < ner_words.Length; i += 3)
            {
                dst += words[i] + StringTable.ReadString(970) + ner_words[i] + StringTable.ReadString(970);
            }

            dst = dst.Replace(StringTable.ReadString(973), "");
            dst = dst.Replace(StringTable.ReadString(1004), "");
            dst = dst.Replace(StringTable.ReadString(1023), StringTable.ReadString(1030));
            dst = dst.Replace(StringTable.ReadString(1035), StringTable.ReadString(1030));
            dst = ContentParser.DetokenizeCore(dst);

            return dst;
        }

        /// <summary>
        /// Each outer pass starts a group at i and moves i forward past entries whose pos_words tag
        /// is empty. It writes a header holding the tag found there, then lists each word and its
        /// ner_words tag from the group start up to i.
        /// </summary>
        public string FormatGroupedStyle()
        {
            string dst = "";

            for (int i = 0; i < pos_words.Length; i += EmbeddedData.ReadInt32(1472))
            {
                int first = i;

                // The length bound keeps i inside the array when the trailing tags are all empty.
                while (i < pos_words.Length - EmbeddedData.ReadInt32(1432) && pos_words[i] == "")
                    i += EmbeddedData.ReadInt32(1428);

                dst += StringTable.ReadString(1042) + pos_words[i] + StringTable.ReadString(1081);

                // first starts at the group's start index and walks up to i inclusive, with a step
                // read from EmbeddedData.
                for (; first < pos_words.Length && first <= i; first += EmbeddedData.ReadInt32(1464))
                {
                    dst += StringTable.ReadString(1124) + words[first] + StringTable.ReadString(1124) + ner_words[first] + StringTable.ReadString(1127);
                }
                dst += StringTable.ReadString(1132);
            }

            dst = ContentParser.DetokenizeCore(dst);
            return dst;
        }

        /// <summary>
        /// Builds a document → sentence → phrase → tag → word tree in treeView_sentences from
        /// m_Content and the three arrays.
        /// </summary>
        public void BuildTree()
        {
            string text = m_Content;
            text = text.Replace(StringTable.ReadString(1132), StringTable.ReadString(967));
            string[] sentences = text.Split(new Char[] { ' ' });
            int[] pos = new int[sentences.Length];
            int cur = 0;

            for (int i = 0; i < sentences.Length; i += 1)
            {
                // pos[i] is a running total of the '\r'-separated segments in each piece. For
                // example, pieces "a\rb" and "c" give pos = {2, 3}. An empty piece still counts 1,
                // because splitting an empty string yields one element.
                pos[i] = cur + sentences[i].Trim().Split(new Char[] { '\r' }).Length;
                cur = pos[i];
            }

            // Clearing first keeps repeated clicks from adding a second document node.
            this.treeView_sentences.Nodes.Clear();

            TreeNode doc = new TreeNode("---DOCUMENT---");

            int first = 0;

            for (int i = 0; i < pos.Length; i += 1)
            {
                TreeNode node_sen = new TreeNode("---SENTENCE_" + (i + 1).ToString() + "---");
                int phraseIndex = 0;

                // first carries over between sentences, so each sentence takes the indices from
                // where the previous one stopped up to pos[i].
                for (; first < pos[i]; )
                {
                    int last;

                    // last stops at the next entry equal to StringTable string 973, or at the
                    // array end.
                    for (last = first; last < pos_words.Length && pos_words[last] != StringTable.ReadString(973); ) last += 1;

                    TreeNode node_NP = new TreeNode("---NP" + (phraseIndex + 1).ToString() + "---");
                    phraseIndex += 1;

                    // j advances in steps of 3 from the phrase start. The inner while then moves j
                    // forward past empty tags to find a label.
                    for (int j = first; j < pos_words.Length && j < last + EmbeddedData.ReadInt32(1560); j += 3)
                    {
                        int k = j;

                        while (j < pos_words.Length - 1 && pos_words[j] == "") j += 1;

                        TreeNode node_POS_WORD = new TreeNode(pos_words[j]);

                        // k starts at j's value before the skip, so entries passed over by the
                        // skip become children of the tag that was found.
                        for (; k < pos_words.Length && k < j + 3; k += 3)
                        {
                            node_POS_WORD.Nodes.Add(ner_words[k] + "$" + words[k]);
                        } // for
                        node_NP.Nodes.Add(node_POS_WORD);
                    } // for
                    node_sen.Nodes.Add(node_NP);
                    // The next phrase starts three entries past the marker.
                    first = last + 3;
                } // for
                doc.Nodes.Add(node_sen);
            } // for
            this.treeView_sentences.Nodes.Add(doc);
        }

        /// <summary>
        /// A new ContentParser is made on each click, so no state carries over from an earlier
        /// parse.
        /// </summary>
        void LemmatizeText_button_Click(object sender, EventArgs e)
        {
            this.treeView_sentences.Visible =
            this.showMajorSentencesButton.Visible =
            this.showAllSentencesButton.Visible = false;

            if (this.Input_textBox.Text != "")
            {
                this.Output_textBox.Text = "";
                string text = this.Input_textBox.Text;
                ContentParser parser = new ContentParser();
                parser.Parse(text);
                parser.GetResults(ref m_Content, ref words, ref pos_words, ref ner_words);
                MessageBox.Show(StringTable.ReadString(1190), "");

                this.button_showExtractedNounPhrases.Visible =
                this.showPOSTagsButton.Visible =
                this.ApplyNERTags_button.Visible =
                this.showTreeButton.Visible = true;
            }
            else
            {
                // Empty input leaves the earlier results in the fields but keeps the result
                // buttons hidden.
                MessageBox.Show("Error occured when loading text", StringTable.ReadString(1312));
            }
        }

        /// <summary>
        /// Setting Input_textBox.Text also raises TextChanged, which hides the result controls and
        /// clears the output again.
        /// </summary>
        void LoadText_button_Click(object sender, EventArgs e)
        {
            this.treeView_sentences.Visible =
            this.button_showExtractedNounPhrases.Visible =
            this.showPOSTagsButton.Visible =
            this.ApplyNERTags_button.Visible =
            this.showTreeButton.Visible =
            this.showMajorSentencesButton.Visible =
            this.showAllSentencesButton.Visible = false;

            if (this.openFileDialogFile.ShowDialog() == DialogResult.OK)
            {
                this.Output_textBox.Text = "";
                this.Input_textBox.Text = System.IO.File.ReadAllText(this.openFileDialogFile.FileName);
            }
        }

        /// <summary>
        /// Any edit makes the stored results stale, so every result control is hidden.
        /// </summary>
        void Input_textBox_TextChanged(object sender, EventArgs e)
        {
            this.treeView_sentences.Visible =
            this.button_showExtractedNounPhrases.Visible =
            this.showPOSTagsButton.Visible =
            this.ApplyNERTags_button.Visible =
            this.showTreeButton.Visible =
            this.showMajorSentencesButton.Visible =
            this.showAllSentencesButton.Visible = false;

            this.Output_textBox.Text = "";
        }

        void button_showExtractedNounPhrases_Click(object sender, EventArgs e)
        {
            this.treeView_sentences.Visible =
            this.showMajorSentencesButton.Visible =
            this.showAllSentencesButton.Visible = false;

            this.Output_textBox.Text = FormatFirstStyle();
        }

        void showPOSTagsButton_Click(object sender, EventArgs e)
        {
            this.treeView_sentences.Visible =
            this.showMajorSentencesButton.Visible =
            this.showAllSentencesButton.Visible = false;

            this.Output_textBox.Text = FormatSecondStyle();
        }

        void linkLabel_messageBox_Click(object sender, EventArgs e)
        {
            using (TextViewerForm viewer = new TextViewerForm())
            {
                viewer.ShowDialog();
            }
        }

        void ApplyNERTags_button_Click(object sender, EventArgs e)
        {
            this.treeView_sentences.Visible =
            this.showMajorSentencesButton.Visible =
            this.showAllSentencesButton.Visible = false;

            this.Output_textBox.Text = FormatGroupedStyle();
        }

        /// <summary>
        /// The tree is rebuilt on every click, so it always reflects the latest parse.
        /// </summary>
        void showTreeButton_Click(object sender, EventArgs e)
        {
            BuildTree();
            this.treeView_sentences.Visible = true;

            this.showMajorSentencesButton.Visible =
            this.showAllSentencesButton.Visible = true;
        }

        /// <summary>
        /// Expands every node of the tree.
        /// </summary>
        void showMajorSentencesButton_Click(object sender, EventArgs e)
        {
            this.treeView_sentences.ExpandAll();
        }

        /// <summary>
        /// Collapses every node of the tree.
        /// </summary>
        void showAllSentencesButton_Click(object sender, EventArgs e)
        {
            this.treeView_sentences.CollapseAll();
        }
    }
}
