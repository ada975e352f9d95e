/*
 * Contract for a page exposing its layout area, its child elements and appearance notifications.
 */
namespace LORVINOR.Android
{
  using System.Collections.ObjectModel;
  using Xamarin.Forms;
  
  public interface IPageController
	{
		Rectangle ContainerArea { get; set; }

		bool IgnoresContainerArea { get; set; }

		ObservableCollection<Element> InternalChildren { get; }

		void SendAppearing();

		void SendDisappearing();
	}
}
