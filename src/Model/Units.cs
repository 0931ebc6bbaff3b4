namespace MyParts.Model
{
    /// <summary>
    /// Units of the part parameters, like Voltage, Currents, etc.
    /// </summary>
    public enum Units
    {
        /// <summary>
        /// Each physical quantity has its own block of hundreds, and within a block the smaller
        /// units follow the base unit. For example, VOLT is 100, MILLIVOLT is 101 and MICROVOLT is
        /// 102.
        /// </summary>
        NONE,

        // Voltage
        VOLT = 100,
        MILLIVOLT,
        MICROVOLT,

        // Current
        AMPER = 200,
        MILLIAMPER,
        MICROAMPER,

        // Power
        WATT = 300,
        MILLIWATT,
        /// <summary>
        /// VOLTAMPER is set apart at 330 so that further watt subunits can still be added at 302
        /// and above.
        /// </summary>
        VOLTAMPER = 330,

        // Resistance
        GIGAOHM = 400,
        /// <summary>
        /// The resistance block starts at the largest unit, so here a larger number means a smaller
        /// unit, which is the reverse of the frequency block.
        /// </summary>
        MEGAOHM = 401,
        /// <summary>
        /// KILOOHM gets the implicit value 402, which sits between the two explicit values around
        /// it.
        /// </summary>
        KILOOHM,
        OHM = 403,
        MILLIOHM = 404,
        /// <summary>
        /// SIEMENS is conductance and has a block of its own at 500.
        /// </summary>
        SIEMENS = 500,

        // Capacitance
        FARAD = 600,
        MILLIFARAD = 601,
        MICROFARAD = 602,
        NANOFARAD = 603,
        PICOFARAD = 604,

        // Inductance
        HENRY = 700,
        MILLIHENRY = 701,
        MICROHENRY = 702,
        NANOHENRY = 703,

        // Time
        SECONDS = 800,
        MILLISEC = 801,
        MICROSEC = 802,
        NANOSEC = 803,
        PICOSEC = 804,

        // Frequency
        HZ = 900,
        KHZ = 901,
        MHZ = 902,
        GHZ = 903,

        CELSIUS = 1000,

        DB = 1100,

        NANOCOLUMB = 1200,

        PERCENT = 1300,

        // Sample Rate
        SAMPLE_PER_SECOND = 1400,
        KSAMPLE_PER_SECOND = 1401,
        MSAMPLE_PER_SECOND = 1402,

        // Different Storages
        BYTES = 1500,
        KBYTES = 1501,
        MBYTES = 1502,

        // Change of current in time
        AMPER_PER_MICROSEC = 1600,

        // Change of voltage in time
        VOLT_PER_MICROSEC = 1700,

        // Noise
        NANOVOLT_PER_ROOT_HZ = 1800,

        METER = 1900,
        /// <summary>
        /// Implicit values continue from 1900, so NANOMETER is 1903.
        /// </summary>
        MILLIMETER,
        MICROMETER,
        NANOMETER,

        BIT_PER_SECOND = 2000,
        /// <summary>
        /// Implicit values continue from 2000, so MBIT_PER_SECOND is 2002.
        /// </summary>
        KBIT_PER_SECOND,
        MBIT_PER_SECOND,

        PPM_PER_CELSIUS = 2100, // Temperature Coefficient
    }

}
