/*
 * A Windows Forms window that turns the text in the input box into tokens and shows the formatted
 * result with the elapsed time. The user types text or loads it from a file, picks a level and a
 * unit in two drop-down lists, and starts a run with the button or F5. The run reads both
 * selections through the two properties and passes them to Tokenizer.Tokenize, then to the result
 * formatter. The constructor must call InitializeComponent before it sets the list positions,
 * because the items do not exist until then.
 */
using Lemmatizer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Diagnostics;
using ResultFormatter = Hyphenation.TextResources;
using Token = Hyphenation.WordEntry;

namespace App.Lemmatizing
{
    public sealed class MainForm2 : Form
    {
        /// <summary>
        /// Maps the unit list by position: 0 gives Sentence, 1 gives Word and 2 gives Character.
        /// Any other index, including -1 when nothing is selected, gives None.
        /// </summary>
        public ProcessingMode SelectedUnit
        {
            get
            {
                switch (comboBoxUnit.SelectedIndex)
                {
                    case 0:
                        return ProcessingMode.Sentence;

                    case 1:
                        return ProcessingMode.Word;

                    case 2:
                        return ProcessingMode.Character;
                }
                return ProcessingMode.None;
            }
        }
        /// <summary>
        /// Matches the lower-cased item text, so "Best" becomes "best" and gives LanguageId.Best.
        /// "Parallel" and any text that matches no branch fall through to LanguageId.Parallel.
        /// </summary>
        public LanguageId SelectedLevel
        {
            get
            {
                string selected;
                if ((selected = comboBoxLevel.SelectedItem.ToString().ToLower()) != null)
                {
                    if (selected == "simple")
                    {
                        return LanguageId.Simple;
                    }
                    if (selected == "complex")
                    {
                        return LanguageId.Complex;
                    }
                    if (selected == "best")
                    {
                        return LanguageId.Best;
                    }
                }
                return LanguageId.Parallel;
            }
        }
        /// <summary>
        /// The stopwatch starts before the empty check, so the time shown covers both tokenizing
        /// and formatting. Empty input shows "0" plus the suffix and skips the run.
        /// </summary>
        private void LemmatizeButton_Click(object sender, EventArgs e)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            if (!string.IsNullOrEmpty(textBoxInput.Text))
            {
                List<Token> tokens = Tokenizer.Tokenize(textBoxInput.Text, SelectedLevel, SelectedUnit);
                // The unit is cast to Lemmatizer.LevelOfLemmatizer, so the formatter gets it by
                // its underlying numeric value.
                textBoxOutput.Text = ResultFormatter.JoinTokens(tokens, false, (Lemmatizer.LevelOfLemmatizer)SelectedUnit, new string[] { "  " + default(ProcessingMode).ToString(), "   " + default(ProcessingMode).ToString() });
                textBoxTime.Text = stopwatch.ElapsedMilliseconds + AppResources.text__ms;
            }
            else
            {
                textBoxTime.Text = "0" + AppResources.text__ms;
            }
            stopwatch.Stop();
        }

