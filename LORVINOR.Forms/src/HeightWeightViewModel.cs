/*
 * Drives a height-and-weight picker step of a member profile editor, reading the starting values
 * and units from an EditProfileViewModel and writing the chosen values back to it. The constructor
 * builds the unit choices, then SetHeightWeight works out a current height in centimetres and
 * weight in pounds. It shows only that single value in each visible picker list, while full ranges
 * are built on a background task into hidden lists. UnitAppearing copies a hidden list into its
 * visible list when the picker needs it. The unit-selection handlers convert between units, clamp
 * to configured minimums and push each change to the profile view model, and HeightWeightHandler
 * parses the picker strings and completes the step.
 */
using LORVINOR.Core;
using LORVINOR.Utilities;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using static LORVINOR.Core.Analytics;
using static LORVINOR.Models.MemberProfile;

namespace LORVINOR.Forms
{
    public class HeightWeightViewModel : ViewModelBase
    {
        /// <summary>
        /// Shared profile state: the unit handlers and HeightWeightHandler write Height, Weight and
        /// the units into it, and SetHeightWeight reads its starting values from it.
        /// </summary>
        private EditProfileViewModel editProfileViewModel;

        /// <summary>
        /// Holds total inches while heightUnit is Feet and centimetres while it is Centimeters;
        /// weight likewise follows weightUnit.
        /// </summary>
        private double height;
        private double weight;
        private bool showCmInput;

        /// <summary>
        /// Used only by UnitAppearing to choose which picker list to refill; Inches stands for the
        /// feet-and-inches picker.
        /// </summary>
        public enum Unit
        {
            Centimeters,
            Inches,
            Pounds,
            Kilograms
        }

        private HeightUnits heightUnit = HeightUnits.Feet;
        private WeightUnits weightUnit = WeightUnits.Pounds;
        private string buttonText = "Close";
        /// <summary>
        /// Each list gets one entry per unit from GetHeightUnits and GetWeightUnits, and the unit
        /// handlers keep at most one entry marked selected.
        /// </summary>
        private SmartObservableCollection<HeightViewModel> heightUnitList = new SmartObservableCollection<HeightViewModel>();
        private SmartObservableCollection<WeightViewModel> weightUnitList = new SmartObservableCollection<WeightViewModel>();

        private string selectedFeet;
        private string selectedCm;
        private string selectedLbs;
        private string selectedKg;

        /// <summary>
        /// Visible picker sources: SetHeightWeight gives each one the single current value, and
        /// UnitAppearing later replaces it with the matching hidden list.
        /// </summary>
        private SmartObservableCollection<string> heightFtOptions = new SmartObservableCollection<string>();
        private SmartObservableCollection<string> weightLbOptions = new SmartObservableCollection<string>();
        private SmartObservableCollection<string> weightKgOptions = new SmartObservableCollection<string>();
        private SmartObservableCollection<string> heightCmOptions = new SmartObservableCollection<string>();

        /// <summary>
        /// Full value ranges, filled through Reset on the main thread after being built off it by
        /// the SetXxxOptions methods.
        /// </summary>
        private SmartObservableCollection<string> hiddenHeightFtOptions = new SmartObservableCollection<string>();
        private SmartObservableCollection<string> hiddenWeightLbOptions = new SmartObservableCollection<string>();
        private SmartObservableCollection<string> hiddenWeightKgOptions = new SmartObservableCollection<string>();
        private SmartObservableCollection<string> hiddenHeightCmOptions = new SmartObservableCollection<string>();

        private bool showKgInput;
        private bool pickerEnabled = true; // when true enables the picker to allow keyboard entry to be intercepted and destroyed.

        public HeightWeightViewModel(ContentPageBase page, EditProfileViewModel profileViewModel) : base(page)
        {
            // The unit lists must exist before SetHeightWeight runs, because it looks up the
            // current units in them.
            GetHeightUnits();
            GetWeightUnits();

            editProfileViewModel = profileViewModel;

            // The label depends on whether the profile is being created for the first time (Next)
            // or edited (Update).
            if (editProfileViewModel.IsOnboarding)
            {
                ButtonText = "Next";
            }
            else
            {
                ButtonText = "Update";
            }

            // Runs last because it reads from editProfileViewModel, which has to be assigned
            // first.
            SetHeightWeight();
        }

        #region Properties

