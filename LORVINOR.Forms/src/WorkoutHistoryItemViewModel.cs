/*
 * Wraps one tracked activity for the workout history list, copying its duration, name and calories
 * into bindable properties. Duration changes are written back to the activity and also refresh the
 * rounded minutes text. External activities get a flag image for their source app, and analytics
 * for commands carry the activity's routine and sport identifiers.
 */
using System;
using System.Collections.Generic;
using FFImageLoading.Svg.Forms;
using LORVINOR.Core;
using LORVINOR.Models;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
  public class WorkoutHistoryItemViewModel : ViewModelBase
  {
    private TrackedActivity activity;
    private TimeSpan duration;
    private string name;
    private int caloriesBurned;
    private string durationInMinutes;

    public WorkoutHistoryItemViewModel(ContentPageBase pageBase, TrackedActivity activity) : base(pageBase)
    {
      // Activity must be assigned first, because the Duration setter reads and writes the
      // activity; calories that are missing become 0.
      Activity = activity;
      Duration = activity.Duration;
      Name = activity.Name;
      CaloriesBurned = activity.CaloriesBurned.GetValueOrDefault();
    }

    public TrackedActivity Activity
    {
      get { return activity; }
      set { SetProperty(ref activity, value); }
    }

    public TimeSpan Duration
    {
      get => duration;
      set
      {
        SetProperty(ref duration, value);
        // Writes back only when the value differs, so the constructor copying the activity's own
        // duration leaves the activity untouched.
        if (value != activity.Duration)
        {
          activity.Duration = value;
        }
        DurationInMinutes = value.GetTotalMinutesRounded();
      }
    }

    public string DurationInMinutes
    {
      get => durationInMinutes;
      set => SetProperty(ref durationInMinutes, value);
    }

    public string Name
    {
      get => name;
      set => SetProperty(ref name, value);
    }

    public int CaloriesBurned
    {
      get => caloriesBurned;
      set => SetProperty(ref caloriesBurned, value);
    }

    public bool IsExternalActivity => activity?.IsExternalSource ?? false;

    /// <summary>
    /// Each source app that can reach SourceImage needs an entry here, because the dictionary
    /// indexer throws for a key it does not hold.
    /// </summary>
    private static readonly Dictionary<WearableKey, ImageSource> externalAactivityImages = new Dictionary<WearableKey, ImageSource>()
    {
      { WearableKey.PersonalFit, SvgImageSource.FromResource("LORVINOR.Forms.Resources.SvgImages.oops.svg")},
      { WearableKey.AppleHealth, SvgImageSource.FromResource("LORVINOR.Forms.Resources.SvgImages.ic_apple_health_flag.svg")},
      { WearableKey.Fitbit, SvgImageSource.FromResource("LORVINOR.Forms.Resources.SvgImages.ic_fitbit_flag.svg")}
    };

    /// <summary>
    /// A null activity or a null source app falls back to the PersonalFit entry.
    /// </summary>
    public ImageSource SourceImage => externalAactivityImages[activity?.SourceApp ?? WearableKey.PersonalFit];


    public override AnalyticsProperties GetAnalyticsPropertiesForCommand(ExtendedCommand command)
    {
      var properties = base.GetAnalyticsPropertiesForCommand(command);
      // The null-conditional chain passes null when the activity, its routine or its sport is
      // missing.
      properties.AddOrUpdate(Analytics.PropertyKeys.RoutineId, Activity?.Routine?.GaldalinWorkoutId);
      properties.AddOrUpdate(Analytics.PropertyKeys.SportId, Activity?.Sport?.SportID);
      return properties;
    }
  }
}
