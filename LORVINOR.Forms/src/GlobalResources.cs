/*
 * Fills the application's resource dictionary at startup from embedded XAML files and from colors
 * defined in code. Initialize runs the steps in a fixed order: constants, the code colors,
 * converters, fonts, templates and styles, so each later step runs with the earlier keys already
 * present. Each XAML file is read from the assembly's manifest resources, parsed into a temporary
 * ResourceDictionary by ApplyResources and copied entry by entry, keeping keyless styles implicit.
 * Every entry is added with Add, so a key that appears twice across the files or the color list
 * throws and stops startup, and a second call on the same dictionary throws as soon as it re-adds
 * a key.
 */
#region Using Directives

using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion

namespace LORVINOR.Forms
{
	/// <summary>
	/// Only static members are used; Initialize is the entry point.
	/// </summary>
	public class GlobalResources : Dictionary<string, object>
	{
		public static void Initialize(ResourceDictionary appResourceDictionary)
		{
			// Constants
			ApplyXamlFromResource(appResourceDictionary, "LORVINOR.Forms.Resources.Constants.xaml");
			// Colors go straight into App.Current.Resources rather than the parameter, so they
			// reach the passed dictionary only when it is the application's own.
			LoadGlobalColors();

			VisuallyDebugResources(appResourceDictionary);

			// Converters
			ApplyXamlFromResource(appResourceDictionary, "LORVINOR.Forms.Resources.Converters.xaml");

			// Fonts
			ApplyXamlFromResource(appResourceDictionary, "LORVINOR.Forms.Resources.Fonts.xaml");

			VisuallyDebugResources(appResourceDictionary);

			// Templates
			ApplyXamlFromResource(appResourceDictionary, "LORVINOR.Forms.Resources.Templates.xaml");

			// Styles
			ApplyXamlFromResource(appResourceDictionary, "LORVINOR.Forms.Resources.Styles.xaml");

			ResourceHelper.ValidateResources();
		}

