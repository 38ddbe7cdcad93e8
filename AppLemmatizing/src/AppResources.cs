namespace App.Lemmatizing
{
    internal static class AppResources
    {
        internal const string text__ms = "ms";
        internal const string Text_File_Format = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
    }
}
