// SKELETON - to be filled by helper
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace AForge.Video
{
    public interface IVideoSource { }
}
namespace AForge.Video.DirectShow
{
    public static class FilterCategory { public static readonly Guid VideoInputDevice = Guid.Empty; }
    public class FilterInfo { public string Name; public string MonikerString; }
    public class FilterInfoCollection : CollectionBase
    {
        public FilterInfoCollection(Guid category) { throw new NotImplementedException(); }
        public FilterInfo this[int index] { get { return (FilterInfo)InnerList[index]; } }
    }
    public class VideoCaptureDevice : AForge.Video.IVideoSource
    {
        public VideoCaptureDevice(string moniker) { throw new NotImplementedException(); }
        public Size DesiredFrameSize { get; set; }
        public int DesiredFrameRate { get; set; }
    }
}
namespace AForge.Controls
{
    public class VideoSourcePlayer : Control
    {
        public delegate void NewFrameHandler(object sender, ref Bitmap image);
        public event NewFrameHandler NewFrame;
        public AForge.Video.IVideoSource VideoSource { get; set; }
        public void Start() { throw new NotImplementedException(); }
        public void SignalToStop() { throw new NotImplementedException(); }
        public void WaitForStop() { throw new NotImplementedException(); }
    }
}
namespace AForge.Imaging
{
    public enum ObjectsOrder { None, Size }
    public class UnmanagedImage { public UnmanagedImage(BitmapData data) { throw new NotImplementedException(); } }
    public class BlobCounter
    {
        public int MinWidth, MinHeight, MaxWidth, MaxHeight;
        public bool FilterBlobs;
        public ObjectsOrder ObjectsOrder;
        public void ProcessImage(UnmanagedImage image) { throw new NotImplementedException(); }
        public Rectangle[] GetObjectRectangles() { throw new NotImplementedException(); }
    }
}
namespace AForge.Imaging.Filters
{
    public class EuclideanColorFiltering
    {
        public Color CenterColor, FillColor;
        public short Radius;
        public void ApplyInPlace(Bitmap image) { throw new NotImplementedException(); }
    }
    public class GrayscaleBT709
    {
        public AForge.Imaging.UnmanagedImage Apply(AForge.Imaging.UnmanagedImage image) { throw new NotImplementedException(); }
    }
}
