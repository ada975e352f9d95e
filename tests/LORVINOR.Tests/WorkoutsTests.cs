/*
 * End-to-end tests drive an AppSession through text commands ("tap N", "type N text", "pick",
 * "link URL", "back", "wait") and check the text of app.Screen, where each element is a line such
 * as "[tap 6: ...]" whose number the helpers parse out. Most tests start from SignedIn, which
 * leaves wes.morgan on the Workouts tab, and dispose the session with using. The rest work
 * directly on LinkIntent, the media DTO extensions, ExtendedGridLayout and WorkoutStateMachine.
 * The state machine tests use a Handler that records each callback as a string and an Until loop
 * that polls for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LORVINOR.Core;
using LORVINOR.Forms;
using LORVINOR.Models;
using Xunit;

namespace LORVINOR.Tests
{
    /// <summary>
    /// Workouts, the exercise library and machine codes, live classes, logged activities.
    /// wes.morgan (154 lb, per-user flags: workout filters, live tile, scanner, activity log) against the seed's workouts.
    /// </summary>
    [Collection("app")]
    public class WorkoutsTests
    {
        /// <summary>
        /// Returns the session without disposing it, so each caller holds it in a using
        /// declaration.
        /// </summary>
        static AppSession SignedIn()
        {
            var app = new AppSession();
            app.SignIn("wes.morgan@example.com", "Workouts#2024");
            // This account is expected to reach the dashboard straight from SignIn, with no intro
            // profile page to dismiss.
            Assert.StartsWith("== DashboardPage", app.Screen);
            app.Run($"tap {app.Number("Workouts]")}");
            app.WaitFor("== Workouts");
            return app;
        }

        /// <summary>The number of the n-th (from 1) element of a kind whose line has no text, as the player's image buttons.</summary>
        internal static int Unnamed(AppSession app, string kind, int n) =>
            app.Screen.Split('\n').Where(l => l.StartsWith($"[{kind} ") && l.EndsWith(": ]")).Select(l => int.Parse(l.Split(' ', ':')[1])).ElementAt(n - 1);

        /// <summary>The number of the first tappable view ([tap N: ...]) whose line holds the text.</summary>
        static int Tap(AppSession app, string text) => Nth(app, text, 1, "[tap ");

        /// <summary>The number of the n-th (from 1) element whose line holds the text.</summary>
        static int Nth(AppSession app, string text, int n, string start = "[") =>
            app.Screen.Split('\n').Where(l => l.Contains(text) && l.StartsWith(start)).Select(l => int.Parse(l.Split(' ', ':')[1])).ElementAt(n - 1);

        [Fact]
        public void AWorkoutStartedFromTheWorkoutsTabIsRecordedOnTheServerWhenItEnds()
        {
            using var app = SignedIn();
            Assert.Contains("Full Body Starter / 30 minutes]", app.Screen);
            Assert.Contains("Leg Day Builder / 45 minutes]", app.Screen);

            // The expected text that follows is the Full Body Starter detail: its description,
            // calories and circuit line.
            app.Run($"tap {app.Number("[tap 6")}", "wait");
            Assert.Contains("A gentle circuit for every muscle group.", app.Screen);
            Assert.Contains("220 calories", app.Screen);
            Assert.Contains("Circuit 1 / Goblet Squat / 45 seconds / Push-up / 45 seconds / Plank / 30 seconds]", app.Screen);

            // play: the player opens with its controls showing (stop, pause, skip); stop, then End Workout
            app.Run($"tap {Unnamed(app, "button", 1)}");
            // The player's title is the workout's name, which shows that the tapped button started
            // this workout.
            Assert.StartsWith("== Full Body Starter ==", app.Screen);
            Assert.Contains("Get ready!", app.Screen);
            app.Run($"tap {Unnamed(app, "tap", 3)}");
            app.Run($"tap {app.Number("End Workout]")}");
            app.WaitFor("== CompletedWorkoutPage");
            // the page asks the server for the recorded workout after it opens
            app.Run("wait");
            Assert.Contains("Nice Work!", app.Screen);
            // the server recorded it and worked out its calories (weight x the routine's MET x time): a number, not "- -"
            var calories = app.Screen.Split('\n').SkipWhile(l => l != "Nice Work!").Skip(1).First();
            Assert.True(int.TryParse(calories, out _), app.Screen);

            app.Run($"tap {app.Number("Save and Continue]")}");
            // The trackactivity link maps to LinkIntent.IntentTypes.LogAnActivity, as
            // LinksNameTheIntentsThePagesHandle checks, and opens the activity log where the
            // finished workout should appear.
            app.Run($"link http://127.0.0.1/mobile/trackactivity", "wait");
            app.Run($"tap {app.Number("(act_history)]")}", "wait");
            Assert.Contains("Full Body Starter / ", app.Screen);
        }

        [Fact]
        public void WorkoutFiltersNarrowTheServersListAndAFilterWithNoMatchShowsNoResults()
        {
            using var app = SignedIn();
            // The first "View all]" on the tab opens the predefined workouts list. The second one
            // is used by the scanner test.
            app.Run($"tap {app.Number("View all]")}", "wait");
            Assert.StartsWith("== PredefinedWorkoutsCardPage", app.Screen);
            Assert.Contains("Cardio Intervals / 25 minutes]", app.Screen);

            app.Run($"tap {app.Number("Filter]")}");
            app.Run($"tap {app.Number("GOALS]")}");
            app.Run($"tap {app.Number("Lose weight]")}");
            app.Run($"tap {app.Number("Apply]")}", "wait");
            // Applying a filter swaps the list page for a Results page that holds only the
            // matching workouts.
            Assert.StartsWith("== Results ==", app.Screen);
            Assert.Contains("Full Body Starter / 30 minutes]", app.Screen);
            Assert.DoesNotContain("Cardio Intervals", app.Screen);
            Assert.DoesNotContain("Leg Day Builder", app.Screen);

            // no beginner's lose-weight workout is advanced
            app.Run($"tap {app.Number("Filter]")}");
            app.Run($"tap {app.Number("FITNESS LEVEL]")}");
            app.Run($"tap {app.Number("Advanced]")}");
            // The "(disabled)" suffix on the element line is how the screen text marks a control
            // that cannot be tapped.
            Assert.Contains("No results] (disabled)", app.Screen);
        }

        [Fact]
        public void TheGetToKnowLibraryOpensAMachinesInformationalWorkoutAndPremiumContentListsThePremiumGroup()
        {
            using var app = SignedIn();
            // Opens the library through a link rather than taps, so no element numbers are needed
            // to reach it.
            app.Run("link http://127.0.0.1/mobile/gettoknowlibrary", "wait");
            Assert.StartsWith("== Get to know the equipment ==", app.Screen);
            app.Run($"tap {app.Number("Leg Press Machine Basics / 5 minutes]")}", "wait");
            Assert.StartsWith("== InformationalWorkoutPage ==", app.Screen);
            Assert.Contains("Set the seat, place your feet and press", app.Screen);
            Assert.Contains("Learn the machine / Leg Press / 60 seconds]", app.Screen);

            // The same link form without "/mobile" maps to IntentTypes.Vod in the link test.
            app.Run("link http://127.0.0.1/mobile/premiumcontent", "wait");
            Assert.StartsWith("== Premium content ==", app.Screen);
            Assert.Contains("Black Card Power Circuit / 25 minutes]", app.Screen);
        }

        [Fact]
        public void AScannedMachineCodeOpensItsExerciseAndAnUnknownCodeSaysSo()
        {
            using var app = SignedIn();
            // Nth with n = 2 picks the second "View all]" line, which opens the workout videos.
            app.Run($"tap {Nth(app, "View all]", 2)}", "wait");
            Assert.StartsWith("== Workout videos ==", app.Screen);
            Assert.Contains("Leg Press / Machine,  Intermediate,  Legs]", app.Screen);

            app.Run($"tap {Unnamed(app, "button", 1)}");
            Assert.StartsWith("== Scan and learn ==", app.Screen);
            // Typing into the camera element stands in for a scanned code. "e-404" is the same
            // code that the /mobile/exercises/e-404 link resolves in the link test.
            app.Run($"type {app.Number("[camera")} e-404", "wait");
            Assert.StartsWith("== Leg Press ==", app.Screen);
            Assert.Contains("Keep your core braced.", app.Screen);

            // Goes back to the videos list so the scanner can be opened again for the second code.
            app.Run("back");
            app.Run($"tap {Unnamed(app, "button", 1)}");
            app.Run($"type {app.Number("[camera")} bench-999", "wait");
            Assert.Contains("Unknown code", app.Screen);
            Assert.Contains("This code isn't one we recognize.", app.Screen);
            app.Run($"tap {app.Number("Close]")}");
            // After Close the message has left the screen, so it was an overlay on the scanner and
            // not a page of its own.
            Assert.DoesNotContain("Unknown code", app.Screen);
        }

        [Fact]
        public void TheLiveTileListsTheActiveScheduleAndOpensItsStreamOrVideo()
        {
            using var app = SignedIn();
            // The live tile is the second textless tappable element on the Workouts tab.
            app.Run($"tap {Unnamed(app, "tap", 2)}", "wait");
            Assert.StartsWith("== Live workouts ==", app.Screen);
            Assert.Contains("Morning Core Live]", app.Screen);
            Assert.Contains("Full Body Burn (replay)]", app.Screen);
            // The seed's inactive stream must not be listed, only the entries on the active
            // schedule.
            Assert.DoesNotContain("Old stream", app.Screen);

            app.Run($"tap {Tap(app, "Morning Core Live]")}");
            Assert.StartsWith("== YouTubeStreamingPlayerPage", app.Screen);
            app.Run("back");
            app.Run($"tap {Tap(app, "Full Body Burn (replay)]")}");
            // A replay opens the fullscreen video page, while a live entry opens the streaming
            // player.
            Assert.StartsWith("== FullscreenVideoPage", app.Screen);
        }

        [Fact]
        public void AnActivityIsLoggedEditedAndDeletedWithCaloriesFromTheMembersWeight()
        {
            using var app = SignedIn();
            app.Run($"tap {app.Number("add_activity.svg")}", "wait");
            Assert.Contains("Weight Training / 15 min / 30 min / Custom]", app.Screen);

            // quick add: 30 min of running (light, MET 6) for 154 lb (69.85 kg): 210 cal
            var running = app.Screen.Split('\n').First(l => l.Contains(": Running / 15 min"));
            // Taps the element three numbers past the Running row's own number. The history check
            // below expects a 30-minute Running entry from it.
            app.Run($"tap {int.Parse(running.Split(' ', ':')[1]) + 3}", "wait");
            // The tutorial overlay is dismissed only if it appears, so the test works whether or
            // not it shows.
            if (app.Screen.Contains("overlay: TutorialPage"))
                app.Run("tap 1");
            app.Run($"tap {app.Number("(act_history)]")}", "wait");
            // Calories are MET × kg × hours: 6 × 69.85 × 0.5 = 209.6, which rounds to 210.
            Assert.True(app.Screen.Contains("Running / 30 mins / 210 cal]"), app.Screen);

            // edit: 45 min, vigorous (MET 11): the estimate follows, 576 cal
            app.Run($"tap {Tap(app, "Running / 30 mins / 210 cal]")}");
            app.Run($"tap {app.Number("Edit]")}");
            app.Run($"type {app.Number("[entry 4")} 45");
            app.Run($"pick {app.Number("[picker")} Vigorous");
            // The estimate updates as the fields change, before Save: 11 × 69.85 × 0.75 = 576.3,
            // which rounds to 576.
            Assert.Contains("576 cal = ]", app.Screen);
            app.Run($"tap {app.Number("Save]")}", "wait");
            Assert.StartsWith("== Activity History", app.Screen);
            Assert.Contains("Running / 45 mins / 576 cal]", app.Screen);
            // The edit replaces the entry, so the old 30-minute line must be gone rather than kept
            // beside the new one.
            Assert.DoesNotContain("Running / 30 mins / 210 cal", app.Screen);

            app.Run($"tap {Tap(app, "Running / 45 mins / 576 cal]")}");
            // Delete is reached from the edit page and needs the Yes confirmation before the entry
            // is removed.
            app.Run($"tap {app.Number("Edit]")}", "wait");
            app.Run($"tap {app.Number("Delete]")}");
            app.Run($"tap {app.Number("Yes]")}", "wait");
            Assert.DoesNotContain("Running / 45 mins", app.Screen);
        }

        [Fact]
        public void ACustomActivityWithoutADurationShowsThePagesMessageAndOneWithItEstimatesCalories()
        {
            using var app = SignedIn();
            app.Run($"tap {app.Number("add_activity.svg")}", "wait");
            // Cycling's quick-add row opens the full Activity page, where the duration is typed in
            // by hand.
            app.Run($"tap {Tap(app, "Cycling / 15 min")}", "wait");
            Assert.StartsWith("== Activity ==", app.Screen);

            app.Run($"tap {app.Number("Save activity]")}");
            // The message appears and the page stays open, so nothing was saved without a
            // duration.
            Assert.Contains("Enter the duration in whole minutes.", app.Screen);
            Assert.StartsWith("== Activity ==", app.Screen);

            // 40 min of light cycling (the first level, MET 4) for 69.85 kg: 186 cal
            app.Run($"type {app.Number("Minutes =")} 40");
            // With no intensity picked, the first level, Light, applies: 4 × 69.85 × 40 / 60 =
            // 186.3, which rounds to 186.
            Assert.Contains("Light / Intensity]", app.Screen);
            Assert.True(app.Screen.Contains("186 cal = ]"), app.Screen);
            // more than the longest activity counts as the longest (TrackActivityMaxDurationInMinutes)
            var max = AppConfiguration.Current.Get(x => x.Settings.TrackActivityMaxDurationInMinutes);
            // Types 500 minutes more than max hours in minutes. The expected calories below use
            // max as the time in hours, so the entry is capped there. For example, with max = 4
            // the test types 740 and expects round(69.853168 × 4 × 4) = 1118.
            app.Run($"type {app.Number("Minutes =")} {max * 60 + 500}");
            Assert.Contains($"{Math.Round(69.853168 * 4 * max)} cal = ]", app.Screen);
        }

        [Fact]
        public void LinksNameTheIntentsThePagesHandle()
        {
            // LinkIntent takes either a URL, whose path picks the intent type, or an intent type
            // name, as the next line shows.
            Assert.Equal(LinkIntent.IntentTypes.WorkoutVideosView, new LinkIntent("https://x.example/mobile/exercises/e-404").IntentType);
            // Constructing from the Exercise type name yields ViewWorkouts rather than Exercise
            // itself.
            Assert.Equal(LinkIntent.IntentTypes.ViewWorkouts, new LinkIntent(LinkIntent.IntentTypes.Exercise).IntentType);
            Assert.Equal(LinkIntent.IntentTypes.LogAnActivity, new LinkIntent("https://x.example/mobile/trackactivity").IntentType);
            // Activities and LogAnActivity hold the same value, so either name matches the
            // trackactivity link.
            Assert.Equal(LinkIntent.IntentTypes.Activities, LinkIntent.IntentTypes.LogAnActivity);
            Assert.Equal(LinkIntent.IntentTypes.Vod, new LinkIntent("https://x.example/premiumcontent").IntentType);
            Assert.Equal(LinkIntent.IntentTypes.OnDemandWorkouts, new LinkIntent("https://x.example/mobile/ondemand").IntentType);
            // the path-named intents keep their own values
            Assert.NotEqual(LinkIntent.IntentTypes.Exercises, LinkIntent.IntentTypes.FindAClub);
            Assert.Equal(LinkIntent.IntentTypes.LiveWorkouts, new LinkIntent("https://x.example/mobile/liveworkouts").IntentType);
        }

        [Fact]
        public void AWorkoutWhoseNamedThumbnailAndVideoHaveNoLocationTakesTheFirstOnesThatHave()
        {
            // A local factory for media items with only a description and a location.
            Models.DTO.GALDALIN.MobileService.Item Item(string description, string location) => new Models.DTO.GALDALIN.MobileService.Item { Description = description, Location = location };
            // The named entries come first and have no usable location. Their locations are an
            // empty string and a single space, so whitespace counts as having no location.
            var media = new Models.DTO.GALDALIN.MobileService.Media
            {
                Images = new System.Collections.ObjectModel.ObservableCollection<Models.DTO.GALDALIN.MobileService.Item> { Item("thumbnail", ""), Item("banner", "https://x.example/banner.png") },
                Video = new System.Collections.ObjectModel.ObservableCollection<Models.DTO.GALDALIN.MobileService.Item> { Item("streaming", " "), Item("preview", "https://x.example/preview.mp4") },
            };
            // The lookup is asked for "Thumbnail" while the item is named "thumbnail". Because
            // that item has no location, the result falls through to the first image that has one,
            // the banner.
            Assert.Equal("https://x.example/banner.png", Models.DTO.GALDALIN.MobileService.MobileServiceDTOExtensions.GetThumbnail(media, "Thumbnail").Location);
            Assert.Equal("https://x.example/preview.mp4", Models.DTO.GALDALIN.MobileService.MobileServiceDTOExtensions.GetStreaming(media, "Streaming").Location);
            // The ActivitiesService extensions are checked with the same media and must give the
            // same fallbacks as the MobileService ones.
            Assert.Equal("https://x.example/banner.png", Models.DTO.GALDALIN.ActivitiesService.ActivitiesServiceDTOExtensions.GetThumbnail(media, "Thumbnail").Location);
            Assert.Equal("https://x.example/preview.mp4", Models.DTO.GALDALIN.ActivitiesService.ActivitiesServiceDTOExtensions.GetStreaming(media, "Streaming").Location);
        }

        [Fact]
        public void TheFilterTagGridLaysOutItsTagsThreeToARowWhenItsTemplateComesLastAndAfterAReset()
        {
            // The session is needed only for its host's main thread, where the Xamarin.Forms views
            // are built and laid out.
            using var app = new AppSession();
            var tags = new LORVINOR.Utilities.SmartObservableCollection<string> { "Beginner", "Intermediate", "Advanced", "All Levels" };
            var cells = app.Host.MainThread.Invoke(() =>
            {
                // ItemsSource is set before ItemTemplate, so the template arrives last. The grid
                // must still lay out the tags once the template is set.
                var grid = new ExtendedGridLayout { MaxColumnCount = 3, ItemsSource = tags };
                grid.ItemTemplate = new Xamarin.Forms.DataTemplate(() => { var label = new Xamarin.Forms.Label(); label.SetBinding(Xamarin.Forms.Label.TextProperty, new Xamarin.Forms.Binding(".")); return label; });
                string Cells() => string.Join(" / ", grid.Children.Select(c => $"{Xamarin.Forms.Grid.GetRow(c)},{Xamarin.Forms.Grid.GetColumn(c)} {((Xamarin.Forms.Label)c).Text}"));
                var built = Cells();
                // the view model's fetch resets the tag lists
                tags.Reset(tags.ToList());
                // Returns the layout as built and again after Reset, so both must match the
                // expected string.
                return new[] { built, Cells() };
            });
            // Four tags with MaxColumnCount 3 give row 0, columns 0 to 2, and then "All Levels" at
            // row 1, column 0. A Reset with the same items must neither duplicate nor shift cells.
            Assert.All(cells, c => Assert.Equal("0,0 Beginner / 0,1 Intermediate / 0,2 Advanced / 1,0 All Levels", c));
        }

        // ---- WorkoutStateMachine ----

        sealed class Handler : IWorkoutStateHandler
        {
            /// <summary>
            /// Add and Snapshot lock Steps because the machine's callbacks arrive while the test
            /// thread reads the list through Until.
            /// </summary>
            public readonly List<string> Steps = new List<string>();
            /// <summary>
            /// Set by WorkoutEnded. The tests wait on it for up to 5 seconds before checking the
            /// result.
            /// </summary>
            public readonly ManualResetEventSlim Ended = new ManualResetEventSlim();
            /// <summary>
            /// Stays null until WorkoutEnded reports whether the workout should be saved.
            /// </summary>
            public bool? Saved;

            void Add(string step) { lock (Steps) Steps.Add(step); }
            public void PrepExcercise(int circuitIndex, int setIndex, int excerciseIndex, GALDALINExerciseViewModel excercise, GALDALINExerciseViewModel nextExcercise) => Add($"prep {circuitIndex}.{setIndex}.{excerciseIndex} {excercise?.Name} next {nextExcercise?.Name}");
            public void StartExcercise(int circuitIndex, int setIndex, int excerciseIndex) => Add($"start {circuitIndex}.{setIndex}.{excerciseIndex}");
            /// <summary>
            /// Timer ticks are not recorded, so Steps holds only state changes and the tests can
            /// compare it exactly.
            /// </summary>
            public void SetTimerTime(int time, WorkoutStateMachine.TimerSource source) { }
            public void PauseWorkout() => Add("pause");
            public void WorkoutEnded(bool shouldSave) { Saved = shouldSave; Add("end"); Ended.Set(); }
            public void SkipExcercise(int circuitIndex, int setIndex, int excerciseIndex, GALDALINExerciseViewModel excercise) => Add($"skip {circuitIndex}.{setIndex}.{excerciseIndex}");
            public void ErrorStateHandler(bool isSave = true) => Add("error");
            public string[] Snapshot() { lock (Steps) return Steps.ToArray(); }
        }

        /// <summary>
        /// Builds the circuits on the main thread from (sets, circuit rest, exercises) tuples,
        /// where each exercise is a (name, seconds, rest) tuple. Each circuit is named "c" and has
        /// a null first constructor argument.
        /// </summary>
        static LORVINOR.Utilities.SmartObservableCollection<GALDALINWorkoutCircuitViewModel> Circuits(AppSession app, params (int sets, int rest, (string name, int seconds, int rest)[] exercises)[] circuits) =>
            app.Host.MainThread.Invoke(() => new LORVINOR.Utilities.SmartObservableCollection<GALDALINWorkoutCircuitViewModel>(circuits.Select(c => new GALDALINWorkoutCircuitViewModel(null, new PredefinedCircuit
            {
                Name = "c",
                NumberOfSets = c.sets,
                CircuitRestTime = c.rest,
                Excercises = c.exercises.Select(e => new PredefinedExcercise { Name = e.name, TotalSeconds = e.seconds, RestTime = e.rest }).ToList(),
            }))));

        /// <summary>
        /// Polls up to 100 times at 50 ms, about 5 seconds. The final Assert re-evaluates the
        /// condition, so a timeout fails the test instead of returning.
        /// </summary>
        static void Until(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
            Assert.True(condition());
        }

        [Fact]
        public void TheWorkoutStateMachineStepsThroughSetsAndCircuitsToTheEndAndSavesWhatWasDone()
        {
            using var app = new AppSession();
            // no rest after the exercises, so each one starts as soon as it is prepared; skipping ends a running exercise
            var circuits = Circuits(app, (2, 0, new[] { ("a", 30, 0), ("b", 30, 0) }), (1, 0, new[] { ("c", 30, 0) }));
            var handler = new Handler();
            var machine = new WorkoutStateMachine(handler, circuits, "w-1");

            Assert.True(machine.PressPlay());
            // PressPlay reports the first exercise's preparation right away, naming the exercise
            // that comes after it.
            Assert.Equal("prep 0.0.0 a next b", handler.Snapshot()[0]);
            // the first exercise: skipped while getting ready
            Assert.True(machine.PressSkip());
            // Indices read circuit.set.exercise: b in set 0, then a and b in set 1, then c in
            // circuit 1. Exercise 0.0.0 is left out because it was skipped.
            var order = new[] { "0.0.1", "0.1.0", "0.1.1", "1.0.0" };
            foreach (var step in order)
            {
                Until(() => handler.Snapshot().Contains("start " + step));
                // a running exercise: Continue counts it as done
                machine.PressContinue();
            }
            Assert.True(handler.Ended.Wait(5000));

            var steps = handler.Snapshot();
            // "next" crosses set and circuit boundaries (b next a, b next c) and is empty for the
            // last exercise. The skipped exercise gets a "skip" step and no "start".
            Assert.Equal(new[] { "prep 0.0.0 a next b", "skip 0.0.0", "prep 0.0.1 b next a", "start 0.0.1", "prep 0.1.0 a next b", "start 0.1.0", "prep 0.1.1 b next c", "start 0.1.1", "prep 1.0.0 c next ", "start 1.0.0", "end" }, steps);
            Assert.True(handler.Saved);
            // The skipped first "a" is missing. Only the four exercises finished by Continue count
            // as completed.
            Assert.Equal(new[] { "b", "a", "b", "c" }, machine.CompletedExcercises.Select(e => e.Name));
            // Once the workout has ended, Play and Skip are refused and the machine reports that
            // it has already quit.
            Assert.False(machine.PressPlay());
            Assert.False(machine.PressSkip());
            Assert.True(machine.AlreadyQuitWorkout());
        }

        [Fact]
        public void SkippingALongRestFirstShortensItAndAWorkoutEndedWhilePausedIsSaved()
        {
            using var app = new AppSession();
            // Exercise "a" has a 30-second rest after it, which the next exercise's preparation
            // must cover.
            var circuits = Circuits(app, (1, 0, new[] { ("a", 40, 30), ("b", 40, 0) }));
            var handler = new Handler();
            var machine = new WorkoutStateMachine(handler, circuits, "w-2");
            var resume = AppConfiguration.Current.Get(x => x.Settings.WorkoutResumeRestTimeInSeconds);

            machine.PressPlay();
            machine.PressSkip();
            // "b" follows a's 30 s rest: the first skip only restarts the preparation (the resume rest), the second skips it
            Until(() => handler.Snapshot().Contains("prep 0.0.1 b next "));
            // The resume rest must be shorter than a's 30 seconds, or the first skip would shorten
            // nothing.
            Assert.True(30 > resume);
            machine.PressSkip();
            // Two preparations of b and no skip show that this second skip only restarted the
            // preparation with the shorter rest.
            Assert.Equal(2, handler.Snapshot().Count(s => s == "prep 0.0.1 b next "));
            Assert.DoesNotContain("skip 0.0.1", handler.Snapshot());

            machine.PressPause();
            Assert.Contains("pause", handler.Snapshot());
            machine.QuitWorkout();
            Assert.True(handler.Ended.Wait(5000));
            Assert.True(handler.Saved);
            // Nothing ran to completion before the quit, so the completed list is empty even
            // though the workout is saved.
            Assert.Empty(machine.CompletedExcercises);
            // the exercise it was getting ready for counts as skipped in part
            Assert.Single(machine.SkippedExercisePartialTime);
            Assert.False(machine.PressContinue());

            // quitting while getting ready for the first exercise records the part of the starting rest that ran, not the exercise's own rest
            var initial = AppConfiguration.Current.Get(x => x.Settings.WorkoutInitialRestTimeInSeconds);
            // The 300-second exercise rest is far longer than the starting rest, so the bound
            // below tells the two apart.
            var quitter = new WorkoutStateMachine(new Handler(), Circuits(app, (1, 0, new[] { ("a", 40, 300) })), "w-3");
            quitter.PressPlay();
            quitter.QuitWorkout();
            // Exactly one rest is recorded, no longer than the initial rest, because the quit came
            // during the preparation for the first exercise.
            Assert.InRange(Assert.Single(quitter.RestTimeList), 0, initial);
        }
    }
}
