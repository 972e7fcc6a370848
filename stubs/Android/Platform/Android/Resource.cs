// Stands in for Android.Resource of Xamarin.Android: the platform's resource ids.
namespace Android
{
    public sealed class Resource
    {
        public sealed class Layout
        {
            public const int SimpleListItem1 = 0x01090003;
        }
    }
}