        // List of available height units
        public SmartObservableCollection<HeightViewModel> HeightUnitList
        {
            get
            {
                return heightUnitList;
            }
            set
            {
                SetProperty(ref heightUnitList, value);
            }
        }

        // List of available weight units
        public SmartObservableCollection<WeightViewModel> WeightUnitList
        {
            get
            {
                return weightUnitList;
            }
            set
            {
                SetProperty(ref weightUnitList, value);
            }
        }

        /// <summary>
        /// The meaning of this number depends on HeightUnit: total inches for Feet, centimetres for
        /// Centimeters.
        /// </summary>
        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                SetProperty(ref height, value);
            }
        }

        public double Weight
        {
            get
            {
                return weight;
            }
            set
            {
                SetProperty(ref weight, value);
            }
        }

        public HeightUnits HeightUnit
        {
            get
            {
                return heightUnit;
            }
            set
            {
                SetProperty(ref heightUnit, value);
            }
        }

        public WeightUnits WeightUnit
        {
            get
            {
                return weightUnit;
            }
            set
            {
                SetProperty(ref weightUnit, value);
            }
        }

        public bool ShowCmInput
        {
            get
            {
                return showCmInput;
            }
            set
            {
                SetProperty(ref showCmInput, value);
            }
        }

        public bool ShowKgInput
        {
            get
            {
                return showKgInput;
            }
            set
            {
                SetProperty(ref showKgInput, value);
            }
        }

        public string ButtonText
        {
            get
            {
                return buttonText;
            }
            set
            {
                SetProperty(ref buttonText, value);
            }
        }

        public SmartObservableCollection<string> HeightFtOptions
        {
            get
            {
                return heightFtOptions;
            }
            set
            {
                SetProperty(ref heightFtOptions, value);
            }
        }

        public SmartObservableCollection<string> HeightCmOptions
        {
            get
            {
                return heightCmOptions;
            }
            set
            {
                SetProperty(ref heightCmOptions, value);
            }
        }

        public SmartObservableCollection<string> WeightLbOptions
        {
            get
            {
                return weightLbOptions;
            }
            set
            {
                SetProperty(ref weightLbOptions, value);
            }
        }

        public SmartObservableCollection<string> WeightKgOptions
        {
            get
            {
                return weightKgOptions;
            }
            set
            {
                SetProperty(ref weightKgOptions, value);
            }
        }

        public string SelectedFeet
        {
            get
            {
                return selectedFeet;
            }
            set
            {
                SetProperty(ref selectedFeet, value);
            }
        }

        public string SelectedCm
        {
            get
            {
                return selectedCm;
            }
            set
            {
                SetProperty(ref selectedCm, value);
            }
        }

        public string SelectedLbs
        {
            get
            {
                return selectedLbs;
            }
            set
            {
                SetProperty(ref selectedLbs, value);
            }
        }

        public string SelectedKg
        {
            get
            {
                return selectedKg;
            }
            set
            {
                SetProperty(ref selectedKg, value);
            }
        }

        /// <summary>
        /// Set to false by HeightWeightHandler before the step completes.
        /// </summary>
        public bool PickerEnabled
        {
            get
            {
                return pickerEnabled;
            }
            set
            {
                SetProperty(ref pickerEnabled, value);
            }
        }

        #endregion

        #region Commands

        // handles selecting a height unit
        public ICommand HeightUnitSelectedCommand => LazyCommandInitializer(() => new ExtendedCommand<HeightViewModel>(HeightUnitSelectedCommandHandler, this));
        /// <summary>
        /// The tapped item is marked selected first and all others are cleared, so the list always
        /// ends with exactly this item selected, even when the unit does not change.
        /// </summary>
        private void HeightUnitSelectedCommandHandler(HeightViewModel heightUnit)
        {
            // switch the isselected
            heightUnit.IsSelected = true;
            foreach (var selection in HeightUnitList)
            {
                if (selection != heightUnit && selection.IsSelected)
                {
                    selection.IsSelected = false;
                }
            }

            // Tapping the unit that is already active returns before any conversion, so the picker
            // values stay as they are; SetHeightWeight relies on this path to mark the initial
            // unit without converting.
            if (HeightUnit == heightUnit.HeightUnit)
            {
                // if they tap the active unit we need to ensure they are seeing the proper values... don't nuke everything
                if (heightUnit.HeightUnit != HeightUnits.Feet)
                {
                    // cm was selected and is the active option.
                    showCmInput = true;
                }

                return;
            }

            // The minimum is configured in centimetres only, so the feet branch converts it to
            // inches.
            int minHeightCm = AppConfiguration.Current.Get(x => x.Settings.ProfileMinimumHeightInCentimeters);

            if (heightUnit.HeightUnit == HeightUnits.Centimeters)
            {
                // switch to CM
                HeightUnit = HeightUnits.Centimeters;
                ShowCmInput = true;

                // get current feet/inches as inches & convert it to centimeters
                Height = Math.Round(ImperialMetricConversion.InchesToCentimeters(DisplayFeetToInches(SelectedFeet)), MidpointRounding.AwayFromZero);
                // Clamp to the configured minimum; for example a converted 140 with a minimum of
                // 150 becomes 150.
                if (Height < minHeightCm)
                {
                    Height = minHeightCm;
                }

                // Called before SelectedCm is set so the full centimetre range is in the visible
                // list when the new value is selected.
                UnitAppearing(Unit.Centimeters);
                SelectedCm = Height.ToString();
            }
            else
            {
                // switch to FT
                HeightUnit = HeightUnits.Feet;
                ShowCmInput = false;

                // SelectedCm must hold an integer string or Int32.Parse throws. For example "170"
                // becomes 67 inches if CentimetersToInches returns about 66.9.
                Height = Math.Round(ImperialMetricConversion.CentimetersToInches(Int32.Parse(SelectedCm)), MidpointRounding.AwayFromZero);
                if (Height < ImperialMetricConversion.CentimetersToInches(minHeightCm))
                {
                    // Ceiling rounds the minimum up to whole inches so the clamped height never
                    // falls below the centimetre minimum.
                    Height = Math.Ceiling(ImperialMetricConversion.CentimetersToInches(minHeightCm));
                }

                UnitAppearing(Unit.Inches);
                // Splits total inches into feet and inches, so 67 becomes 5' 7".
                SelectedFeet = InchesToDisplayFeet((int)Height / 12, (int)Height % 12);
            }

            // Set edit profile values
            editProfileViewModel.Height = Height;
            // The profile view model always receives the value in the unit it is told, because
            // both are written together here.
            editProfileViewModel.HeightUnit = HeightUnit;
        }

        // handles selecting a wieght unit
        public ICommand WeightUnitSelectedCommand => LazyCommandInitializer(() => new ExtendedCommand<WeightViewModel>(WeightUnitSelectedCommandHandler, this));
        /// <summary>
        /// Mirrors the height handler: it marks the tapped unit selected, returns early if it is
        /// already active, and otherwise converts from the other unit's picker value and clamps to
        /// the configured minimum in pounds.
        /// </summary>
        private void WeightUnitSelectedCommandHandler(WeightViewModel weightUnit)
        {
            // switch the isselected
            weightUnit.IsSelected = true;
            foreach (var selection in WeightUnitList)
            {
                if (selection != weightUnit && selection.IsSelected)
                {
                    selection.IsSelected = false;
                }
            }

            if (WeightUnit == weightUnit.WeightUnit)
            {
                return;
            }

            // The minimum is kept in pounds, so the kilogram branch converts it and rounds it up
            // with Ceiling.
            int minWeightLbs = AppConfiguration.Current.Get(x => x.Settings.ProfileMinimumWeightInPounds);

            if (weightUnit.WeightUnit == WeightUnits.Kilograms)
            {
                // switch to KG
                WeightUnit = WeightUnits.Kilograms;
                // This value is replaced a few lines below by the one parsed from SelectedLbs, so
                // the picker string is what decides the result.
                Weight = ImperialMetricConversion.PoundsToKilograms(Weight);
                ShowKgInput = true;

                // get current pounds & convert it to kilograms
                Weight = Math.Round(ImperialMetricConversion.PoundsToKilograms(Int32.Parse(SelectedLbs)), MidpointRounding.AwayFromZero);
                // For example, if the minimum is 90 lb and PoundsToKilograms gives 40.8, any
                // smaller kilogram value is raised to 41.
                if (Weight < ImperialMetricConversion.PoundsToKilograms(minWeightLbs))
                {
                    Weight = Math.Ceiling(ImperialMetricConversion.PoundsToKilograms(minWeightLbs));
                }

                UnitAppearing(Unit.Kilograms);
                SelectedKg = Weight.ToString();
            }
            else
            {
                // switch to LB
                WeightUnit = WeightUnits.Pounds;
                Weight = ImperialMetricConversion.KilogramsToPounds(Weight);
                ShowKgInput = false;

                // SelectedKg must be an integer string for Int32.Parse to succeed.
                Weight = Math.Round(ImperialMetricConversion.KilogramsToPounds(Int32.Parse(SelectedKg)), MidpointRounding.AwayFromZero);
                // The pound minimum applies directly here, with no conversion.
                if (Weight < minWeightLbs)
                {
                    Weight = minWeightLbs;
                }

                UnitAppearing(Unit.Pounds);
                SelectedLbs = Weight.ToString();
            }

            // Weight must be whole number
            Weight = Math.Round(Weight, MidpointRounding.AwayFromZero);

            // Set edit profile values
            editProfileViewModel.Weight = Weight;
            // Weight and unit are written as a pair so the profile view model never holds a weight
            // in a unit it was not given.
            editProfileViewModel.WeightUnit = WeightUnit;
        }

        // handles button to go to next page
        public ICommand HeightWeightCommand => LazyCommandInitializer(() => new ExtendedCommand(HeightWeightHandler, this, propertySource: this));
        /// <summary>
        /// Units are not written here; they reach editProfileViewModel only through the
        /// unit-selection handlers.
        /// </summary>
        public void HeightWeightHandler()
        {
            // Per the field's comment, disabling the picker stops it from intercepting keyboard
            // entry once the step is being submitted.
            PickerEnabled = false;

            // convert the selected picker values to the total height and weight
            if (HeightUnit == HeightUnits.Feet)
            {
                // Feet is stored as total inches, for example "5' 7\"" becomes 67; an unparsable
                // string gives 0.
                Height = DisplayFeetToInches(SelectedFeet);
            }
            else if (HeightUnit == HeightUnits.Centimeters)
            {
                // Any HeightUnit other than Feet or Centimeters leaves Height unchanged, and the
                // switch below treats WeightUnit the same way.
                Height = Int32.Parse(SelectedCm);
            }

            switch (WeightUnit)
            {
                case WeightUnits.Pounds:
                    Weight = Int32.Parse(SelectedLbs);
                    break;
                case WeightUnits.Kilograms:
                    Weight = Int32.Parse(SelectedKg);
                    break;
            }

            // Set edit profile values
            editProfileViewModel.Height = Height;
            editProfileViewModel.Weight = Weight;

            // Hands control back to the profile view model after its values are updated.
            editProfileViewModel.ProfileStepCompletedCommand.Execute(null);
        }

        #endregion

        /// <summary>
        /// Updates the height and weight options based on the current unit selected
        /// </summary>
        public void UnitAppearing(Unit unit)
        {
            // The current selection is saved before the Reset and restored after it, so swapping
            // in the full list leaves the picker on the same value.
            string selectedValue;

            switch (unit)
            {
                case Unit.Centimeters:
                    selectedValue = SelectedCm;

                    // A count below 5 means the visible list still holds only the single seed
                    // value added by SetHeightWeight, so the full hidden range is copied in once;
                    // later calls leave the list alone.
                    if (HeightCmOptions.Count < 5)
                    {
                        HeightCmOptions.Reset(hiddenHeightCmOptions);
                    }

                    SelectedCm = selectedValue;
                    break;
                case Unit.Inches:
                    selectedValue = SelectedFeet;

                    if (HeightFtOptions.Count < 5)
                    {
                        HeightFtOptions.Reset(hiddenHeightFtOptions);
                    }

                    SelectedFeet = selectedValue;
                    break;
                case Unit.Pounds:
                    selectedValue = SelectedLbs;

                    if (WeightLbOptions.Count < 5)
                    {
                        WeightLbOptions.Reset(hiddenWeightLbOptions);
                    }

                    SelectedLbs = selectedValue;
                    break;
                case Unit.Kilograms:
                    selectedValue = SelectedKg;

                    if (WeightKgOptions.Count < 5)
                    {
                        WeightKgOptions.Reset(hiddenWeightKgOptions);
                    }

                    SelectedKg = selectedValue;
                    break;
            }
        }

        /// <summary>
        /// Gets the possible height unit selections
        /// </summary>
        private void GetHeightUnits()
        {
            // Both entries share one command instance, and neither starts selected;
            // SetHeightWeight or a tap marks one.
            HeightUnitList.Add(new HeightViewModel(Page, HeightUnitSelectedCommand)
            {
                HeightUnit = HeightUnits.Feet,
                UnitName = "ft",
                IsSelected = false
            });

            HeightUnitList.Add(new HeightViewModel(Page, HeightUnitSelectedCommand)
            {
                HeightUnit = HeightUnits.Centimeters,
                UnitName = "cm",
                IsSelected = false
            });
        }

        /// <summary>
        /// Gets the possible weight unit selections
        /// </summary>
        private void GetWeightUnits()
        {
            WeightUnitList.Add(new WeightViewModel(Page, WeightUnitSelectedCommand)
            {
                WeightUnit = WeightUnits.Pounds,
                UnitName = "lb",
                IsSelected = false
            });

            WeightUnitList.Add(new WeightViewModel(Page, WeightUnitSelectedCommand)
            {
                WeightUnit = WeightUnits.Kilograms,
                UnitName = "kg",
                IsSelected = false
            });
        }

        /// <summary>
        /// Set the height and weight based on the unit
        /// </summary>
        private void SetHeightWeight()
        {
            // Values and units are copied from the profile view model before any conversion,
            // because the switches below depend on the units.
            Height = editProfileViewModel.Height;
            Weight = editProfileViewModel.Weight;
            WeightUnit = editProfileViewModel.WeightUnit;
            HeightUnit = editProfileViewModel.HeightUnit;

            // Only when both units are known are the handlers called, and they take their
            // early-return path, so they only mark the matching unit entries selected.
            if (WeightUnit != WeightUnits.NotSet && HeightUnit != HeightUnits.NotSet)
            {
                var weightUnit = WeightUnitList.Where(x => x.WeightUnit == WeightUnit).FirstOrDefault();
                WeightUnitSelectedCommandHandler(weightUnit);

                var heightUnit = HeightUnitList.Where(x => x.HeightUnit == HeightUnit).FirstOrDefault();
                HeightUnitSelectedCommandHandler(heightUnit);
            }

            // Height is normalised to whole centimetres so that both height pickers can be built
            // from one value.
            int totalCm = 0;
            switch (HeightUnit)
            { 
                case (HeightUnits.Feet):
                    ShowCmInput = false;
                    // Under Feet, Height is total inches, so it is converted to centimetres and
                    // rounded half away from zero.
                    totalCm = (int)Math.Round(ImperialMetricConversion.InchesToCentimeters(Height), MidpointRounding.AwayFromZero);
                    break;
                case (HeightUnits.Centimeters):
                    ShowCmInput = true;
                    totalCm = (int)Height;
                    break;
                default:                    
                    ShowCmInput = false;
                    // With no unit set, the configured default height is used instead of the
                    // stored value.
                    totalCm = AppConfiguration.Current.Get(x => x.Settings.ProfileDefaultHeightInCentimeters);
                    break;
            }

            int totalPounds = 0;
            switch (WeightUnit)
            {
                case (WeightUnits.Pounds):
                    ShowKgInput = false;
                    // Weight is normalised to whole pounds; a Kilograms profile is converted back
                    // to pounds below.
                    totalPounds = (int)Math.Round(Weight, MidpointRounding.AwayFromZero);
                    break;
                case (WeightUnits.Kilograms):
                    ShowKgInput = true;
                    totalPounds = (int)Math.Round(ImperialMetricConversion.KilogramsToPounds(Weight), MidpointRounding.AwayFromZero);
                    break;
                default:
                    ShowKgInput = false;
                    totalPounds = AppConfiguration.Current.Get(x => x.Settings.ProfileDefaultWeightInPounds);
                    break;
            }

            // populate the arrays backing our pickers...

            // put some RUN TO COMPLETION topology around this code... it doesn't impact the UI WHATSOEVER
            Task.Run(() =>
            {
                // The full ranges can be long, so they are built off the UI thread; each
                // SetXxxOptions call posts its own Reset of the hidden list back to the main
                // thread.
                SetHeightOptions(totalCm);
                SetWeightOptions(totalPounds);
            });

            // hit the UI thread so it doesn't try populate column width and other nonsense and screw everything up
            Device.BeginInvokeOnMainThread(() =>
            {
                // Derives every display value from the normalised totals; for example 170 cm gives
                // 67 inches and "5' 7\"" if the conversion returns about 66.9.
                var cm = totalCm.ToString();
                var inches = Math.Round(ImperialMetricConversion.CentimetersToInches(totalCm), MidpointRounding.AwayFromZero);
                var feet = InchesToDisplayFeet((int)inches / 12, (int)inches % 12);

                var pounds = totalPounds.ToString();
                var kg = Math.Round(ImperialMetricConversion.PoundsToKilograms(totalPounds), MidpointRounding.AwayFromZero).ToString();

                // Each visible list gets only the current value, so the pickers show it at once
                // without the full range.
                HeightCmOptions.Add(cm);
                HeightFtOptions.Add(feet);
                WeightKgOptions.Add(kg);
                WeightLbOptions.Add(pounds);

                // Selecting the value just added ensures each picker's selection is an item in its
                // list.
                SelectedCm = cm;
                SelectedFeet = feet;
                SelectedLbs = pounds;
                SelectedKg = kg;
            });
        }

        /// <summary>
        /// Displays the feet and inches outside the picker in the Feet and Inches format
        /// </summary>
        /// <param name="inches">Inches.</param>
        /// <param name="feet">Feet.</param>
        private string InchesToDisplayFeet(int feet, int inches)
        {
            // Normalises first, so an inch count of 12 or more carries into feet; for example (5,
            // 14) gives 74 inches and then "6' 2\"".
            inches = ((feet * 12) + inches);

            feet = inches / 12;
            inches %= 12;

            // The result uses an apostrophe for feet and a double quote for inches, and
            // DisplayFeetToInches parses exactly that format.
            char doubleQuote = '\u0022';
            return feet + "' " + inches + doubleQuote;
        }

        /// <summary>
        /// Converts the displayed Feet and Inches into total inches
        /// </summary>
        private int DisplayFeetToInches(string displayFeet)
        {
            // Matches digits, an apostrophe, one non-word character and digits before a double
            // quote. For example "5' 7\"" gives group 1 "5" and group 2 "7".
            string pattern = @"(\d)*'\W(\d*)""";
            Match match = Regex.Match(displayFeet, pattern);
            // A successful match here always has both groups, so the count check keeps the index
            // access below within range.
            if (match.Success && match.Groups.Count > 2)
            {
                return Int32.Parse(match.Groups[2].Value) + (Int32.Parse(match.Groups[1].Value) * 12);
            }

            // A string that does not match gives 0 inches.
            return 0;
        }

        /// <summary>
        /// Sets the options for the height Picker
        /// </summary>
        /// <param name="heightValueInCm">Current height in cm.</param>
        private void SetHeightOptions(int heightValueInCm)
        {
            SetHeightOptionsInCentimeters(heightValueInCm);
            // The inch picker is built from the same centimetre value, rounded to whole inches.
            SetHeightOptionsInches((int)Math.Round(ImperialMetricConversion.CentimetersToInches(heightValueInCm), MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Sets the available values for Height: CM. 
        /// </summary>
        private void SetHeightOptionsInCentimeters(int heightValueInCm)
        {            
            // The range is widened to include the current value, so a value outside the configured
            // limits stays selectable. For example a minimum of 120, maximum of 230 and current
            // 110 gives 110 to 230.
            int min = Math.Min(heightValueInCm, AppConfiguration.Current.Get(x => x.Settings.ProfileMinimumHeightInCentimeters));
            int max = Math.Max(heightValueInCm, AppConfiguration.Current.Get(x => x.Settings.ProfileMaximumHeightInCentimeters));

            SmartObservableCollection<string> cmsOptions = new SmartObservableCollection<string>();

            for (int i = min; i <= max; i++)
            {
                cmsOptions.Add(i.ToString());
            }

            // The list is filled locally on the background task and only the Reset runs on the
            // main thread, so the bound collection is changed only there.
            Device.BeginInvokeOnMainThread(() =>
            {
                hiddenHeightCmOptions.Reset(cmsOptions);
            });
        }

        /// <summary>
        /// Sets the available values for Height: FT & IN. 
        /// </summary>
        private void SetHeightOptionsInches(int heightValueInInches)
        {            
            // The centimetre limits are converted to inches and rounded up, then widened to
            // include the current height, as in the centimetre range.
            int min = Math.Min(heightValueInInches, (int)Math.Ceiling(ImperialMetricConversion.CentimetersToInches(AppConfiguration.Current.Get(x => x.Settings.ProfileMinimumHeightInCentimeters))));
            int max = Math.Max(heightValueInInches, (int)Math.Ceiling(ImperialMetricConversion.CentimetersToInches(AppConfiguration.Current.Get(x => x.Settings.ProfileMaximumHeightInCentimeters))));

            SmartObservableCollection<string> feetOptions = new SmartObservableCollection<string>();

            // Splits both ends into feet and inches; for example 58 and 84 give 4 ft 10 in and 7
            // ft 0 in.
            int minFeet = min / 12;
            int minInches = min % 12;
            int maxFeet = max / 12;
            int maxInches = max % 12;
            // Walks every inch from the minimum to the maximum, so 58 to 84 gives "4' 10\"", "4'
            // 11\"", "5' 0\"" and so on up to "7' 0\"".
            for (var feet = minFeet; feet <= maxFeet; feet++)
            {
                for (int inches = minInches; inches <= 11; inches++)
                {
                    feetOptions.Add(InchesToDisplayFeet(feet, inches));

                    // Stops the inner loop at the maximum inch in the last foot, so nothing past
                    // the maximum is added.
                    if (feet == maxFeet && inches == maxInches)
                    {
                        break;
                    }
                }

                // Only the first foot starts part-way through; every later foot starts at 0
                // inches.
                minInches = 0;
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                hiddenHeightFtOptions.Reset(feetOptions);
            });
        }

        /// <summary>
        /// Sets the available values for Weight: LB & KG
        /// </summary>
        private void SetWeightOptions(int currentWeightInPounds)
        {
            // the max/min is tracked in pounds
            SetWeightOptionsInPounds(currentWeightInPounds);

            // max/min for KG are converted
            SetWeightOptionsInKilograms((int)Math.Round(ImperialMetricConversion.PoundsToKilograms(currentWeightInPounds), MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Sets the available values for Weight: LB
        /// </summary>
        private void SetWeightOptionsInPounds(int currentWeightInPounds)
        {
            // Widened to include the current weight so the selected value is always in the list.
            int min = Math.Min(currentWeightInPounds, AppConfiguration.Current.Get(x => x.Settings.ProfileMinimumWeightInPounds));
            int max = Math.Max(currentWeightInPounds, AppConfiguration.Current.Get(x => x.Settings.ProfileMaximumWeightInPounds));

            SmartObservableCollection<string> poundOptions = new SmartObservableCollection<string>();

            for (int i = min; i <= max; i++)
            {
                poundOptions.Add(i.ToString());
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                hiddenWeightLbOptions.Reset(poundOptions);
            });
        }

        /// <summary>
        /// Sets the available values for Weight: KG
        /// </summary>
        private void SetWeightOptionsInKilograms(double currentWeightInKilograms)
        {            
            // The current weight arrives already rounded, so the cast loses nothing. The pound
            // limits are converted and rounded up before the range is widened to include it.
            int min = Math.Min((int)currentWeightInKilograms, (int)Math.Ceiling(ImperialMetricConversion.PoundsToKilograms(AppConfiguration.Current.Get(x => x.Settings.ProfileMinimumWeightInPounds))));
            int max = Math.Max((int)currentWeightInKilograms, (int)Math.Ceiling(ImperialMetricConversion.PoundsToKilograms(AppConfiguration.Current.Get(x => x.Settings.ProfileMaximumWeightInPounds))));

            SmartObservableCollection<string> kgsOptions = new SmartObservableCollection<string>();

            for (int i = min; i <= max; i++)
            {
                kgsOptions.Add(i.ToString());
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                hiddenWeightKgOptions.Reset(kgsOptions);
            });
        }

        /// <summary>
        /// Adds the four step values to analytics only for the submit command; other commands get
        /// the base properties unchanged.
        /// </summary>
        public override AnalyticsProperties GetAnalyticsPropertiesForCommand(ExtendedCommand command)
        {
            var propertiesForCommand = base.GetAnalyticsPropertiesForCommand(command);
            if (command == HeightWeightCommand)
            {
                // Height is recorded as stored, so under Feet it is total inches rather than the
                // displayed feet-and-inches string.
                propertiesForCommand.AddOrUpdate(PropertyKeys.Height, Height.ToString());
                propertiesForCommand.AddOrUpdate(PropertyKeys.HeightUnit, HeightUnit.ToString());
                propertiesForCommand.AddOrUpdate(PropertyKeys.Weight, Weight.ToString());
                propertiesForCommand.AddOrUpdate(PropertyKeys.WeightUnit, WeightUnit.ToString());
            }

            return propertiesForCommand;
        }
    }
}
