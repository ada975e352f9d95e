/*
 * Builds the visual template for each billing history list item: a shadowed, rounded card holding
 * a grid with the description, date and amount, plus optional late fee and service fee rows. A
 * static factory returns a DataTemplate whose creation lambda builds a fresh set of controls for
 * each cell. The controls are bound by property name to the item's binding context, so the bound
 * item must expose Description, Date, AmountString, LateFeeString, ServiceFeeString,
 * LateFeeVisible and ServiceFeeVisible. Styles, fonts and colours come from App.Current.Resources
 * when each cell is built, not when the template is created.
 */
using LORVINOR.Forms.Resources;
using LORVINOR.Forms.CustomControls;
using Xamarin.Forms;



namespace LORVINOR.Forms
{
    public partial class BillingHistoryPage : ContentPageBase
    {
        #region Constructors

        /// <summary>
        /// Static and free of page state, so every call yields a new, independent DataTemplate that
        /// can be shared by any list on the page.
        /// </summary>
        static DataTemplate CreateDefaultItemTemplate()
        {
            #region LoadDataTemplate

            DataTemplate LoadDataTemplate()
            {
                // The lambda runs once per cell the list creates, so each item gets its own labels
                // and layouts; controls must stay inside it, since a single view instance cannot
                // sit in several cells at once.
                DataTemplate loadDataTemplate = new DataTemplate(() =>
                {
                    #region Control: Labels

                    // Each resource lookup is cast to the exact type the property expects, so a
                    // key holding a value of another type throws when a cell is built, not when
                    // the template is created.
                    ExtendedLabel descriptionLabel = new ExtendedLabel
                    {
                        VerticalTextAlignment = TextAlignment.Center,
                        Style = (Style) App.Current.Resources["Global-Styles-Label-H4"],
                        TextColor = (Color) App.Current.Resources["Global-Colors-PFPurple"],
                        TextCase = ExtendedLabel.Casing.SentenceCase,
                        Padding = new Thickness(0, 0, 0, 10),
                        AutomationId = "DescriptionLabel",
                    };
                    // Bindings resolve against the item set as the cell's binding context; if the
                    // item has no property of this name, the label keeps its default empty text.
                    descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));

                    ExtendedLabel dateLabel = new ExtendedLabel
                    {
                        VerticalTextAlignment = TextAlignment.Start,
                        FontSize = (double) App.Current.Resources["Global-Fonts-Size-H4"],
                        FontFamily = (string) App.Current.Resources["Global-Fonts-FontName-Body"],
                        TextColor = (Color) App.Current.Resources["Global-Colors-TextDark-Black"],
                        TextCase = ExtendedLabel.Casing.None,
                        AutomationId = "DateLabel",
                    };
                    // Shows the date as zero-padded month, day and four-digit year; for example,
                    // month 3 and day 5 render as 03/05 followed by the year.
                    dateLabel.SetBinding(Label.TextProperty, new Binding("Date", stringFormat: "{0:MM/dd/yyyy}"));

                    ExtendedLabel amountLabel = new ExtendedLabel
                    {
                        HorizontalTextAlignment = TextAlignment.End,
                        Style = (Style) App.Current.Resources["Global-Styles-Label-H4"],
                        TextColor = (Color) App.Current.Resources["Global-Colors-TextDark-Secondary"],
                        TextCase = ExtendedLabel.Casing.None,
                        AutomationId = "AmountLabel",
                    };
                    // The amount is bound as text the item has already formatted, so this label
                    // applies no number format of its own.
                    amountLabel.SetBinding(Label.TextProperty, new Binding("AmountString"));

                    // LateFee
                    ExtendedLabel lateFeeTextLabel = new ExtendedLabel
                    {
                        Text = Strings.BillingHistory_LateFee,
                        FontSize = 14,
                        FontFamily = (string) App.Current.Resources["Global-Fonts-FontName-Body"],
                        TextColor = (Color) App.Current.Resources["Global-Colors-PlaceholderContent-Text-Grey"],
                        TextCase = ExtendedLabel.Casing.None,
                        AutomationId = "LateFeeTextLabel",
                    };

                    ExtendedLabel lateFeeLabel = new ExtendedLabel
                    {
                        FontSize = 14,
                        FontFamily = (string) App.Current.Resources["Global-Fonts-FontName-Body"],
                        TextColor = (Color) App.Current.Resources["Global-Colors-TextDark-Secondary"],
                        TextCase = ExtendedLabel.Casing.None,
                        AutomationId = "LateFeeLabel",
                    };
                    lateFeeLabel.SetBinding(Label.TextProperty, new Binding("LateFeeString"));

                    // ServiceFee
                    ExtendedLabel serviceFeeTextLabel = new ExtendedLabel
                    {
                        Text = Strings.BillingHistory_ServiceFee,
                        FontSize = 14,
                        FontFamily = (string) App.Current.Resources["Global-Fonts-FontName-Body"],
                        TextColor = (Color) App.Current.Resources["Global-Colors-PlaceholderContent-Text-Grey"],
                        TextCase = ExtendedLabel.Casing.None,
                        AutomationId = "LateFeeTextLabel",
                    };

                    ExtendedLabel serviceFeeLabel = new ExtendedLabel
                    {
                        FontSize = 14,
                        FontFamily = (string) App.Current.Resources["Global-Fonts-FontName-Body"],
                        TextColor = (Color) App.Current.Resources["Global-Colors-TextDark-Secondary"],
                        TextCase = ExtendedLabel.Casing.None,
                        AutomationId = "LateFeeLabel",
                    };
                    serviceFeeLabel.SetBinding(Label.TextProperty, new Binding("ServiceFeeString"));

                    #endregion

                    #region Control: StackLayout

                    // Pairs the caption and its value side by side, aligned right so they line up
                    // under the amount in the auto-width column.
                    StackLayout lateFeeLayout = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 4,
                        HorizontalOptions = LayoutOptions.End,
                        Children = {
                            lateFeeTextLabel,
                            lateFeeLabel,
                        },
                    };
                    // Hiding the whole layout, not just the value, removes the caption too; with
                    // RowSpacing 0 and an auto-height row, a hidden fee row leaves no visible gap.
                    lateFeeLayout.SetBinding(IsVisibleProperty, new Binding("LateFeeVisible"));

                    StackLayout serviceFeeLayout = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 4,
                        HorizontalOptions = LayoutOptions.End,
                        Children = {
                            serviceFeeTextLabel,
                            serviceFeeLabel,
                        },
                    };
                    // Service fee row visibility is bound separately, so either fee, both or
                    // neither can show.
                    serviceFeeLayout.SetBinding(IsVisibleProperty, new Binding("ServiceFeeVisible"));

