/*
 * Static helpers for text files and the Windows Forms UI. They detect a file's encoding from its
 * leading bytes, open a StreamReader with that encoding, map TenseFormationType and PersonType
 * values to display text, pick an input language by layout name, and show message boxes. Every
 * numeric constant (buffer size, byte positions, marker values, enum thresholds and dialog
 * options) is read from EmbeddedData at fixed offsets, and every display string comes from
 * StringTable. The branches therefore depend on those resources' contents.
 */
namespace App.Lemmatizing
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using VerbInflector;

    internal sealed class SharedHelpers
    {
        public SharedHelpers()
        {
        }


        /// <summary>
        /// Reads the file's first bytes into a buffer whose size and read range come from stored
        /// data. It compares bytes at stored positions with stored values, testing UTF-8, UTF-16
        /// little-endian, UTF-32 and UTF-7 in that order. The first match wins, and
        /// Encoding.Default is kept when nothing matches.
        /// </summary>
        public static Encoding DetectEncoding(string path)
        {
            Encoding encoding = Encoding.Default;
            byte[] buffer = new byte[EmbeddedData.ReadInt32(3404)];
            // The stream is disposed before the comparisons run, so the file is opened only for
            // this short read.
            using (FileStream stream = new FileStream(path, (FileMode)EmbeddedData.ReadInt32(3408)))
            {
                stream.Read(buffer, EmbeddedData.ReadInt32(3412), EmbeddedData.ReadInt32(3416));
            }
            if (buffer[EmbeddedData.ReadInt32(3420)] == EmbeddedData.ReadInt32(3424) && buffer[EmbeddedData.ReadInt32(3428)] == EmbeddedData.ReadInt32(3432) && buffer[EmbeddedData.ReadInt32(3436)] == EmbeddedData.ReadInt32(3440))
            {
                encoding = Encoding.UTF8;
            }
            else if (buffer[EmbeddedData.ReadInt32(3444)] == EmbeddedData.ReadInt32(3448) && buffer[EmbeddedData.ReadInt32(3452)] == EmbeddedData.ReadInt32(3456))
            {
                encoding = Encoding.Unicode;
            }
            else if (buffer[EmbeddedData.ReadInt32(3460)] == 0 && buffer[EmbeddedData.ReadInt32(3464)] == 0 && buffer[EmbeddedData.ReadInt32(3468)] == EmbeddedData.ReadInt32(3472) && buffer[EmbeddedData.ReadInt32(3476)] == EmbeddedData.ReadInt32(3480))
            {
                encoding = Encoding.UTF32;
            }
            else if (buffer[EmbeddedData.ReadInt32(3484)] == EmbeddedData.ReadInt32(3488) && buffer[EmbeddedData.ReadInt32(3492)] == EmbeddedData.ReadInt32(3496) && buffer[EmbeddedData.ReadInt32(3500)] == EmbeddedData.ReadInt32(3504))
            {
                encoding = Encoding.UTF7;
            }
            return encoding;
        }

        /// <summary>
        /// The file is opened twice, first for detection and then by the reader. The caller owns
        /// the returned reader and must dispose it.
        /// </summary>
        public static StreamReader CreateStreamReader(string path)
        {
            Encoding encoding = DetectEncoding(path);
            return new StreamReader(path, encoding);
        }

        /// <summary>
        /// Splits the enum value into ranges using stored thresholds, then matches it against
        /// stored values to choose a StringTable offset. Any value that is not matched returns
        /// null.
        /// </summary>
        public static string GetTenseName(TenseFormationType tense)
        {
            int value = (int)tense;
            if (value <= EmbeddedData.ReadInt32(3508))
            {
                if (value <= EmbeddedData.ReadInt32(3512))
                {
                    // The switch is keyed on the value minus a stored base. If the base is B, then
                    // B+3 yields the string at offset 3446, while B+2 returns null.
                    switch (value - EmbeddedData.ReadInt32(3516))
                    {
                        case 0:
                            return StringTable.ReadString(3463);
                        case 1:
                            return StringTable.ReadString(3494);
                        case 2:
                            return null;
                        case 3:
                            return StringTable.ReadString(3446);
                    }
                    if (value == EmbeddedData.ReadInt32(3520))
                    {
                        return StringTable.ReadString(3528);
                    }
                    return null;
                }
                if (value == EmbeddedData.ReadInt32(3524))
                {
                    return StringTable.ReadString(3257);
                }
                if (value == EmbeddedData.ReadInt32(3528))
                {
                    return StringTable.ReadString(3278);
                }
                if (value == EmbeddedData.ReadInt32(3532))
                {
                    return StringTable.ReadString(3376);
                }
                return null;
            }
            if (value <= EmbeddedData.ReadInt32(3536))
            {
                if (value == EmbeddedData.ReadInt32(3540))
                    return StringTable.ReadString(3407);
                if (value == EmbeddedData.ReadInt32(3544))
                    return StringTable.ReadString(3334);
                if (value == EmbeddedData.ReadInt32(3548))
                    return StringTable.ReadString(3307);
                return null;
            }
            if (value == EmbeddedData.ReadInt32(3552))
            {
                return StringTable.ReadString(3535);
            }
            if (value == EmbeddedData.ReadInt32(3556))
            {
                return StringTable.ReadString(3517);
            }
            if (value == EmbeddedData.ReadInt32(3560))
            {
                return StringTable.ReadString(3355);
            }
            return null;
        }

        /// <summary>
        /// Uses the same layered lookup as GetTenseName. Here case 1 and any unmatched value give
        /// string.Empty rather than null.
        /// </summary>
        public static string GetPersonName(PersonType person)
        {
            int value = (int)person;
            if (value <= EmbeddedData.ReadInt32(3564))
            {
                switch (value - EmbeddedData.ReadInt32(3568))
                {
                    case 0:
                        return StringTable.ReadString(3558);
                    case 1:
                        return string.Empty;
                    case 2:
                        return StringTable.ReadString(3583);
                }
                if (value == EmbeddedData.ReadInt32(3572))
                {
                    return StringTable.ReadString(3608);
                }
                return string.Empty;
            }
            if (value == EmbeddedData.ReadInt32(3576))
            {
                return StringTable.ReadString(3633);
            }
            if (value == EmbeddedData.ReadInt32(3580))
            {
                return StringTable.ReadString(3656);
            }
            if (value == EmbeddedData.ReadInt32(3584))
            {
                return StringTable.ReadString(3679);
            }
            return string.Empty;
        }

        /// <summary>
        /// Each installed layout name is lowercased and compared with two stored strings. Every
        /// match sets the current input language, so when several match, the last one in installed
        /// order stays selected.
        /// </summary>
        public static void SelectEnglishInputLanguage()
        {
            foreach (InputLanguage language in InputLanguage.InstalledInputLanguages)
            {
                if (!string.IsNullOrEmpty(language.LayoutName))
                {
                    if (language.LayoutName.ToLower().Equals(StringTable.ReadString(3702)) || language.LayoutName.ToLower().Equals(StringTable.ReadString(3713)))
                    {
                        InputLanguage.CurrentInputLanguage = language;
                    }
                }
            }
        }

        /// <summary>
        /// The caption, buttons, icon, default button and options are all read from stored data and
        /// cast to their enums.
        /// </summary>
        public static void ShowWarning(string message)
        {
            DialogResult result = MessageBox.Show(message, StringTable.ReadString(3728), (MessageBoxButtons)EmbeddedData.ReadInt32(3588), (MessageBoxIcon)EmbeddedData.ReadInt32(3592), (MessageBoxDefaultButton)EmbeddedData.ReadInt32(3596), (MessageBoxOptions)EmbeddedData.ReadInt32(3600));
        }

        /// <summary>
        /// Same as ShowWarning, but only the caption, buttons and icon come from stored data.
        /// </summary>
        public static void ShowMessage(string message)
        {
            DialogResult result = MessageBox.Show(message, StringTable.ReadString(3735), (MessageBoxButtons)EmbeddedData.ReadInt32(3604), (MessageBoxIcon)EmbeddedData.ReadInt32(3608));
        }
    }
}