		/// <summary>
		/// Several keys share one local value, e.g. TextDark-Primary, GradientButtonStart and
		/// GradientButtonEnd all use pfPurple, so editing a local changes every key set from it;
		/// pfGray and pfGraySuperLight hold the same hex but are separate locals, so either can
		/// change alone.
		/// </summary>
		static void LoadGlobalColors()
		{
			var pfPurpleLight = Color.FromHex("#9F1B96");
            var pfPurpleFaded = Color.FromHex("#B7A2C8");
            var pfPurple = Color.FromHex("#5C2E85");
			var pfPurpleDark = Color.FromHex("#241234");
			var pfPurpleLavender = Color.FromHex("#A06CCD");
			var pfGold = Color.FromHex("#FCD900");
			var pfGreen = Color.FromHex("#FB8A00");
			var pfWhite = Color.FromHex("#FFFFFF");
			var pfGray = Color.FromHex("#F3F3F3");
			var pfSemanticGray = Color.FromHex("#7F7F7F");
			var pfPinkDark = Color.FromHex("#DC286B");
			var pfGrayDark = Color.FromHex("#BEBEBE");
			var pfError = Color.FromHex("#FF5252");
			var pfGrayLight = Color.FromHex("#DFDFDF");
			var pfLightHighlight = Color.FromHex("#E5DDEB");
			var pfPageGradientStart = Color.FromHex("#582C7F");
			var pfGraySuperLight = Color.FromHex("#F3F3F3");
			var pfPageGradientEnd = Color.FromHex("#270F3C");
			var pfPurpleMediumDark = Color.FromHex("#592C82");
			var pfLightGray = Color.FromHex("#6A6171");
			var pfWhiteSmoke = Color.FromHex("#F8F8F8");
			var pfGreenLight = Color.FromHex("#4EAF51");
			var pfLightYellow = Color.FromHex("#FEEC7F");
			var pfLightOpacityPurple = Color.FromHex("#CF8DCB");
			var pfVeryLightGrey = Color.FromHex("#C7C7C7");

			//PFColors
			App.Current.Resources.Add("Global-Colors-PFGold", pfGold);
			App.Current.Resources.Add("Global-Colors-PFWhite", pfWhite);
			App.Current.Resources.Add("Global-Colors-PFGray", pfGray);

			App.Current.Resources.Add("Global-Colors-PFPurpleLight", pfPurpleLight);
            App.Current.Resources.Add("Global-Colors-PFPurpleFaded", pfPurpleFaded);
			App.Current.Resources.Add("Global-Colors-PFPurple", pfPurple);
			App.Current.Resources.Add("Global-Colors-PFPurpleDark", pfPurpleDark);
			App.Current.Resources.Add("Global-Colors-PFPurpleLavender", pfPurpleLavender);

			App.Current.Resources.Add("Global-Colors-PFPinkDark", pfPinkDark);

			App.Current.Resources.Add("Global-Colors-PFGrayDark", pfGrayDark);
			App.Current.Resources.Add("Global-Colors-PFGraySuperLight", pfGraySuperLight);
			App.Current.Resources.Add("Global-Colors-PFGrayLight", pfGrayLight);
			App.Current.Resources.Add("Global-Colors-PFPurpleMediumDark", pfPurpleMediumDark);
			App.Current.Resources.Add("Global-Colors-PFLightGray", pfLightGray);
			App.Current.Resources.Add("Global-Colors-PFWhiteSmoke", pfWhiteSmoke);
			App.Current.Resources.Add("Global-Colors-PFGreenLight", pfGreenLight);
			// This key has no PF part, unlike its neighbours, so lookups must use this exact
			// spelling.
			App.Current.Resources.Add("Global-Colors-LightYellow", pfLightYellow);
			App.Current.Resources.Add("Global-Colors-PFLightOpacityPurple", pfLightOpacityPurple);
			App.Current.Resources.Add("Global-Colors-PFVeryLightGrey", pfVeryLightGrey);

			//Text colors
			App.Current.Resources.Add("Global-Colors-TextDark-Primary", pfPurple);
			App.Current.Resources.Add("Global-Colors-TextDark-Secondary", pfPurpleLight);
			App.Current.Resources.Add("Global-Colors-TextDark-Black", pfPurpleDark);
			App.Current.Resources.Add("Global-Colors-TextDark-SemanticGray", pfSemanticGray);
			App.Current.Resources.Add("Global-Colors-TextLight", pfWhite);
			App.Current.Resources.Add("Global-Colors-TextError", pfError);
			App.Current.Resources.Add("Global-Colors-TextDark-Placeholder", pfPurpleFaded);

			// Colors used by a single key are given inline instead of as locals.
			App.Current.Resources.Add("Global-Colors-ErrorMessage", Color.FromHex("#B81D1D"));

			App.Current.Resources.Add("Global-Colors-ProgressBarGradientStart", pfGreen);
			App.Current.Resources.Add("Global-Colors-ProgressBarGradientEnd", pfGold);

			App.Current.Resources.Add("Global-Colors-CardBackground", pfWhite);
			App.Current.Resources.Add("Global-Colors-Background-Light", pfWhite);
			App.Current.Resources.Add("Global-Colors-Background-Gray", pfGray);
			// With int arguments FromRgb takes each component on a 0 to 255 scale.
			App.Current.Resources.Add("Global-Colors-Background-Light-Black", Color.FromRgb(26, 26, 26));

			App.Current.Resources.Add("Global-Colors-Border", Color.FromHex("#BFBFBF"));

			App.Current.Resources.Add("Global-Colors-GradientButtonStart", pfPurple);
			App.Current.Resources.Add("Global-Colors-GradientButtonEnd", pfPurple);

			App.Current.Resources.Add("Global-Colors-GradientButtonDisabledStart", Color.FromHex("#E8E8E8"));
			App.Current.Resources.Add("Global-Colors-GradientButtonDisabledEnd", Color.FromHex("#E8E8E8"));

			App.Current.Resources.Add("Global-Colors-Shadow", Color.Black);

			App.Current.Resources.Add("Global-Colors-NavBarGradientTop", pfWhite);
			App.Current.Resources.Add("Global-Colors-NavBarGradientBottom", pfWhite);
			App.Current.Resources.Add("Global-Colors-Marker", pfPinkDark);

			App.Current.Resources.Add("Global-Colors-PFPurple-Highlight", pfLightHighlight);

			App.Current.Resources.Add("Global-Colors-PageGradientStart", pfPageGradientStart);
			App.Current.Resources.Add("Global-Colors-PageGradientEnd", pfPageGradientEnd);

            // PlaceholderContentLayout colors
            App.Current.Resources.Add("Global-Colors-PlaceholderContent-GrayPrimary", Color.FromHex("#E9E9E9"));
            App.Current.Resources.Add("Global-Colors-PlaceholderContent-GraySecondary", Color.FromHex("#F5F5F5"));
            App.Current.Resources.Add("Global-Colors-PlaceholderContent-Background-Dark", Color.FromHex("#EAEAEA"));
            App.Current.Resources.Add("Global-Colors-PlaceholderContent-Text-Grey", Color.FromHex("#9C93A3"));
            // Date placeholder
            App.Current.Resources.Add("Global-Colors-Date-Background-Grey", Color.FromHex("#E5E5E5"));
		}

		/// <summary>
		/// resourceId must be the full manifest resource name from the assembly that holds
		/// ResourceHelper; an unknown name gives a null stream, and the StreamReader constructor
		/// then throws ArgumentNullException.
		/// </summary>
		static void ApplyXamlFromResource(ResourceDictionary appResourceDictionary, string resourceId)
		{
			var resourceStream = typeof(ResourceHelper).GetTypeInfo().Assembly.GetManifestResourceStream(resourceId);
			var resourceXaml = string.Empty;
			// Disposing the reader also closes the resource stream.
			using (var resourceStreamReader = new StreamReader(resourceStream))
				resourceXaml = resourceStreamReader.ReadToEnd();

			ApplyResources(appResourceDictionary, resourceXaml);
		}

		/// <summary>
		/// Parsing into a fresh dictionary first means a XAML error throws before any of that
		/// file's entries reach the app dictionary.
		/// </summary>
		static void ApplyResources(ResourceDictionary appResourceDictionary, string xaml)
		{
			var dictionary = new ResourceDictionary();

			// Load it to a temporary dictionary
			dictionary.LoadFromXaml(xaml);

			// Move the resources to the app's resources, implicit styles without their key
			foreach (string key in dictionary.Keys)
			{
				if (dictionary[key] is Style)
				{
					var style = dictionary[key] as Style;
					// A style declared without x:Key is stored under its target type's full name;
					// passing the Style itself to Add lets the app dictionary register it by its
					// target type, keeping it implicit.
					if (style.TargetType.FullName == key)
					{
						appResourceDictionary.Add(style);
						continue;
					}
				}

				// Every other entry, keyed styles included, keeps its original key; Add throws if
				// that key already exists.
				appResourceDictionary.Add(key, dictionary[key]);
			}
		}

		static void VisuallyDebugResources(ResourceDictionary appResourceDictionary)
		{

		}
	}
}
