/*
 * Holds one decoded controller state: pointing angles as decimals, GPS and system time as text, an
 * error flag with its message, two long counters, and int values per axis for resolvers, encoders,
 * speeds, targets, calibration references and limits. The class has only auto-properties, so any
 * filling or checking happens in the code that uses it.
 */
namespace ModBusTest
{
    /// <summary>
    /// The controller's state as YNK decodes it from its register blocks.
    /// </summary>
    public class Status
    {
        /// <summary>
        /// Azimuth and Elevation are decimal while the raw per-axis counts below are int, so only
        /// these two can carry fractional values.
        /// </summary>
        public decimal Azimuth { get; set; }
        public decimal Elevation { get; set; }
        public string GPSTime { get; set; }
        public string SystemTime { get; set; }
        /// <summary>
        /// Error and ErrorMessage are separate properties, and nothing here ties one to the other.
        /// </summary>
        public bool Error { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// AliveCounter and AlarmStatus are long, which makes them wider than every other numeric
        /// field.
        /// </summary>
        public long AliveCounter { get; set; }
        public long AlarmStatus { get; set; }
        public int AzimuthResolverActualValue { get; set; }
        public int ElevationResolverActualValue { get; set; }
        public int AzimuthEncoderValue { get; set; }
        public int ElevationEncoderValue { get; set; }
        public int AzimuthActualSpeed { get; set; }
        public int ElevationActualSpeed { get; set; }
        public int AzEncoderTargetPosition { get; set; }
        public int ElEncoderTargetPosition { get; set; }
        public int AzimuthMoveStep { get; set; }
        public int ElevationMoveStep { get; set; }
        public int AzimuthTargetAngle { get; set; }
        public int ElevationTargetAngle { get; set; }
        public int AzimuthTargetAbsolute { get; set; }
        public int ElevationTargetAbsolute { get; set; }
        public int Command { get; set; }
        public int CalAzReferenceResolverCount { get; set; }
        public int CalElReferenceResolverCount { get; set; }
        public int CalAzReferenceAngle { get; set; }
        public int CalElReferenceAngle { get; set; }
        /// <summary>
        /// Software and hardware limits are kept separately for each axis and each direction.
        /// </summary>
        public int AzCWSoftwareLimit { get; set; }
        public int AzCCWSoftwareLimit { get; set; }
        public int ElUpSoftwareLimit { get; set; }
        public int ElDownSoftwareLimit { get; set; }
        public int AzCWHardwareLimit { get; set; }
        public int AzCCWHardwareLimit { get; set; }
        public int ElUpHardwareLimit { get; set; }
        public int ElDownHardwareLimit { get; set; }
    }
}
