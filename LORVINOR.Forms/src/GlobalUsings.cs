// The UI calls the core's extension helpers (AddOrUpdate, DoNotAwait, DisplayName...) under
// "using LORVINOR.Utilities"; the core holds them in LORVINOR.Core.Extensions. Its
// CollectionExtensions stay out: their ForEach would clash with Xamarin.Forms.Internals' one,
// which the UI files use.
global using static LORVINOR.Core.Extensions.GenericExtensions;
global using static LORVINOR.Core.Extensions.TaskExtensions;
global using static LORVINOR.Core.Extensions.EnumHelperExtensions;
global using static LORVINOR.Core.Extensions.StringExtensions;
