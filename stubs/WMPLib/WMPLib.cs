// SKELETON
namespace WMPLib
{
    public class WindowsMediaPlayer { }
}
