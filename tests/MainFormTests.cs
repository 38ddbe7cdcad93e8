/*
 * Drives MainForm2 the way a user would, through named controls, button clicks, reflected key
 * presses and the program's entry point, then checks the boxes, the clipboard and the windows that
 * result. Each test shows a fresh form, and Dispose closes every window still open so none carry
 * into the next test. WhenOpened handles windows that block the caller: it polls
 * Application.OpenForms from a timer while the action runs and passes the new window to a callback
 * that inspects and closes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Lemmatizing;
using Lemmatizer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class MainForm2Tests : IDisposable
    {
        public void Dispose()
        {
            // ToList takes a snapshot first, because disposing a form removes it from
            // Application.OpenForms while the list is being walked.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // The search includes nested containers. Single throws when a name matches no control
            // or several, so a renamed control fails the test at once.
            return (T)form.Controls.Find(name, true).Single();
        }

        static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }

        static MainForm2 Shown()
        {
            var form = new MainForm2();
            form.Show();
            return form;
        }

        /// <summary>
        /// A key pressed anywhere in the window reaches the form's KeyDown (KeyPreview).
        /// </summary>
        static void Press(Form form, Keys keys)
        {
            // OnKeyDown is protected, so reflection is needed to raise it from outside, and
            // invoking it on the form runs the form's KeyDown handlers.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(keys) });
        }

        /// <summary>
        /// The user clicks into the input box. Entering it the first time runs
        /// SharedHelpers.SelectEnglishInputLanguage, which reads the hidden StringTable that is not
        /// shipped; that stop is expected and is not what these tests check.
        /// </summary>
        static TextBox EnterInput(Form form)
        {
            var input = Find<TextBox>(form, "textBoxInput");
            Record.Exception(() => input.Focus());
            return input;
        }

        /// <summary>
        /// Runs action while a timer waits for a new window of type T, then hands it to onOpen.
        /// </summary>
        static void WhenOpened<T>(Action action, Action<T> onOpen) where T : Form
        {
            // Windows open before the action are recorded, so an existing window of type T is
            // never mistaken for the new one.
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 200 };
            // A WinForms timer ticks on the UI thread, so this handler runs only while action
            // pumps messages, as a modal dialog or message loop does. If action returns without
            // opening a window, onOpen is never called.
            timer.Tick += (s, e) =>
            {
                var opened = Application.OpenForms.OfType<T>().FirstOrDefault(form => !before.Contains(form));
                if (opened != null)
                {
                    // The timer stops before onOpen because closing the window inside onOpen can
                    // pump messages, and a later tick could hand over the same window again.
                    timer.Stop();
                    onOpen(opened);
                }
            };
            timer.Start();
            action();
            timer.Dispose();
        }

        [Fact]
        public void StartOpensTheLemmatizerWithParallelAndSentence()
        {
            MainForm2 started = null;
            string level = null, unit = null;
            // The entry point runs with no arguments. The callback reads both combo boxes, then
            // closes the form so the invocation can return.
            WhenOpened<MainForm2>(() => typeof(MainForm2).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }), form =>
            {
                started = form;
                level = Find<ComboBox>(form, "comboBoxLevel").Text;
                unit = Find<ComboBox>(form, "comboBoxUnit").Text;
                form.Close();
            });

            Assert.Equal("Parallel", level);
            Assert.Equal("Sentence", unit);
            Assert.Equal(LanguageId.Parallel, started.SelectedLevel);
            Assert.Equal(ProcessingMode.Sentence, started.SelectedUnit);
        }

        [Fact]
        public void OpenPutsTheChosenFileInTheInputBox()
        {
            var form = Shown();
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "text from a file");

            WhenOpened<Form>(() => Click(form, "buttonOpen"), dialog =>
            {
                // The file name field is the only combo box that accepts typed text, that is,
                // whose style is not DropDownList.
                dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            });

            Assert.Equal("text from a file", Find<TextBox>(form, "textBoxInput").Text);
            File.Delete(path);
        }

        [Fact]
        public void CopyPutsTheOutputOnTheClipboardOnlyWhenThereIsOne()
        {
            var form = Shown();
            // Known clipboard text shows whether the first click, made with an empty output box,
            // wrote anything.
            Clipboard.SetText("earlier");

            Click(form, "buttonCopy");
            Assert.Equal("earlier", Clipboard.GetText());

            Find<TextBox>(form, "textBoxOutput").Text = "lemmas";
            Click(form, "buttonCopy");
            Assert.Equal("lemmas", Clipboard.GetText());
        }

        [Fact]
        public void ClearEmptiesBothBoxes()
        {
            var form = Shown();
            var input = EnterInput(form);
            input.Text = "some text";
            Find<TextBox>(form, "textBoxOutput").Text = "lemmas";

            Click(form, "buttonClear");

            Assert.Equal("", input.Text);
            Assert.Equal("", Find<TextBox>(form, "textBoxOutput").Text);
        }

        [Fact]
        public void KeysSelectAllLemmatizeAndClose()
        {
            var form = Shown();
            var input = EnterInput(form);
            input.Text = "";
            var time = Find<TextBox>(form, "textBoxTime");
            time.Text = "";

            // With empty input, F5 still reports a time of 0ms.
            Press(form, Keys.F5);
            Assert.Equal("0ms", time.Text);

            input.Text = "some text";
            Press(form, Keys.Control | Keys.A);
            // Ctrl+A must select the whole input, 9 characters for this text.
            Assert.Equal(input.Text.Length, input.SelectionLength);

            Press(form, Keys.Escape);
            // Escape closes the form, and a shown non-modal form is disposed when it closes.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void AboutOpensTheAboutWindow()
        {
            var form = Shown();
            bool opened = false;

            WhenOpened<ImageViewerForm>(() => Click(form, "buttonAbout"), about =>
            {
                // Visibility is recorded before closing, since it can't be checked once the window
                // has closed.
                opened = about.Visible;
                about.Close();
            });

            Assert.True(opened);
        }

        [Fact]
        public void LemmatizeOnEmptyInputShowsZeroAndKeepsTheOutput()
        {
            var form = Shown();
            Find<TextBox>(form, "textBoxInput").Text = "";
            Find<TextBox>(form, "textBoxOutput").Text = "earlier result";
            Find<TextBox>(form, "textBoxTime").Text = "";

            Click(form, "buttonLemmatize");

            Assert.Equal("0ms", Find<TextBox>(form, "textBoxTime").Text);
            Assert.Equal("earlier result", Find<TextBox>(form, "textBoxOutput").Text);
        }
    }
}
