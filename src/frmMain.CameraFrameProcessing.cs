using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AForge.Imaging;
using AForge.Imaging.Filters;
using AForge.Video.DirectShow;
using WMPLib;

using System.IO.Ports;
using System.Diagnostics;
using System.Resources;
using AForge.Video;
using System.Collections.Concurrent;

using Microsoft.Win32;


using System.Management;
using Image = System.Drawing.Image;
using Size = System.Drawing.Size;
using Brushes = System.Drawing.Brushes;

using AForge.Controls;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Splits the strip into seven equal columns. Columns 0 to 4 select a camera scene. Column
        /// 5 toggles the CV bypass and column 6 shows or hides the CV adjustment panel, and neither
        /// of those two touches the cameras. For example, with a width of 700 each column is 100
        /// pixels, so X = 250 selects scene 2. The pixels left over by the integer division fall
        /// into column 6.
        /// </summary>
        private void picCameras_MouseDown(object sender, MouseEventArgs e)
        {
            int intPictureBoxPieceWidth = 0;

            intPictureBoxPieceWidth = picCameras.Width / 7;

            if (e.X < intPictureBoxPieceWidth)
            {
                mintCameraSceneIndex = 0;
            }
            else if (e.X < intPictureBoxPieceWidth * 2)
            {
                mintCameraSceneIndex = 1;
            }
            else if (e.X < intPictureBoxPieceWidth * 3)
            {
                mintCameraSceneIndex = 2;
            }
            else if (e.X < intPictureBoxPieceWidth * 4)
            {
                mintCameraSceneIndex = 3;
            }
            else if (e.X < intPictureBoxPieceWidth * 5)
            {
                mintCameraSceneIndex = 4;
            }
            else if (e.X < intPictureBoxPieceWidth * 6)
            {
                if (mintBypassOpenCV == 0)
                {
                    mintBypassOpenCV = 1;
                }
                else
                {
                    mintBypassOpenCV = 0;
                }
                return;
            }
            else
            {
                if (pnlComputerVisionAdjustments.Visible == false)
                {
                    pnlComputerVisionAdjustments.Visible = true;

                }
                else
                {
                    pnlComputerVisionAdjustments.Visible = false;
                }
                return;
            }

            // Clicking a scene column toggles all cameras: the first click starts the chosen scene
            // and the next click stops it, whichever column it is in.
            if (mintCamerasOnOff == 0)
            {
                mintCamerasOnOff = 1;

                // Cleared so the first frame after a restart can claim the shared CV slot.
                mintInCVUse = 0;

                // Every viewer is stopped first, and WaitForStop blocks until its capture thread
                // ends. This keeps a device from being reopened while its previous capture is
                // still running.
                for (int i = 0; i < mintCameraViewersCountMax; i++)
                {
                    videoSourcePlayer[i].SignalToStop();
                    videoSourcePlayer[i].WaitForStop();
                }

                int intSelectedCameraScene = mintCameraSceneIndex;

                // Sized for three viewers per scene, indexed by viewer.
                AForge.Video.DirectShow.VideoCaptureDevice[] mVideoSource = new VideoCaptureDevice[3];
                picPlayPauseStopToolbar.Left = pnlHelp.Left;

                int intFrameRate = 8;

                int intCameraViewersCount = mintNumberOfCamerasInScene[mintCameraSceneIndex];

                for (int intCameraViewerIndex = 0; intCameraViewerIndex < intCameraViewersCount; intCameraViewerIndex++)
                {
                    int intCameraIndex = mintCameraIndexInScene[intSelectedCameraScene, intCameraViewerIndex];

                    // A -1 entry ends the scene's camera list, and no later viewer in the scene is
                    // started.
                    if (intCameraIndex == -1)
                    {
                        return;
                    }
                    if (mintCameraAvailable[intCameraIndex] == 1)
                    {
                        int intCameraDeviceIndex = mintCameraDeviceIndex[intCameraIndex];

                        mVideoSource[intCameraViewerIndex] = new AForge.Video.DirectShow.VideoCaptureDevice(videoDevices[intCameraDeviceIndex].MonikerString);

                        int intWithCV = mintWithCVInScene[intSelectedCameraScene, intCameraViewerIndex];
                        // Viewers without CV ask for 1920x1080 at 30 fps. CV viewers ask for
                        // 640x480 at 8 fps to keep per-frame blob work light. Both are requests,
                        // and the device may deliver another mode.
                        if (intWithCV == 0)
                        {
                            mVideoSource[intCameraViewerIndex].DesiredFrameSize = new Size(1920, 1080);
                            mVideoSource[intCameraViewerIndex].DesiredFrameRate = 30;
                        }
                        else if (intWithCV == 1)
                        {
                            mVideoSource[intCameraViewerIndex].DesiredFrameSize = new Size(640, 480);
                            mVideoSource[intCameraViewerIndex].DesiredFrameRate = intFrameRate;
                        }

                        // 1 stretches the viewer to the form height, 0 restores the stored default
                        // height.
                        if (mint1stCameraFullHeight[mintCameraSceneIndex] == 0)
                        {
                            videoSourcePlayer[intCameraViewerIndex].Height = mintOriginalTopVideoPlayerHeight;
                        }
                        else if (mint1stCameraFullHeight[mintCameraSceneIndex] == 1)
                        {
                            videoSourcePlayer[intCameraViewerIndex].Height = this.Height;
                        }

                        videoSourcePlayer[intCameraViewerIndex].VideoSource = mVideoSource[intCameraViewerIndex];

                        videoSourcePlayer[intCameraViewerIndex].Start();

                        videoSourcePlayer[intCameraViewerIndex].Visible = true;
                        videoSourcePlayer[intCameraViewerIndex].BringToFront();
                    }
                }
            }
            else
            {
                mintCamerasOnOff = 0;
                picPlayPauseStopToolbar.Left = mintpicPlayPauseStopToolbarOriginalLeft;

                // Only cameras marked available are stopped, but every viewer is hidden.
                for (int i = 0; i < mintCameraViewersCountMax; i++)
                {
                    int intCameraIndex = mintCameraIndexInScene[mintCameraSceneIndex, i];

                    if (intCameraIndex != -1)
                    {
                        if (mintCameraAvailable[intCameraIndex] == 1)
                        {

                            videoSourcePlayer[i].SignalToStop();
                            videoSourcePlayer[i].WaitForStop();
                        }
                    }
                    videoSourcePlayer[i].Visible = false;
                }
            }

        }

        /// <summary>
        /// Returns the first camera whose CV name matches, or -1 when none does.
        /// </summary>
        int GetCVCameraIndexFromCameraName(string strCameraName)
        {
            int intReturnedValue = -1;

            for (int i = 0; i < mintCameraCount; i++)
            {
                if (mstrCVCameraName[i] == strCameraName)
                {
                    intReturnedValue = i;
                    break;
                }
            }

            return intReturnedValue;
        }
        /// <summary>
        /// Returns the first camera whose name matches, or -1 when none does.
        /// </summary>
        int GetSetCameraIndexFromSetCameraName(string strCameraName)
        {
            int intReturnedValue = -1;

            for (int i = 0; i < mintCameraCount; i++)
            {
                if (mstrCameraName[i] == strCameraName)
                {
                    intReturnedValue = i;
                    break;
                }
            }

            return intReturnedValue;
        }

        /// <summary>
        /// Returns the device position of the first camera with this name, or -1 when the name or
        /// its moniker is not found.
        /// </summary>
        int GetCameraDeviceIndexFromCameraName(string strCameraName)
        {
            int intReturnedValue = -1;

            for (int i = 0; i < mintCameraCount; i++)
            {
                if (mstrCameraName[i] == strCameraName)
                {
                    string z = mstrCameraName[1];
                    intReturnedValue = GetCameraDeviceIndexFromMoniker(mstrCameraMoniker[i]);
                    break;
                }
            }

            return intReturnedValue;
        }

        /// <summary>
        /// Re-enumerates the capture devices and replaces videoDevices, so the returned position is
        /// valid for the fresh list. Returns -1 when the moniker is not present, for example after
        /// the device was unplugged.
        /// </summary>
        int GetCameraDeviceIndexFromMoniker(string strMoniker)
        {
            int intReturnedValue = -1;

            videoDevices = new AForge.Video.DirectShow.FilterInfoCollection(FilterCategory.VideoInputDevice);

            int i = 0;
            foreach (AForge.Video.DirectShow.FilterInfo device in videoDevices)
            {
                if (strMoniker == device.MonikerString)
                {
                    intReturnedValue = i;
                    break;
                }
                i = i + 1;
            }

            return intReturnedValue;
        }

        /// <summary>
        /// Linear integer rescale, truncated toward zero. For example, map(320, 0, 640, 0, 1920) =
        /// 960. fromHigh equal to fromLow divides by zero.
        /// </summary>
        static int map(int value, int fromLow, int fromHigh, int toLow, int toHigh)
        {
            return (value - fromLow) * (toHigh - toLow) / (fromHigh - fromLow) + toLow;
        }

        private bool TryTakeCVSlot()
        {
            lock (Locker2)
            {
                if (mintInCVUse == 1)
                {
                    return false;
                }
                mintInCVUse = 1;
                return true;
            }
        }

        private void StoreViewerBitmap(int intCameraViewerBeingDrawn, Bitmap bmpNew)
        {
            var bmpOld = mbmpVideo1[intCameraViewerBeingDrawn];
            mbmpVideo1[intCameraViewerBeingDrawn] = bmpNew;
            if (bmpOld != null)
            {
                bmpOld.Dispose();
            }
        }

        int GetCameraNameIndexFromCameraSceneAndViewerIndex(int intCameraSceneIndex, int intCameraViewerIndex)
        {
            int intCameraDeviceIndex = 0;


            return intCameraDeviceIndex;
        }

        void ProcessNewFrameViewer1(object sender, ref System.Drawing.Bitmap image)
        {
            // The player's Tag holds its viewer index. The same index is used for the camera slot
            // in the scene tables.
            int intCameraViewerBeingDrawn = (int)((VideoSourcePlayer)sender).Tag;
			int intCameraIndex = intCameraViewerBeingDrawn;

			// Per-viewer guard against re-entry. While the flag is set, frames pass through
			// unchanged and are counted. After 5 such frames the flag is cleared, so a flag left
			// set cannot freeze the viewer for good.
			if (mintInLocalUse[intCameraViewerBeingDrawn] == 1)
			{
				mintInLocalUseCount[intCameraViewerBeingDrawn] = mintInLocalUseCount[intCameraViewerBeingDrawn] + 1;
				if (mintInLocalUseCount[intCameraViewerBeingDrawn] >= 5)
				{
					mintInLocalUseCount[intCameraViewerBeingDrawn] = 0;
					mintInLocalUse[intCameraViewerBeingDrawn] = 0;
				}
				return;
			}
			mintInLocalUse[intCameraViewerBeingDrawn] = 1;

			int intWithCV = mintWithCVInScene[mintCameraSceneIndex, intCameraIndex];

            // Blob detection runs only when the scene marks this viewer for CV, the bypass is off,
            // and GRBL does not report "Run".
            if (intWithCV == 1 && mintBypassOpenCV == 0 && mstrGRBLStatus != "Run")
            {
                // mintInCVUse is shared by all viewers, so only one frame is analysed at a time. A
                // viewer that finds it busy shows its last processed frame instead. When it has
                // none yet, the raw frame is shown.
                if (TryTakeCVSlot() == false)
                {
                    if (mbmpVideo1[intCameraViewerBeingDrawn] != null)
                    {
                        image = (Bitmap)mbmpVideo1[intCameraViewerBeingDrawn].Clone();
                    }
					mintInLocalUse[intCameraViewerBeingDrawn] = 0;
					return;
                }

				this.ProcessFrameWithCV(ref image, intCameraViewerBeingDrawn, intCameraViewerBeingDrawn);

				lock (Locker2)
				{
                    mintInCVUse = 0;
                }

				// Keeps a copy of the annotated frame for display while another viewer holds the
				// CV slot.
				mbmpVideo1[intCameraViewerBeingDrawn] = (Bitmap)image.Clone();
                
            }
            	else {
                // Zoom mode 0 shows the whole frame. Other modes crop to that mode's stored
                // rectangle.
                if (mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex] != 0)
                {
                    mImage = (Bitmap)image.Clone();

                    int intBitmapWidth = videoSourcePlayer[0].Width;
                    int intBitmapHeight = videoSourcePlayer[0].Height;
                    int intTopVideoWidth = image.Width;
                    int intTopVideoHeight = image.Height;

                    Rectangle rect = mRectTopCameraZoom[mintCameraSceneIndex, mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex]];

                    // The crop is shifted back inside the frame when it would overrun the right or
                    // bottom edge. For example, a 640-wide crop at X = 1500 in a 1920-wide frame
                    // moves to X = 1280. A crop larger than the frame shows the whole frame
                    // instead.
                    if (image.Width >= rect.Width && image.Height >= rect.Height)
                    {
                        if ((rect.X + rect.Width) >= image.Width)
                        {
                            rect.X = image.Width - rect.Width;
                        }
                        if ((rect.Y + rect.Height) >= image.Height)
                        {
                            rect.Y = image.Height - rect.Height;
                        }

                        StoreViewerBitmap(intCameraViewerBeingDrawn, mImage.Clone(rect, System.Drawing.Imaging.PixelFormat.Format24bppRgb));
                        // Assigning through ref makes the player display the cropped bitmap.
                        image = mImage.Clone(rect, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					}
                    else
                    {
                        StoreViewerBitmap(intCameraViewerBeingDrawn, (Bitmap)mImage.Clone());
                        image = (Bitmap)mImage.Clone();

                    }
                    mImage.Dispose();

                }
                StoreViewerBitmap(intCameraViewerBeingDrawn, (Bitmap)image.Clone());
            }
            mintInLocalUse[intCameraViewerBeingDrawn] = 0;

        }

        /// <summary>
        /// Same handling as ProcessNewFrameViewer1.
        /// </summary>
        void ProcessNewFrameViewer2(object sender, ref System.Drawing.Bitmap image)
        {
			int intCameraViewerBeingDrawn = (int)((VideoSourcePlayer)sender).Tag;
			int intCameraIndex = intCameraViewerBeingDrawn;

			if (mintInLocalUse[intCameraViewerBeingDrawn] == 1)
			{
				mintInLocalUseCount[intCameraViewerBeingDrawn] = mintInLocalUseCount[intCameraViewerBeingDrawn] + 1;
				if (mintInLocalUseCount[intCameraViewerBeingDrawn] >= 5)
				{
					mintInLocalUseCount[intCameraViewerBeingDrawn] = 0;
					mintInLocalUse[intCameraViewerBeingDrawn] = 0;
				}
				return;
			}
			mintInLocalUse[intCameraViewerBeingDrawn] = 1;

			int intWithCV = mintWithCVInScene[mintCameraSceneIndex, intCameraIndex];

			if (intWithCV == 1 && mintBypassOpenCV == 0 && mstrGRBLStatus != "Run")
            {
                if (TryTakeCVSlot() == false)
                {
                    if (mbmpVideo1[intCameraViewerBeingDrawn] != null)
                    {
                        image = (Bitmap)mbmpVideo1[intCameraViewerBeingDrawn].Clone();
                    }
					mintInLocalUse[intCameraViewerBeingDrawn] = 0;
					return;
                }

				this.ProcessFrameWithCV(ref image, intCameraViewerBeingDrawn, intCameraViewerBeingDrawn);

				lock (Locker2)
				{
                    mintInCVUse = 0;
                }

				mbmpVideo1[intCameraViewerBeingDrawn] = (Bitmap)image.Clone();
                
            }
            	else		
			{
                if (mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex] != 0)
                {
                    mImage = (Bitmap)image.Clone();

                    int intBitmapWidth = videoSourcePlayer[0].Width;
                    int intBitmapHeight = videoSourcePlayer[0].Height;
                    int intTopVideoWidth = image.Width;
                    int intTopVideoHeight = image.Height;

                    lock (Locker2)
                    {
                        if (mintInCVUse == 0)
                        {
                            objectsImage = null;
                        }
                    }

                    Rectangle rect = mRectTopCameraZoom[mintCameraSceneIndex, mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex]];

                    if (image.Width >= rect.Width && image.Height >= rect.Height)
                    {
                        if ((rect.X + rect.Width) >= image.Width)
                        {
                            rect.X = image.Width - rect.Width;
                        }
                        if ((rect.Y + rect.Height) >= image.Height)
                        {
                            rect.Y = image.Height - rect.Height;
                        }

                        mbmpVideo1[intCameraViewerBeingDrawn] = mImage.Clone(rect, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                        image = mImage.Clone(rect, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					}
                    else
                    {
                        mbmpVideo1[intCameraViewerBeingDrawn] = (Bitmap)mImage.Clone();
                        image = (Bitmap)mImage.Clone();

                    }
                    mImage.Dispose();

                }
                mbmpVideo1[intCameraViewerBeingDrawn] = (Bitmap)image.Clone();
            }
            mintInLocalUse[intCameraViewerBeingDrawn] = 0;

		}

        /// <summary>
        /// Same handling as ProcessNewFrameViewer1, but it returns straight after CV so that a CV
        /// frame is never cropped.
        /// </summary>
        void ProcessNewFrameViewer3(object sender, ref System.Drawing.Bitmap image)
        {
            int intCameraViewerBeingDrawn = (int)((VideoSourcePlayer)sender).Tag;
			int intCameraIndex = intCameraViewerBeingDrawn;

			if (mintInLocalUse[intCameraViewerBeingDrawn] == 1)
			{
				mintInLocalUseCount[intCameraViewerBeingDrawn] = mintInLocalUseCount[intCameraViewerBeingDrawn] + 1;
				if (mintInLocalUseCount[intCameraViewerBeingDrawn] >= 5)
				{
					mintInLocalUseCount[intCameraViewerBeingDrawn] = 0;
					mintInLocalUse[intCameraViewerBeingDrawn] = 0;
				}
				return;
			}
			mintInLocalUse[intCameraViewerBeingDrawn] = 1;

			int intWithCV = mintWithCVInScene[mintCameraSceneIndex, intCameraIndex];

			if (intWithCV == 1 && mintBypassOpenCV == 0 && mstrGRBLStatus != "Run")
            {
                if (TryTakeCVSlot() == false)
                {
                    if (mbmpVideo1[intCameraViewerBeingDrawn] != null)
                    {
                        image = (Bitmap)mbmpVideo1[intCameraViewerBeingDrawn].Clone();
                    }
					mintInLocalUse[intCameraViewerBeingDrawn] = 0;
					return;
                }

				this.ProcessFrameWithCV(ref image, intCameraViewerBeingDrawn, intCameraViewerBeingDrawn);


				lock (Locker2)
                {
                    mintInCVUse = 0;
                }

				mbmpVideo1[intCameraViewerBeingDrawn] = (Bitmap)image.Clone();
                return;

            }

			if (mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex] != 0)
			{

				mImage = (Bitmap)image.Clone();

				int intBitmapWidth = videoSourcePlayer[0].Width;
                int intBitmapHeight = videoSourcePlayer[0].Height;
                int intTopVideoWidth = image.Width;
                int intTopVideoHeight = image.Height;

                lock (Locker2)
                {
                    if (mintInCVUse == 0)
                    {
                        objectsImage = null;
                    }
                }

				Rectangle rect = mRectTopCameraZoom[mintCameraSceneIndex, mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex]];

				if (image.Width >= rect.Width && image.Height >= rect.Height)
				{
					if ((rect.X + rect.Width) >= image.Width)
					{
						rect.X = image.Width - rect.Width;
					}
					if ((rect.Y + rect.Height) >= image.Height)
					{
						rect.Y = image.Height - rect.Height;
					}

					mbmpVideo1[intCameraViewerBeingDrawn] = mImage.Clone(rect, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					image = mImage.Clone(rect, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				}
				else
				{
					mbmpVideo1[intCameraViewerBeingDrawn] = (Bitmap)mImage.Clone();
					image = (Bitmap)mImage.Clone();

				}
				mImage.Dispose();

			}
			mbmpVideo1[intCameraViewerBeingDrawn] = (Bitmap)image.Clone();

			mintInLocalUse[intCameraViewerBeingDrawn] = 0;

		}

		/// <summary>
		/// Analyses one frame in place. It draws the blob count, matched hole blobs and the drill
		/// centre onto the frame. Columns of mintCVSettings: 0 min width, 1 max width, 2 to 4 the
		/// RGB target, 5 the filter radius.
		/// </summary>
		void ProcessFrameWithCV(ref System.Drawing.Bitmap image, int intCameraViewerBeingDrawn, int intCameraViewerIndex)
        {
			// Skipped while G-code runs or GRBL reports "Run". The frame is then shown without an
			// overlay.
			if (mintRunningGCode==1)
			{
				return;
			}
			if (mstrGRBLStatus == "Run")
			{
				return;
			}

            int intBitmapWidth = videoSourcePlayer[0].Width;
            int intBitmapHeight = videoSourcePlayer[0].Height;
            int intOriginalVideoSourceWidth = image.Width;
            int intOriginalVideoSourceHeight = image.Height;

            int intCameraSceneIndex = mintCameraSceneIndex;
            int intCameraViewer = intCameraViewerBeingDrawn;
            int intCameraIndex = mintCameraIndexInScene[intCameraSceneIndex, intCameraViewer];

            int intR = mintCVSettings[intCameraIndex, 2];
            int intG = mintCVSettings[intCameraIndex, 3];
            int intB = mintCVSettings[intCameraIndex, 4];

            color = System.Drawing.Color.FromArgb(255, intR, intG, intB);

            // A click stored in viewer coordinates is scaled to frame pixels. For example, with an
            // 800x600 viewer and a 640x480 frame, a click at (400, 300) maps to (320, 240). The
            // flag is cleared first so that one click sets the centre once.
            if (mintSetCamearDrillCenter == 1 && intCameraViewerBeingDrawn == mintSelectedCameraViewerIndex)
            {
                mintSetCamearDrillCenter = 0;

                int intCenterX = map(mintX, 0, intBitmapWidth, 0, intOriginalVideoSourceWidth);
                int intCenterY = map(mintY, 0, intBitmapHeight, 0, intOriginalVideoSourceHeight);
                mintCameraDrillCenterX[intCameraIndex] = intCenterX;
                mintCameraDrillCenterY[intCameraIndex] = intCenterY;

                SaveDrillAndHoleCenters();
            }
            else if (mintSetCameraHoleCenter == 1 && intCameraViewerBeingDrawn == mintSelectedCameraViewerIndex)
            {
                int intCenterX = map(mintX, 0, intBitmapWidth, 0, intOriginalVideoSourceWidth);
                int intCenterY = map(mintY, 0, intBitmapHeight, 0, intOriginalVideoSourceHeight);

                mintCameraHoleCenterX[intCameraIndex] = intCenterX;
                mintCameraHoleCenterY[intCameraIndex] = intCenterY;
                mintSetCameraHoleCenter = 0;

                SaveDrillAndHoleCenters();
            }

            //Process Start
            if (mintSetColor == 1)
            {
                mintSetColor = 0;

				int intMouseDownX = map(mintX, 0, intBitmapWidth, 0, intOriginalVideoSourceWidth);
				int intMouseDownY = map(mintY, 0, intBitmapHeight, 0, intOriginalVideoSourceHeight);

				color = image.GetPixel(intMouseDownX, intMouseDownY);
                filter.CenterColor = color;
            }
            else
            {
                filter.CenterColor = System.Drawing.Color.FromArgb(color.ToArgb());
            }

            intRadius = mintCVSettings[intCameraIndex, 5];

            filter.Radius = (short)intRadius;

            // Filtering works on a copy, so the displayed frame keeps its colours for the overlay.
            objectsImage = (Bitmap)image.Clone();

            int intObjectsImageWidth = objectsImage.Width;
            int intObjectsImageHeight = objectsImage.Height;

            filter.ApplyInPlace(objectsImage);
            // The second pass runs with a black fill colour, and FillColor stays black for every
            // later frame.
            filter.FillColor = System.Drawing.Color.FromArgb(255, 0, 0, 0);
            filter.ApplyInPlace(objectsImage);

            // Minimum and maximum heights are 0.76 of the widths. For example, a min width of 20
            // gives a min height of 15.
            double dblRatioHeightToWidth = 0.76;
            double dblMinObjectWidth = mintCVSettings[intCameraIndex, 0];
            blobCounter.MinWidth = (int)dblMinObjectWidth;
            blobCounter.MinHeight = System.Convert.ToInt32(blobCounter.MinWidth * dblRatioHeightToWidth);

            double dblMaxObjectWidth = mintCVSettings[intCameraIndex, 1];
            blobCounter.MaxWidth = (int)dblMaxObjectWidth;
            blobCounter.MaxHeight = System.Convert.ToInt32(blobCounter.MaxWidth * dblRatioHeightToWidth);

            blobCounter.FilterBlobs = true;
            blobCounter.ObjectsOrder = ObjectsOrder.Size;

            int intBitmapHeight1 = videoSourcePlayer[0].Height;
            int intBitmapWidth1 = videoSourcePlayer[0].Width;
            // The copy has the frame's pixel format, so locking it with image.PixelFormat matches.
            BitmapData bitmapData = objectsImage.LockBits(new Rectangle(0, 0, objectsImage.Width, objectsImage.Height), ImageLockMode.ReadOnly, image.PixelFormat);
            UnmanagedImage grayImage = grayscaleFilter.Apply(new UnmanagedImage(bitmapData));
            objectsImage.UnlockBits(bitmapData);

            blobCounter.FilterBlobs = true;
            try
            {
                blobCounter.ProcessImage(grayImage);
            }
            catch
            {

                // When blob processing fails, the frame is returned with no overlay.
                return;
            }

            Color colorRectangle = Color.FromArgb(255, 220, 220, 25);
            Color colorCircle = Color.FromArgb(255, 25, 66, 255);
            SolidBrush colorBrush = new SolidBrush(colorRectangle);
            SolidBrush colorBrushText = new SolidBrush(colorCircle);
            Pen objectPenGreenCircle = new Pen(Color.FromArgb(160, 255, 160), 5.0f);
            Pen objectPenRedCircle = new Pen(Color.FromArgb(255, 100, 100), 5.0f);
            Font font = new Font("Microsoft San Serif", 16);
            Graphics objectGraphics = Graphics.FromImage(image);
            Rectangle[] rectangles = blobCounter.GetObjectRectangles();

            int intTotalRectangles = rectangles.Length;
            string strTotalRectangles = "Blob Count: " + intTotalRectangles.ToString();
            objectGraphics.DrawString(strTotalRectangles, font, colorBrush, 2.0f, 2.0f);

            if (intTotalRectangles > 0)
            {
                for (int i = 0; i < intTotalRectangles; i++)
                {
                    int intObjectMinWidth = mintCVSettings[intCameraIndex, 0];
                    int iObjectMinHeight = intObjectMinWidth;
                    int intObjectMaxWidth = mintCVSettings[intCameraIndex, 1];
                    int intObjectMaxHeight = intObjectMaxWidth;

                    int intBlobWidth = rectangles[i].Width;
                    int intBlobHeight = rectangles[i].Height;

                    double maxObject = Math.Max(rectangles[i].Width, rectangles[i].Height);
                    // maxRatio is short side over long side. The 0.1 floor rejects blobs more than
                    // ten times longer than they are wide. For example, 30x12 gives 0.4 and is
                    // kept.
                    double maxRatio = Math.Min(rectangles[i].Width, rectangles[i].Height) / maxObject;

                    double dblWidthToHeight = (double)rectangles[i].Height / rectangles[i].Width;

                    // Here the size limits are square, so height is checked against the width
                    // settings, not the 0.76 values given to the counter.
                    if (rectangles[i].Width <= intObjectMaxWidth && rectangles[i].Height <= intObjectMaxHeight && rectangles[i].Width >= intObjectMinWidth && rectangles[i].Height >= iObjectMinHeight && maxRatio >= 0.1 && maxRatio <= 1)
                    {
                        int objectCenterWidth = rectangles[i].Width / 2;
                        int objectCenterHeight = rectangles[i].Height / 2;

                        int objectLocationXCenter = rectangles[i].X + objectCenterWidth;
                        int objectLocationYCenter = rectangles[i].Y + objectCenterHeight;

                        int intCVCenterX = mintCameraHoleCenterX[intCameraIndex];
                        int intCVCenterY = mintCameraHoleCenterY[intCameraIndex];

                        string strCVCenters = "Point: " + intCVCenterX.ToString() + ", " + intCVCenterY.ToString();
                        objectGraphics.DrawString(strCVCenters, font, colorBrushText, 2.0f, 40.0f);

                        System.Drawing.Point p = new System.Drawing.Point(intCVCenterX, intCVCenterY);

                        // When the stored hole centre lies inside a blob, it moves to that blob's
                        // centre. This lets the hole centre follow the hole from frame to frame.
                        if (rectangles[i].Contains(p))
                        {

                            objectGraphics.DrawEllipse(objectPenGreenCircle, rectangles[i]);

                            mintCameraHoleCenterX[intCameraIndex] = rectangles[i].X + objectCenterWidth;
                            mintCameraHoleCenterY[intCameraIndex] = rectangles[i].Y + objectCenterHeight;


                            int left1 = objectLocationXCenter - 2;
                            int top1 = objectLocationYCenter - 2;
                            Rectangle r3 = new Rectangle(left1, top1, 4, 4);

                            objectGraphics.DrawEllipse(objectPenRedCircle, r3);

                            string str = objectLocationXCenter.ToString() + ", " + objectLocationYCenter.ToString();
                            int intPointX = objectLocationXCenter - 40;
                            int intPointY = objectLocationYCenter + 25;


                            objectGraphics.DrawString(str, font, colorBrushText, intPointX, intPointY);
                        }
                    }
                }
            }

            // The drill centre marker and its coordinates are drawn on every analysed frame.
            int red = mintCameraDrillCenterX[intCameraIndex];
            int green = mintCameraDrillCenterY[intCameraIndex];

            int left2 = red - 2;
            int top2 = green - 2;

            Rectangle r = new Rectangle(left2, top2, 4, 4);
            objectGraphics.DrawEllipse(objectPenRedCircle, r);

            string str1 = red.ToString() + ", " + green.ToString();
            int intPointX1 = red - 40;
            int intPointY1 = green + 7;

            objectGraphics.DrawString(str1, font, colorBrush, intPointX1, intPointY1);

            objectPenGreenCircle.Dispose();
            objectPenRedCircle.Dispose();
            colorBrushText.Dispose();
            colorBrush.Dispose();
            font.Dispose();
            objectGraphics.Dispose();

            objectsImage.Dispose();
        }

        /// <summary>
        /// Writes, for each camera and each of 3 slots, the X ratio then the Y ratio on its own
        /// line, which is 6 lines per camera. Numbers are written and read back in the current
        /// culture.
        /// </summary>
        void SaveCVCalibrationSettings()
        {
            string strOutputData = "";

            for (int i = 0; i < mintCameraCount; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    strOutputData = strOutputData + mdblCalibrationRatioPermmX[i, j].ToString() + "\r\n";
                    strOutputData = strOutputData + mdblCalibrationRatioPermmY[i, j].ToString() + "\r\n";
                }
            }

			StreamWriter objStreamWriter = new StreamWriter(mstrCVCalibrationSettingsFileSpec);
			objStreamWriter.Write(strOutputData);
			objStreamWriter.Close();
			objStreamWriter.Dispose();

		}

        /// <summary>
        /// Reads the calibration file back in the order SaveCVCalibrationSettings writes it. The
        /// file is ignored when missing or shorter than one line per camera.
        /// </summary>
        void LoadCVCalibrationSettings()
        {
            int intFileLineCounter = 0;

            if (File.Exists(mstrCVCalibrationSettingsFileSpec) == true)
            {
                string[] objLines = File.ReadAllLines(mstrCVCalibrationSettingsFileSpec);
                if (objLines.Length >= mintCameraCount)
                {
                    for (int i = 0; i < mintCameraCount; i++)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            if (intFileLineCounter >= objLines.Length)
                            {
                                break;
                            }

                            mdblCalibrationRatioPermmX[i, j] = Convert.ToDouble(objLines[intFileLineCounter]);

                            intFileLineCounter++;

                            mdblCalibrationRatioPermmY[i, j] = Convert.ToDouble(objLines[intFileLineCounter]);

                            intFileLineCounter++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes every drill centre X/Y pair first, then every hole centre pair, one number per
        /// line, which is 4 lines per camera.
        /// </summary>
        void SaveDrillAndHoleCenters()
        {
            string strOutputData = "";

            for (int i = 0; i < mintCameraCount; i++)
            {
                strOutputData = strOutputData + mintCameraDrillCenterX[i].ToString() + "\r\n";
                strOutputData = strOutputData + mintCameraDrillCenterY[i].ToString() + "\r\n";
            }

            for (int i = 0; i < mintCameraCount; i++)
            {
                strOutputData = strOutputData + mintCameraHoleCenterX[i].ToString() + "\r\n";
                strOutputData = strOutputData + mintCameraHoleCenterY[i].ToString() + "\r\n";
            }

            {
                StreamWriter objStreamWriter = new StreamWriter(mstrCameraDrillCentersFileSpec);
                objStreamWriter.Write(strOutputData);
                objStreamWriter.Close();
                objStreamWriter.Dispose();
            }


        }

        /// <summary>
        /// Reads the centre file back in the order SaveDrillAndHoleCenters writes it, with drill
        /// pairs before hole pairs. Loading stops at the end of the file.
        /// </summary>
        void LoadDrillAndHoleCenters()
        {
            int intFileLineCounter = 0;

            if (File.Exists(mstrCameraDrillCentersFileSpec) == true)
            {
                string[] objLines = File.ReadAllLines(mstrCameraDrillCentersFileSpec);
                if (objLines.Length >= mintCameraCount)
                {
                    for (int i = 0; i < mintCameraCount; i++)
                    {
                        if (intFileLineCounter >= objLines.Length)
                        {
                            break;
                        }
                        mintCameraDrillCenterX[i] = Convert.ToInt32(objLines[intFileLineCounter]);
                        intFileLineCounter++;
                        mintCameraDrillCenterY[i] = Convert.ToInt32(objLines[intFileLineCounter]);
                        intFileLineCounter++;
                    }

                    for (int i = 0; i < mintCameraCount; i++)
                    {
                        if (intFileLineCounter >= objLines.Length)
                        {
                            break;
                        }

                        mintCameraHoleCenterX[i] = Convert.ToInt32(objLines[intFileLineCounter]);
                        intFileLineCounter++;
                        mintCameraHoleCenterY[i] = Convert.ToInt32(objLines[intFileLineCounter]);
                        intFileLineCounter++;
                    }
                }
            }

        }

        void videoSourcePlayer_MouseDown(object sender, MouseEventArgs e)
        {
            // Kept in viewer coordinates. The frame handler scales them to frame pixels.
            mintX = e.X;
            mintY = e.Y;

            int intCameraViewerBeingDrawn = (int)((VideoSourcePlayer)sender).Tag;
            int intCameraViewerIndex = intCameraViewerBeingDrawn;
            mintSelectedCameraViewerIndex = intCameraViewerBeingDrawn;
            int intCameraSceneIndex = mintCameraSceneIndex;
            int intCameraIndex = mintCameraIndexInScene[intCameraSceneIndex, intCameraViewerIndex];
            mintSelectedCameraIndex = intCameraIndex;

            mintSelectedCameraDeviceIndex = mintCameraDeviceIndex[intCameraIndex];

            // In calibration mode a click only sets the calibration ratios.
            if (mintCalibrateMode == 1)
            {
                SetCalibrationRatios();

                return;
            }

            // Arming modes become one-shot flags that the next CV frame of this viewer consumes.
            if (mintSetCamearDrillCenterMode == 1)
            {
                mintSetCamearDrillCenter = 1;
                mintSetCamearDrillCenterMode = 0;
            }
            if (mintSetCameraHoleCenterMode == 1)
            {
                mintSetCameraHoleCenter = 1;
                mintSetCameraHoleCenterMode = 0;
            }

            int intCameraScene = mintCameraSceneIndex;
            int intCameraIndex1 = 0;

            int intWithCV = mintWithCVInScene[intCameraScene, intCameraIndex1];

            // Zoom and colour picking are reached only when viewer 0 of the scene runs without CV.
            if (intWithCV == 1)
            {
                return;
            }

            int intPictureBoxWidth = mRectTopCameraZoom[mintCameraSceneIndex, mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex]].Width;
            int intPictureBoxHeight = mRectTopCameraZoom[mintCameraSceneIndex, mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex]].Height;

            // Each click steps the zoom mode from 0 to 1, 2, 3 and back to 0. Mode 1 takes its
            // centre from the click, scaled to 1920x1080. For example, a click at (400, 300) in an
            // 800x600 viewer gives (960, 540). Modes 2 and 3 keep that centre.
            mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex]++;
            if (mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex] == 1)
            {
                mintCenterX = e.X * 1920 / videoSourcePlayer[0].Width;
                mintCenterY = e.Y * 1080 / videoSourcePlayer[0].Height;
            }
            else if (mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex] == 2)
            {

            }
            else if (mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex] == 3)
            {

            }
            else if (mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex] > 3)
            {
                // Leaving zoom resets the centre to (200, 200) for the next cycle.
                mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex] = 0;

                mintCenterX = 200;
                mintCenterY = 200;

                return;
            }

            Rectangle rect = mRectTopCameraZoom[mintCameraSceneIndex, mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex]];
            int width1 = videoSourcePlayer[0].Width;
            int height1 = videoSourcePlayer[0].Height;

            // Centres the crop on the zoom centre, then clamps it inside 1920x1080. It clamps to 0
            // again in case the crop is larger than the frame. mintX and mintY hold the crop
            // origin until the click is put back below.
            mintX = mintCenterX - Convert.ToInt32(rect.Width / 2);
            if (mintX < 0)
            {
                mintX = 0;
            }
            mintY = mintCenterY - Convert.ToInt32(rect.Height / 2);
            if (mintY < 0)
            {
                mintY = 0;
            }

            if (mintX + rect.Width > 1920)
            {
                mintX = 1920 - rect.Width;
            }
            if (mintY + rect.Height > 1080)
            {
                mintY = 1080 - rect.Height;
            }

            if (mintX < 0)
            {
                mintX = 0;
            }
            if (mintY < 0)
            {
                mintY = 0;
            }

            mRectTopCameraZoom[mintCameraSceneIndex, mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex]].X = mintX;
            mRectTopCameraZoom[mintCameraSceneIndex, mintTopCameraZoomModePerCameraViewMode[mintCameraSceneIndex]].Y = mintY;

            mintX = e.X;
            mintY = e.Y;

            // A pending colour pick becomes active here, and the next CV frame samples it.
            if (mintSetColorMode == 1)
            {
                mintSetColorMode = 0;
                mintSetColor = 1;
            }
        }
    }
}