        /// <summary>
        /// On cancel the input is left unchanged. On OK the whole file text replaces the input box.
        /// </summary>
        private void OpenButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = AppResources.Text_File_Format,
                Multiselect = false,
                CheckFileExists = true
            })
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBoxInput.Text = System.IO.File.ReadAllText(dialog.FileName);
            }
        }

        private void CopyButton_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText throws on null or empty text, so copying is skipped when there is
            // no output.
            if (!string.IsNullOrEmpty(textBoxOutput.Text))
            {
                Clipboard.SetText(textBoxOutput.Text);
            }
        }

        /// <summary>
        /// This runs for keys pressed in any child control because the form sets KeyPreview. F5 is
        /// compared with KeyData, so it matches only with no modifier keys.
        /// </summary>
        private void MainForm2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData.Equals(Keys.F5))
            {
                LemmatizeButton_Click(sender, e);
            }
            else if (e.KeyData == Keys.Escape)
            {
                Close();
            }
            else if (e.Control)
            {
                // KeyCode ignores modifiers, so Ctrl+Shift+A also selects all. Focus moves to the
                // input first, so the selection applies there whatever control had focus.
                if (e.KeyCode == Keys.A)
                {
                    // Select all text
                    textBoxInput.Focus();
                    textBoxInput.Select(0, textBoxInput.Text.Length);

                }
            }
        }

        private void OutputTextBox_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            textBoxInput.Clear();
            textBoxOutput.Clear();
            // Moving focus into the input can raise its Enter event, which switches the input
            // language.
            textBoxInput.Focus();
        }
        private void ExitButton_Click(object sender, EventArgs e)
        {
            // The Exit button shows a description of the input text, then closes the form.
            MessageBox.Show(Tokenizer.Describe(textBoxInput.Text, false), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }
        private void InputTextBox_Enter(object sender, EventArgs e)
        {
            // Runs each time the input box gains focus.
            SharedHelpers.SelectEnglishInputLanguage();
        }

        private void AboutButton_Click(object sender, EventArgs e)
        {
            // The using block disposes the modal window after it closes.
            using (ImageViewerForm about = new ImageViewerForm())
            {
                about.ShowDialog();
            }
        }
        public MainForm2()
        {
            InitializeComponent();
            // Index 3 selects "Parallel" and index 0 selects "Sentence".
            comboBoxLevel.SelectedIndex = 3;
            comboBoxUnit.SelectedIndex = 0;
        }
        protected override void Dispose(bool disposing)
        {
            // The null check is needed because InitializeComponent never assigns components.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Layout is suspended while properties are set and resumed at the end. The order of items
        /// in both lists must stay in step with SelectedUnit and the constructor's indexes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm2));
            this.buttonLemmatize = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.groupBoxLevel = new System.Windows.Forms.GroupBox();
            this.comboBoxUnit = new System.Windows.Forms.ComboBox();
            this.comboBoxLevel = new System.Windows.Forms.ComboBox();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.textBoxTime = new System.Windows.Forms.TextBox();
            this.labelTime = new System.Windows.Forms.Label();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.textBoxInput = new System.Windows.Forms.TextBox();
            this.textBoxOutput = new System.Windows.Forms.TextBox();
            this.groupBoxUnit = new System.Windows.Forms.GroupBox();
            this.panelTop.SuspendLayout();
            this.groupBoxLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.groupBoxUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonLemmatize
            // 
            this.buttonLemmatize.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonLemmatize.Location = new Point(870, 76);
            this.buttonLemmatize.Name = "buttonLemmatize";
            this.buttonLemmatize.Size = new Size(95, 26);
            this.buttonLemmatize.TabIndex = 0;
            this.buttonLemmatize.Text = "Lemmatize";
            this.buttonLemmatize.UseVisualStyleBackColor = true;
            this.buttonLemmatize.Click += new System.EventHandler(this.LemmatizeButton_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.groupBoxUnit);
            this.panelTop.Controls.Add(this.buttonAbout);
            this.panelTop.Controls.Add(this.groupBoxLevel);
            this.panelTop.Controls.Add(this.buttonExit);
            this.panelTop.Controls.Add(this.buttonClear);
            this.panelTop.Controls.Add(this.textBoxTime);
            this.panelTop.Controls.Add(this.labelTime);
            this.panelTop.Controls.Add(this.buttonCopy);
            this.panelTop.Controls.Add(this.buttonOpen);
            this.panelTop.Controls.Add(this.buttonLemmatize);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(977, 112);
            this.panelTop.TabIndex = 1;
            // 
            // buttonAbout
            // 
            this.buttonAbout.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonAbout.Location = new Point(870, 48);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new Size(95, 26);
            this.buttonAbout.TabIndex = 8;
            this.buttonAbout.Text = "About";
            this.buttonAbout.UseVisualStyleBackColor = true;
            this.buttonAbout.Click += new System.EventHandler(this.AboutButton_Click);
            // 
            // groupBoxLevel
            // 
            this.groupBoxLevel.Controls.Add(this.comboBoxLevel);
            this.groupBoxLevel.Location = new Point(277, 42);
            this.groupBoxLevel.Name = "groupBoxLevel";
            this.groupBoxLevel.Size = new Size(144, 46);
            this.groupBoxLevel.TabIndex = 7;
            this.groupBoxLevel.TabStop = false;
            this.groupBoxLevel.Text = "Lemmatize Level";
            // 
            // comboBoxUnit
            // 
            this.comboBoxUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxUnit.FormattingEnabled = true;
            this.comboBoxUnit.Items.AddRange(new object[] {
            "Sentence",
            "Word",
            "Charachter"});
            this.comboBoxUnit.Location = new Point(6, 11);
            this.comboBoxUnit.Name = "comboBoxUnit";
            this.comboBoxUnit.Size = new Size(90, 25);
            this.comboBoxUnit.TabIndex = 1;
            // 
            // comboBoxLevel
            // 
            this.comboBoxLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLevel.FormattingEnabled = true;
            this.comboBoxLevel.Items.AddRange(new object[] {
            "Simple",
            "Complex",
            "Best",
            "Parallel"});
            this.comboBoxLevel.Location = new Point(3, 15);
            this.comboBoxLevel.Name = "comboBoxLevel";
            this.comboBoxLevel.Size = new Size(135, 25);
            this.comboBoxLevel.TabIndex = 2;
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonExit.Location = new Point(870, 20);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new Size(95, 26);
            this.buttonExit.TabIndex = 6;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonClear.Location = new Point(769, 20);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new Size(95, 26);
            this.buttonClear.TabIndex = 5;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // textBoxTime
            // 
            this.textBoxTime.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)));
            this.textBoxTime.BackColor = Color.White;
            this.textBoxTime.Location = new Point(769, 80);
            this.textBoxTime.Name = "textBoxTime";
            this.textBoxTime.ReadOnly = true;
            this.textBoxTime.Size = new Size(95, 23);
            this.textBoxTime.TabIndex = 3;
            this.textBoxTime.TabStop = false;
            this.textBoxTime.Text = "0ms";
            // 
            // labelTime
            // 
            this.labelTime.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.labelTime.AutoSize = true;
            this.labelTime.Location = new Point(804, 83);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new Size(62, 17);
            this.labelTime.TabIndex = 6;
            this.labelTime.Text = "Time Pass:";
            // 
            // buttonCopy
            // 
            this.buttonCopy.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonCopy.Location = new Point(668, 20);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new Size(95, 26);
            this.buttonCopy.TabIndex = 4;
            this.buttonCopy.Text = "Copy";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonOpen.Location = new Point(567, 20);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new Size(95, 26);
            this.buttonOpen.TabIndex = 3;
            this.buttonOpen.Text = "Open";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = SystemColors.ActiveBorder;
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Location = new Point(0, 112);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.textBoxInput);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.textBoxOutput);
            this.splitContainer.Size = new Size(977, 512);
            this.splitContainer.SplitterDistance = 270;
            this.splitContainer.SplitterWidth = 9;
            this.splitContainer.TabIndex = 2;
            // 
            // textBoxInput
            // 
            this.textBoxInput.AcceptsReturn = true;
            this.textBoxInput.AcceptsTab = true;
            this.textBoxInput.Dock = DockStyle.Fill;
            this.textBoxInput.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxInput.Location = new Point(0, 0);
            this.textBoxInput.MaxLength = 0;
            this.textBoxInput.Multiline = true;
            this.textBoxInput.Name = "textBoxInput";
            this.textBoxInput.RightToLeft = RightToLeft.No;
            this.textBoxInput.ScrollBars = ScrollBars.Vertical;
            this.textBoxInput.Size = new Size(977, 270);
            this.textBoxInput.TabIndex = 0;
            this.textBoxInput.Text = resources.GetString("textBoxInput.Text");
            this.textBoxInput.Enter += new System.EventHandler(this.InputTextBox_Enter);
            // 
            // textBoxOutput
            // 
            this.textBoxOutput.AcceptsReturn = true;
            this.textBoxOutput.AcceptsTab = true;
            this.textBoxOutput.BackColor = Color.White;
            this.textBoxOutput.Dock = DockStyle.Fill;
            this.textBoxOutput.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxOutput.Location = new Point(0, 0);
            this.textBoxOutput.MaxLength = 0;
            this.textBoxOutput.Multiline = true;
            this.textBoxOutput.Name = "textBoxOutput";
            this.textBoxOutput.ReadOnly = true;
            this.textBoxOutput.RightToLeft = RightToLeft.No;
            this.textBoxOutput.ScrollBars = ScrollBars.Vertical;
            this.textBoxOutput.Size = new Size(977, 233);
            this.textBoxOutput.TabIndex = 0;
            this.textBoxOutput.TabStop = false;
            this.textBoxOutput.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OutputTextBox_MouseDown);
            // 
            // groupBoxUnit
            // 
            this.groupBoxUnit.Controls.Add(this.comboBoxUnit);
            this.groupBoxUnit.Location = new Point(24, 42);
            this.groupBoxUnit.Name = "groupBox1";
            this.groupBoxUnit.Size = new Size(100, 46);
            this.groupBoxUnit.TabIndex = 9;
            this.groupBoxUnit.TabStop = false;
            this.groupBoxUnit.Text = "Unit";
            // 
            // MainForm2
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(977, 624);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.panelTop);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MinimumSize = new Size(995, 670);
            this.Name = "MainForm2";
            this.Text = "Lemmatizer";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm2_KeyDown);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.groupBoxLevel.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.groupBoxUnit.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private Button buttonLemmatize;
        private Panel panelTop;
        private SplitContainer splitContainer;
        private TextBox textBoxInput;
        private TextBox textBoxOutput;
        private Button buttonOpen;
        private Button buttonCopy;
        private TextBox textBoxTime;
        private Label labelTime;
        private Button buttonClear;
        private Button buttonExit;
        private GroupBox groupBoxLevel;
        private ComboBox comboBoxLevel;
        private Button buttonAbout;
        /// <summary>
        /// SelectedUnit reads this list by item position, while comboBoxLevel is read by item text.
        /// </summary>
        private ComboBox comboBoxUnit;
        private GroupBox groupBoxUnit;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
