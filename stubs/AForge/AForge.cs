// Stands in for the parts of the AForge.NET framework that IxneRio calls (AForge.Video,
// AForge.Video.DirectShow, AForge.Controls, AForge.Imaging, AForge.Imaging.Filters), which
// can't be had here. Only the called members are written. The capture devices are stand-in
// cameras: each one yields generated frames, a dark disc that moves a little on a light
// background, at the size and rate asked for. The viewer, the colour filter, the grayscale
// filter and the blob counter do the real work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace AForge.Video
{
    /// <summary>
    /// A source of video frames. GetNextFrame blocks until the source's next frame is due and
    /// returns it; the caller owns the bitmap.
    /// </summary>
    public interface IVideoSource
    {
        Bitmap GetNextFrame();
    }
}

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = Guid.Empty;
    }

    public class FilterInfo
    {
        public string Name;
        public string MonikerString;

        internal FilterInfo(string strName, string strMonikerString)
        {
            Name = strName;
            MonikerString = strMonikerString;
        }
    }

    /// <summary>
    /// The devices of one category. The video input category lists the stand-in cameras.
    /// </summary>
    public class FilterInfoCollection : CollectionBase
    {
        internal static readonly string[] mstrarrCameraNames = { "Stand-in Camera 1", "Stand-in Camera 2" };
        internal static readonly string[] mstrarrCameraMonikers = { "@device:standin:camera1", "@device:standin:camera2" };

        public FilterInfoCollection(Guid category)
        {
            if (category == FilterCategory.VideoInputDevice)
            {
                for (int intI = 0; intI < mstrarrCameraNames.Length; intI++)
                {
                    InnerList.Add(new FilterInfo(mstrarrCameraNames[intI], mstrarrCameraMonikers[intI]));
                }
            }
        }

        public FilterInfo this[int index] { get { return (FilterInfo)InnerList[index]; } }
    }

    /// <summary>
    /// A stand-in camera named by its moniker. Each frame is a light background with a dark disc
    /// (a sixteenth of the frame height in radius) that circles the middle of the frame once every
    /// four seconds, a thirty-second of the width across and a twenty-fourth of the height down.
    /// The second camera's disc runs half a turn behind the first's. The cameras are separate
    /// devices, each on its own frame clock: on one clock that all of them share, each camera's
    /// frames fall at its own part of the frame period (the second camera's half a frame after
    /// the first's), so no two cameras deliver their frames together.
    /// </summary>
    public class VideoCaptureDevice : AForge.Video.IVideoSource
    {
        private static Stopwatch mStopwatch = Stopwatch.StartNew();
        private int mintCameraIndex;
        private long mlngFrameNumber = 0;
        private long mlngFirstFrameSlot = -1;

        public VideoCaptureDevice(string moniker)
        {
            mintCameraIndex = Array.IndexOf(FilterInfoCollection.mstrarrCameraMonikers, moniker);
        }

        // The device's own mode until a caller asks for another.
        public Size DesiredFrameSize { get; set; } = new Size(640, 480);
        public int DesiredFrameRate { get; set; } = 30;

        public Bitmap GetNextFrame()
        {
            // Frame n is due n / rate seconds after the first, which is the camera's first frame
            // slot after the first call, shifted by the camera's part of the period.
            double dblPeriodMilliseconds = 1000.0 / DesiredFrameRate;
            double dblPhaseMilliseconds = dblPeriodMilliseconds * mintCameraIndex / FilterInfoCollection.mstrarrCameraNames.Length;
            if (mlngFirstFrameSlot < 0)
            {
                mlngFirstFrameSlot = (long)Math.Ceiling((mStopwatch.ElapsedMilliseconds - dblPhaseMilliseconds) / dblPeriodMilliseconds);
            }
            long lngDueMilliseconds = (long)((mlngFirstFrameSlot + mlngFrameNumber) * dblPeriodMilliseconds + dblPhaseMilliseconds);
            long lngWaitMilliseconds = lngDueMilliseconds - mStopwatch.ElapsedMilliseconds;
            if (lngWaitMilliseconds > 0)
            {
                Thread.Sleep((int)lngWaitMilliseconds);
            }

            int intWidth = DesiredFrameSize.Width;
            int intHeight = DesiredFrameSize.Height;
            double dblAngle = 2 * Math.PI * mlngFrameNumber / (4.0 * DesiredFrameRate) + Math.PI * mintCameraIndex;
            int intRadius = intHeight / 16;
            int intCenterX = intWidth / 2 + (int)Math.Round(intWidth / 32 * Math.Cos(dblAngle));
            int intCenterY = intHeight / 2 + (int)Math.Round(intHeight / 24 * Math.Sin(dblAngle));
            mlngFrameNumber++;

            Bitmap bmpFrame = new Bitmap(intWidth, intHeight, PixelFormat.Format24bppRgb);
            using (Graphics gphFrame = Graphics.FromImage(bmpFrame))
            using (SolidBrush brushDisc = new SolidBrush(Color.FromArgb(50, 30, 22)))
            {
                gphFrame.Clear(Color.FromArgb(235, 232, 220));
                gphFrame.FillEllipse(brushDisc, intCenterX - intRadius, intCenterY - intRadius, 2 * intRadius, 2 * intRadius);
            }
            return bmpFrame;
        }
    }
}

