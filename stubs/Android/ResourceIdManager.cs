// Stands in for Android.Runtime.ResourceIdManager (Xamarin.Android / .NET for Android), called by the
// generated Obvivo.Comms.Droid/Resource.cs. There is no application resource table here, so
// UpdateIdValues changes nothing and the resource ids keep the values written in Resource.cs.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
