// Stand-in for the System.Windows.Media.Imaging option enums of PresentationCore that decoders take.
namespace System.Windows.Media.Imaging
{
    [Flags]
    public enum BitmapCreateOptions
    {
        None = 0,
        PreservePixelFormat = 1
    }

    public enum BitmapCacheOption
    {
        Default = 0
    }
}
