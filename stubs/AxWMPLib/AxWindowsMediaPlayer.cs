// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer, with the
// WMPLib settings and controls interfaces it exposes). A WinForms control that keeps the player
// state in memory: mode flags, URL, position and play state; no media is decoded.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace WMPLib
{
    /// <summary>
    /// Only the first four of the real player's play states are kept, with the same values.
    /// Buffering, transitioning and media-ended never occur here.
    /// </summary>
    public enum WMPPlayState { wmppsUndefined = 0, wmppsStopped = 1, wmppsPaused = 2, wmppsPlaying = 3 }

    public interface IWMPSettings
    {
        bool autoStart { get; set; }
        bool getMode(string bstrMode);
        void setMode(string bstrMode, bool varfMode);
    }

    public interface IWMPControls
    {
        double currentPosition { get; set; }
        void play();
        void pause();
        void stop();
    }
}

namespace AxWMPLib
{
    using WMPLib;

    /// <summary>
    /// This class derives from Control, whereas the generated wrapper derives from AxHost and hosts
    /// the real ActiveX player.
    /// </summary>
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly Settings settingsObject = new Settings();
        private readonly Controls controls;

        public AxWindowsMediaPlayer()
        {
            this.controls = new Controls(this);
        }

        public string uiMode { get; set; } = "full";

        public bool enableContextMenu { get; set; } = true;

        public IWMPSettings settings => this.settingsObject;

        public IWMPControls Ctlcontrols => this.controls;

        public WMPPlayState playState { get; private set; } = WMPPlayState.wmppsUndefined;

        /// <summary>
        /// Setting a URL stops the current media and, with autoStart, starts the new one.
        /// </summary>
        public string URL
        {
            get { return this.url; }
            set
            {
                this.url = value;
                this.controls.stop();
                if (this.settingsObject.autoStart && !string.IsNullOrEmpty(value))
                {
                    this.controls.play();
                }
            }
        }

        private string url = string.Empty;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private class Settings : IWMPSettings
        {
            private readonly Dictionary<string, bool> modes = new Dictionary<string, bool>();

            public bool autoStart { get; set; } = true;

            public bool getMode(string bstrMode) => this.modes.TryGetValue(bstrMode, out bool value) && value;

            public void setMode(string bstrMode, bool varfMode) => this.modes[bstrMode] = varfMode;
        }

        private class Controls : IWMPControls
        {
            private readonly AxWindowsMediaPlayer player;

            public Controls(AxWindowsMediaPlayer player)
            {
                this.player = player;
            }

            public double currentPosition { get; set; }

            /// <summary>
            /// With a URL, play jumps straight to wmppsPlaying, and currentPosition never advances,
            /// unlike the real player, which moves through transitioning and buffering states while
            /// playback runs.
            /// </summary>
            public void play() => this.player.playState = string.IsNullOrEmpty(this.player.url) ? WMPPlayState.wmppsUndefined : WMPPlayState.wmppsPlaying;

            public void pause() => this.player.playState = this.player.playState == WMPPlayState.wmppsPlaying ? WMPPlayState.wmppsPaused : this.player.playState;

            public void stop()
            {
                this.player.playState = WMPPlayState.wmppsStopped;
                if (this.player.settingsObject.getMode("autoRewind"))
                {
                    this.currentPosition = 0;
                }
            }
        }
    }
}
