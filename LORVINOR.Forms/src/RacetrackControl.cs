/*
 * Draws pit-stop progress around an oval lap on a Skia canvas and can animate forward steps one
 * stop at a time. Setting PitStopRequest, or calling SetPitStop, either jumps straight to a stop
 * or, when animations are enabled, starts a repeating animation. Its OnTimerTickAscending tick
 * advances a per-step progress fraction against wall-clock time. Requests that arrive while a step
 * runs are queued, and AnimationFinished drains them through SetNextStop under a shared lock. A
 * position on the lap is a fraction from 0 to 1 split into four segments by animationPercent;
 * GetOvalPath, GetPoint and GetScale turn fractions into a path, a point and a size, while
 * GetPositions and MixLists build and blend stop-marker layouts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using LORVINOR.Utilities;
using static LORVINOR.Core.Dependencies;

namespace LORVINOR.Forms
{
    public class RacetrackControl : SKCanvasView
    {
        /// <summary>
        /// Default colours are parsed from hex strings and converted to Forms colours;
        /// BackgroundColorSK and ForegroundStrokeColorSK convert them back to SKColor on each read.
        /// </summary>
        public static readonly BindableProperty BackgroundStrokeColorProperty =
                BindableProperty.CreateAttached(nameof(BackgroundStrokeColor), typeof(Color), typeof(RacetrackControl), SKColor.Parse("E5E5E5").ToFormsColor(), BindingMode.TwoWay);

        public static readonly BindableProperty ForegroundStrokeColorProperty =
                BindableProperty.CreateAttached(nameof(ForegroundStrokeColor), typeof(Color), typeof(RacetrackControl), SKColor.Parse("4B1874").ToFormsColor(), BindingMode.TwoWay);

        /// <summary>
        /// TotalPitStops is the modulus in OnTimerTickAscending, so it must be non-zero whenever an
        /// animated step runs, or integer % throws DivideByZeroException.
        /// </summary>
        public static readonly BindableProperty TotalPitStopsProperty =
                BindableProperty.CreateAttached(nameof(TotalPitStops), typeof(int), typeof(RacetrackControl), 3, BindingMode.TwoWay);

        public static readonly BindableProperty LapsPerTrackProperty =
                BindableProperty.CreateAttached(nameof(LapsPerTrack), typeof(int), typeof(RacetrackControl), 1, BindingMode.TwoWay);

        /// <summary>
        /// Every change notification for this property ends in an animated SetPitStop call from
        /// OnPropertyChanged.
        /// </summary>
        public static readonly BindableProperty PitStopRequestProperty =
        BindableProperty.CreateAttached(nameof(PitStopRequest), typeof(int), typeof(RacetrackControl), 0, BindingMode.TwoWay);

        public static readonly BindableProperty LineStrokeProperty =
        BindableProperty.CreateAttached(nameof(LineStroke), typeof(float), typeof(RacetrackControl), 4.0f, BindingMode.TwoWay);

        public static readonly BindableProperty VisiblePitstopSizeProperty =
        BindableProperty.CreateAttached(nameof(VisiblePitstopSize), typeof(float), typeof(RacetrackControl), 9.6f, BindingMode.TwoWay);

        public static readonly BindableProperty HiddenPitstopSizeProperty =
        BindableProperty.CreateAttached(nameof(HiddenPitstopSize), typeof(float), typeof(RacetrackControl), 6.7f, BindingMode.TwoWay);


        public static readonly BindableProperty VisiblePitstopsProperty =
        BindableProperty.CreateAttached(nameof(VisiblePitstops), typeof(int), typeof(RacetrackControl), 3, BindingMode.TwoWay);


        /// <summary>
        /// Unlike the attached properties above, this one has a change handler that moves the
        /// CollectionChanged subscription to the newly bound collection.
        /// </summary>
        public static readonly BindableProperty SkipListProperty =
          BindableProperty.Create(nameof(SkipList), typeof(ObservableCollection<int>), typeof(RacetrackControl), default(ObservableCollection<int>), BindingMode.TwoWay, null, HandleBindingPropertyChangedDelegate);

        /// <summary>
        /// Nullable so that no lap count can be bound; changing it triggers a redraw and may set
        /// AutomationId.
        /// </summary>
        public static readonly BindableProperty LapsProperty =
        BindableProperty.CreateAttached(nameof(Laps), typeof(int?), typeof(RacetrackControl), null, BindingMode.TwoWay);

        /// <summary>
        /// Index of the stop shown as reached; during an animated step it holds the step's start
        /// stop until the step completes.
        /// </summary>
        int currentSelectedCircles = 0;
        /// <summary>
        /// Progress from 0 to 1 of the step that leaves currentSelectedCircles; reset to 0 whenever
        /// a step ends or a jump happens.
        /// </summary>
        double percentage;
        /// <summary>
        /// Milliseconds one forward step takes.
        /// </summary>
        public double Duration
        {
            get; set;
        } = 1000;

        /// <summary>
        /// Milliseconds used instead of Duration for the step that wraps from the last stop of a
        /// TotalPitStops cycle back to the first.
        /// </summary>
        public double BackDuration
        {
            get; set;
        } = 1500;

        /// <summary>
        /// Start and end stops of the running step; OnTimerTickAscending increments the start until
        /// it equals the end.
        /// </summary>
        int startAnimationCircles = 0;
        int endAnimationCircles = 0;
        /// <summary>
        /// Wall-clock origin for step progress; StartAnimation resets it only when no animation is
        /// running.
        /// </summary>
        DateTime startTime;
        /// <summary>
        /// One name shared by Animate, AnimationIsRunning and AbortAnimation, so at most one
        /// racetrack animation runs per control.
        /// </summary>
        readonly string racetrackAnimationName = "RaceTrackAnimation";

        /// <summary>
        /// Pending target stops; the front entry is the target currently being walked towards, and
        /// it stays there until it is reached.
        /// </summary>
        List<int> pitStopQueue;
        object pitStopQueueLock = new object();
        /// <summary>
        /// Read by the repeat callback passed to Animate; setting it false lets the running
        /// animation end after its current cycle.
        /// </summary>
        bool isAnimating = false;

        /// <summary>
        /// Shares of one lap for the four segments in order: bottom curve, right side, top curve,
        /// left side. They add to 1, and the running sums 0.15, 0.5, 0.65 and 1.0 are the segment
        /// boundaries used by the geometry helpers.
        /// </summary>
        double[] animationPercent = new double[] { .15, .35, .15, .35 };

        public RacetrackControl()
        {
            startTime = DateTime.UtcNow;
            pitStopQueue = new List<int>();
        }

        /// <summary>
        /// Unsubscribes the previous collection and subscribes the new one, so edits only to the
        /// bound collection cause redraws; null or non-observable values are skipped, and the swap
        /// itself also redraws.
        /// </summary>
        static void HandleBindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue)
        {
            RacetrackControl control = (RacetrackControl)bindable;
            if (newValue != null && newValue is INotifyCollectionChanged)
            {
                (newValue as INotifyCollectionChanged).CollectionChanged += control.SkipListCollectionChanged;
            }
            if (oldValue != null && oldValue is INotifyCollectionChanged)
            {
                (oldValue as INotifyCollectionChanged).CollectionChanged -= control.SkipListCollectionChanged;
            }

            control.InvalidateSurface();
        }

        /// <summary>
        /// Any change to SkipList items causes a repaint; the event arguments are not inspected.
        /// </summary>
        internal void SkipListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.InvalidateSurface();
        }

        /// <summary>
        /// Runs both when SetValue changes a bindable value and when a CLR setter below calls it
        /// explicitly.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if ("PitStopRequest".Equals(propertyName))
            {
                SetPitStop(PitStopRequest, true);
            }
            else if ("Laps".Equals(propertyName))
            {
                this.InvalidateSurface();
                // The id is set only while AutomationId is null, so the first Laps change fixes
                // it; for example Laps 5 with TotalPitStops 3 gives "RacetrackControl-5-3", and
                // later changes keep that value.
                if (AutomationId == null)
                {
                    AutomationId = $"RacetrackControl-{Laps}-{TotalPitStops}";
                }
            }
        }

        public ObservableCollection<int> SkipList
        {
            get { return (ObservableCollection<int>)GetValue(SkipListProperty); }
            set
            {
                // The explicit OnPropertyChanged after SetValue raises the notification even when
                // SetValue found the value unchanged; the other setters follow the same pattern.
                SetValue(SkipListProperty, value);
                OnPropertyChanged(nameof(SkipList));
            }
        }

        public int PitStopRequest
        {
            get { return (int)GetValue(PitStopRequestProperty); }
            set
            {
                SetValue(PitStopRequestProperty, value);
                // Because of the explicit call, reassigning the current request through this
                // setter still reaches SetPitStop.
                OnPropertyChanged(nameof(PitStopRequest));
            }
        }

        public int VisiblePitstops
        {
            get { return (int)GetValue(VisiblePitstopsProperty); }
            set
            {
                SetValue(VisiblePitstopsProperty, value);
                OnPropertyChanged(nameof(VisiblePitstops));
            }
        }

        public float LineStroke
        {
            get { return (float)GetValue(LineStrokeProperty); }
            set
            {
                SetValue(LineStrokeProperty, value);
                OnPropertyChanged(nameof(LineStroke));
            }
        }

        public float VisiblePitstopSize
        {
            get { return (float)GetValue(VisiblePitstopSizeProperty); }
            set
            {
                SetValue(VisiblePitstopSizeProperty, value);
                OnPropertyChanged(nameof(VisiblePitstopSize));
            }
        }

        public float HiddenPitstopSize
        {
            get { return (float)GetValue(HiddenPitstopSizeProperty); }
            set
            {
                SetValue(HiddenPitstopSizeProperty, value);
                OnPropertyChanged(nameof(HiddenPitstopSize));
            }
        }

        public Color BackgroundStrokeColor
        {
            get { return (Color)GetValue(BackgroundStrokeColorProperty); }
            set
            {
                SetValue(BackgroundStrokeColorProperty, value);
                OnPropertyChanged(nameof(BackgroundStrokeColor));
            }
        }

        private SKColor BackgroundColorSK => BackgroundStrokeColor.ToSKColor();

        public Color ForegroundStrokeColor
        {
            get { return (Color)GetValue(ForegroundStrokeColorProperty); }
            set
            {
                SetValue(ForegroundStrokeColorProperty, value);
                OnPropertyChanged(nameof(ForegroundStrokeColor));
            }
        }

        private SKColor ForegroundStrokeColorSK => ForegroundStrokeColor.ToSKColor();

        public int TotalPitStops
        {
            get { return (int)GetValue(TotalPitStopsProperty); }
            set
            {
                SetValue(TotalPitStopsProperty, value);
                OnPropertyChanged(nameof(TotalPitStops));
            }
        }

        public int LapsPerTrack
        {
            get { return (int)GetValue(LapsPerTrackProperty); }
            set
            {
                SetValue(LapsPerTrackProperty, value);
                OnPropertyChanged(nameof(LapsPerTrack));
            }
        }

        public int? Laps
        {
            get { return (int?)GetValue(LapsProperty); }
            set
            {
                SetValue(LapsProperty, value);
                OnPropertyChanged(nameof(Laps));
            }
        }

        /// <summary>
        /// The arg from Animate is ignored; progress comes from the time elapsed since startTime,
        /// divided by the duration of the current step.
        /// </summary>
        private void OnTimerTickAscending(double arg)
        {
            // Nothing left to step: progress resets, and the repeat callback then ends the
            // animation.
            if (startAnimationCircles == endAnimationCircles)
            {
                percentage = 0;
                isAnimating = false;
                return;
            }

            // These are the current and next stop positions within a 1..TotalPitStops cycle. With
            // TotalPitStops 3: current 2 gives 2 and 3, so Duration is used; current 3 gives 3 and
            // 1, so BackDuration is used. C# % keeps the sign of the dividend, so current 0 gives
            // nextstep 0.
            int nextstep = ((currentSelectedCircles - 1) % TotalPitStops) + 1;
            var diff = (currentSelectedCircles % TotalPitStops) + 1;
            double duration = Duration;
            if (diff < nextstep)
            {
                duration = BackDuration;
            }

            // currentdata is the fraction of the current duration window; it rises from 0 and
            // drops back when a full window has passed.
            var delta = Math.Abs((DateTime.UtcNow - startTime).TotalMilliseconds);
            var currentdata = (delta % duration) / duration;
            // Still rising means the step is in progress. For example, with Duration 1000, 400 ms
            // elapsed gives 0.4.
            if (currentdata >= percentage && currentdata < 1)
            {
                percentage = (delta % duration) / duration;
                currentSelectedCircles = startAnimationCircles;
            }
            else
            {
                // The fraction fell below the last value, so a whole duration has elapsed (for
                // example 1020 ms gives 0.02 < 0.4). The step completes, the start stop becomes
                // current, and isAnimating is cleared first when this reaches the end.
                percentage = 0;
                if (startAnimationCircles + 1 >= endAnimationCircles)
                {
                    isAnimating = false;
                }
                startAnimationCircles++;
                currentSelectedCircles = startAnimationCircles;
            }
            // Repaints on every tick, so progress shows as percentage moves.
            this.InvalidateSurface();
        }

        /// <summary>
        /// Returns false only when StartAnimation deferred the request because an animation was
        /// running. The non-animated path aborts any running animation, which also empties the
        /// queue, then jumps directly to the stop.
        /// </summary>
        public bool SetPitStop(int pitStop, bool animated = true)
        {
            if (animated == true && NativeUIService.AreAnimationsEnabled == true)
            {
                return StartAnimation(pitStop);
            }
            else
            {
                StopAnimation();
                percentage = 0;
                currentSelectedCircles = pitStop;
                this.InvalidateSurface();
                return true;
            }
        }

        /// <summary>
        /// When idle, a request for the current stop drains the queue, the next stop gets an
        /// animated step, a farther stop is queued and walked towards, and an earlier stop is set
        /// at once. When busy, the request is appended to the queue.
        /// </summary>
        private bool StartAnimation(int pitStop)
        {
            if (this.AnimationIsRunning(racetrackAnimationName) == false)
            {
                startTime = DateTime.UtcNow;
                isAnimating = true;

                if (pitStop == currentSelectedCircles)
                {
                    // The lock is re-entrant on one thread, so taking it again in SetNextStop →
                    // SetPitStop → StartAnimation does not deadlock.
                    lock (pitStopQueueLock)
                    {
                        SetNextStop();
                    }
                }

                else if (pitStop == currentSelectedCircles + 1)
                {
                    // Single forward step: Animate repeats its 250 ms cycle while isAnimating is
                    // true, OnTimerTickAscending ends it when the start reaches the end, and
                    // AnimationFinished continues with the queue.
                    percentage = 0;
                    startAnimationCircles = currentSelectedCircles;
                    endAnimationCircles = pitStop;
                    this.Animate(racetrackAnimationName, OnTimerTickAscending, length: 250, finished: AnimationFinished, repeat: () => this.isAnimating);
                }
                else if (pitStop > currentSelectedCircles)
                {
                    // A target more than one stop ahead goes to the front of the queue and is
                    // reached one step at a time; a target already queued starts nothing here.
                    lock (pitStopQueueLock)
                    {
                        if (!pitStopQueue.Contains(pitStop))
                        {
                            pitStopQueue.Insert(0, pitStop);
                            SetNextStop();
                        }
                    }
                }
                else
                {
                    // Moving backwards is not animated: the stop is set directly and redrawn
                    // before the queue continues.
                    percentage = 0;

                    currentSelectedCircles = pitStop;
                    this.InvalidateSurface();

                    lock (pitStopQueueLock)
                    {
                        SetNextStop();
                    }
                }

                return true;
            }

            // Busy: the request goes to the back of the queue, duplicates are dropped, and the
            // caller gets false.
            lock (pitStopQueueLock)
            {
                if (!pitStopQueue.Contains(pitStop))
                {
                    pitStopQueue.Add(pitStop);
                }
            }

            return false;
        }

        /// <summary>
        /// Both arguments are ignored. It checks again under the lock that no animation is running
        /// before it moves on to the next queued stop.
        /// </summary>
        private void AnimationFinished(double arg1, bool arg2)
        {
            lock (pitStopQueueLock)
            {
                if (this.AnimationIsRunning(racetrackAnimationName) == false)
                {
                    if (pitStopQueue.Count > 0)
                    {
                        SetNextStop();
                    }
                }
            }
        }

        /// <summary>
        /// Callers hold pitStopQueueLock. For example, from stop 2 with target 5 it requests 3,
        /// then 4 and then 5 on successive AnimationFinished calls. Once the target is reached it
        /// is removed and requested again, which lands in the "already there" case and moves on to
        /// the next entry.
        /// </summary>
        private void SetNextStop()
        {
            if (pitStopQueue.Count > 0)
            {
                var nextStop = pitStopQueue[0];
                // An int difference below 1 means the target is reached or already passed, so it
                // is dropped and requested directly, which may jump backwards.
                if ((nextStop - currentSelectedCircles) < 1) //catch round down issues with the % in track check
                {
                    pitStopQueue.RemoveAt(0);
                    this.SetPitStop(nextStop, true);
                }
                else if (nextStop > currentSelectedCircles)
                {
                    // The target is still ahead, so only the next stop is requested and the target
                    // stays at the front.
                    this.SetPitStop(currentSelectedCircles + 1, true);
                }
                else
                {
                    this.SetPitStop(nextStop, true);
                }
            }
        }

        /// <summary>
        /// The queue is cleared and the animation aborted only when an animation is actually
        /// running.
        /// </summary>
        private void StopAnimation()
        {
            if (this.AnimationIsRunning(racetrackAnimationName) == true)
            {
                pitStopQueue.Clear();
                this.AbortAnimation(racetrackAnimationName);
                isAnimating = false;
            }
        }

        /// <summary>
        /// Builds the outline between two lap fractions segment by segment. Each segment begins
        /// with a MoveTo, so the pieces are separate contours, and a branch returns as soon as the
        /// segment holding endPercentage is drawn.
        /// </summary>
        private SKPath GetOvalPath(SKRect backgroundRect, double startPercentage, double endPercentage)
        {
            // create percentage tracker for the 4 sides of the oval
            var percentages = (double[])animationPercent.Clone();
            // Running sums turn the segment shares into boundaries, for example [0.15, 0.5, 0.65,
            // 1.0].
            for (var i = 0; i < percentages.Length - 1; i++)
            {
                percentages[i + 1] += percentages[i];
            }

            // create rectangles for the two curved ends of the oval and the points where the straight sides meet them
            var leftSmallRect = new SKRect(backgroundRect.Left, backgroundRect.Bottom - backgroundRect.Width, backgroundRect.Right, backgroundRect.Bottom);
            // leftSmallRect is the square of side Width at the bottom and rightSmallRect the one
            // at the top; their 0–180 and 180–360 degree halves form the bottom and top curves.
            var rightSmallRect = new SKRect(backgroundRect.Left, backgroundRect.Top, backgroundRect.Right, backgroundRect.Top + backgroundRect.Width);
            // The straight sides meet the curves half a Width in from the top and bottom edges.
            var topLeftSmallPoint = new SKPoint(backgroundRect.Left, backgroundRect.Top + backgroundRect.Width / 2);
            var bottomLeftSmallPoint = new SKPoint(backgroundRect.Left, backgroundRect.Bottom - backgroundRect.Width / 2);

            var topRightSmallPoint = new SKPoint(backgroundRect.Right, backgroundRect.Top + backgroundRect.Width / 2);
            var bottomRightSmallPoint = new SKPoint(backgroundRect.Right, backgroundRect.Bottom - backgroundRect.Width / 2);

            // create the path to return
            SKPath backgroundPath = new SKPath();
            backgroundPath.MoveTo(bottomLeftSmallPoint);

            // calculate the path from percent and index. This gets rather complicated since we support going forwards or backwards
            var index = 0;
            // Both fractions lie in the bottom curve. Skia angles run clockwise from the +x axis
            // with y down, so 0 is the right end, 90 the bottom and 180 the left. Travel runs from
            // the left end through the bottom to the right end.
            if (endPercentage <= percentages[index] && startPercentage <= percentages[index])
            {
                var p1 = (endPercentage - startPercentage) / (percentages[index]);
                var p2 = (startPercentage) / (percentages[index]);
                // Example: start 0 and end 0.075 give p1 0.5 and p2 0, so the arc runs from 90
                // sweeping 90 degrees, covering the left half of the curve.
                backgroundPath.AddArc(leftSmallRect, (float)(0.0d + (180.0d * (1 - p1)) - (180.0d * p2)), (float)(180.0d * p1));
                return backgroundPath;
            }
            else if (startPercentage <= percentages[index])
            {
                var p1 = (startPercentage) / (percentages[index]);
                // The range starts in the curve and continues past it, so the arc runs from the
                // right end back over the untravelled part; for example, start 0.05 gives p1 1/3
                // and a 120 degree sweep.
                backgroundPath.AddArc(leftSmallRect, 0, (float)(180.0d * (1 - p1)));
            }

            index += 1;
            // The right side is travelled upward from its bottom end; bottomLeft.Y equals
            // bottomRight.Y, so it serves as the base height below.
            backgroundPath.MoveTo(bottomRightSmallPoint);
            // Both in the right side. Example: start 0.325 and end 0.5 give p1 0.5 and p2 1, a
            // line from half height to the top of the side.
            if (endPercentage <= percentages[index] && startPercentage <= percentages[index] && startPercentage > percentages[index - 1])
            {
                var x = topRightSmallPoint.X;
                var p1 = (startPercentage - percentages[index - 1]) / (percentages[index] - percentages[index - 1]);
                var lineheight = (float)(Math.Abs(topLeftSmallPoint.Y - bottomLeftSmallPoint.Y) * p1);
                backgroundPath.MoveTo(new SKPoint(x, (float)(bottomLeftSmallPoint.Y - lineheight)));

                var p2 = (endPercentage - percentages[index - 1]) / (percentages[index] - percentages[index - 1]);
                lineheight = (float)(Math.Abs(topLeftSmallPoint.Y - bottomLeftSmallPoint.Y) * p2);
                backgroundPath.LineTo(new SKPoint(x, (float)(bottomLeftSmallPoint.Y - lineheight)));
                return backgroundPath;
            }
            else if (endPercentage <= percentages[index])
            {
                // The range ends in the right side, so the line runs from the side's bottom end up
                // to the end fraction.
                var p1 = (endPercentage - percentages[index - 1]) / (percentages[index] - percentages[index - 1]);
                var lineheight = (float)(Math.Abs(topLeftSmallPoint.Y - bottomLeftSmallPoint.Y) * p1);
                backgroundPath.LineTo(new SKPoint(topRightSmallPoint.X, (float)(bottomLeftSmallPoint.Y - lineheight)));
                return backgroundPath;
            }
            else if (startPercentage <= percentages[index] && startPercentage > percentages[index - 1])
            {
                // The range starts partway up the right side and continues past it, so the line
                // runs from there to the top of the side.
                var p1 = (startPercentage - percentages[index - 1]) / (percentages[index] - percentages[index - 1]);
                var lineheight = (float)(Math.Abs(topLeftSmallPoint.Y - bottomLeftSmallPoint.Y) * p1);
                backgroundPath.MoveTo(new SKPoint(bottomRightSmallPoint.X, (float)(bottomLeftSmallPoint.Y - lineheight)));
                backgroundPath.LineTo(topRightSmallPoint);
            }
            else if (startPercentage <= percentages[index])
            {
                // The range started before this side, so the whole side is drawn.
                backgroundPath.LineTo(topRightSmallPoint);
            }

            index += 1;
            // The top curve is travelled from its right end over the top to its left end.
            backgroundPath.MoveTo(topRightSmallPoint);
            if (endPercentage <= percentages[index] && startPercentage <= percentages[index] && startPercentage > percentages[index - 1])
            {
                // Example: start 0.5 and end 0.575 give p1 0.5 and p2 0, so the arc runs from 270
                // sweeping 90 degrees, from the top to the right end.
                var p1 = (endPercentage - percentages[index - 1] - (startPercentage - percentages[index - 1])) / (percentages[index] - percentages[index - 1]);
                var p2 = (startPercentage - percentages[index - 1]) / (percentages[index] - percentages[index - 1]);
                backgroundPath.AddArc(rightSmallRect, (float)(180.0d + (180.0d * (1 - (p1 + p2)))), (float)(180.0d * p1));
                return backgroundPath;
            }
            else if (endPercentage <= percentages[index])
            {
                // The range ends in the top curve, so the arc ends at 360, the right end, and
                // reaches back by the travelled share.
                var p1 = (endPercentage - percentages[index - 1]) / (percentages[index] - percentages[index - 1]);
                backgroundPath.AddArc(rightSmallRect, (float)(180.0d * (1 - p1)) + 180, (float)(180.0d * p1));
                return backgroundPath;
            }
            else if (startPercentage <= percentages[index] && startPercentage > percentages[index - 1])
            {
                // Here p1 + p2 is 1, so the arc starts at 180, the left end, and covers the
                // untravelled remainder.
                var p1 = (percentages[index] - percentages[index - 1] - (startPercentage - percentages[index - 1])) / (percentages[index] - percentages[index - 1]);
                var p2 = (startPercentage - percentages[index - 1]) / (percentages[index] - percentages[index - 1]);
                backgroundPath.AddArc(rightSmallRect, (float)(180.0d + (180.0d * (1 - (p2 + p1)))), (float)(180.0d * p1));
            }
            else if (startPercentage <= percentages[index - 1])
            {
                // The range started before the top curve, so the whole upper half is drawn.
                backgroundPath.AddArc(rightSmallRect, 180, 180);
            }

            index += 1;
            // The left side is travelled downward from its top end.
            backgroundPath.MoveTo(topLeftSmallPoint);
            if (endPercentage <= percentages[index] && startPercentage <= percentages[index] && startPercentage > percentages[index - 1])
            {
                // Both in the left side: a line between the two fractions, measured down from
                // topLeft.
                var p1 = (startPercentage - percentages[index - 1]) / (percentages[index] - percentages[index - 1]);
                var lineheight = (float)(Math.Abs(topLeftSmallPoint.Y - bottomLeftSmallPoint.Y) * p1);
                backgroundPath.MoveTo(new SKPoint(topLeftSmallPoint.X, (float)(topLeftSmallPoint.Y + lineheight)));

                var p2 = (endPercentage - percentages[index - 1]) / (percentages[index] - percentages[index - 1]);
                lineheight = (float)(Math.Abs(topLeftSmallPoint.Y - bottomLeftSmallPoint.Y) * p2);
                backgroundPath.LineTo(new SKPoint(topLeftSmallPoint.X, (float)(topLeftSmallPoint.Y + lineheight)));
                return backgroundPath;
            }
            else if (endPercentage <= percentages[index])
            {
                // The range ends in the left side, so the line runs from its top end down to the
                // end fraction.
                var p1 = (endPercentage - percentages[index - 1]) / (percentages[index] - percentages[index - 1]);
                var lineheight = (float)(Math.Abs(topLeftSmallPoint.Y - bottomLeftSmallPoint.Y) * p1);
                backgroundPath.LineTo(new SKPoint(topLeftSmallPoint.X, (float)(topLeftSmallPoint.Y + lineheight)));
                return backgroundPath;
            }
            else if (startPercentage <= percentages[index] && startPercentage > percentages[index - 1])
            {
                var p1 = (startPercentage - percentages[index - 1]) / (percentages[index] - percentages[index - 1]);
                // The right side's length is used here; both sides have the same length.
                var lineheight = (float)(Math.Abs(bottomRightSmallPoint.Y - topRightSmallPoint.Y) * p1);

                backgroundPath.MoveTo(new SKPoint(topLeftSmallPoint.X, (float)(topLeftSmallPoint.Y + lineheight)));
                backgroundPath.LineTo(bottomLeftSmallPoint);
            }
            // Reached only when endPercentage lies past the last boundary. The line finishes the
            // left side at bottomLeft, either from the partial start just moved to or from topLeft
            // for a full side.
            var sideHeight = (float)(Math.Abs(topLeftSmallPoint.Y - bottomLeftSmallPoint.Y));
            backgroundPath.LineTo(new SKPoint(topLeftSmallPoint.X, (float)(topLeftSmallPoint.Y + sideHeight)));



            return backgroundPath; // return the path
        }

        /// <summary>
        /// Maps a lap fraction to a point on the same outline, in travel order: bottom curve left
        /// to right, right side upward, top curve right to left, left side downward. The integer
        /// part is dropped, so 1.3 maps like 0.3.
        /// </summary>
        private SKPoint GetPoint(SKRect backgroundRect, double localPercentage)
        {
            var percentagesLocal = (double[])animationPercent.Clone();
            localPercentage = localPercentage - (int)localPercentage;

            // create percentage tracker for the 4 sides of the oval
            for (var i = 0; i < percentagesLocal.Length - 1; i++)
            {
                percentagesLocal[i + 1] += percentagesLocal[i];
            }

            // create rectangles for the two curved ends of the oval and the points where the straight sides meet them
            var percentages = percentagesLocal;
            var leftSmallRect = new SKRect(backgroundRect.Left, backgroundRect.Bottom - backgroundRect.Width, backgroundRect.Right, backgroundRect.Bottom);
            var rightSmallRect = new SKRect(backgroundRect.Left, backgroundRect.Top, backgroundRect.Right, backgroundRect.Top + backgroundRect.Width);

            var topLeftSmallPoint = new SKPoint(backgroundRect.Left, backgroundRect.Top + backgroundRect.Width / 2);
            var bottomLeftSmallPoint = new SKPoint(backgroundRect.Left, backgroundRect.Bottom - backgroundRect.Width / 2);

            var topRightSmallPoint = new SKPoint(backgroundRect.Right, backgroundRect.Top + backgroundRect.Width / 2);
            var bottomRightSmallPoint = new SKPoint(backgroundRect.Right, backgroundRect.Bottom - backgroundRect.Width / 2);
            var leftPoint = new SKPoint(backgroundRect.Left, backgroundRect.Top + backgroundRect.Width / 2);
            var rightPoint = new SKPoint(backgroundRect.Left, backgroundRect.Bottom - backgroundRect.Width / 2);

            var percentageTracker = 0;
            if (localPercentage <= percentages[percentageTracker])
            {
                var p = (localPercentage) / (percentages[percentageTracker]);
                var xPos = (float)(Math.Abs(bottomLeftSmallPoint.X - bottomRightSmallPoint.X) * p);
                var radius = backgroundRect.Width / 2;

                // This replaces the first xPos: x = r − r·cos(πp) runs from 0 to Width, and y from
                // the circle equation lies below the curve's centre line. For example, 0.075 gives
                // p 0.5, x = r and y = backgroundRect.Bottom.
                xPos = (float)(-1 * radius * Math.Cos((Math.PI / 180) * (180 * p))) + radius;
                float yPos = (float)(bottomLeftSmallPoint.Y + Math.Sqrt(Math.Pow(radius, 2) - Math.Pow(xPos - (backgroundRect.Width / 2), 2)));
                return new SKPoint(bottomLeftSmallPoint.X + xPos, yPos);
            }

            percentageTracker += 1;
            if (localPercentage <= percentages[percentageTracker])
            {
                // Right side: y rises from bottomRight by the side's length times p.
                var p = (localPercentage - percentages[percentageTracker - 1]) / (percentages[percentageTracker] - percentages[percentageTracker - 1]);
                float lineheight = (float)(Math.Abs(topRightSmallPoint.Y - bottomRightSmallPoint.Y) * p);
                float y = bottomRightSmallPoint.Y - lineheight;

                return new SKPoint(bottomRightSmallPoint.X, y);
            }

            percentageTracker += 1;
            if (localPercentage <= percentages[percentageTracker])
            {
                var p = (localPercentage - percentages[percentageTracker - 1]) / (percentages[percentageTracker] - percentages[percentageTracker - 1]);
                var xPos = (float)(Math.Abs(bottomLeftSmallPoint.X - bottomRightSmallPoint.X) * p);
                var radius = backgroundRect.Width / 2;

                // Top curve: same x formula, but x is measured leftward from the right edge and y
                // lies above the curve's centre line.
                xPos = (float)(-1 * radius * Math.Cos((Math.PI / 180) * (180 * p))) + radius;
                float yPos = (float)(topRightSmallPoint.Y - Math.Sqrt(Math.Pow(radius, 2) - Math.Pow(xPos - (backgroundRect.Width / 2), 2)));

                return new SKPoint(topRightSmallPoint.X - xPos, yPos);
            }

            percentageTracker += 1;
            if (localPercentage <= percentages[percentageTracker])
            {
                // Left side: y falls from topLeft by the side's length times p.
                var p = (localPercentage - percentages[percentageTracker - 1]) / (percentages[percentageTracker] - percentages[percentageTracker - 1]);
                float lineheight = (float)(Math.Abs(topRightSmallPoint.Y - bottomRightSmallPoint.Y) * p);
                float y = topRightSmallPoint.Y + lineheight;

                return new SKPoint(bottomLeftSmallPoint.X, y);
            }

            return new SKPoint(-1, -1);
        }

        /// <summary>
        /// Gives minSize everywhere except along the left side, where the size rises to maxSize
        /// over the first sixth, holds, and falls back over the last sixth. The integer part of the
        /// fraction is dropped first.
        /// </summary>
        private float GetScale(double localPercentage, float minSize, float maxSize)
        {
            var percentagesLocal = (double[])animationPercent.Clone();
            localPercentage = localPercentage - (int)localPercentage;

            // create percentage tracker for the 4 sides of the oval
            for (var i = 0; i < percentagesLocal.Length - 1; i++)
            {
                percentagesLocal[i + 1] += percentagesLocal[i];
            }
            var percentages = percentagesLocal;

            var percentageTracker = 0;
            if (localPercentage <= percentages[percentageTracker])
            {
                return minSize;
            }

            percentageTracker += 1;
            if (localPercentage <= percentages[percentageTracker])
            {
                return minSize;
            }

            percentageTracker += 1;
            if (localPercentage <= percentages[percentageTracker])
            {
                return minSize;
            }

            percentageTracker += 1;
            if (localPercentage <= percentages[percentageTracker])
            {
                // curv is the fraction along the left side. With min 6 and max 12, curv 1/12 gives
                // 9, and curv 0.9 gives 6 + 6·(1 − 0.4) = 9.6.
                var curv = (localPercentage - percentages[percentageTracker - 1]) / (percentages[percentageTracker] - percentages[percentageTracker - 1]);
                if (curv < 0.16666666666666666)
                {
                    var d = maxSize - minSize;
                    return (float)(minSize + (d * (curv / 0.16666666666666666)));
                }
                else if (curv > (5d / 6d))
                {
                    var d = maxSize - minSize;
                    curv -= 5d / 6d;
                    return (float)(minSize + (d * (1 - curv / 0.16666666666666666)));
                }
                else
                {
                    return maxSize;
                }
            }

            return minSize;
        }

        /// <summary>
        /// Returns (lap fraction, state) pairs: state 1 for completed stops and 0 for the rest.
        /// Completed entries come first, then non-completed ones.
        /// </summary>
        private List<Tuple<double, double>> GetPositions(int totalStops, int completedStops, int nonCompletedStops, int emptyOffset, int visiblePositions, bool complete = false, bool isEmpty = false)
        {
            // percentSides is where the left side begins (0.65 with the shares above), and
            // distance is the spacing for stops packed outside the visible slots.
            var percentSides = 1.0d - this.animationPercent[this.animationPercent.Count() - 1];
            var distance = .03d;

            // -1 means one visible slot per stop.
            if (visiblePositions == -1)
            {
                visiblePositions = totalStops;
            }

            List<double> completedStopsPositions = new List<double>();
            List<double> nonCompletedStopsPositions = new List<double>();
            List<Tuple<double, double>> positions = new List<Tuple<double, double>>();
            if (complete)
            {
                // Complete layout: every stop counts back from the start of the left side, for
                // example 0.65, 0.62 and 0.59 for three stops.
                for (int i = 0; i < totalStops; i++)
                {
                    positions.Add(new Tuple<double, double>(percentSides - (distance * i), 1.0));
                }

                return positions;
            }
            else if (isEmpty)
            {
                // Empty layout spaced from emptyOffset, for example 0, 0.03 and 0.06. The offset
                // is an int, and GetPoint drops integer parts, so on its own it does not move a
                // point.
                for (int i = 0; i < totalStops; i++)
                {
                    positions.Add(new Tuple<double, double>((distance * i) + (emptyOffset), 0));
                }

                return positions;
            }

            // use visible stops prop to determine position spacing
            List<double> heatmapPositions = new List<double>();
            // Visible slots are spread evenly over the left side's share, centred in their cells.
            // With 3 slots the sorted result is about [0.708, 0.825, 0.942].
            var visiblePitStopsDistance = this.animationPercent[this.animationPercent.Count() - 1] / visiblePositions;
            var visiblePitStopsOffset = visiblePitStopsDistance / 2;

            for (int i = 0; i < visiblePositions; i++)
            {
                var position = 1.0 - (visiblePitStopsOffset + (visiblePitStopsDistance * i));
                heatmapPositions.Add(position);
            }

            heatmapPositions.Sort();

            // With fewer stops than slots, every stop is placed at multiples of share/stops and
            // marked completed; completedStops and nonCompletedStops are not used. For example, 2
            // stops give 0.175 and 0.35.
            if (totalStops < visiblePositions)
            {
                double distance2 = this.animationPercent[this.animationPercent.Count() - 1] / totalStops;
                double offset = this.animationPercent[this.animationPercent.Count() - 1] / totalStops;

                // there are less stops than positions we want to show
                for (int i = 0; i < totalStops; i++)
                {
                    completedStopsPositions.Add((distance2 * i) + offset);
                }
            }
            else
            {
                var distance2 = distance;
                var offset = percentSides;

                for (int i = 0; i < completedStops; i++)
                {
                    // Completed stops start packed backward from the start of the left side.
                    completedStopsPositions.Add(offset - (distance2 * i));
                }

                var nonCompleted = nonCompletedStops;
                if (completedStopsPositions.Any())
                {
                    // The lowest completed position is swapped for the lowest visible slot, so at
                    // least one completed stop is shown in a slot.
                    completedStopsPositions.Remove(completedStopsPositions.Min());
                    completedStopsPositions.Add(heatmapPositions.First());
                    heatmapPositions.RemoveAt(0);
                }

                // Non-completed stops start packed forward from emptyOffset.
                for (int i = 0; i < nonCompleted; i++)
                {
                    nonCompletedStopsPositions.Add((distance2 * i) + (emptyOffset));
                }

                var heatmapCount = heatmapPositions.Count();
                List<double> tempPositions = new List<double>();
                for (int i = 0; i < heatmapCount; i++)
                {
                    if (!nonCompletedStopsPositions.Any())
                    {
                        break;
                    }

                    // Each largest non-completed position is swapped for the highest remaining
                    // slot. Example: 3 stops, 3 slots, 1 completed and 2 not completed give
                    // completed [0.708] and non-completed [0.942, 0.825].
                    nonCompletedStopsPositions.Remove(nonCompletedStopsPositions.Max());
                    tempPositions.Add(heatmapPositions.Last());
                    heatmapPositions.Remove(heatmapPositions.Last());
                }

                nonCompletedStopsPositions.AddRange(tempPositions.AsEnumerable());

                tempPositions.Clear();
                heatmapCount = heatmapPositions.Count();
                tempPositions = new List<double>();
                for (int i = 0; i < heatmapCount; i++)
                {
                    if (!completedStopsPositions.Any())
                    {
                        break;
                    }

                    // Any slots left over replace the lowest completed positions in turn.
                    completedStopsPositions.Remove(completedStopsPositions.Min());
                    tempPositions.Add(heatmapPositions.First());
                    heatmapPositions.Remove(heatmapPositions.First());
                }

                completedStopsPositions.AddRange(tempPositions.AsEnumerable());

                tempPositions.Clear();
            }

            // Entry order matters: MixLists pairs entries by index, so two layouts built with the
            // same counts line up stop by stop.
            foreach (var item in completedStopsPositions)
            {
                positions.Add(new Tuple<double, double>(item, 1));
            }

            foreach (var item in nonCompletedStopsPositions)
            {
                positions.Add(new Tuple<double, double>(item, 0));
            }

            return positions;
        }

        /// <summary>
        /// Moves from val1 toward val2 by the given share; for example, 0.9 toward 0.7 at 0.25
        /// gives 0.85.
        /// </summary>
        private double GetMixPoint(double val1, double val2, double percentage)
        {
            var delta = Math.Abs(val1 - val2);
            if (val1 > val2)
            {
                return val1 - (delta * percentage);
            }

            return val1 + (delta * percentage);
        }

        /// <summary>
        /// Blends the fraction and the state the same way, so a stop's state can fade between 0 and
        /// 1 during a transition.
        /// </summary>
        private Tuple<double, double> GetMix(Tuple<double, double> tuple, Tuple<double, double> tuple2, double localPercentage)
        {
            var val1 = GetMixPoint(tuple.Item1, tuple2.Item1, localPercentage);

            var delta = Math.Abs(tuple.Item2 - tuple2.Item2);
            if (tuple.Item2 > tuple2.Item2)
            {
                delta = tuple.Item2 - (delta * localPercentage);
            }
            else
            {
                delta = tuple.Item2 + (delta * localPercentage);
            }

            return new Tuple<double, double>(val1, delta);
        }

        /// <summary>
        /// Appends the blended pairs to mixList and returns that same list. The PFAssert check
        /// expects equal sizes, and the loop pairs entries only up to the shorter list.
        /// </summary>
        private List<Tuple<double, double>> MixLists(List<Tuple<double, double>> firstList, List<Tuple<double, double>> secondList, List<Tuple<double, double>> mixList, double localPercentage)
        {
            PFAssert.IsTrue(firstList.Count == secondList.Count, "Before and after racetrack list sizes are not equal");

            int count = Math.Min(firstList.Count, secondList.Count);
            for (var i = 0; i < count; i++)
            {
                mixList.Add(GetMix(firstList[i], secondList[i], localPercentage));
            }

            return mixList;
        }

        /// <summary>
        /// Scales by display density; for example, 4 at density 2.75 gives 11.
        /// </summary>
        private float DpToDots(float dps)
        {
            return (float)(dps * DeviceDisplay.MainDisplayInfo.Density);
        }
    }
}