namespace AForge.Controls
{
    /// <summary>
    /// Shows a video source. Start runs a thread that takes each frame from the source, raises
    /// NewFrame with it (the handler may draw on the frame or hand back another bitmap) and keeps
    /// the bitmap the handler leaves, which is painted scaled to the control.
    /// </summary>
    public class VideoSourcePlayer : Control
    {
        public delegate void NewFrameHandler(object sender, ref Bitmap image);
        public event NewFrameHandler NewFrame;
        public AForge.Video.IVideoSource VideoSource { get; set; }

        private Thread mThread = null;
        private volatile bool mblnStopSignalled = false;
        private volatile bool mblnNewFrameShown = true;
        private Bitmap mbmpCurrentFrame = null;
        private readonly object mobjFrameLock = new object();
        // Repaints on the UI thread when the capture thread has left a new frame.
        private System.Windows.Forms.Timer tmrRepaint = new System.Windows.Forms.Timer();

        public VideoSourcePlayer()
        {
            DoubleBuffered = true;
            BackColor = Color.Black;
            tmrRepaint.Interval = 20;
            tmrRepaint.Tick += tmrRepaint_Tick;
        }

        public void Start()
        {
            mblnStopSignalled = false;
            AForge.Video.IVideoSource objVideoSource = VideoSource;
            mThread = new Thread(() => RunVideoSource(objVideoSource));
            mThread.IsBackground = true;
            mThread.Start();
            tmrRepaint.Start();
        }

        public void SignalToStop()
        {
            mblnStopSignalled = true;
        }

        public void WaitForStop()
        {
            if (mThread != null)
            {
                mblnStopSignalled = true;
                mThread.Join();
                mThread = null;
            }
            tmrRepaint.Stop();
        }

        private void RunVideoSource(AForge.Video.IVideoSource objVideoSource)
        {
            while (!mblnStopSignalled)
            {
                Bitmap bmpFrame = objVideoSource.GetNextFrame();
                Bitmap bmpImage = bmpFrame;

                NewFrame?.Invoke(this, ref bmpImage);

                // The source's frame is dropped when the handler handed back another bitmap.
                if (bmpImage != bmpFrame)
                {
                    bmpFrame.Dispose();
                }

                Bitmap bmpPreviousFrame;
                lock (mobjFrameLock)
                {
                    bmpPreviousFrame = mbmpCurrentFrame;
                    mbmpCurrentFrame = bmpImage;
                }
                if (bmpPreviousFrame != null && bmpPreviousFrame != bmpImage)
                {
                    bmpPreviousFrame.Dispose();
                }
                mblnNewFrameShown = false;
            }
        }

