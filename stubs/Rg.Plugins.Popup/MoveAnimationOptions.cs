// Stand-in for the Rg.Plugins.Popup package: where a popup animation starts and ends (the XAML uses Center).
namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions
    {
        Center
    }
}
