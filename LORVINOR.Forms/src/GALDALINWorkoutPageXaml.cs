/*
 * Builds, in code, the row cells that the workout page's lists display. Each nested template class
 * holds the page root and a chain of ancestor objects, and its LoadDataTemplate builds a new cell
 * on every call. Resource lookups search that ancestor chain before falling back to application
 * resources. The circuit cell nests a per-exercise template, and that template's content comes
 * from the page's CreateExerciseTemplate.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
namespace LORVINOR.Forms {
	public partial class GALDALINWorkoutPage: ContentPageBase {
		/// <summary>
		/// Checks the Resources of each VisualElement in parentValues in array order and returns
		/// the first match. Non-visual entries, such as a DataTemplate, are skipped. If
		/// parentValues is null or no element has the key, the application's dictionary is used.
		/// </summary>
		static object FindStaticResource (object[] parentValues, string key)
		{
			if (parentValues != null) {
				foreach (var parent in parentValues) {
					if (parent is VisualElement element && element.Resources.TryGetValue (key, out var value))
						return value;
				}
			}
			return Application.Current.Resources [key];
		}

		// the list's loading placeholder cell, as GALDALINWorkoutPage.xaml draws it (a shimmer over a card)
		sealed class LoadingTemplateLoader {
			internal object[] parentValues;
			internal GALDALINWorkoutPage root;

			internal object LoadDataTemplate ()
			{
				var layout = new AbsoluteLayout ();
				var shimmer = new ShimmerControl ();
				// All flags with bounds (0, 0, 1, 1) make the shimmer fill the whole layout at any
				// cell size.
				AbsoluteLayout.SetLayoutFlags (shimmer, AbsoluteLayoutFlags.All);
				AbsoluteLayout.SetLayoutBounds (shimmer, new Rectangle (0, 0, 1, 1));
				layout.Children.Add (shimmer);
				// The cast requires the resource found under this key to be a Color.
				return new ViewCell {
					View = new ExtendedContentView { Padding = 0, Margin = new Thickness (10, 5, 10, 5), BackgroundColor = (Color)FindStaticResource (parentValues, "Global-Colors-CardBackground"), Content = layout }
				};
			}
		}

		sealed class EmptyCellTemplate {
			internal object[] parentValues;
			internal GALDALINWorkoutPage root;

			internal object LoadDataTemplate ()
			{
				return new ViewCell {
					View = new StackLayout ()
				};
			}
		}

		sealed class NoResultsCellTemplate {
			internal object[] parentValues;
			internal GALDALINWorkoutPage root;

			internal object LoadDataTemplate ()
			{
				var label = new ExtendedLabel ();
				label.SetValue (Label.TextProperty, "We couldn't find anything, sorry.");
				label.SetValue (View.MarginProperty, new Thickness (30));
				label.SetValue (Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
				return new ViewCell {
					View = label
				};
			}
		}

		sealed partial class CircuitCellTemplate {
			internal object[] parentValues;
			internal GALDALINWorkoutPage root;

			internal object LoadDataTemplate ()
			{
				var cell = new ExtendedViewCell ();
				var layout = new AbsoluteLayout ();
				var contentStack = new StackLayout ();
				var header = new ExtendedLabel ();
				var exerciseStack = new ExtendedStackLayout ();
				var racetrack = new RacetrackControl ();

				var nameScope = new NameScope ();
				// Each cell gets its own name scope, so every row can register "ExerciseStack"
				// without clashing with other rows.
				NameScope.SetNameScope (cell, nameScope);
				((INameScope)nameScope).RegisterName ("ExerciseStack", exerciseStack);
				if (exerciseStack.StyleId == null)
					exerciseStack.StyleId = "ExerciseStack";

				cell.SelectedStyleTransparent = true;

				layout.HorizontalOptions = LayoutOptions.FillAndExpand;
				layout.VerticalOptions = LayoutOptions.FillAndExpand;
				layout.Margin = new Thickness (15, 0, 20, 0);

				contentStack.HorizontalOptions = LayoutOptions.FillAndExpand;
				AbsoluteLayout.SetLayoutFlags (contentStack, AbsoluteLayoutFlags.All);
				// Proportional bounds give the content the left 80% of the width at full height.
				// The racetrack takes the remaining 20%.
				AbsoluteLayout.SetLayoutBounds (contentStack, new Rectangle (0, 0, 0.8, 1));

				header.Margin = new Thickness (5, 10, 0, 10);
				header.SetBinding (Label.TextProperty, "SectionHeader");
				header.HorizontalOptions = LayoutOptions.Start;
				header.FontFamily = (string)FindStaticResource (parentValues, "Global-Fonts-FontName-BodyBold");
				((Label)header).TextColor = (Color)FindStaticResource (parentValues, "Global-Colors-PFPurple");
				header.FontSize = (double)FindStaticResource (parentValues, "Global-Fonts-Size-H2");
				header.SetValue (Element.AutomationIdProperty, "WorkoutFlowHeader");
				contentStack.Children.Add (header);

				exerciseStack.HorizontalOptions = LayoutOptions.Start;
				exerciseStack.Margin = new Thickness (0, 15, 0, 45);
				exerciseStack.SetBinding (ExtendedStackLayout.ItemsSourceProperty, "Exercises");

				var exerciseCell = new ExerciseCellTemplate { root = root };
				var exerciseTemplate = new DataTemplate (exerciseCell.LoadDataTemplate);
				// The chain runs from nearest to outermost, ending with this cell's own
				// parentValues. FindStaticResource therefore prefers resources on inner elements
				// over page or application ones.
				exerciseCell.parentValues = new object[] { exerciseTemplate, exerciseStack, contentStack, layout, cell }.Concat (parentValues).ToArray ();
				exerciseStack.SetValue (ExtendedStackLayout.ItemTemplateProperty, exerciseTemplate);
				contentStack.Children.Add (exerciseStack);
				layout.Children.Add (contentStack);

				// The pit stop count follows the size of the bound Exercises collection, so four
				// exercises give four pit stops.
				racetrack.SetBinding (RacetrackControl.TotalPitStopsProperty, "Exercises.Count");
				racetrack.SetBinding (RacetrackControl.LapsProperty, "Sets");
				AbsoluteLayout.SetLayoutFlags (racetrack, AbsoluteLayoutFlags.All);
				racetrack.Margin = new Thickness (10, 20, 0, 0);
				racetrack.SetValue (RacetrackControl.VisiblePitstopsProperty, -1);
				// X = 1 with width 0.2 anchors the racetrack to the right edge, beside the 80%
				// content column.
				AbsoluteLayout.SetLayoutBounds (racetrack, new Rectangle (1, 1, 0.2, 1));
				layout.Children.Add (racetrack);

				cell.View = layout;
				return cell;
			}

			internal sealed partial class ExerciseCellTemplate {
				internal object[] parentValues;
				internal GALDALINWorkoutPage root;

				/// <summary>
				/// Each exercise row gets fresh content from the template that the page creates on
				/// every call.
				/// </summary>
				internal object LoadDataTemplate () => root.CreateExerciseTemplate ().CreateContent ();
			}
		}
	}
}
