namespace MinuteApp.Core
{
    /// <summary>
    /// Font sizes the XAML reads through x:Static.
    /// </summary>
    public static class FontSize
    {
        public const double Title = 24;

        public const double Subtitle = 18;

        public const double Menu = 16;

        public const double Body = 14;
    }
}
