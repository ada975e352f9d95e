/*
 * Switches the attached ContentView's ControlTemplate according to a bindable State, with one
 * template property per state. OnAttachedTo stores the view, mirrors its binding context onto the
 * behavior and applies the template. After that, the template is reapplied whenever State or the
 * view's binding context changes. Changing a template property alone reapplies nothing until one
 * of those changes occurs. A missing template is passed to an assertion, and a fallback template
 * from the resources is used in its place.
 */
using LORVINOR.Core;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LORVINOR.Forms
{
	public class StatefulContentViewBehavior : Behavior<ContentView>
	{
		/// <summary>
		/// Set in OnAttachedTo and written by UpdateTemplate, so it must be assigned before the
		/// first UpdateTemplate call.
		/// </summary>
		private ContentView associatedContentView;

		protected override void OnAttachedTo(ContentView bindable)
		{
			associatedContentView = bindable;
			// Behaviors do not inherit the attached element's binding context, so it is copied
			// here to let bindings on State and the template properties resolve against the view's
			// context.
			BindingContext = bindable.BindingContext;
			UpdateTemplate();
			// Keeps the copied context in step with the view and reapplies the template, because
			// the newly bound State may differ.
			bindable.BindingContextChanged += delegate ( object sender, System.EventArgs e )
			{
				this.BindingContext = ((BindableObject)sender).BindingContext;
				UpdateTemplate();
			};
			base.OnAttachedTo(bindable);
		}

		protected override void OnDetachingFrom(ContentView bindable)
		{
			base.OnDetachingFrom(bindable);
		}

		#region Public properties

		/// <summary>
		/// Bindings set the value through SetValue without running the CLR setter, so the change
		/// callback routes the new value through State to reach UpdateTemplate. The nested SetValue
		/// stores an equal value, so the callback does not fire again.
		/// </summary>
		public static readonly BindableProperty StateProperty = BindableProperty.Create(
			nameof(State), typeof(ContentViewState), typeof(StatefulContentViewBehavior), defaultValue: ContentViewState.Default, defaultBindingMode: BindingMode.TwoWay, propertyChanged: (b, o, n) => ((StatefulContentViewBehavior)b).State = (ContentViewState)n);

		public ContentViewState State
		{
			get => (ContentViewState)GetValue(StateProperty);
			set
			{
				SetValue(StateProperty, value);
				// When State is assigned directly, SetValue also triggers the change callback, so
				// UpdateTemplate runs twice with the same result.
				UpdateTemplate();
			}
		}

		public static readonly BindableProperty DefaultTemplateProperty = BindableProperty.Create(
			nameof(DefaultTemplate), typeof(ControlTemplate), typeof(StatefulContentViewBehavior), defaultValue: null);

		public ControlTemplate DefaultTemplate
		{
			get => (ControlTemplate)GetValue(DefaultTemplateProperty);
			set => SetValue(DefaultTemplateProperty, value);
		}

		public static readonly BindableProperty LoadingTemplateProperty = BindableProperty.Create(
			nameof(LoadingTemplate), typeof(ControlTemplate), typeof(StatefulContentViewBehavior), defaultValue: null);

		public ControlTemplate LoadingTemplate
		{
			get => (ControlTemplate)GetValue(LoadingTemplateProperty);
			set => SetValue(LoadingTemplateProperty, value);
		}

		public static readonly BindableProperty ErrorTemplateProperty = BindableProperty.Create(
			nameof(ErrorTemplate), typeof(ControlTemplate), typeof(StatefulContentViewBehavior), defaultValue: null);

		public ControlTemplate ErrorTemplate
		{
			get => (ControlTemplate)GetValue(ErrorTemplateProperty);
			set => SetValue(ErrorTemplateProperty, value);
		}

		public static readonly BindableProperty AlternateATemplateProperty = BindableProperty.Create(
			nameof(AlternateATemplate), typeof(ControlTemplate), typeof(StatefulContentViewBehavior), defaultValue: null);

		public ControlTemplate AlternateATemplate
		{
			get => (ControlTemplate)GetValue(AlternateATemplateProperty);
			set => SetValue(AlternateATemplateProperty, value);
		}

		public static readonly BindableProperty AlternateBTemplateProperty = BindableProperty.Create(
			nameof(AlternateBTemplate), typeof(ControlTemplate), typeof(StatefulContentViewBehavior), defaultValue: null);

		public ControlTemplate AlternateBTemplate
		{
			get => (ControlTemplate)GetValue(AlternateBTemplateProperty);
			set => SetValue(AlternateBTemplateProperty, value);
		}

		public static readonly BindableProperty AlternateCTemplateProperty = BindableProperty.Create(
			nameof(AlternateCTemplate), typeof(ControlTemplate), typeof(StatefulContentViewBehavior), defaultValue: null);

		public ControlTemplate AlternateCTemplate
		{
			get => (ControlTemplate)GetValue(AlternateCTemplateProperty);
			set => SetValue(AlternateCTemplateProperty, value);
		}
		#endregion

		#region Private helper methods

		private void UpdateTemplate()
		{
			try
			{
				// Each state uses its own template when set and the fallback otherwise. For
				// example, State Loading with LoadingTemplate null asserts and then loads the
				// Loading fallback resource. A value outside these six cases leaves
				// ControlTemplate unchanged.
				switch (State)
				{
					case ContentViewState.Default:
						associatedContentView.ControlTemplate = DefaultTemplate ?? GetFallbackTemplateForState(State);
						break;
					case ContentViewState.Loading:
						associatedContentView.ControlTemplate = LoadingTemplate ?? GetFallbackTemplateForState(State);
						break;
					case ContentViewState.Error:
						associatedContentView.ControlTemplate = ErrorTemplate ?? GetFallbackTemplateForState(State);
						break;
					case ContentViewState.AlternateA:
						associatedContentView.ControlTemplate = AlternateATemplate ?? GetFallbackTemplateForState(State);
						break;
					case ContentViewState.AlternateB:
						associatedContentView.ControlTemplate = AlternateBTemplate ?? GetFallbackTemplateForState(State);
						break;
					case ContentViewState.AlternateC:
						associatedContentView.ControlTemplate = AlternateCTemplate ?? GetFallbackTemplateForState(State);
						break;
				}
			}
			catch (System.Exception e)
			{
				// Exceptions from choosing or applying a template are tracked and logged but not
				// rethrown, so the view keeps its previous template when the assignment did not
				// complete.
				Analytics.Current.TrackException(e);
				Logger.Current.Error(e);
			}
		}

		private ControlTemplate GetFallbackTemplateForState(ContentViewState state)
		{
			// Builds a message naming the state, for example "Template not defined for 'Error'
			// state", and passes it to PFAssert.Fail before any fallback is returned.
			string message = string.Format("Template not defined for '{0}' state", state.ToString());
			PFAssert.Fail(message);
			// The three alternate states share one fallback resource; Default and any other value
			// use the default fallback.
			switch (State)
			{
				case ContentViewState.Loading:
					return ResourceHelper.Get<ControlTemplate>(ResourceKeys.Global_Templates_StatefulContentView_Loading_Fallback);
				case ContentViewState.Error:
					return ResourceHelper.Get<ControlTemplate>(ResourceKeys.Global_Templates_StatefulContentView_Error_Fallback);
				case ContentViewState.AlternateA:
				case ContentViewState.AlternateB:
				case ContentViewState.AlternateC:
					return ResourceHelper.Get<ControlTemplate>(ResourceKeys.Global_Templates_StatefulContentView_Alternate_Fallback);
				default:
					return ResourceHelper.Get<ControlTemplate>(ResourceKeys.Global_Templates_StatefulContentView_Default_Fallback);
			}
		}
		#endregion
	}
}
