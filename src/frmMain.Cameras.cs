using System;
using System.Windows.Forms;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Shows or hides the camera strips: the scene strip (picCameras) and the camera control
        /// strip (picCameraControl). Hiding them also hides the calibration strip, which is opened
        /// from the camera control strip. Running viewers are left as they are.
        /// </summary>
        private void picShowCameras_MouseDown(object sender, MouseEventArgs e)
        {
            if (mintShowCameraPanels == 0)
            {
                mintShowCameraPanels = 1;
                picCameras.Visible = true;
                picCameraControl.Visible = true;
            }
            else
            {
                mintShowCameraPanels = 0;
                picCameras.Visible = false;
                picCameraControl.Visible = false;
                picCalibrateXYZBegEnd.Visible = false;
            }
        }
    }
}
