/*
 * Lays out one view per item of a bound collection inside a FlexLayout, building each from
 * ItemTemplate and giving it a single-tap handler. Setting ItemsSource moves the
 * collection-changed subscription from the old source to the new one and calls Render. Later
 * change notifications from the source also call Render, which clears and rebuilds every child. A
 * tap runs TapCommand when one is set, and otherwise a per-item command that raises ItemTapped.
 * MaxElementsNumber, when not null, caps how many items are shown.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;
using System.Collections.Generic;

namespace MinuteApp.Controls
{

    public class FlowList : FlexLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(FlowList), null, BindingMode.TwoWay,
                propertyChanged: OnItemsSourceChanged);

        public IEnumerable ItemsSource
        {
            set
            {
                // Assigning the value it already holds returns early, so no change notification is
                // raised.
                if (Equals(ItemsSource, value))
                    return;

                SetValue(ItemsSourceProperty, value);
                OnPropertyChanged();
            }

            get => (IEnumerable) GetValue(ItemsSourceProperty);
        }



        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(FlowList), null, BindingMode.TwoWay);

        public DataTemplate ItemTemplate
        {
            set
            {
                if (Equals(ItemTemplate, value))
                    return;

                SetValue(ItemTemplateProperty, value);
                OnPropertyChanged();
            }

            get => (DataTemplate) GetValue(ItemTemplateProperty);
        }

        /// <summary>
        /// Null shows every item. A value n shows at most the first n items, and zero or less shows
        /// none.
        /// </summary>
        public static readonly BindableProperty MaxElementsNumberProperty =
            BindableProperty.Create(nameof(MaxElementsNumber), typeof(int?), typeof(FlowList), null, BindingMode.TwoWay);

        public int? MaxElementsNumber
        {
            set
            {
                if (Equals(MaxElementsNumber, value))
                    return;

                SetValue(MaxElementsNumberProperty, value);
                OnPropertyChanged();
            }


            get => (int?)GetValue(MaxElementsNumberProperty);
        }

        /// <summary>
        /// Raised only for children built while TapCommand was null. It carries the tapped item and
        /// the whole source.
        /// </summary>
        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public static readonly BindableProperty TapCommandProperty =
            BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(FlowList), null, BindingMode.TwoWay);

        public ICommand TapCommand
        {
            set
            {
                if (Equals(TapCommand, value))
                    return;

                SetValue(TapCommandProperty, value);
                OnPropertyChanged();
            }

            get => (ICommand)GetValue(TapCommandProperty);
        }

        /// <summary>
        /// When null, each item's tap passes that item itself as the command parameter. When set,
        /// every item passes this same value.
        /// </summary>
        public static BindableProperty TapCommandParameterProperty =
            BindableProperty.Create(nameof(TapCommandParameter), typeof(object), typeof(FlowList), null, BindingMode.TwoWay);

        public object TapCommandParameter
        {
            set
            {
                if (Equals(TapCommandParameter, value))
                    return;

                SetValue(TapCommandParameterProperty, value);
                OnPropertyChanged();
            }

            get => GetValue(TapCommandParameterProperty);
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Only sources implementing INotifyCollectionChanged get a subscription. A plain
            // IEnumerable is rendered once and is not refreshed when its contents change.
            var oldValueIsINotifyCollectionChanged = oldValue != null &&
                                                     oldValue.GetType().GetTypeInfo().ImplementedInterfaces
                                                         .Any(i => i == typeof(INotifyCollectionChanged));
            var newValueIsINotifyCollectionChanged = newValue != null &&
                                                     newValue.GetType().GetTypeInfo().ImplementedInterfaces
                                                         .Any(i => i == typeof(INotifyCollectionChanged));

            var flowList = (FlowList) bindable;
            // Unsubscribing from the old source before subscribing to the new one stops the
            // control from rebuilding for a collection it no longer shows.
            if (oldValueIsINotifyCollectionChanged == true)
                (oldValue as INotifyCollectionChanged).CollectionChanged -= flowList.HandleCollectionChanged;
            if (newValueIsINotifyCollectionChanged == true)
                (newValue as INotifyCollectionChanged).CollectionChanged += flowList.HandleCollectionChanged;

            if (oldValue != newValue)
            {
                flowList.Render();
            }
        }

        private void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Render();
        }

        /// <summary>
        /// Rebuilds from scratch by removing all children first, so any source change or collection
        /// notification re-creates every shown view. Returns with an empty layout when ItemsSource
        /// is null.
        /// </summary>
        public void Render()
        {
            Children.Clear();
            if (ItemsSource == null)
                return;
            if (MaxElementsNumber != null)
            {
                // The count starts at 1 and is checked before a child is made. With a limit of 3,
                // items one to three are added and the fourth ends the loop.
                var i = 1;
                foreach (var item in ItemsSource)
                {
                    // The lambda captures this iteration's item, so each child's tap reports its
                    // own item. ItemsSource is read at tap time.
                    var itemTapped = TapCommand ?? new Command((obj) =>
                    {
                        var args = new ItemTappedEventArgs(ItemsSource, item);
                        ItemTapped?.Invoke(this, args);
                    });

                    var commandParam = TapCommandParameter ?? item;

                    if (i > MaxElementsNumber)
                        break;
                    var child = CreateChildView(item);
                    child.GestureRecognizers.Add(new TapGestureRecognizer
                    {
                        Command = itemTapped,
                        CommandParameter = commandParam,
                        NumberOfTapsRequired = 1
                    });
                    Children.Add(child);
                    i++;
                }

            }
            else
            {
                foreach (var item in ItemsSource)
                {
                    var itemTapped = TapCommand ?? new Command((obj) =>
                    {
                        var args = new ItemTappedEventArgs(ItemsSource, item);
                        ItemTapped?.Invoke(this, args);
                    });

                    var commandParam = TapCommandParameter ?? item;

                    var child = CreateChildView(item);
                    child.GestureRecognizers.Add(new TapGestureRecognizer
                    {
                        Command = itemTapped,
                        CommandParameter = commandParam,
                        NumberOfTapsRequired = 1
                    });
                    Children.Add(child);
                }
            }
        }


        /// <summary>
        /// ItemTemplate must be set whenever ItemsSource holds items, because it is used here
        /// without a check. The item is set on the shared template before CreateContent so the new
        /// view gets it as its binding context, and these two steps must stay in this order.
        /// </summary>
        View CreateChildView(object item)
        {
            ItemTemplate.SetValue(BindableObject.BindingContextProperty, item);
            return (View) ItemTemplate.CreateContent();
        }
    }


}
