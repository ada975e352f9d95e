/*
 * Renders a shareable PNG summary of a workout, a week or a month with SkiaSharp, saves it to the
 * app cache directory and hands it to the platform share sheet. When the page appears, OnAppear
 * checks for internet access and creates a 1586×2360 bitmap. It dispatches on the model's
 * SharingType to one generator, which downloads a background by URL and draws text, a progress
 * ring or a bar graph at fixed pixel coordinates. SaveResultImage then writes the file, exposes it
 * through ShareImage and marks the image as generated. ContinueCommand shares the file at the same
 * cache path, so it depends on a save having happened first.
 */
#nullable enable

using System;
using LORVINOR.Core;
using LORVINOR.Core.Essentials;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using LORVINOR.Forms.Resources;
using LORVINOR.Utilities;
using SkiaSharp;
using Xamarin.Essentials;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;
using System.Windows.Input;
using LORVINOR.Forms.CustomControls;

namespace LORVINOR.Forms
{
    public class SharingViewModel : ViewModelBase
    {
        #region Constants

        /// <summary>
        /// Every coordinate below is an absolute pixel in this canvas. Width / 2 is 793, the
        /// horizontal centre used for most centred text; this is integer division because Width is
        /// an int.
        /// </summary>
        private readonly SKImageInfo _shareImageInfo = new SKImageInfo(1586, 2360);
        /// <summary>
        /// Top-left corner at which the workout image draws the icon bitmap loaded from
        /// SocialSharingDidItIcon.
        /// </summary>
        private readonly SKPoint _didItPoint = new SKPoint(950, 70);

        #region Skia Resources

        /// <summary>
        /// Expression-bodied, so the font name is looked up from resources again on every access
        /// rather than being cached.
        /// </summary>
        private string _fontBold => ResourceHelper.Get<string>(ResourceKeys.Global_Fonts_SkiaSharp);

        private string _fontMedium => ResourceHelper.Get<string>(ResourceKeys.Global_Fonts_SkiaSharpMedium);

        private string _fontRegular => ResourceHelper.Get<string>(ResourceKeys.Global_Fonts_SkiaSharpRegular);

        private Color _colorMain => ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextDark_Primary);

