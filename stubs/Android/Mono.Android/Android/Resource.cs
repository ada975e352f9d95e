// Stand-in for Android.Resource (Mono.Android.dll): the ids of the system's own resources that the code names.
namespace Android
{
	public sealed class Resource
	{
		public sealed class Color
		{
			public const int Transparent = 17170445;
		}
	}
}
