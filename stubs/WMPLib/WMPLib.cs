// Stands in for WMPLib, the COM library of Windows Media Player (a Windows host program that
// can't be had here). Only what IxneRio calls is written: PlayMediaFile makes a player, gives it
// the file in URL and calls controls.play(). This player makes no sound: play() writes the file
// it was asked to play on the standard output.
using System;

namespace WMPLib
{
    public interface IWMPControls
    {
        void play();
    }

    public class WindowsMediaPlayer
    {
        public string URL { get; set; }

        public IWMPControls controls { get; }

        public WindowsMediaPlayer()
        {
            controls = new WMPControls(this);
        }

        private class WMPControls : IWMPControls
        {
            private readonly WindowsMediaPlayer mPlayer;

            public WMPControls(WindowsMediaPlayer player)
            {
                mPlayer = player;
            }

            public void play()
            {
                Console.WriteLine("WindowsMediaPlayer: play " + mPlayer.URL);
            }
        }
    }
}