        private void tmrRepaint_Tick(object sender, EventArgs e)
        {
            if (!mblnNewFrameShown)
            {
                mblnNewFrameShown = true;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            lock (mobjFrameLock)
            {
                if (mbmpCurrentFrame != null)
                {
                    e.Graphics.DrawImage(mbmpCurrentFrame, ClientRectangle);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                WaitForStop();
                tmrRepaint.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace AForge.Imaging
{
    public enum ObjectsOrder { None, Size }

    /// <summary>
    /// An image held in its own memory: a copy of the locked bitmap's pixels, so it outlives
    /// UnlockBits.
    /// </summary>
    public class UnmanagedImage
    {
        internal int Width;
        internal int Height;
        internal int Stride;
        internal PixelFormat PixelFormat;
        internal byte[] Pixels;

        public UnmanagedImage(BitmapData data)
        {
            Width = data.Width;
            Height = data.Height;
            Stride = data.Stride;
            PixelFormat = data.PixelFormat;
            Pixels = new byte[Stride * Height];
            Marshal.Copy(data.Scan0, Pixels, 0, Pixels.Length);
        }

        internal UnmanagedImage(int intWidth, int intHeight, PixelFormat pixelFormat)
        {
            Width = intWidth;
            Height = intHeight;
            Stride = (intWidth * Image.GetPixelFormatSize(pixelFormat) / 8 + 3) / 4 * 4;
            PixelFormat = pixelFormat;
            Pixels = new byte[Stride * Height];
        }

        internal int BytesPerPixel
        {
            get { return Image.GetPixelFormatSize(PixelFormat) / 8; }
        }
    }

    /// <summary>
    /// Finds the objects of an image: groups of non-zero pixels that touch, diagonals included.
    /// With FilterBlobs, an object narrower than MinWidth, lower than MinHeight, wider than
    /// MaxWidth or higher than MaxHeight is dropped. With ObjectsOrder.Size the largest object
    /// (by pixel count) comes first.
    /// </summary>
    public class BlobCounter
    {
        public int MinWidth = 1;
        public int MinHeight = 1;
        public int MaxWidth = int.MaxValue;
        public int MaxHeight = int.MaxValue;
        public bool FilterBlobs = false;
        public ObjectsOrder ObjectsOrder = ObjectsOrder.None;

        private Rectangle[] mrectarrObjects = new Rectangle[0];

        public void ProcessImage(UnmanagedImage image)
        {
            int intWidth = image.Width;
            int intHeight = image.Height;
            int intBytesPerPixel = image.BytesPerPixel;
            // A pixel belongs to an object when any of its colour bytes (the first three at most)
            // is non-zero.
            int intColourBytes = Math.Min(intBytesPerPixel, 3);
            bool[] blnarrObject = new bool[intWidth * intHeight];
            for (int intY = 0; intY < intHeight; intY++)
            {
                for (int intX = 0; intX < intWidth; intX++)
                {
                    int intOffset = intY * image.Stride + intX * intBytesPerPixel;
                    for (int intC = 0; intC < intColourBytes; intC++)
                    {
                        if (image.Pixels[intOffset + intC] != 0)
                        {
                            blnarrObject[intY * intWidth + intX] = true;
                            break;
                        }
                    }
                }
            }

            List<Rectangle> lstRectangles = new List<Rectangle>();
            List<int> lstPixelCounts = new List<int>();
            bool[] blnarrVisited = new bool[intWidth * intHeight];
            Stack<int> stkPixels = new Stack<int>();

            // Each unvisited object pixel, in scan order, starts a new object that is grown by a
            // flood fill over its eight neighbours.
            for (int intStart = 0; intStart < blnarrObject.Length; intStart++)
            {
                if (!blnarrObject[intStart] || blnarrVisited[intStart])
                {
                    continue;
                }
                int intLeft = int.MaxValue, intTop = int.MaxValue, intRight = -1, intBottom = -1;
                int intPixelCount = 0;
                blnarrVisited[intStart] = true;
                stkPixels.Push(intStart);
                while (stkPixels.Count > 0)
                {
                    int intPixel = stkPixels.Pop();
                    int intX = intPixel % intWidth;
                    int intY = intPixel / intWidth;
                    intPixelCount++;
                    intLeft = Math.Min(intLeft, intX);
                    intRight = Math.Max(intRight, intX);
                    intTop = Math.Min(intTop, intY);
                    intBottom = Math.Max(intBottom, intY);
                    for (int intNY = Math.Max(intY - 1, 0); intNY <= Math.Min(intY + 1, intHeight - 1); intNY++)
                    {
                        for (int intNX = Math.Max(intX - 1, 0); intNX <= Math.Min(intX + 1, intWidth - 1); intNX++)
                        {
                            int intNeighbour = intNY * intWidth + intNX;
                            if (blnarrObject[intNeighbour] && !blnarrVisited[intNeighbour])
                            {
                                blnarrVisited[intNeighbour] = true;
                                stkPixels.Push(intNeighbour);
                            }
                        }
                    }
                }

                Rectangle rect = new Rectangle(intLeft, intTop, intRight - intLeft + 1, intBottom - intTop + 1);
                if (FilterBlobs && (rect.Width < MinWidth || rect.Height < MinHeight || rect.Width > MaxWidth || rect.Height > MaxHeight))
                {
                    continue;
                }
                lstRectangles.Add(rect);
                lstPixelCounts.Add(intPixelCount);
            }

            IEnumerable<int> objIndexes = Enumerable.Range(0, lstRectangles.Count);
            if (ObjectsOrder == ObjectsOrder.Size)
            {
                objIndexes = objIndexes.OrderByDescending(intI => lstPixelCounts[intI]);
            }
            mrectarrObjects = objIndexes.Select(intI => lstRectangles[intI]).ToArray();
        }

        public Rectangle[] GetObjectRectangles()
        {
            return (Rectangle[])mrectarrObjects.Clone();
        }
    }
}

namespace AForge.Imaging.Filters
{
    /// <summary>
    /// Keeps the pixels whose colour lies within Radius of CenterColor (straight-line distance in
    /// RGB space, the edge included) and paints every other pixel FillColor. Works on 24 and 32
    /// bit images.
    /// </summary>
    public class EuclideanColorFiltering
    {
        public Color CenterColor = Color.White;
        public Color FillColor = Color.Black;
        public short Radius = 100;

        public void ApplyInPlace(Bitmap image)
        {
            int intBytesPerPixel = Image.GetPixelFormatSize(image.PixelFormat) / 8;
            if (intBytesPerPixel != 3 && intBytesPerPixel != 4)
            {
                throw new ArgumentException("Only 24 and 32 bit images can be colour filtered.");
            }
            BitmapData bitmapData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite, image.PixelFormat);
            byte[] bytarrPixels = new byte[bitmapData.Stride * bitmapData.Height];
            Marshal.Copy(bitmapData.Scan0, bytarrPixels, 0, bytarrPixels.Length);

            int intRadiusSquared = Radius * Radius;
            for (int intY = 0; intY < bitmapData.Height; intY++)
            {
                for (int intX = 0; intX < bitmapData.Width; intX++)
                {
                    // Pixels are stored blue, green, red.
                    int intOffset = intY * bitmapData.Stride + intX * intBytesPerPixel;
                    int intDB = bytarrPixels[intOffset] - CenterColor.B;
                    int intDG = bytarrPixels[intOffset + 1] - CenterColor.G;
                    int intDR = bytarrPixels[intOffset + 2] - CenterColor.R;
                    if (intDR * intDR + intDG * intDG + intDB * intDB > intRadiusSquared)
                    {
                        bytarrPixels[intOffset] = FillColor.B;
                        bytarrPixels[intOffset + 1] = FillColor.G;
                        bytarrPixels[intOffset + 2] = FillColor.R;
                    }
                }
            }

            Marshal.Copy(bytarrPixels, 0, bitmapData.Scan0, bytarrPixels.Length);
            image.UnlockBits(bitmapData);
        }
    }

    /// <summary>
    /// Makes an 8-bit grayscale copy of a 24 or 32 bit image with the BT.709 luma weights: 0.2126
    /// red, 0.7152 green, 0.0722 blue.
    /// </summary>
    public class GrayscaleBT709
    {
        public AForge.Imaging.UnmanagedImage Apply(AForge.Imaging.UnmanagedImage image)
        {
            int intBytesPerPixel = image.BytesPerPixel;
            if (intBytesPerPixel != 3 && intBytesPerPixel != 4)
            {
                throw new ArgumentException("Only 24 and 32 bit images can be made grayscale.");
            }
            AForge.Imaging.UnmanagedImage grayImage = new AForge.Imaging.UnmanagedImage(image.Width, image.Height, PixelFormat.Format8bppIndexed);
            for (int intY = 0; intY < image.Height; intY++)
            {
                for (int intX = 0; intX < image.Width; intX++)
                {
                    int intOffset = intY * image.Stride + intX * intBytesPerPixel;
                    double dblGray = 0.0722 * image.Pixels[intOffset] + 0.7152 * image.Pixels[intOffset + 1] + 0.2126 * image.Pixels[intOffset + 2];
                    grayImage.Pixels[intY * grayImage.Stride + intX] = (byte)Math.Round(dblGray);
                }
            }
            return grayImage;
        }
    }
}