                    #endregion

                    #region Control: Grid

                    // Padding is left, top, right, bottom, giving the content 15 units of inset at
                    // the sides and 10 at the top and bottom of the card.
                    Grid grid = new Grid()
                    {
                        Padding = new Thickness(15, 10, 15, 10),
                        ColumnSpacing = 5,
                        RowSpacing = 0,
                        RowDefinitions = {
                            new RowDefinition
                            {
                                // All three rows size to their content, so the card's height
                                // follows which fee rows are visible.
                                Height = GridLength.Auto,
                            },
                            new RowDefinition
                            {
                                Height = GridLength.Auto,
                            },
                            new RowDefinition
                            {
                                Height = GridLength.Auto,
                            },
                        },

                        ColumnDefinitions = {
                            new ColumnDefinition
                            {
                                // The star column takes whatever width the auto column leaves, so
                                // a long description wraps or shrinks before the amount column
                                // does.
                                Width = new GridLength(1, GridUnitType.Star),
                            },
                            new ColumnDefinition
                            {
                                Width = new GridLength(1, GridUnitType.Auto),
                            },
                        },

                        Children = {
                            { descriptionLabel, 0, 0 },
                            { dateLabel, 0, 1, 1, 3 },
                            { amountLabel, 1, 0 },
                            { lateFeeLayout, 1, 1 },
                            { serviceFeeLayout, 1, 2 },
                        }
                    };

                    #endregion
     
                    #region Control: ExtendedFrame
                    // Frame padding is zero so the grid's own padding alone sets the inner
                    // spacing; the margin leaves 6 units at the sides and 5 above and below
                    // between neighbouring cards.
                    ExtendedFrame extendedFrame = new ExtendedFrame()
                    {
                        CornerRadius = 5,
                        BackgroundColor = (Color) App.Current.Resources["Global-Colors-Background-Light"],
                        Padding = new Thickness(0),
                        Margin = new Thickness(6, 5, 6, 5),
                        HasShadow = true,
                        Content = grid
                    };
                    #endregion

                    #region Control: ExtendedViewCell
                    // The cell is what the template lambda returns, so the list receives a ready
                    // cell with the card as its view.
                    ExtendedViewCell extendedViewCell = new ExtendedViewCell()
                    {
                        View = extendedFrame,
                        SelectedStyleTransparent = true
                    };
                    #endregion

                    return extendedViewCell;
                });

                return loadDataTemplate;
            }

            #endregion
            // The local function is invoked immediately, so this method returns the template
            // itself rather than a delegate.
            return LoadDataTemplate();
        }
        #endregion
    }
}
