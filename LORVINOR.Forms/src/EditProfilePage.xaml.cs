/*
 * Sets up a profile editor that shows its steps in a carousel and picks each item's template from
 * the type of that item's view model. The constructor builds the view model, subscribes to its
 * property changes and builds the type-to-template map. Changes to CarouselPosition move the
 * progress bar, and OnPageCleanup removes that handler. The template and items reach the carousel
 * only in OnAppearing.
 */
using System;
using System.Collections.Generic;
using LORVINOR.Models;
using LORVINOR.Core;
using Xamarin.Forms;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
	public partial class EditProfilePage : ContentPageBase
	{
		bool isOnboarding;
		EditProfileViewModel viewModel;
		public DataTemplateSelector CarouselTemplateSelector { get; private set; }

		/// <summary>
		/// The editor's carousel pages, in order: the index SingleEditProfilePage opens one by.
		/// </summary>
		public static class FieldOptions
		{
			public const int MyGoals = 0, Fitness = 1, HeightWeight = 2, Photo = 3;
		}

		public EditProfilePage(bool onboarding, MemberProfile profile)
		{
			InitializeComponent();

			viewModel = new EditProfileViewModel(this, onboarding, profile, Dependencies.Get<IPermissionService>());
			BindingContext = viewModel;
			viewModel.PropertyChanged += ViewModel_PropertyChanged;

			StepLabel.IsVisible = onboarding;
			isOnboarding = onboarding;

			// The keys are the runtime types of the carousel items, and the page's own view model
			// type maps to the closing template.
			var templates = new Dictionary<Type, DataTemplate>
			{
				{ typeof(FitnessGoalsViewModel), FitnessGoalTemplate },
				{ typeof(FitnessExperiencesViewModel), FitnessExperienceTemplate },
				{ typeof(HeightWeightViewModel), HeightWeightTemplate },
				{ typeof(PhotoViewModel), PhotoTemplate },
				{ typeof(EditProfileViewModel), FinalTemplate }
			};
			CarouselTemplateSelector = new ViewModelToDataTemplateMapping(templates);

			// Each map entry counts as one step, so five entries give five progress pages.
			ProgressBar.TotalPages = templates.Count;
            PFAssert.IsTrue(templates.Count == 5, "The number of steps is hardcoded in EditProfilePage.xaml and needs to be updated if another page is added to the onboarding process.");
            ProgressBar.IsVisible = onboarding;
            ProgressBar.SetPage(1, true);
            RefreshWindowInsets();
        }

		public override void OnPageCleanup()
		{
			base.OnPageCleanup();
			// Unsubscribing stops the view model's event from keeping a reference to this page.
			viewModel.PropertyChanged -= ViewModel_PropertyChanged;
		}

		void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only position changes move the bar, and it shows the view model's PageNumber.
			if (e.PropertyName.Equals("CarouselPosition"))
			{
				ProgressBar.SetPage(viewModel.PageNumber, true);
			}
		}

        protected override void OnWindowInsetsChanged(Thickness inset)
        {
            MainGrid.Margin = inset;
        }

        protected override void OnAppearing()
		{
			base.OnAppearing();
			// The template is assigned before the items, so items are created with the selector
			// already in place.
			Carousel.ItemTemplate = CarouselTemplateSelector;
			Carousel.ItemsSource = viewModel.CarouselItems;
		}
	}
}
