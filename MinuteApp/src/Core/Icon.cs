namespace MinuteApp.Core
{
    /// <summary>
    /// FontAwesome glyphs the XAML reads through x:Static; FALabel shows them in that font.
    /// </summary>
    public static class Icon
    {
        public const string FAFacebook = "\uf09a";

        public const string FAGoogle = "\uf1a0";

        public const string FATwitter = "\uf099";

        public const string FAEdit = "\uf044";

        public const string FACog = "\uf013";

        public const string FABack = "\uf053";

        public const string FaBackArrow = "\uf060";

        public const string FAPlay = "\uf04b";
    }
}
