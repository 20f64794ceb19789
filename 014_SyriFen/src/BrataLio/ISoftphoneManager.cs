namespace SyriFen.BrataLio
{
    /// <summary>
    /// Each Create has a paired Release taking the same module type. Hand modules back through the
    /// matching Release.
    /// </summary>
    public interface ISoftphoneManager
    {
        #region Create and release interfaces

        /// <summary>
        /// Create an instance of the WiaveXX driver.
        /// </summary>
        /// <returns>The WiaveXX object.</returns>
        IHxWaveX CreateWaveModule();

        /// <summary>
        /// Release the instance of the WiaveXX driver.
        /// </summary>
        /// <param name="module">The WiaveXX module to release.</param>
        void ReleaseWaveModule(IHxWaveX module);

        /// <summary>
        /// Create an instance of the Softphone client.
        /// </summary>
        /// <returns>The softphone module.</returns>
        ISoftphoneX CreateSoftphoneModule();

        /// <summary>
        /// Release the instance of the Softphone client.
        /// </summary>
        /// <param name="module">The Softphone module.</param>
        void ReleaseSoftphoneModule(ISoftphoneX module);

        /// <summary>
        /// Create an instance of the Sound Player.
        /// </summary>
        /// <returns>The Sound Player module.</returns>
        ISoundPlayerX CreateSoundPlayerModule();

        /// <summary>
        /// Release the instance of the Sound Player.
        /// </summary>
        /// <param name="module">The Sound Player module.</param>
        void ReleaseSoundPlayerModule(ISoundPlayerX module);
        #endregion
    }
}
