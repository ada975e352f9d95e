/*
 * Builds the left side menu page by binding the header and footer views to the page and grouping
 * three menu collections into MenuParentItems. If a point color is passed, it tints the page and
 * the map marker with it. The main menu list is sorted once here and again on every change to its
 * items. Each list item is a mini item view whose tap runs ClickedCommand from the page's
 * BindingContext, passing the tapped item.
 */
using Naxam.Mapbox.Forms;
using LORVINOR.APIProxy.GALDALIN;
using LORVINOR.DTO;
using LORVINOR.Core;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.OSDepend;
using Xamarin.Essentials;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms
{
    public partial class LeftSideMenu : ContentPageBase
    {
        public LeftSideMenu(Color pointColor = default(Color))
        {
            InitializeComponent();


            HeaderView.BindingContext = this;
            HeaderView.PropertyChanged += HeaderView_PropertyChanged;

            FooterView.BindingContext = this;
            FooterView.PropertyChanged += FooterView_PropertyChanged;

            MenuParentItems = new List<MenuItemViewModel>
            {
                MenuItems,
                AdvanceItems,
                DevelopmentMenu,
            };

            // default(Color) means no color was given, so the optional argument skips tinting.
            if (!pointColor.Equals(default(Color)))
            {
                this.ApplyPoint(pointColor);
                mapMarkerView.Color = pointColor;
            }
            MenuItems.CollectionChanged += MenuItems_CollectionChanged;
            // This first sort is explicit; the CollectionChanged handler only re-sorts after later
            // changes.
            ListSortMenuByPointMenuSuggestion();

            MenuItemsView.ItemTemplate = new DataTemplate(() => {
                var mini = new LeftSideMenuItemMini();
                var tap = new TapGestureRecognizer();
                // The binding source is the page, so the command comes from the page's
                // BindingContext rather than from the item's.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ClickedCommand", source: this));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(Binding.SelfPath));
                mini.GestureRecognizers.Add(tap);
                return mini;
            });
        }

        private void MenuItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ListSortMenuByPointMenuSuggestion();
        }

        private void FooterView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a new footer binding context re-raises TopListColumns and TopListRows, so
            // bindings on them re-evaluate.
            if (e.PropertyName == nameof(Frame.BindingContext) && Equals(sender, FooterView))
            {
                OnPropertyChanged(nameof(TopListColumns));
                OnPropertyChanged(nameof(TopListRows));
            }
        }
    }
}
