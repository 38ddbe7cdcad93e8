namespace App.Lemmatizing
{
    partial class MainForm4
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm4));
            this.Input_textBox = new System.Windows.Forms.RichTextBox();
            this.Output_textBox = new System.Windows.Forms.RichTextBox();
            this.LoadText_button = new System.Windows.Forms.Button();
            this.LemmatizeText_button = new System.Windows.Forms.Button();
            this.openFileDialogFile = new System.Windows.Forms.OpenFileDialog();
            this.button_showExtractedNounPhrases = new System.Windows.Forms.Button();
            this.showPOSTagsButton = new System.Windows.Forms.Button();
            this.ApplyNERTags_button = new System.Windows.Forms.Button();
            this.linkLabel_messageBox = new System.Windows.Forms.Button();
            this.showTreeButton = new System.Windows.Forms.Button();
            this.treeView_sentences = new System.Windows.Forms.TreeView();
            this.showMajorSentencesButton = new System.Windows.Forms.Button();
            this.showAllSentencesButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.Input_textBox.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Input_textBox.Location = new System.Drawing.Point(13, 13);
            this.Input_textBox.Name = "Input_textBox";
            this.Input_textBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Input_textBox.Size = new System.Drawing.Size(709, 297);
            this.Input_textBox.TabIndex = 0;
            this.Input_textBox.Text = "";
            this.Input_textBox.TextChanged += new System.EventHandler(this.Input_textBox_TextChanged);
            this.Output_textBox.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Output_textBox.Location = new System.Drawing.Point(13, 354);
            this.Output_textBox.Name = "Output_textBox";
            this.Output_textBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Output_textBox.Size = new System.Drawing.Size(709, 221);
            this.Output_textBox.TabIndex = 1;
            this.Output_textBox.Text = "";
            this.LoadText_button.BackColor = System.Drawing.SystemColors.HighlightText;
            this.LoadText_button.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LoadText_button.Location = new System.Drawing.Point(728, 13);
            this.LoadText_button.Name = "LoadText_button";
            this.LoadText_button.Size = new System.Drawing.Size(113, 32);
            this.LoadText_button.TabIndex = 2;
            this.LoadText_button.Text = "Load text";
            this.LoadText_button.UseVisualStyleBackColor = false;
            this.LoadText_button.Click += new System.EventHandler(this.LoadText_button_Click);
            this.LemmatizeText_button.BackColor = System.Drawing.SystemColors.Highlight;
            this.LemmatizeText_button.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LemmatizeText_button.Location = new System.Drawing.Point(13, 316);
            this.LemmatizeText_button.Name = "LemmatizeText_button";
            this.LemmatizeText_button.Size = new System.Drawing.Size(113, 32);
            this.LemmatizeText_button.TabIndex = 3;
            this.LemmatizeText_button.Text = "Lemmatizer";
            this.LemmatizeText_button.UseVisualStyleBackColor = false;
            this.LemmatizeText_button.Click += new System.EventHandler(this.LemmatizeText_button_Click);
            this.openFileDialogFile.SupportMultiDottedExtensions = true;
            this.button_showExtractedNounPhrases.BackColor = System.Drawing.SystemColors.Highlight;
            this.button_showExtractedNounPhrases.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_showExtractedNounPhrases.Location = new System.Drawing.Point(142, 316);
            this.button_showExtractedNounPhrases.Name = "button_showExtractedNounPhrases";
            this.button_showExtractedNounPhrases.Size = new System.Drawing.Size(147, 32);
            this.button_showExtractedNounPhrases.TabIndex = 4;
            this.button_showExtractedNounPhrases.Text = "Show phrases";
            this.button_showExtractedNounPhrases.UseVisualStyleBackColor = false;
            this.button_showExtractedNounPhrases.Visible = false;
            this.button_showExtractedNounPhrases.Click += new System.EventHandler(this.button_showExtractedNounPhrases_Click);
            this.showPOSTagsButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.showPOSTagsButton.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showPOSTagsButton.Location = new System.Drawing.Point(294, 316);
            this.showPOSTagsButton.Name = "showPOSTagsButton";
            this.showPOSTagsButton.Size = new System.Drawing.Size(145, 32);
            this.showPOSTagsButton.TabIndex = 5;
            this.showPOSTagsButton.Text = "Show POS tags";
            this.showPOSTagsButton.UseVisualStyleBackColor = false;
            this.showPOSTagsButton.Visible = false;
            this.showPOSTagsButton.Click += new System.EventHandler(this.showPOSTagsButton_Click);
            this.ApplyNERTags_button.BackColor = System.Drawing.SystemColors.Highlight;
            this.ApplyNERTags_button.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ApplyNERTags_button.Location = new System.Drawing.Point(445, 316);
            this.ApplyNERTags_button.Name = "ApplyNERTags_button";
            this.ApplyNERTags_button.Size = new System.Drawing.Size(137, 32);
            this.ApplyNERTags_button.TabIndex = 6;
            this.ApplyNERTags_button.Text = "Show NER Tags";
            this.ApplyNERTags_button.UseVisualStyleBackColor = false;
            this.ApplyNERTags_button.Visible = false;
            this.ApplyNERTags_button.Click += new System.EventHandler(this.ApplyNERTags_button_Click);
            this.linkLabel_messageBox.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.linkLabel_messageBox.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_messageBox.Location = new System.Drawing.Point(728, 56);
            this.linkLabel_messageBox.Name = "linkLabel_messageBox";
            this.linkLabel_messageBox.Size = new System.Drawing.Size(55, 14);
            this.linkLabel_messageBox.TabIndex = 7;
            this.linkLabel_messageBox.Text = "Help/Info";
            this.linkLabel_messageBox.UseVisualStyleBackColor = false;
            this.linkLabel_messageBox.Click += new System.EventHandler(this.linkLabel_messageBox_Click);
            this.showTreeButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.showTreeButton.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showTreeButton.Location = new System.Drawing.Point(EmbeddedData.ReadInt32(1964), EmbeddedData.ReadInt32(1968));
            this.showTreeButton.Name = StringTable.ReadString(1692);
            this.showTreeButton.Size = new System.Drawing.Size(EmbeddedData.ReadInt32(1972), EmbeddedData.ReadInt32(1976));
            this.showTreeButton.TabIndex = EmbeddedData.ReadInt32(1980);
            this.showTreeButton.Text = StringTable.ReadString(1709);
            this.showTreeButton.UseVisualStyleBackColor = false;
            this.showTreeButton.Visible = false;
            this.showTreeButton.Click += new System.EventHandler(this.showTreeButton_Click);
            this.treeView_sentences.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeView_sentences.Location = new System.Drawing.Point(728, 77);
            this.treeView_sentences.Name = "treeView_sentences";
            this.treeView_sentences.RightToLeftLayout = true;
            this.treeView_sentences.Size = new System.Drawing.Size(312, 498);
            this.treeView_sentences.TabIndex = 8;
            this.treeView_sentences.Visible = false;
            this.showMajorSentencesButton.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.showMajorSentencesButton.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showMajorSentencesButton.Location = new System.Drawing.Point(728, 316);
            this.showMajorSentencesButton.Name = "showMajorSentencesButton";
            this.showMajorSentencesButton.Size = new System.Drawing.Size(145, 32);
            this.showMajorSentencesButton.TabIndex = 9;
            this.showMajorSentencesButton.Text = "Major Sentences";
            this.showMajorSentencesButton.UseVisualStyleBackColor = false;
            this.showMajorSentencesButton.Visible = false;
            this.showMajorSentencesButton.Click += new System.EventHandler(this.showMajorSentencesButton_Click);
            this.showAllSentencesButton.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.showAllSentencesButton.Font = new System.Drawing.Font("MS Reference Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showAllSentencesButton.Location = new System.Drawing.Point(879, 316);
            this.showAllSentencesButton.Name = "showAllSentencesButton";
            this.showAllSentencesButton.Size = new System.Drawing.Size(161, 32);
            this.showAllSentencesButton.TabIndex = 10;
            this.showAllSentencesButton.Text = "All Sentences";
            this.showAllSentencesButton.UseVisualStyleBackColor = false;
            this.showAllSentencesButton.Visible = false;
            this.showAllSentencesButton.Click += new System.EventHandler(this.showAllSentencesButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedData.ReadSingle(2124), EmbeddedData.ReadSingle(2128));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1055, 586);
            this.Controls.Add(this.showAllSentencesButton);
            this.Controls.Add(this.showMajorSentencesButton);
            this.Controls.Add(this.treeView_sentences);
            this.Controls.Add(this.showTreeButton);
            this.Controls.Add(this.linkLabel_messageBox);
            this.Controls.Add(this.ApplyNERTags_button);
            this.Controls.Add(this.showPOSTagsButton);
            this.Controls.Add(this.button_showExtractedNounPhrases);
            this.Controls.Add(this.LemmatizeText_button);
            this.Controls.Add(this.LoadText_button);
            this.Controls.Add(this.Output_textBox);
            this.Controls.Add(this.Input_textBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "LemmatizerForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RichTextBox Input_textBox;
        private System.Windows.Forms.RichTextBox Output_textBox;
        private System.Windows.Forms.Button LoadText_button;
        private System.Windows.Forms.Button LemmatizeText_button;
        private System.Windows.Forms.OpenFileDialog openFileDialogFile;
        private System.Windows.Forms.Button button_showExtractedNounPhrases;
        private System.Windows.Forms.Button showPOSTagsButton;
        private System.Windows.Forms.Button ApplyNERTags_button;
        private System.Windows.Forms.Button linkLabel_messageBox;
        private System.Windows.Forms.Button showTreeButton;
        private System.Windows.Forms.TreeView treeView_sentences;
        private System.Windows.Forms.Button showMajorSentencesButton;
        private System.Windows.Forms.Button showAllSentencesButton;
    }
}
