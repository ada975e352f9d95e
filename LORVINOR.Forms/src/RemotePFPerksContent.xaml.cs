/*
 * Builds a Xamarin.Forms view from an embedded XAML resource and exposes its named elements as
 * fields. The assembly attribute maps that resource to this type. InitializeComponent loads it,
 * then looks up each named label, image and grid and stores it in a field. These fields are
 * assigned only there, so code that uses them must run after the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Core.Interfaces;
using Newtonsoft.Json;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using SkiaSharp.Views.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.Essentials;

// The XAML carries no x:Class (this file holds what XamlG would write), so its resource is named for the type here,
// as XamlG does for a XAML with x:Class: LoadFromXaml finds a page's XAML by this attribute.
[assembly: Xamarin.Forms.Xaml.XamlResourceId("LORVINOR.Forms.src.RemotePFPerksContent.xaml", "src/RemotePFPerksContent.xaml", typeof(LORVINOR.Forms.RemotePFPerksContent))]

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("RemoteConfigurableContent/Xaml/RemoteContents/RemotePFPerksContent.xaml")]
    public partial class RemotePFPerksContent : ContentView
    {
        /// <summary>
        /// Each field name matches an element name in the XAML. If an element is renamed or removed
        /// there, its field stays null.
        /// </summary>
        Xamarin.Forms.Label PetSubtitleLabel, PetDescriptionLabel, PetLinkLabel, PetPolicy, BASubtitleLabel, BADescriptionLabel, BALinkLabel, TravelTitleLabel, TravelSubtitleLabel, TravelDescriptionLabel, TravelLinkLabel, FlowerSubtitleLabelClassic, FlowerDescriptionLabelClassic, FlowerLinkLabelClassic, FlowerSubtitleLabel, FlowerDescriptionLabel, FlowerLinkLabel, HarrysSubtitleLabelClassic, HarrysDescriptionLabelClassic, HarrysLinkLabelClassic, ReebokTitleLabel, ReebokSubtitleLabel, ReebokDescriptionLabel, ReebokLinkLabel, ReebokTitleLabelClassic, ReebokSubtitleLabelClassic, ReebokDescriptionLabelClassic, HarrysSubtitleLabel, HarrysDescriptionLabel, HarrysLinkLabel, PFTitleLabelClassic, PFSubtitleLabelClassic, PFDescriptionLabelClassic, PFTitleLabel, PFSubtitleLabel, PFDescriptionLabel, PFLinkLabel, PFPolicy, TravelTitleLabelClassic, TravelSubtitleLabelClassic, TravelDescriptionLabelClassic, AGTitleLabel, AGSubtitleLabel, AGDescriptionLabel, AGLinkLabel;
        FFImageLoading.Svg.Forms.SvgCachedImage PetImage, BAImage, TravelImage, FlowerImageClassic, FlowerImage, HarrysImageClassic, ReebokImage, ReebokImageClassic, HarrysImage, PFImageClassic, PFImage, TravelImageClassic, AGImage;
        /// <summary>
        /// The grids appear to contain the label and image fields of the same prefix, so code
        /// hiding a grid likely hides those elements too.
        /// </summary>
        Xamarin.Forms.Grid TravelPerkBC, FlowerPerkClassic, FlowerPerkBC, HarrysPerkClassic, ReebokPerkBC, ReebokPerkClassic, HarrysPerkBC, PFPerkClassic, PFPerkBC, TravelPerkClassic;

        /// <summary>
        /// InitializeComponent must run first; every named field below stays null until the XAML
        /// has been loaded.
        /// </summary>
        public RemotePFPerksContent()
        {
           InitializeComponent();

        }

        /// <summary>
        /// LoadFromXaml must come first, because the names only exist once the element tree is
        /// built. A named element of a different type makes its cast throw InvalidCastException.
        /// </summary>
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(LORVINOR.Forms.RemotePFPerksContent));
            PetSubtitleLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PetSubtitleLabel");
            PetImage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Svg.Forms.SvgCachedImage>(this, "PetImage");
            PetDescriptionLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PetDescriptionLabel");
            PetLinkLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PetLinkLabel");
            PetPolicy = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PetPolicy");
            BASubtitleLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "BASubtitleLabel");
            BAImage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Svg.Forms.SvgCachedImage>(this, "BAImage");
            BADescriptionLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "BADescriptionLabel");
            BALinkLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "BALinkLabel");
            TravelPerkBC = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "TravelPerkBC");
            TravelTitleLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TravelTitleLabel");
            TravelSubtitleLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TravelSubtitleLabel");
            TravelImage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Svg.Forms.SvgCachedImage>(this, "TravelImage");
            TravelDescriptionLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TravelDescriptionLabel");
            TravelLinkLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TravelLinkLabel");
            FlowerPerkClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "FlowerPerkClassic");
            FlowerSubtitleLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "FlowerSubtitleLabelClassic");
            FlowerImageClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Svg.Forms.SvgCachedImage>(this, "FlowerImageClassic");
            FlowerDescriptionLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "FlowerDescriptionLabelClassic");
            FlowerLinkLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "FlowerLinkLabelClassic");
            FlowerPerkBC = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "FlowerPerkBC");
            FlowerSubtitleLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "FlowerSubtitleLabel");
            FlowerImage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Svg.Forms.SvgCachedImage>(this, "FlowerImage");
            FlowerDescriptionLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "FlowerDescriptionLabel");
            FlowerLinkLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "FlowerLinkLabel");
            HarrysPerkClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "HarrysPerkClassic");
            HarrysSubtitleLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "HarrysSubtitleLabelClassic");
            HarrysImageClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Svg.Forms.SvgCachedImage>(this, "HarrysImageClassic");
            HarrysDescriptionLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "HarrysDescriptionLabelClassic");
            HarrysLinkLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "HarrysLinkLabelClassic");
            ReebokPerkBC = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "ReebokPerkBC");
            ReebokTitleLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "ReebokTitleLabel");
            ReebokSubtitleLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "ReebokSubtitleLabel");
            ReebokImage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Svg.Forms.SvgCachedImage>(this, "ReebokImage");
            ReebokDescriptionLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "ReebokDescriptionLabel");
            ReebokLinkLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "ReebokLinkLabel");
            ReebokPerkClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "ReebokPerkClassic");
            ReebokTitleLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "ReebokTitleLabelClassic");
            ReebokSubtitleLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "ReebokSubtitleLabelClassic");
            ReebokImageClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Svg.Forms.SvgCachedImage>(this, "ReebokImageClassic");
            ReebokDescriptionLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "ReebokDescriptionLabelClassic");
            HarrysPerkBC = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "HarrysPerkBC");
            HarrysSubtitleLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "HarrysSubtitleLabel");
            HarrysImage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Svg.Forms.SvgCachedImage>(this, "HarrysImage");
            HarrysDescriptionLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "HarrysDescriptionLabel");
            HarrysLinkLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "HarrysLinkLabel");
            PFPerkClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "PFPerkClassic");
            PFTitleLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PFTitleLabelClassic");
            PFSubtitleLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PFSubtitleLabelClassic");
            PFImageClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Svg.Forms.SvgCachedImage>(this, "PFImageClassic");
            PFDescriptionLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PFDescriptionLabelClassic");
            PFPerkBC = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "PFPerkBC");
            PFTitleLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PFTitleLabel");
            PFSubtitleLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PFSubtitleLabel");
            PFImage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Svg.Forms.SvgCachedImage>(this, "PFImage");
            PFDescriptionLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PFDescriptionLabel");
            PFLinkLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PFLinkLabel");
            PFPolicy = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "PFPolicy");
            TravelPerkClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "TravelPerkClassic");
            TravelTitleLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TravelTitleLabelClassic");
            TravelSubtitleLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TravelSubtitleLabelClassic");
            TravelImageClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Svg.Forms.SvgCachedImage>(this, "TravelImageClassic");
            TravelDescriptionLabelClassic = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "TravelDescriptionLabelClassic");
            AGTitleLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "AGTitleLabel");
            AGSubtitleLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "AGSubtitleLabel");
            AGImage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Svg.Forms.SvgCachedImage>(this, "AGImage");
            AGDescriptionLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "AGDescriptionLabel");
            AGLinkLabel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "AGLinkLabel");
        }
    }
}