        private Color _colorMainLight => ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurpleLight);

        #endregion

        /// <summary>
        /// Built from a localized string. SaveResultImage and ContinueHandle both combine it with
        /// the cache directory, so the written file and the shared file have the same path.
        /// </summary>
        private readonly string _fileName = Strings.VelleNiaText + ".png";
        /// <summary>
        /// Embedded resource name passed to GetSvgByName for the icon drawn next to the workout's
        /// calories value.
        /// </summary>
        private readonly string _fileNameCaloriesIcon = "Resources.SvgImages.ic_whatsho.svg";


        #endregion

        #region Private members

        private readonly IEssentialsService _essentialsService;
        private readonly SharingOptionsModel _model;

        #endregion

        #region Private Properties

        /// <summary>
        /// Set only after a successful save. OnAppear checks it, so later appearances of the page
        /// reuse the existing image instead of downloading and redrawing.
        /// </summary>
        private bool _isImageGenerated;
        private ImageSource? _shareImage;
        private bool _isLoading;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores the sharing data and the service used for the network check. Nothing is generated
        /// until the page raises AppearingCommand.
        /// </summary>
        public SharingViewModel(ContentPageBase page, SharingOptionsModel model, IEssentialsService essentialsService) : base(page)
        {
            _model = model;
            _essentialsService = essentialsService;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Points at the PNG in the cache directory once SaveResultImage has written it; it stays
        /// null until then.
        /// </summary>
        public ImageSource? ShareImage
        {
            get => _shareImage;
            set
            {
                if (Equals(_shareImage, value))
                {
                    return;
                }

                SetProperty(ref _shareImage, value);
            }
        }

        /// <summary>
        /// True while OnAppear is generating the image. It is reset after both success and a caught
        /// exception.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value)
                {
                    return;
                }

                SetProperty(ref _isLoading, value);
            }
        }

        #endregion

        #region Public Commands

        /// <summary>
        /// Continue command
        /// </summary>
        public ICommand ContinueCommand =>
            LazyCommandInitializer(() => new ExtendedCommand(ContinueHandle, this));

        /// <summary>
        /// Expression-bodied, so each read creates a new Command, unlike ContinueCommand, which
        /// goes through LazyCommandInitializer.
        /// </summary>
        public ICommand AppearingCommand => new Command(async () => await OnAppear());

        #endregion

        #region Private methods

        /// <summary>
        /// Generates the share image once per view-model instance. A generator exception is caught
        /// here and shown as an error popup.
        /// </summary>
        private async Task OnAppear()
        {
            if (_isImageGenerated)
            {
                return;
            }

            // Without internet the background downloads cannot succeed, so generation is skipped
            // and IsLoading is never set. Because _isImageGenerated stays false, the next
            // appearance tries again.
            if (_essentialsService.NetworkAccess != NetworkAccess.Internet)
            {
                ShowConnectionErrorPopup();
                return;
            }

            IsLoading = true;

            try
            {
                // The bitmap is created outside the using block so it outlives the canvas and can
                // be encoded after drawing ends.
                var resultBitmap = new SKBitmap(_shareImageInfo);

                using (var canvas = new SKCanvas(resultBitmap))
                {
                    // For a SharingType other than these three, nothing is drawn, and the
                    // untouched bitmap is still passed to SaveResultImage.
                    switch (_model.Type)
                    {
                        case SharingType.Workout:
                            await GenerateWorkoutImage(canvas);
                            break;
                        case SharingType.WeekGlance:
                            await GenerateWeekGlanceImage(canvas);
                            break;
                        case SharingType.MonthGlance:
                            await GenerateMonthGlanceImage(canvas);
                            break;
                    }
                }

                SaveResultImage(resultBitmap);
            }
            catch (Exception ex)
            {
                // Catches failures from downloads, drawing and file writing alike. The image is
                // not marked as generated, so a later appearance retries.
                Logger.Current.Debug(ex.ToString());
            
                Analytics.Current.TrackException(ex);
                ShowErrorMessage();
            }

            // Placed after the try/catch, so the loading state is cleared on both the success and
            // the error path.
            IsLoading = false;
        }

        /// <summary>
        /// Encodes the bitmap as PNG into the cache file and exposes it through ShareImage.
        /// FileMode.Create overwrites any earlier file with the same name.
        /// </summary>
        private void SaveResultImage(SKBitmap bitmap)
        {
            if (bitmap != null)
            {
                var filePath = Path.Combine(FileSystem.CacheDirectory, _fileName);

                using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    var data = SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Png, 100);
                    data.SaveTo(fileStream);
                }

                // The flag is set only after the file is fully written and the stream is disposed.
                // An exception in the lines above leaves it false.
                ShareImage = ImageSource.FromFile(filePath);
                _isImageGenerated = true;
            }
            else
            {
                // On a null bitmap the error popup is shown and _isImageGenerated stays false.
                ShowErrorMessage();
            }
        }

        private async Task GenerateWorkoutImage(SKCanvas canvas)
        {
            // The localized title contains a line break. Replacing it with a space keeps the title
            // on one line, because DrawText does not wrap text.
            var caloriesBurndedTitle = Strings.CaloriesBurnedText.Replace("\n", " ");

            var backgroundBitmap = await SkiaSharpHelper.LoadBitmapByURL(AppConfiguration.Current.Get(x => x.Settings.SocialSharingBackgroundWorkout));
            var profileIconBitmap = await SkiaSharpHelper.LoadBitmapByURL(AppConfiguration.Current.Get(x => x.Settings.SocialSharingDidItIcon));

            var bold = SkiaSharpHelper.GetTypefaceByName(_fontBold);
            var medium = SkiaSharpHelper.GetTypefaceByName(_fontMedium);
            var regular = SkiaSharpHelper.GetTypefaceByName(_fontRegular);

            // Cleared to white first, so any area the background bitmap does not cover stays
            // white.
            canvas.Clear(SKColors.White);
            canvas.DrawBitmap(backgroundBitmap, 0, 0);
            canvas.DrawBitmap(profileIconBitmap, _didItPoint);

            var svgCalories = SkiaSharpHelper.GetSvgByName(_fileNameCaloriesIcon, new SKSize(100f, 100f));

            using var caloriesBurnedContentPaint = new SKPaint
            {
                TextSize = 135.0f,
                Color = _colorMain.ToSKColor(),
                Typeface = bold
            };

            var caloriesBurnedContentBounds = new SKRect();
            caloriesBurnedContentPaint.MeasureText(_model.CaloriesBurned, ref caloriesBurnedContentBounds);
            // Centres the value at x 853, which is 793 plus 60, and vertically on y 1885 by
            // subtracting MidY. The 60 px shift leaves room for the icon on the left.
            canvas.DrawText(_model.CaloriesBurned, _shareImageInfo.Width / 2 - caloriesBurnedContentBounds.MidX + 60, 1885 - caloriesBurnedContentBounds.MidY, caloriesBurnedContentPaint);

            // SrcIn with the main colour keeps the SVG's alpha but replaces its colours, so the
            // icon is tinted to match the value text.
            using var iconColorFilter = new SKPaint
            {
                ColorFilter = SKColorFilter.CreateBlendMode(_colorMain.ToSKColor(), SKBlendMode.SrcIn)
            };
            // The icon's left edge is 100 px before the text origin: 793 − MidX − 40 compared with
            // 793 − MidX + 60. The icon is 100 px wide, so it ends where the text starts. With a
            // top at 1835 and a height of 100, its centre is 1885, level with the value's centre.
            canvas.DrawPicture(svgCalories.Picture, _shareImageInfo.Width / 2 - caloriesBurnedContentBounds.MidX - 40, 1835, iconColorFilter);

            using (var caloriesBurnedTitlePaint = new SKPaint
            {
                TextSize = 72.0f,
                Color = SKColors.Black,
                Typeface = medium
            })
            {
                var caloriesBurnedTitleBounds = new SKRect();
                caloriesBurnedTitlePaint.MeasureText(caloriesBurndedTitle, ref caloriesBurnedTitleBounds);
                // Top is negative above the baseline, so subtracting it puts the top of the glyphs
                // exactly at y 1970 under the calories value.
                canvas.DrawText(caloriesBurndedTitle, _shareImageInfo.Width / 2 - caloriesBurnedTitleBounds.MidX, 1970 - caloriesBurnedTitleBounds.Top, caloriesBurnedTitlePaint);
            }

            // Footer text shared by all three layouts, centred at 793 with its first line's top at
            // 2150.
            DrawMultilineText(canvas, Strings.SharingBottom_Text, 72, ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFLightGray).ToSKColor(), regular, _shareImageInfo.Width / 2, 2150);
        }

        private async Task GenerateWeekGlanceImage(SKCanvas canvas)
        {
            var backgroundBitmap = await SkiaSharpHelper.LoadBitmapByURL(AppConfiguration.Current.Get(x => x.Settings.SocialSharingBackgroundWeek));

            var bold = SkiaSharpHelper.GetTypefaceByName(_fontBold);
            var medium = SkiaSharpHelper.GetTypefaceByName(_fontMedium);
            var regular = SkiaSharpHelper.GetTypefaceByName(_fontRegular);

            canvas.Clear(SKColors.White);
            canvas.DrawBitmap(backgroundBitmap, 0, 0);

            // Progress ring of radius 450 centred at (793, 885). The minutes text drawn below sits
            // inside it.
            var progressBarModel = new ProgressBarModel()
            {
                Percentage = _model.Percentage,
                Radius = 450,
                Center = new SKPoint(_shareImageInfo.Size.Width / 2, 885)
            };

            DrawProgressBar(canvas, progressBarModel);
            // The header is drawn after the ring, so it stays on top where the two overlap.
            DrawHeaderText(canvas, bold, Strings.YourWeek, Strings.AtGlance);

            using (var minsOfExcercisePaint = new SKPaint
            {
                TextSize = 80f,
                Color = SKColors.Black,
                Typeface = bold
            })
            {
                var minsOfExcerciseBounds = new SKRect();
                minsOfExcercisePaint.MeasureText(Strings.MinsOfExerciseText, ref minsOfExcerciseBounds);
                // Label with its top at y 630. The large minutes value follows at 780 and the
                // second value at 1070, forming a stack inside the ring.
                canvas.DrawText(Strings.MinsOfExerciseText, _shareImageInfo.Width / 2 - minsOfExcerciseBounds.MidX, 630 - minsOfExcerciseBounds.Top, minsOfExcercisePaint);
            }

            using (var minsOfExcerciseValuePaint = new SKPaint
            {
                TextSize = 270f,
                Color = SKColors.Black,
                Typeface = bold
            })
            {
                var minsOfExcerciseValueBounds = new SKRect();
                minsOfExcerciseValuePaint.MeasureText(_model.MinsOfExcercise, ref minsOfExcerciseValueBounds);
                canvas.DrawText(_model.MinsOfExcercise, _shareImageInfo.Width / 2 - minsOfExcerciseValueBounds.MidX, 780 - minsOfExcerciseValueBounds.Top, minsOfExcerciseValuePaint);
            }

            using (var endMinsOfExcercisePaint = new SKPaint
            {
                TextSize = 160f,
                Color = SKColors.Black,
                Typeface = bold
            })
            {
                var endMinsOfExcerciseBounds = new SKRect();
                endMinsOfExcercisePaint.MeasureText(_model.EndMinsOfExcercise.ToString(), ref endMinsOfExcerciseBounds);
                canvas.DrawText(_model.EndMinsOfExcercise.ToString(), _shareImageInfo.Width / 2 - endMinsOfExcerciseBounds.MidX, 1070 - endMinsOfExcerciseBounds.Top, endMinsOfExcercisePaint);
            }

            using (var line = new SKPaint
            {
                Color = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFLightGray).ToSKColor().WithAlpha(124)
            })
            {
                // A 300 px divider centred at 793 on y 1025, between the minutes value and the
                // second value below it.
                canvas.DrawRect(_shareImageInfo.Width / 2 - 150, 1025, 300, 5, line);
                // Vertical separators at 793 ± 1386/6, which is x 562 and x 1024. These are
                // exactly halfway between the centre column and the side columns at 793 ± 462 (331
                // and 1255).
                canvas.DrawRect(_shareImageInfo.Width / 2 - (_shareImageInfo.Width - 200) / 6, 1580, 5, 350, line);
                canvas.DrawRect(_shareImageInfo.Width / 2 + (_shareImageInfo.Width - 200) / 6, 1580, 5, 350, line);
            }

            // Three statistics in columns centred at x 331, 793 and 1255, each centred vertically
            // on y 1648 through MidY. valueBounds is reused because each MeasureText call
            // overwrites it.
            using (var valuesPaint = new SKPaint
            {
                TextSize = 135f,
                Color = _colorMain.ToSKColor(),
                Typeface = bold
            })
            {
                var valueBounds = new SKRect();
                valuesPaint.MeasureText(_model.CaloriesBurned, ref valueBounds);
                canvas.DrawText(_model.CaloriesBurned, _shareImageInfo.Width / 2 - valueBounds.MidX, 1648 - valueBounds.MidY, valuesPaint);

                valuesPaint.MeasureText(_model.NumberOfActivities, ref valueBounds);
                canvas.DrawText(_model.NumberOfActivities, _shareImageInfo.Width / 2 - (_shareImageInfo.Width - 200) / 3 - valueBounds.MidX, 1648 - valueBounds.MidY, valuesPaint);

                valuesPaint.MeasureText(_model.AvgMinsPerActiveDay, ref valueBounds);
                canvas.DrawText(_model.AvgMinsPerActiveDay, _shareImageInfo.Width / 2 + (_shareImageInfo.Width - 200) / 3 - valueBounds.MidX, 1648 - valueBounds.MidY, valuesPaint);
            }

            // Labels under each column, in the same column order as the values: calories in the
            // centre, activities on the left and minutes per active day on the right.
            DrawMultilineText(canvas, Strings.CaloriesBurnedText, 72, SKColors.Black, regular, _shareImageInfo.Width / 2, 1780);
            DrawMultilineText(canvas, Strings.ActivitiesThisWeekText, 72, SKColors.Black, regular, _shareImageInfo.Width / 2 - (_shareImageInfo.Width - 200) / 3, 1780);
            DrawMultilineText(canvas, Strings.MinsPerActiveDayText, 72, SKColors.Black, regular, _shareImageInfo.Width / 2 + (_shareImageInfo.Width - 200) / 3, 1780);

            DrawMultilineText(canvas, Strings.SharingBottom_Text, 72, ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFLightGray).ToSKColor(), regular, _shareImageInfo.Width / 2, 2150);
        }

        private async Task GenerateMonthGlanceImage(SKCanvas canvas)
        {
            var backgroundBitmap = await SkiaSharpHelper.LoadBitmapByURL(AppConfiguration.Current.Get(x => x.Settings.SocialSharingBackgroundMonth));

            var bold = SkiaSharpHelper.GetTypefaceByName(_fontBold);
            var medium = SkiaSharpHelper.GetTypefaceByName(_fontMedium);
            var regular = SkiaSharpHelper.GetTypefaceByName(_fontRegular);

            canvas.Clear(SKColors.White);
            canvas.DrawBitmap(backgroundBitmap, 0, 0);

            // Smaller ring than the weekly layout, with radius 350 centred at (793, 800), which
            // leaves vertical space for the bar graph below.
            var progressBarModel = new ProgressBarModel()
            {
                Percentage = _model.Percentage,
                Radius = 350,
                Center = new SKPoint(_shareImageInfo.Size.Width / 2, 800)
            };

            DrawProgressBar(canvas, progressBarModel);
            // The invariant culture makes the header show the English name of the current month,
            // whatever the device locale is.
            DrawHeaderText(canvas, bold, DateTime.Today.ToString("MMMM", CultureInfo.InvariantCulture), Strings.AtGlance);



            using (var minsOfExercisePaint = new SKPaint
            {
                TextSize = 230f,
                Color = SKColors.Black,
                Typeface = bold
            })
            {
                var minsOfExerciseBounds = new SKRect();
                minsOfExercisePaint.MeasureText(_model.MinsOfExcercise, ref minsOfExerciseBounds);
                // The minutes value has its top at y 650 and the second value at 880, inside the
                // ring and separated by the divider at 845.
                canvas.DrawText(_model.MinsOfExcercise, _shareImageInfo.Width / 2 - minsOfExerciseBounds.MidX, 650 - minsOfExerciseBounds.Top, minsOfExercisePaint);
            }

            using (var endMinsOfExcercisePaint = new SKPaint
            {
                TextSize = 135f,
                Color = SKColors.Black,
                Typeface = bold
            })
            {
                var endMinsOfExcerciseBounds = new SKRect();
                endMinsOfExcercisePaint.MeasureText(_model.EndMinsOfExcercise.ToString(), ref endMinsOfExcerciseBounds);
                canvas.DrawText(_model.EndMinsOfExcercise.ToString(), _shareImageInfo.Width / 2 - endMinsOfExcerciseBounds.MidX, 880 - endMinsOfExcerciseBounds.Top, endMinsOfExcercisePaint);
            }


            using (var line = new SKPaint
            {
                Color = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFLightGray).ToSKColor().WithAlpha(124)
            })
            {
                // A 260 px divider centred at 793 on y 845.
                canvas.DrawRect(_shareImageInfo.Width / 2 - 130, 845, 260, 5, line);
            }

            // Despite its name, this paint draws the two side values. They are centred on x 240
            // and on x 1346 (Width − 240), both vertically centred on y 720.
            using (var line = new SKPaint
            {
                TextSize = 105f,
                Color = _colorMain.ToSKColor(),
                Typeface = bold
            })
            {
                var lineBounds = new SKRect();
                line.MeasureText(_model.CaloriesBurned, ref lineBounds);
                canvas.DrawText(_model.CaloriesBurned, 240 - lineBounds.MidX, 720 - lineBounds.MidY, line);

                line.MeasureText(_model.AvgMinsPerActiveDay, ref lineBounds);
                canvas.DrawText(_model.AvgMinsPerActiveDay, _shareImageInfo.Width - 240 - lineBounds.MidX, 720 - lineBounds.MidY, line);
            }

            using (var activityTitle = new SKPaint
            {
                TextSize = 55f,
                Color = SKColors.Black,
                Typeface = medium
            })
            {
                var bounds = new SKRect();
                activityTitle.MeasureText(Strings.MinutesOfActivityText, ref bounds);
                // Title for the bar graph, centred vertically on y 1400, just above the graph area
                // that starts at 1460.
                canvas.DrawText(Strings.MinutesOfActivityText, _shareImageInfo.Width / 2 - bounds.MidX, 1400 - bounds.MidY, activityTitle);
            }

            // Labels beneath the two side values, sharing their x centres of 240 and 1346.
            DrawMultilineText(canvas, Strings.CaloriesBurnedText, 55, SKColors.Black, regular, 240, 815);
            DrawMultilineText(canvas, Strings.MinsPerActiveDayText, 55, SKColors.Black, regular, _shareImageInfo.Width - 240, 815);

            // The graph occupies x 200 to 1386 and y 1460 to 1900. DrawBarGraph reserves its
            // bottom 50 px for day labels.
            DrawBarGraph(canvas, new SKRect(200.0f, 1460, _shareImageInfo.Width - 200, 1900), regular);

            DrawMultilineText(canvas, Strings.SharingBottom_Text, 72, ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFLightGray).ToSKColor(), regular, _shareImageInfo.Width / 2, 2150);
       }

        /// <summary>
        /// Draws text split on "\n", with each line centred horizontally on x. Each line's own top
        /// is placed at y + index × 1.2 × textSize; at size 72 that is 86.4 px per line. Each line
        /// is measured separately, so lines with different ascenders can shift slightly.
        /// </summary>
        private void DrawMultilineText(SKCanvas canvas, string text, float textSize, SKColor color, SKTypeface typeface, float x, float y)
        {
            string[] lines = text.Split("\n");

            using (var paint = new SKPaint())
            {
                paint.TextSize = textSize;
                paint.Color = color;
                paint.Typeface = typeface;

                for (int index = 0; index < lines.Length; index++)
                {
                    SKRect textSizeResult = new SKRect();
                    paint.MeasureText(lines[index], ref textSizeResult);
                    canvas.DrawText(lines[index], x - textSizeResult.MidX, y - textSizeResult.Top + (textSize * 1.2f * index), paint);
                }
            }
        }

        /// <summary>
        /// Draws two strings on one line as a pair centred at 793, the first in the main colour and
        /// the second in the lighter colour. For example, with half-widths (MidX) of 200 and 150,
        /// text1 starts at 443 and text2 at 843. Together they span 443 to 1143, whose midpoint is
        /// 793.
        /// </summary>
        private void DrawHeaderText(SKCanvas canvas, SKTypeface typeface, string text1, string text2)
        {
            using (var paint = new SKPaint())
            {
                paint.TextSize = 115f;
                paint.Color = _colorMain.ToSKColor();
                paint.Typeface = typeface;
                paint.IsAntialias = true;

                var firstTextBounds = new SKRect();
                var secondTextBounds = new SKRect();

                paint.MeasureText(text1, ref firstTextBounds);
                paint.MeasureText(text2, ref secondTextBounds);

                // Subtracting each Top places the tops of both strings at y 160, so their
                // baselines line up for the same font.
                canvas.DrawText(text1, _shareImageInfo.Width / 2 - firstTextBounds.MidX - secondTextBounds.MidX, 160 - firstTextBounds.Top, paint);

                paint.Color = _colorMainLight.ToSKColor();
                canvas.DrawText(text2, _shareImageInfo.Width / 2 + firstTextBounds.MidX - secondTextBounds.MidX, 160 - secondTextBounds.Top, paint);
            }
        }

        /// <summary>
        /// Draws a track ring, two thin outline circles and a gold arc for the percentage. The arc
        /// starts at 12 o'clock (−90°) and sweeps clockwise. At radius 450, the track and arc
        /// strokes are 50 px wide, covering 425 to 475. The outlines, 10 px wide, sit at 420 and
        /// 480, just outside the track.
        /// </summary>
        private void DrawProgressBar(SKCanvas canvas, ProgressBarModel model)
        {
            var goldValueColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFGold).ToSKColor();
            var backCircleColor = SKColor.Parse("#d8d5db");
            var rect = new SKRect(model.Center.X - model.Radius, model.Center.Y - model.Radius, model.Center.X + model.Radius, model.Center.Y + model.Radius);

            using (var paint = new SKPaint())
            {
                paint.Style = SKPaintStyle.Stroke;
                paint.StrokeWidth = model.Radius / 9;
                paint.Color = backCircleColor.WithAlpha(40);
                canvas.DrawCircle(model.Center, model.Radius, paint);
            }

            using (var paint = new SKPaint())
            {
                paint.Style = SKPaintStyle.Stroke;
                paint.StrokeWidth = model.Radius / 45;
                paint.Color = backCircleColor;
                canvas.DrawCircle(model.Center, model.Radius + (model.Radius / 15f), paint);
                canvas.DrawCircle(model.Center, model.Radius - (model.Radius / 15f), paint);
            }

            var endPath = model.Percentage;

            // A value between 0.97 and 1 (both exclusive) is capped at 0.97. At radius 450, the
            // remaining 3% is about 85 px of arc, which is more than the 50 px added by the two
            // round caps, so the ends stay apart. Exactly 1 is kept, and values above 1 become 1.
            if (endPath < 1 && endPath > 0.97)
            {
                endPath = 0.97;
            }
            else if (endPath > 1)
            {
                endPath = 1;
            }

            using (var paint = new SKPaint())
            {
                paint.Color = goldValueColor;
                paint.Style = SKPaintStyle.Stroke;
                paint.StrokeWidth = model.Radius / 9;
                paint.StrokeCap = SKStrokeCap.Round;

                using (var skPath = new SKPath())
                {
                    // The sweep is in degrees, so a Percentage of 0.5 gives 180°, which is a half
                    // ring ending at 6 o'clock.
                    skPath.AddArc(rect, -90, (float)(endPath * 360));
                    canvas.DrawPath(skPath, paint);
                }
            }
        }

        /// <summary>
        /// Draws one rounded bar per entry in MonthValues from left to right, with a reference line
        /// for 30 minutes and labels every five days. Returns early, drawing nothing, when the list
        /// is null or empty.
        /// </summary>
        private void DrawBarGraph(SKCanvas canvas, SKRect rect, SKTypeface typeface)
        {
            if (_model.MonthValues == null || _model.MonthValues.Count == 0)
            {
                return;
            }

            var startPositionX = rect.Left;
            // The n bars and the n − 1 gaps between them are all the same width. For example, 30
            // values across 1186 px give 59 slots of about 20.1 px.
            var distance = rect.Width / (_model.MonthValues.Count * 2.0f - 1);

            // The top colour of the gradient comes from ProgressBarGradientEnd and the bottom
            // colour from ProgressBarGradientStart.
            var endColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_ProgressBarGradientStart).ToSKColor();
            var startColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_ProgressBarGradientEnd).ToSKColor();
            var lightColor = SKColors.Black;

            // Counts the entries with a Duration over 30. Only the first such entry draws the
            // reference line, and a count of zero triggers the fallback after the loop.
            var firstMinsFifty = 0;

            
            using var skGraphFont = new SKPaint()
            {
                IsAntialias = true,
                Style = SKPaintStyle.Fill,
                Color = SKColors.Black,
                Typeface = typeface,
                TextSize = 50,
            };
            using var skGraphFontWhite = new SKPaint
            {
                IsAntialias = true,
                Style = SKPaintStyle.Fill,
                Color = SKColors.White,
                Typeface = typeface,
                TextSize = 50,
            };
            using var skStroke = new SKPaint
            {
                Color = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPinkDark).ToSKColor(),
                StrokeCap = SKStrokeCap.Round,
                StrokeWidth = 5.0f
            };
            using var skStrokeWhite = new SKPaint
            {
                Color = SKColors.White,
                StrokeWidth = 5.0f
            };
            
            for (var index = 0; index < _model.MonthValues.Count; index++)
            {
                var item = _model.MonthValues[index];
                using var paint = new SKPaint();

                if (item.Duration > 30)
                {
                    if (firstMinsFifty < 1)
                    {
                        // The line height uses the same scale as the bars, based on that entry's
                        // Percent30Minutes, and is clamped no lower than a minimum-height bar's
                        // top. The "30" label sits 60 px left of the graph.
                        var positionY = Math.Min((float) (rect.Top + (rect.Height - 50) * (1f - item.Percent30Minutes)),
                            rect.Bottom - 50 - distance);
                        canvas.DrawLine(rect.Left, positionY,
                            rect.Right, positionY, skStroke);
                        canvas.DrawText("30", rect.Left - 60, positionY + 15, skGraphFont);
                    }

                    firstMinsFifty++;
                }

                // Bars whose Percent30Minutes is 0 become solid black because both gradient stops
                // are the same. Otherwise the gradient spans the full graph height, so a short bar
                // shows only its lower colours.
                paint.Shader = SKShader.CreateLinearGradient(
                    new SKPoint(rect.MidX, rect.Top),
                    new SKPoint(rect.MidX, rect.Bottom),
                    new[]
                    {
                        item.Percent30Minutes == 0 ? lightColor : startColor,
                        item.Percent30Minutes == 0 ? lightColor : endColor
                    },
                    null,
                    SKShaderTileMode.Clamp
                );
                paint.Style = SKPaintStyle.Fill;
                paint.StrokeWidth = 0;

                // The bar top is Top + 390 × (1 − PercentDuration), using the 440 px height minus
                // 50. A value of 0.5 gives 1655. Math.Min keeps each bar at least distance tall,
                // so a zero value still draws a round pill about 20 px high.
                canvas.DrawRoundRect(
                    new SKRect(startPositionX,
                        Math.Min((float) (rect.Top + (rect.Height - 50) * (1f - item.PercentDuration)),
                            rect.Bottom - 50 - distance),
                        startPositionX + distance, rect.Bottom - 50), new SKSize(distance / 2, distance / 2), paint);

                int? text;
                // Labels days 5, 10, 15, 20 and 25. Day 30 is excluded even when the month has
                // that many entries.
                if ((index + 1) % 5 == 0 && index + 1 != 30)
                {
                    text = index + 1;
                }
                else
                {
                    text = null;
                }

                var resultX = startPositionX;
                // A lifted comparison, which is false when text is null. Every two-digit label
                // moves 10 px left so it sits more centred under its narrow bar.
                if (text >= 10)
                {
                    resultX = startPositionX - 10;
                }

                if (text != null)
                {
                    // The baseline is the graph's bottom edge, inside the 50 px strip left below
                    // the bars.
                    canvas.DrawText(text.ToString(), resultX, rect.Bottom, skGraphFont);
                }

                // Advances by one bar and one gap to reach the next bar's left edge.
                startPositionX = startPositionX + distance * 2;
            }

            // When no entry exceeds 30 minutes, the "30" label and the line are drawn in white at
            // the top of the graph instead.
            if (firstMinsFifty == 0)
            {
                canvas.DrawText("30", rect.Left - 60, rect.Top + 15, skGraphFontWhite);
                canvas.DrawLine(
                    rect.Left, rect.Top,
                    rect.Right, rect.Top, skStrokeWhite);
            }
        }
      
        /// <summary>
        /// Shares the file at the path SaveResultImage writes to, so the share sheet gets whatever
        /// was last saved there. The title is the same localized string that forms the file name.
        /// </summary>
        private async Task ContinueHandle()
        {
            var title = Strings.VelleNiaText;

            var filePath = Path.Combine(FileSystem.CacheDirectory, _fileName);

            await Share.RequestAsync(new ShareFileRequest
            {
                Title = title,
                File = new ShareFile(filePath)
            });
        }

        private void ShowErrorMessage()
        {
            // Its single OK button runs BackCommand, and the option for ignoring clicks outside
            // the popup is set.
            var options = new PopupOptionModel
            {
                Title = Strings.General_ErrorOccurredTitle,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = Strings.General_OkText,
                PrimaryCommand = BackCommand,
                IgnoreClickOutside = true
            };

            var popup = new ExtendedConfirmationPopup(Strings.General_SomethingWentWrong, options);
            // The popup is not awaited, so the caller continues right away. In OnAppear, this lets
            // IsLoading be cleared while the popup is still open.
            popup.ShowAsync().DoNotAwait();
        }

        #endregion
    }
}
