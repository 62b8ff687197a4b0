namespace ModBusTest
{
    /// <summary>
    /// The controller's firmware versions as YNK reads them.
    /// </summary>
    public class DeviceInfo
    {
        public string Firmware { get; set; }
        public string AzMotorFirmware { get; set; }
        public string ElMotorFirmware { get; set; }
    }
}
