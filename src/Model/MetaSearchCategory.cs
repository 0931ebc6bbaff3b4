namespace MyParts.Model
{
    public enum MetaSearchCategory
    {
        /// <summary>
        /// The category code is stored in bits 8 to 15, which leaves the low byte free for a
        /// parameter index (see MetaSearchParam). For example, ANALOG_AUDIO_AMP is 0x11 &lt;&lt; 8,
        /// which is 0x1100 or 4352.
        /// </summary>
        NONE,

        // ANALOG ------------------------

        // Analog - Audio Amplifier
        ANALOG_AUDIO_AMP = 0x11 << 8,

        // Analog - Comparator
        ANALOG_COMPARATOR = 0x12 << 8,

        // Analog - Operational amplifier
        ANALOG_OPAMP = 0x13 << 8,

        // Analog - Transistor Arrays
        ANALOG_TRANSISTOR_ARRAY = 0x14 << 8,

        // Analog - Voltage Regulator - Linear Low Drop Out
        ANALOG_LINEAR_REGULATOR = 0x15 << 8,

        // Analog - Voltage Reference
        ANALOG_VOLTAGE_REFERENCE = 0x16 << 8,

        // Analog - SMPS Controller
        ANALOG_SMPS_CONTROLLER = 0x17 << 8,

        // Analog - Voltage Regulator - Switched
        ANALOG_SWITCHED_REGULATOR = 0x18 << 8,

        // Analog - MOSFET Driver
        ANALOG_MOSFET_DRIVER = 0x19 << 8,

        // Analog - ADC
        ANALOG_ADC = 0x1A << 8,

        // Analog - DAC
        ANALOG_DAC = 0x1B << 8,

        // Analog - DigiPot
        ANALOG_DIGIPOT = 0x1C << 8,

        // Analog - Sensor with output
        ANALOG_SENSOR = 0x1D << 8,

        // DIODE --------------------------

        // Diode - Bridge
        DIODE_BRIDGE = 0x31 << 8,

        // Diode - Rectifier
        DIODE_RECTIFIER = 0x32 << 8,

        // Diode - Switch
        DIODE_SWITCH = 0x33 << 8,

        // Diode - Schottky Signal
        DIODE_SCHOTTKY = 0x34 << 8,

        // Diode - TVS
        DIODE_TVS = 0x35 << 8,

        // Diode - Zener
        DIODE_ZENER = 0x36 << 8,

        // TRANSISTOR ---------------------

        // Transistor - Bipolar 
        TRANSISTOR_BJT = 0x41 << 8,

        // Transistor - IGBT 
        TRANSISTOR_IGBT = 0x42 << 8,

        // Transistor - JFET 
        TRANSISTOR_JFET = 0x43 << 8,

        // Transistor - MOSFET 
        TRANSISTOR_MOSFET = 0x44 << 8,

        // Transistor - UniJunction 
        TRANSISTOR_UJT = 0x45 << 8,

        // TRIGGER ------------------------

        // Thyristor - Diac
        TRIGGER_DIAC = 0x51 << 8,

        // Thyristor - SCR
        TRIGGER_SCR = 0x52 << 8,

        // Thyristor - Triac 
        TRIGGER_TRIAC = 0x53 << 8,

        // OPTO ---------------------------

        // Opto - Optocoupler 
        OPTO_OPTOCOUPLER = 0x61 << 8,

        // DIGITAL ------------------------

        // Digital - Interface
        DIGITAL_INTERFACE = 0x71 << 8,

        // Digital - Memory - EPROM
        DIGITAL_MEMORY_EPROM = 0x72 << 8,

        // Digital - Memory - Parallel EEPROM
        DIGITAL_MEMORY_PARALLEL_EEPROM = 0x73 << 8,

        // Digital - Memory - Parallel RAM
        DIGITAL_MEMORY_RAM = 0x74 << 8,

        // Digital - Memory - Seriall EEPROM
        DIGITAL_MEMORY_SERIAL_EEPROM = 0x75 << 8,

        // Digital - Real Time Clock
        DIGITAL_RTC = 0x76 << 8,

        // Digital - Logic 4000
        DIGITAL_4000 = 0x77 << 8,

        // Digital - Logic 7400  (VCC)
        DIGITAL_7400 = 0x78 << 8,

        // MCU ----------------------------

        // MCU - i8051
        MCU_8051 = 0x81 << 8,

        // MCU - AVR
        MCU_AVR = 0x82 << 8,

        // MCU - MSP
        MCU_MSP = 0x83 << 8,

        // MCU - PIC
        MCU_PIC = 0x84 << 8,

        // MCU - PIC24
        MCU_PIC24 = 0x85 << 8,

        // MCU - STM8
        MCU_STM8 = 0x86 << 8,

        // MCU - STM32
        MCU_STM32 = 0x87 << 8,

        // PASSIVE ------------------------

        // Passives - Capacitor Ceramic
        PASSIVE_CAPACITOR_CERAMIC = 0x91 << 8,

        // Passives - Capacitor Eectrolytic
        PASSIVE_CAPACITOR_ELECTROLITIC = 0x92 << 8,

        // Passives - Capacitor Film
        PASSIVE_CAPACITOR_FILM = 0x93 << 8,

        // Passives - Inductor
        PASSIVE_INDUCTOR = 0x94 << 8,

        // Passives - Resistors
        PASSIVE_RESISTOR = 0x95 << 8,

        // Passives Quartz and Filters
        PASSIVE_QUARTZ_AND_FILTER = 0x96 << 8,

        // Passives - Transformer
        PASSIVE_TRANSFORMER = 0x97 << 8
    }
}
