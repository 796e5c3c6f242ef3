/*
 * Maps each list item to one of three tile templates, which are built once per selector and
 * returned again for every matching item, so items of the same Type share one DataTemplate object.
 */
using MinuteApp.ViewModels.Views;
using MinuteApp.Views.ContentViews;
using Xamarin.Forms;

namespace MinuteApp.Core
{
    /// <summary>
    /// Picks a list item's tile by its Type: "Video" a MovieContentView, "Description" a
    /// DescriptionContentView, anything else a PosterContentView.
    /// </summary>
    public class MovieTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _posterTemplate = new DataTemplate(typeof(PosterContentView));
        private readonly DataTemplate _movieTemplate = new DataTemplate(typeof(MovieContentView));
        private readonly DataTemplate _descriptionTemplate = new DataTemplate(typeof(DescriptionContentView));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // An item that is not an ItemViewModel, or whose Type is null, switches on null and
            // gets the poster tile; the match is case-sensitive, so "video" also gets a poster.
            switch ((item as ItemViewModel)?.Type)
            {
                case "Video":
                    return _movieTemplate;
                case "Description":
                    return _descriptionTemplate;
                default:
                    return _posterTemplate;
            }
        }
    }
}
