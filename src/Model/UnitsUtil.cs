/*
 * Maps each Units value to the short symbol shown for it, built once as a read-only table.
 * Units.NONE maps to an empty symbol, so a value without a unit gets no suffix. Each prefixed unit
 * is its own entry with its own symbol, such as kΩ or nF, rather than a base symbol plus a scale.
 */
using MCore.GuiElements.Common;
using MCore.Utils;

namespace MyParts.Model
{
    /// <summary>
    /// Static only: it holds no state besides the table, and nothing here converts between units or
    /// scales values.
    /// </summary>
    public static class UnitsUtil
    {
        /// <summary>
        /// Keys are Units values, and each EnumDisplayParams carries a literal symbol rather than a
        /// resource text, so the symbols are the same in every language. Seconds show as Sec, while
        /// the smaller time units use short forms such as ms and ns. The two per-microsecond
        /// entries use the micro sign µ and the others use the Greek letter μ; they look alike but
        /// are different characters. A Units value with no entry has no symbol in this table.
        /// </summary>
        public static readonly EnumValueToDisplayParamsDictionary UnitsDisplayParams = new EnumValueToDisplayParamsDictionary.Builder {
            {Units.NONE,                     new EnumDisplayParams(string.Empty)},
            {Units.VOLT,                     new EnumDisplayParams("V")},
            {Units.MILLIVOLT,                new EnumDisplayParams("mV")},
            {Units.MICROVOLT,                new EnumDisplayParams("μV")},
            {Units.AMPER,                    new EnumDisplayParams("A")},
            {Units.MILLIAMPER,               new EnumDisplayParams("mA")},
            {Units.MICROAMPER,               new EnumDisplayParams("μA")},
            {Units.WATT,                     new EnumDisplayParams("W")},
            {Units.MILLIWATT,                new EnumDisplayParams("mW")},
            {Units.VOLTAMPER,                new EnumDisplayParams("VA")},
            {Units.GIGAOHM,                  new EnumDisplayParams("GΩ")},
            {Units.MEGAOHM,                  new EnumDisplayParams("MΩ")},
            {Units.KILOOHM,                  new EnumDisplayParams("kΩ")},
            {Units.OHM,                      new EnumDisplayParams("Ω")},
            {Units.MILLIOHM,                 new EnumDisplayParams("mΩ")},
            {Units.SIEMENS,                  new EnumDisplayParams("S")},

            {Units.FARAD,                    new EnumDisplayParams("F")},
            {Units.MILLIFARAD,               new EnumDisplayParams("mF")},
            {Units.MICROFARAD,               new EnumDisplayParams("μF")},
            {Units.NANOFARAD,                new EnumDisplayParams("nF")},
            {Units.PICOFARAD,                new EnumDisplayParams("pF")},
            {Units.HENRY,                    new EnumDisplayParams("H")},
            {Units.MILLIHENRY,               new EnumDisplayParams("mH")},
            {Units.MICROHENRY,               new EnumDisplayParams("μH")},
            {Units.NANOHENRY,                new EnumDisplayParams("nH")},
            {Units.SECONDS,                  new EnumDisplayParams("Sec")},
            {Units.MILLISEC,                 new EnumDisplayParams("ms")},
            {Units.MICROSEC,                 new EnumDisplayParams("μs")},
            {Units.NANOSEC,                  new EnumDisplayParams("ns")},
            {Units.PICOSEC,                  new EnumDisplayParams("ps")},
            {Units.HZ,                       new EnumDisplayParams("Hz")},
            {Units.KHZ,                      new EnumDisplayParams("kHz")},
            {Units.MHZ ,                     new EnumDisplayParams("MHz")},
            {Units.GHZ ,                     new EnumDisplayParams("GHz")},
            {Units.CELSIUS,                  new EnumDisplayParams("°C")},
            {Units.DB,                       new EnumDisplayParams("dB")},
            {Units.NANOCOLUMB,               new EnumDisplayParams("nC")},
            {Units.PERCENT,                  new EnumDisplayParams("%")},
            {Units.SAMPLE_PER_SECOND,        new EnumDisplayParams("sps")},
            {Units.KSAMPLE_PER_SECOND,       new EnumDisplayParams("ksps")},
            {Units.MSAMPLE_PER_SECOND,       new EnumDisplayParams("Msps")},
            {Units.BYTES,                    new EnumDisplayParams("B")},
            {Units.KBYTES,                   new EnumDisplayParams("kB")},
            {Units.MBYTES,                   new EnumDisplayParams("MB")},
            {Units.AMPER_PER_MICROSEC,       new EnumDisplayParams("A/µs")},
            {Units.VOLT_PER_MICROSEC,        new EnumDisplayParams("V/µs")},
            {Units.NANOVOLT_PER_ROOT_HZ,     new EnumDisplayParams("nV/√Hz")},
            {Units.METER,                    new EnumDisplayParams("m")},
            {Units.MILLIMETER,               new EnumDisplayParams("mm")},
            {Units.MICROMETER,               new EnumDisplayParams("μm")},
            {Units.NANOMETER,                new EnumDisplayParams("nm")},
            {Units.BIT_PER_SECOND,           new EnumDisplayParams("bps")},
            {Units.KBIT_PER_SECOND,          new EnumDisplayParams("kbps")},
            {Units.MBIT_PER_SECOND,          new EnumDisplayParams("Mbps")},
            {Units.PPM_PER_CELSIUS,          new EnumDisplayParams("ppm/°C")},


        }.ToReadOnly();
    }
}
