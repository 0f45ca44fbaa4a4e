namespace Obvivo.Comms.Core.Communication
{
    /// <summary>
    /// These are the commands for the Bluetooth/optical module. Get commands are listed after the
    /// configuration commands.
    /// </summary>
    public enum OpBtCommands
    {
        /// <summary>
        /// Set command mode
        /// </summary>
        AtCommandMode,
        /// <summary>
        /// Load user config
        /// </summary>
        UserDefault,
        /// <summary>
        /// Save user config
        /// </summary>
        UserConfigSave,
        /// <summary>
        /// Set Bt Spp name
        /// </summary>
        BtSppName,
        /// <summary>
        /// Set Bt Ble name
        /// </summary>
        BtBleName,
        /// <summary>
        /// Set Bt security pin
        /// </summary>
        BtPin,
        /// <summary>
        /// Set external usb mode in Bt module
        /// </summary>
        ExternalUsbMode,
        /// <summary>
        /// Set fast charging flag in Opbt module
        /// </summary>
        QuickChargeFlag,
        /// <summary>
        /// Set OPTO baud rate
        /// </summary>
        OpBaudRate,
        /// <summary>
        /// Set OPTO baud rate with the aid of selected index
        /// </summary>
        UartSelectedIndex,
        /// <summary>
        /// Set OPTO preset baud rate
        /// </summary>
        OpPresetBaudRate,
        /// <summary>
        /// Get Opbt hardware version string
        /// </summary>
        HardwareVersion,
        /// <summary>
        /// These read back identity and status values, as HardwareVersion does.
        /// </summary>
        HardwareSerialNo,
        SoftwareVersion,
        FlashSize,
        BatteryVoltage,
        SystemTemp
    }
}
