/*
 * Keeps a stack of item views in step with ItemsSource: a new source, a new template or selector,
 * and any change event from an observable source all lead to Render, which throws away the old
 * layout and builds a fresh one. No view survives a rebuild, so item views hold no state across
 * changes. The stack's direction is read from the ScrollView's Orientation only when Render runs.
 */
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace MinuteApp.Controls
{
    /// <summary>
    /// A ScrollView that stacks one view per item of ItemsSource, in its own orientation. Each view
    /// comes from ItemTemplateSelector when set, else from ItemTemplate, and has the item as its
    /// BindingContext.
    /// </summary>
    public class ScrollList : ScrollView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ScrollList), null,
                propertyChanged: OnItemsSourceChanged);

        public IEnumerable ItemsSource
        {
            set
            {
                // Assigning the instance already held returns early, so no rebuild happens.
                if (Equals(ItemsSource, value))
                    return;

                // Bindings set the value through SetValue without this setter, so the rebuild is
                // driven by the propertyChanged callback.
                SetValue(ItemsSourceProperty, value);
                OnPropertyChanged();
            }

            get => (IEnumerable)GetValue(ItemsSourceProperty);
        }

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ScrollList), null,
                propertyChanged: OnTemplateChanged);

        public DataTemplate ItemTemplate
        {
            set
            {
                if (Equals(ItemTemplate, value))
                    return;

                SetValue(ItemTemplateProperty, value);
                OnPropertyChanged();
            }

            get => (DataTemplate)GetValue(ItemTemplateProperty);
        }

        public static readonly BindableProperty ItemTemplateSelectorProperty =
            BindableProperty.Create(nameof(ItemTemplateSelector), typeof(DataTemplateSelector), typeof(ScrollList), null,
                propertyChanged: OnTemplateChanged);

        public DataTemplateSelector ItemTemplateSelector
        {
            set
            {
                if (Equals(ItemTemplateSelector, value))
                    return;

                SetValue(ItemTemplateSelectorProperty, value);
                OnPropertyChanged();
            }

            get => (DataTemplateSelector)GetValue(ItemTemplateSelectorProperty);
        }

        /// <summary>
        /// Watches the new collection, when it notifies changes, in place of the old one.
        /// </summary>
        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var list = (ScrollList)bindable;
            // Unhooking the replaced collection stops its later changes from rebuilding this list,
            // and its event no longer holds a reference to the list.
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= list.HandleCollectionChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += list.HandleCollectionChanged;

            // Runs even when the new source is null, which leaves an empty layout.
            list.Render();
        }

        private static void OnTemplateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ScrollList)bindable).Render();
        }

        private void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every kind of change, whether add, remove, move or reset, rebuilds all views. A list
            // of 20 items recreates 20 views when one item is added.
            Render();
        }

        /// <summary>
        /// Rebuilds every item view. Nothing is shown while the source or both templates are null.
        /// </summary>
        private void Render()
        {
            var layout = new StackLayout
            {
                Orientation = Orientation == ScrollOrientation.Horizontal ? StackOrientation.Horizontal : StackOrientation.Vertical
            };

            if (ItemsSource != null && (ItemTemplateSelector != null || ItemTemplate != null))
            {
                foreach (var item in ItemsSource)
                {
                    // The selector wins when set. ItemTemplate is used when there is no selector
                    // or when the selector returns null for that item.
                    var template = ItemTemplateSelector?.SelectTemplate(item, this) ?? ItemTemplate;
                    // The template's content must be a View, such as a layout, and not a Cell, or
                    // this cast throws.
                    var view = (View)template.CreateContent();
                    // The item becomes the BindingContext after the view is created, so the
                    // template's bindings resolve against it.
                    view.BindingContext = item;
                    layout.Children.Add(view);
                }
            }

            // Replacing Content swaps in the whole new layout in one step and drops the old views.
            Content = layout;
        }
    }
}
