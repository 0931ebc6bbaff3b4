/*
 * Seeds the parts database with a default tree of part categories, each category's typed parameter
 * definitions and one demo part. A single static method builds every category as a PartCategory
 * that points to its parent through ParentCategory, starting from the class-level
 * rootPartCategory. It collects the parameter definitions, each pointing back at its category,
 * into a second flat list. Both lists are handed to the context's PartCategories and
 * PartCategoryParameters sets, then a demo part that reuses the bipolar-transistor parameter
 * objects is added to Parts. One SaveChanges call at the end writes all of it. The method reads
 * rootPartCategory, packageTO92 and storageNPN from the partial class, so they must hold their
 * entities before it is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace MyParts.Model
{
    /// <summary>
    /// Assets which are used by the database update.
    /// </summary>
    public partial class DatabaseUpdateAssets
    {
        /// <summary>
        /// Add all default part categories.
        /// </summary>
        private static void  AddPartCategories_v100(DatabaseContext context)
        {
            // Collects the categories in the order they are built. Nothing reaches the context
            // until the AddRange calls near the end, so the construction order below matters only
            // for C# definite assignment: a parent variable must exist before a child's
            // initializer can name it.
            IList<PartCategory> categoryList = new List<PartCategory>();
            // One flat list for the parameters of all categories. Each entry finds its owner only
            // through its PartCategory navigation property, never through its position, so
            // parameters of different categories can sit side by side in any order.
            IList<PartCategoryParameter> categoryParameterList = new List<PartCategoryParameter>();
            #region analog ic
            // Top-level group for analog ICs. IsGroup = true marks a node that holds child
            // categories, and none of the group nodes in this method get parameters of their own;
            // only the leaves below carry them. The parent is whatever rootPartCategory holds at
            // the moment this initializer runs.
            PartCategory analogIc = new PartCategory()
            {
                IsGroup = true,
                ParentCategory = rootPartCategory,    // root node
                NameKey = "@DbPartCategoryNameAnalogIC",
                DescriptionKey = "@DbPartCategoryDescAnalogIC"
            };
            // Group nodes are added right after creation, and leaf categories only after their
            // parameters are queued. The list position carries no hierarchy; the tree comes only
            // from ParentCategory.
            categoryList.Add(analogIc);
            #region analog-digital converter
            // First leaf under analogIc. It sets no MetaSearchCategoryID, and none of its
            // parameters set a MetaSearchParamID, so those properties keep their defaults. The
            // trailing comma after DescriptionKey is legal in a C# object initializer.
            PartCategory adc = new PartCategory()
            {
                ParentCategory = analogIc,
                NameKey = "@DbPartCategoryNameADC",
                DescriptionKey = "@DbPartCategoryDescADC",                
            };
            // Choice list of channel counts. EnumValues is one comma-separated string, here four
            // entries: 1, 2, 4 and 8. DefaultValue "1" is spelled exactly like the first entry.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = adc,
                NameKey = "@DbPartCategoryParamNameADCChannels",
                DescriptionKey = "@DbPartCategoryParamDescADCChannels", 
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,4,8",
                DefaultValue = "1"
            });
            // Six resolution entries, from "8 Bits" to "24 Bits". The unit is written into each
            // entry's text, and the Unit property stays unset. The default "16 Bits" is the fourth
            // entry.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = adc,
                NameKey = "@DbPartCategoryParamNameADCResolution",
                DescriptionKey = "@DbPartCategoryParamDescADCResolution",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "8 Bits,10 Bits,12 Bits,16 Bits,18 Bits,24 Bits",
                DefaultValue = "16 Bits"
            });
            // Sample rate is a free NUMBER with Unit SAMPLE_PER_SECOND. NUMBER parameters in this
            // method define no EnumValues or DefaultValue; only the unit goes with the number.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = adc,
                NameKey = "@DbPartCategoryParamNameADCSpeed",
                DescriptionKey = "@DbPartCategoryParamDescADCSpeed",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.SAMPLE_PER_SECOND
            });
            // Four interface entries. The default "I2C" is the third, so DefaultValue does not
            // have to be the first entry of its list.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = adc,
                NameKey = "@DbPartCategoryParamNameADCInterface",
                DescriptionKey = "@DbPartCategoryParamDescADCInterface",     
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Parallel,Serial,I2C,SPI",
                DefaultValue = "I2C"
            });
            // MIN_MAX_RANGE with Unit VOLT describes a span of supply voltages rather than one
            // value. The same type and unit return for the supply and input-voltage parameters of
            // many categories below.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = adc,
                NameKey = "@DbPartCategoryParamNameADCVcc",
                DescriptionKey = "@DbPartCategoryParamDescADCVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Differential input is a BOOLEAN. It sets no Unit, EnumValues or DefaultValue.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = adc,
                NameKey = "@DbPartCategoryParamNameADCDifferential",
                DescriptionKey = "@DbPartCategoryParamDescADCDifferential",
                ParamType = ParamTypes.BOOLEAN
            });
            // The adc is added only after its six parameters are queued. Those parameters already
            // hold a reference to the same adc object, so the order of these Add calls does not
            // change the links.
            categoryList.Add(adc);
            #endregion
            #region analog audio amplifier
            // Audio amplifier leaf, and the first category here with a MetaSearchCategoryID.
            // Categories that set one also give many of their parameters a MetaSearchParamID whose
            // name starts with the same prefix, for example ANALOG_AUDIO_AMP and
            // ANALOG_AUDIO_AMP_CHANNELS.
            PartCategory audioAmp = new PartCategory()
            {
                ParentCategory = analogIc,
                NameKey = "@DbPartCategoryNameAudioAmp",
                DescriptionKey = "@DbPartCategoryDescAudioAmp",
                MetaSearchCategoryID = MetaSearchCategory.ANALOG_AUDIO_AMP
            };
            // Channels 1, 2 and 4, with default "1". The MetaSearchParamID links this definition
            // to ANALOG_AUDIO_AMP_CHANNELS, the parameter-level partner of the category's
            // ANALOG_AUDIO_AMP.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = audioAmp,
                NameKey = "@DbPartCategoryParamNameAudioAmpChannels",
                DescriptionKey = "@DbPartCategoryParamDescAudioAmpChannels",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,4",
                DefaultValue = "1",
                MetaSearchParamID = MetaSearchParam.ANALOG_AUDIO_AMP_CHANNELS
            });     
            // Amplifier class as five short entries: A, AB, B, C and D. The default "B" is the
            // third entry.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = audioAmp,
                NameKey = "@DbPartCategoryParamNameAudioAmpClass",
                DescriptionKey = "@DbPartCategoryParamDescAudioAmpClass",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "A,AB,B,C,D",
                DefaultValue = "B",
                MetaSearchParamID = MetaSearchParam.ANALOG_AUDIO_AMP_CLASS
            });
            // Supply range in volts with its own meta-search id. This is a range-typed parameter
            // carrying a MetaSearchParamID, unlike the channel and class entries above, which are
            // enumerations.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = audioAmp,
                NameKey = "@DbPartCategoryParamNameAudioAmpVcc",
                DescriptionKey = "@DbPartCategoryParamDescAudioAmpVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_AUDIO_AMP_VCC
            });
            // Output power is a single NUMBER in watts, linked to ANALOG_AUDIO_AMP_POWER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = audioAmp,
                NameKey = "@DbPartCategoryParamNameAudioAmpPo",
                DescriptionKey = "@DbPartCategoryParamDescAudioAmpPo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.WATT,
                MetaSearchParamID = MetaSearchParam.ANALOG_AUDIO_AMP_POWER
            });
            // All four amplifier parameters are queued before the category itself joins
            // categoryList.
            categoryList.Add(audioAmp);
            #endregion
            #region comparator
            // Comparator leaf with its own meta-search category. Its channel, single-supply,
            // double-supply and offset entries use the same types and units as the matching op-amp
            // entries further below.
            PartCategory comparator = new PartCategory()
            {
                ParentCategory = analogIc,
                NameKey = "@DbPartCategoryNameComparator",
                DescriptionKey = "@DbPartCategoryDescComparator",
                MetaSearchCategoryID = MetaSearchCategory.ANALOG_COMPARATOR
            };
            // Channels 1, 2 and 4, with default "1". This is the same list as the audio
            // amplifier's, but a separate definition with its own keys and meta-search id.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = comparator,
                NameKey = "@DbPartCategoryParamNameComparatorChannels",
                DescriptionKey = "@DbPartCategoryParamDescComparatorChannels",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,4",
                DefaultValue = "1",
                MetaSearchParamID = MetaSearchParam.ANALOG_COMPARATOR_CHANNELS
            });
            // Single-supply span in volts, linked to ANALOG_COMPARATOR_SINGLE_VCC.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = comparator,
                NameKey = "@DbPartCategoryParamNameComparatorSingleVcc",
                DescriptionKey = "@DbPartCategoryParamDescComparatorSingleVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_COMPARATOR_SINGLE_VCC
            });
            // A second MIN_MAX_RANGE in volts on the same category. It differs from the
            // single-supply entry only in its keys and meta-search id, which are all that tell the
            // two ranges apart.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = comparator,
                NameKey = "@DbPartCategoryParamNameComparatorDoubleVcc",
                DescriptionKey = "@DbPartCategoryParamDescComparatorDoubleVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_COMPARATOR_DOUBLE_VCC
            });
            // MIN_TYP_MAX in millivolts is a three-slot type (minimum, typical, maximum), separate
            // from the two-slot MIN_MAX_RANGE. This entry sets no MetaSearchParamID, while the
            // op-amp offset entry below does.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = comparator,
                NameKey = "@DbPartCategoryParamNameComparatorVio",
                DescriptionKey = "@DbPartCategoryParamDescComparatorVio",
                ParamType = ParamTypes.MIN_TYP_MAX,
                Unit = Units.MILLIVOLT
            });
            // Response time is a single NUMBER in nanoseconds, linked to ANALOG_COMPARATOR_TR.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = comparator,
                NameKey = "@DbPartCategoryParamNameComparatorTr",
                DescriptionKey = "@DbPartCategoryParamDescComparatorTr",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOSEC,
                MetaSearchParamID = MetaSearchParam.ANALOG_COMPARATOR_TR
            });
            // The comparator joins the list after its five parameters.
            categoryList.Add(comparator);
            #endregion
            #region MOSFET driver
            // MOSFET driver leaf with no meta-search ids on the category or its parameters. The
            // blank line inside the initializer is only whitespace.
            PartCategory mosfetDriver = new PartCategory()
            {
                ParentCategory = analogIc,
                NameKey = "@DbPartCategoryNameMOSFETDriver",
                DescriptionKey = "@DbPartCategoryDescMOSFETDriver",
                
            };
            // Five topology entries, from "Low-Side" to "3-Phase-Bridge". DefaultValue is left
            // unset here, unlike the channel list that follows.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = mosfetDriver,
                NameKey = "@DbPartCategoryParamNameMOSFETDriverType",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETDriverType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Low-Side,High-Side,Half-Bridge,Full-Bridge,3-Phase-Bridge"
            });
            // Five channel entries: 1, 2, 3, 4 and 6, with default "1". The entries are strings,
            // so "6" is text, not a number.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = mosfetDriver,
                NameKey = "@DbPartCategoryParamNameMOSFETDriverChannels",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETDriverChannels",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,3,4,6",
                DefaultValue = "1"
            });
            // Driver supply span in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = mosfetDriver,
                NameKey = "@DbPartCategoryParamNameMOSFETDriverVcc",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETDriverVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // A single NUMBER in volts, set apart from the Vcc range above only by type and keys.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = mosfetDriver,
                NameKey = "@DbPartCategoryParamNameMOSFETDriverVs",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETDriverVs",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Output current as a NUMBER in amperes.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = mosfetDriver,
                NameKey = "@DbPartCategoryParamNameMOSFETDriverIo",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETDriverIo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER
            });
            // The MOSFET driver category joins the list after its five parameters.
            categoryList.Add(mosfetDriver);
            #endregion
            #region misc analog
            // Catch-all leaf under analogIc with no meta-search link.
            PartCategory miscAnalog = new PartCategory()
            {
                ParentCategory = analogIc,
                NameKey = "@DbPartCategoryNameMiscAnalog",
                DescriptionKey = "@DbPartCategoryDescMiscAnalog",
                
            };
            // Its only parameter is a supply span in volts, so parts in this category are
            // described by that range alone.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = miscAnalog,
                NameKey = "@DbPartCategoryParamNameMiscAnalogVcc",
                DescriptionKey = "@DbPartCategoryParamDescMiscAnalogVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Added after its single parameter, like every other leaf.
            categoryList.Add(miscAnalog);
            #endregion
            #region op amp
            // Op-amp leaf with ten parameters, the most of any category in the analog group.
            PartCategory opamp = new PartCategory()
            {
                ParentCategory = analogIc,
                NameKey = "@DbPartCategoryNameOpAmp",
                DescriptionKey = "@DbPartCategoryDescOpAmp",                
                MetaSearchCategoryID = MetaSearchCategory.ANALOG_OPAMP
            };
            // Channels 1, 2 and 4, with default "1", linked to ANALOG_OPAMP_CHANNELS.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = opamp,
                NameKey = "@DbPartCategoryParamNameOpAmpChannels",
                DescriptionKey = "@DbPartCategoryParamDescOpAmpChannels",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,4",
                DefaultValue = "1",
                MetaSearchParamID = MetaSearchParam.ANALOG_OPAMP_CHANNELS
            });            
            // Single-supply span in volts, the op-amp counterpart of the comparator entry with the
            // same role.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = opamp,
                NameKey = "@DbPartCategoryParamNameOpAmpSingleVcc",
                DescriptionKey = "@DbPartCategoryParamDescOpAmpSingleVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_OPAMP_SINGLE_VCC
            });
            // Double-supply span in volts. It is a second range on this category, told apart from
            // the single-supply one by its keys and id.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = opamp,
                NameKey = "@DbPartCategoryParamNameOpAmpDoubleVcc",
                DescriptionKey = "@DbPartCategoryParamDescOpAmpDoubleVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_OPAMP_DOUBLE_VCC
            });
            // Offset voltage as MIN_TYP_MAX in millivolts. Unlike the comparator's offset entry,
            // it carries a MetaSearchParamID, ANALOG_OPAMP_OFFSET.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = opamp,
                NameKey = "@DbPartCategoryParamNameOpAmpVio",
                DescriptionKey = "@DbPartCategoryParamDescOpAmpVio",
                ParamType = ParamTypes.MIN_TYP_MAX,
                Unit = Units.MILLIVOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_OPAMP_OFFSET
            });
            // Bandwidth as a single NUMBER in MHZ.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = opamp,
                NameKey = "@DbPartCategoryParamNameOpAmpBW",
                DescriptionKey = "@DbPartCategoryParamDescOpAmpBW",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MHZ,
                MetaSearchParamID = MetaSearchParam.ANALOG_OPAMP_BW
            });
            // Open-loop gain as a NUMBER in DB. It is the only op-amp parameter without a
            // MetaSearchParamID.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = opamp,
                NameKey = "@DbPartCategoryParamNameOpAmpGain",
                DescriptionKey = "@DbPartCategoryParamDescOpAmpGain",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.DB
            });
            // Slew rate in VOLT_PER_MICROSEC. The same unit returns later for the dU/dt entries of
            // the trigger devices.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = opamp,
                NameKey = "@DbPartCategoryParamNameOpAmpSlewRate",
                DescriptionKey = "@DbPartCategoryParamDescOpAmpSlewRate",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT_PER_MICROSEC,
                MetaSearchParamID = MetaSearchParam.ANALOG_OPAMP_SLEW_RATE
            });
            // Input noise in NANOVOLT_PER_ROOT_HZ, linked to ANALOG_OPAMP_INPUT_NOISE.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = opamp,
                NameKey = "@DbPartCategoryParamNameOpAmpInputNoise",
                DescriptionKey = "@DbPartCategoryParamDescOpAmpInputNoise",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOVOLT_PER_ROOT_HZ,
                MetaSearchParamID = MetaSearchParam.ANALOG_OPAMP_INPUT_NOISE
            });
            // A BOOLEAN that sets Unit = Units.NONE explicitly, while the BOOLEANs of the ADC and
            // the linear regulator leave Unit unset.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = opamp,
                NameKey = "@DbPartCategoryParamNameOpAmpRailToRailInput",
                DescriptionKey = "@DbPartCategoryParamDescOpAmpRailToRailInput",
                ParamType = ParamTypes.BOOLEAN,
                Unit = Units.NONE,
                MetaSearchParamID = MetaSearchParam.ANALOG_OPAMP_RAILTORAIL_INPUT
            });
            // The output counterpart of the entry above, with the same type, unit and pattern of
            // meta-search id.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = opamp,
                NameKey = "@DbPartCategoryParamNameOpAmpRailToRailOutput",
                DescriptionKey = "@DbPartCategoryParamDescOpAmpRailToRailOutput",
                ParamType = ParamTypes.BOOLEAN,
                Unit = Units.NONE,
                MetaSearchParamID = MetaSearchParam.ANALOG_OPAMP_RAILTORAIL_OUTPUT
            });
            // The op amp joins the list after its ten parameters.
            categoryList.Add(opamp);
            #endregion
            #region transistor array
            // Transistor-array leaf under analogIc, with its own meta-search category.
            PartCategory transistorArray = new PartCategory()
            {
                ParentCategory = analogIc,
                NameKey = "@DbPartCategoryNameTransistorArray",
                DescriptionKey = "@DbPartCategoryDescTransistorArray",
                MetaSearchCategoryID = MetaSearchCategory.ANALOG_TRANSISTOR_ARRAY
            };
            // Channels 4, 7 and 8. The default "8" is the last entry, not the first.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorArray,
                NameKey = "@DbPartCategoryParamNameTransistorArrayChannels",
                DescriptionKey = "@DbPartCategoryParamDescTransistorArrayChannels",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "4,7,8",
                DefaultValue = "8",
                MetaSearchParamID = MetaSearchParam.ANALOG_TRANSISTOR_ARRAY_CHANNELS
            });
            // Output voltage as a single NUMBER in volts, linked to ANALOG_TRANSISTOR_ARRAY_VOUT.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorArray,
                NameKey = "@DbPartCategoryParamNameTransistorArrayVo",
                DescriptionKey = "@DbPartCategoryParamDescTransistorArrayVo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.ANALOG_TRANSISTOR_ARRAY_VOUT
            });
            // Output current as a NUMBER in amperes, linked to ANALOG_TRANSISTOR_ARRAY_IOUT.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorArray,
                NameKey = "@DbPartCategoryParamNameTransistorArrayIo",
                DescriptionKey = "@DbPartCategoryParamDescTransistorArrayIo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.ANALOG_TRANSISTOR_ARRAY_IOUT
            });
            // Added after its three parameters.
            categoryList.Add(transistorArray);
            #endregion
            #region voltage regulator
            // A nested group: IsGroup is true and the parent is analogIc, so this branch is three
            // levels deep (root, analog IC, voltage regulator) before the regulator kinds below.
            PartCategory voltageRegulator = new PartCategory()
            {
                IsGroup = true,
                ParentCategory = analogIc,
                NameKey = "@DbPartCategoryNameVoltageRegulator",
                DescriptionKey = "@DbPartCategoryDescVoltageRegulator"
            };
            // The group goes into the list before its four children: linear regulator, SMPS,
            // switched regulator and reference.
            categoryList.Add(voltageRegulator);
            #region linear regulator
            // Linear regulator leaf, parented to voltageRegulator instead of analogIc.
            PartCategory linearRegulator = new PartCategory()
            {
                ParentCategory = voltageRegulator,
                NameKey = "@DbPartCategoryNameLinearRegulator",
                DescriptionKey = "@DbPartCategoryDescLinearRegulator"
            };
            // LDO flag as a BOOLEAN with no unit or default.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = linearRegulator,
                NameKey = "@DbPartCategoryParamNameLinearRegulatorLDO",
                DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorLDO",
                ParamType = ParamTypes.BOOLEAN
            });
            // Two polarity entries, with default "Positive", the first.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = linearRegulator,
                NameKey = "@DbPartCategoryParamNameLinearRegulatorOutput",
                DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorOutput",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Positive,Negative",
                DefaultValue = "Positive"
            });
            // Thirteen output entries: "ADJ" followed by twelve fixed voltages from "2.5 V" to "24
            // V". No DefaultValue is set. The span for adjustable parts lives in the separate Vadj
            // parameter below, and no code links the two.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = linearRegulator,
                NameKey = "@DbPartCategoryParamNameLinearRegulatorVo",
                DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorVo",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "ADJ,2.5 V,3.3 V,5 V,6 V,8 V,9 V,10 V,12 V,15 V,18 V,20 V,24 V",     
            });
            // Adjustable output span in volts. It is the range counterpart of the "ADJ" entry in
            // the list above.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = linearRegulator,
                NameKey = "@DbPartCategoryParamNameLinearRegulatorVadj",
                DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorVadj",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Output current as a NUMBER in amperes.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = linearRegulator,
                NameKey = "@DbPartCategoryParamNameLinearRegulatorIo",
                DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorIo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER
            });
            // Input voltage span in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = linearRegulator,
                NameKey = "@DbPartCategoryParamNameLinearRegulatorVi",
                DescriptionKey = "@DbPartCategoryParamDescLinearRegulatorVi",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Added after its six parameters.
            categoryList.Add(linearRegulator);
            #endregion
            #region SMPS
            // SMPS leaf under voltageRegulator, with no meta-search link.
            PartCategory smps = new PartCategory()
            {
                ParentCategory = voltageRegulator,
                NameKey = "@DbPartCategoryNameSMPS",
                DescriptionKey = "@DbPartCategoryDescSMPS"
            };
            // Output power as a NUMBER in watts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = smps,
                NameKey = "@DbPartCategoryParamNameSMPSPo",
                DescriptionKey = "@DbPartCategoryParamDescSMPSPo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.WATT
            });
            // Input span in volts. The trailing comma after Unit is legal C#.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = smps,
                NameKey = "@DbPartCategoryParamNameSMPSVi",
                DescriptionKey = "@DbPartCategoryParamDescSMPSVi",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT,
            });
            // Switching frequency as a range in KHZ rather than a single value.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = smps,
                NameKey = "@DbPartCategoryParamNameSMPSFsw",
                DescriptionKey = "@DbPartCategoryParamDescSMPSFsw",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.KHZ,
            });
            // Added after its three parameters.
            categoryList.Add(smps);
            #endregion
            #region switched regulator
            // Switched-regulator leaf under voltageRegulator. Its parameters follow the linear
            // regulator's pattern of output list, Vadj, Io and Vi, plus a frequency span.
            PartCategory switchedRegulator = new PartCategory()
            {
                ParentCategory = voltageRegulator,
                NameKey = "@DbPartCategoryNameSwitchedRegulator",
                DescriptionKey = "@DbPartCategoryDescSwitchedRegulator"
            };
            // Topology split on commas gives four entries. The default "Step-Down" is the first.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = switchedRegulator,
                NameKey = "@DbPartCategoryParamNameSwitchedRegulatorTopology",
                DescriptionKey = "@DbPartCategoryParamDescSwitchedRegulatorTopology",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Step-Down, Step-Up, Step-Up/Down,Other",
                DefaultValue = "Step-Down"
            });
            // Seven output entries, "ADJ" and six fixed voltages from "2.5 V" to "24 V". That is
            // fewer than the linear regulator's thirteen, and no default is set.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = switchedRegulator,
                NameKey = "@DbPartCategoryParamNameSwitchedRegulatorVo",
                DescriptionKey = "@DbPartCategoryParamDescSwitchedRegulatorVo",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "ADJ,2.5 V,3.3 V,5 V,12 V,15 V,24 V"
            });
            // Adjustable output span in volts, paired with the "ADJ" entry above.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = switchedRegulator,
                NameKey = "@DbPartCategoryParamNameSwitchedRegulatorVadj",
                DescriptionKey = "@DbPartCategoryParamDescSwitchedRegulatorVadj",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Output current as a NUMBER in amperes.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = switchedRegulator,
                NameKey = "@DbPartCategoryParamNameSwitchedRegulatorIo",
                DescriptionKey = "@DbPartCategoryParamDescSwitchedRegulatorIo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER
            });
            // Input voltage span in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = switchedRegulator,
                NameKey = "@DbPartCategoryParamNameSwitchedRegulatorVi",
                DescriptionKey = "@DbPartCategoryParamDescSwitchedRegulatorVi",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Switching frequency span in KHZ, the same form as the SMPS entry but a separate
            // definition.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = switchedRegulator,
                NameKey = "@DbPartCategoryParamNameSwitchedRegulatorFsw",
                DescriptionKey = "@DbPartCategoryParamDescSwitchedRegulatorFsw",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.KHZ,
            });
            // Added after its six parameters.
            categoryList.Add(switchedRegulator);
            #endregion
            #region reference
            // Voltage-reference leaf under voltageRegulator.
            PartCategory reference = new PartCategory()
            {
                ParentCategory = voltageRegulator,
                NameKey = "@DbPartCategoryNameReference",
                DescriptionKey = "@DbPartCategoryDescReference"
            };
            // Reference voltage as a single NUMBER in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = reference,
                NameKey = "@DbPartCategoryParamNameReferenceVo",
                DescriptionKey = "@DbPartCategoryParamDescReferenceVo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Output current in MILLIAMPER, a smaller unit than the AMPER used by the regulators
            // above.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = reference,
                NameKey = "@DbPartCategoryParamNameReferenceIo",
                DescriptionKey = "@DbPartCategoryParamDescReferenceIo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MILLIAMPER
            });
            // Adjustable span in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = reference,
                NameKey = "@DbPartCategoryParamNameReferenceVadj",
                DescriptionKey = "@DbPartCategoryParamDescReferenceVadj",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Tolerance as a NUMBER in PERCENT. A value such as 0.1 would stand for 0.1 % under
            // this unit.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = reference,
                NameKey = "@DbPartCategoryParamNameReferenceTolerance",
                DescriptionKey = "@DbPartCategoryParamDescReferenceTolerance", 
                ParamType = ParamTypes.NUMBER,
                Unit = Units.PERCENT
            });
            // The last child of the voltage-regulator group. The three #endregion lines that
            // follow close the reference, voltage-regulator and analog-IC regions.
            categoryList.Add(reference);
            #endregion
            #endregion
            #endregion
            #region digital ic
            // Second top-level group, parented to rootPartCategory like analogIc.
            PartCategory digitalIc = new PartCategory()
            {
                IsGroup = true,
                ParentCategory = rootPartCategory,    // root node
                NameKey = "@DbPartCategoryNameDigitalIC",
                DescriptionKey = "@DbPartCategoryDescDigitalIC"
            };
            // Added at once so its children below can name it.
            categoryList.Add(digitalIc);
            #region logic
            // Logic group nested under digitalIc.
            PartCategory logic = new PartCategory()
            {
                IsGroup = true,
                ParentCategory = digitalIc,
                NameKey = "@DbPartCategoryNameLogic",
                DescriptionKey = "@DbPartCategoryDesLogicc"
            };
            // Added before the two logic families below.
            categoryList.Add(logic);
            #region 4000
            // 4000-series leaf under logic.
            PartCategory fourk = new PartCategory()
            {
                ParentCategory = logic,
                NameKey = "@DbPartCategoryName4000",
                DescriptionKey = "@DbPartCategoryDesc4000"
            };
            // Eleven function entries, from "Analog Switch" to "Timer", with no default. The 7400
            // category repeats the same literal string, so editing one list leaves the other
            // unchanged.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = fourk,
                NameKey = "@DbPartCategoryParamName4000Function",
                DescriptionKey = "@DbPartCategoryParamDesc4000Function",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Analog Switch,Counter,Display Decoder,Flip-Flop,Latch,Logic Gate,Math,Memory,Multiplexer,Shift Register,Timer"
            });
            // Nine channel entries: 1, 2, 3, 4, 6, 8, 12, 16 and 32, with default "1".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = fourk,
                NameKey = "@DbPartCategoryParamName4000Channels",
                DescriptionKey = "@DbPartCategoryParamDesc4000Channels",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,3,4,6,8,12,16,32",
                DefaultValue = "1"
            });
            // Supply span in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = fourk,
                NameKey = "@DbPartCategoryParamName4000Vcc",
                DescriptionKey = "@DbPartCategoryParamDesc4000Vcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Added after its three parameters.
            categoryList.Add(fourk);
            #endregion
            #region 7400
            // 7400-series leaf under logic. Compared with the 4000 leaf, it has one extra
            // parameter, Family.
            PartCategory sevenk = new PartCategory()
            {
                ParentCategory = logic,
                NameKey = "@DbPartCategoryName7400",
                DescriptionKey = "@DbPartCategoryDesc7400"
            };
            // Twelve family entries, from "Standard" to "LVC". The default "Standard" is the
            // first.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = sevenk,
                NameKey = "@DbPartCategoryParamName7400Family",
                DescriptionKey = "@DbPartCategoryParamDesc7400Family",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Standard,AC,ACT,ALS,AS,C,F,FCT,HC,HCT,LS,LVC",
                DefaultValue = "Standard"
            });
            // The same eleven-entry function list as the 4000 leaf, held in a separate definition.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = sevenk,
                NameKey = "@DbPartCategoryParamName7400Function",
                DescriptionKey = "@DbPartCategoryParamDesc7400Function",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Analog Switch,Counter,Display Decoder,Flip-Flop,Latch,Logic Gate,Math,Memory,Multiplexer,Shift Register,Timer"
            });
            // The same nine-entry channel list as the 4000 leaf, with default "1".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = sevenk,
                NameKey = "@DbPartCategoryParamName7400Channels",
                DescriptionKey = "@DbPartCategoryParamDesc7400Channels",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,3,4,6,8,12,16,32",
                DefaultValue = "1"
            });
            // Supply span in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = sevenk,
                NameKey = "@DbPartCategoryParamName7400Vcc",
                DescriptionKey = "@DbPartCategoryParamDesc7400Vcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Added after its four parameters.
            categoryList.Add(sevenk);
            #endregion
            #endregion
            #region memory
            // Memory group under digitalIc.
            PartCategory memory = new PartCategory()
            {
                IsGroup = true,
                ParentCategory = digitalIc,
                NameKey = "@DbPartCategoryNameMemory",
                DescriptionKey = "@DbPartCategoryDescMemory"
            };
            // Added before the four memory leaves below.
            categoryList.Add(memory);
            #region EPROM
            // EPROM leaf under memory.
            PartCategory eprom = new PartCategory()
            {
                ParentCategory = memory,
                NameKey = "@DbPartCategoryNameEPROM",
                DescriptionKey = "@DbPartCategoryDescEPROM"
            };
            // Two type entries, with default "UV", the first.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = eprom,
                NameKey = "@DbPartCategoryParamNameEPROMType",
                DescriptionKey = "@DbPartCategoryParamDescEPROMType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "UV,OTP",
                DefaultValue = "UV"
            });
            // Word-width entries "8 Bits" and "16 Bits", with default "8 Bits".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = eprom,
                NameKey = "@DbPartCategoryParamNameEPROMWordWide",
                DescriptionKey = "@DbPartCategoryParamDescEPROMWordWide",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "8 Bits,16 Bits",
                DefaultValue = "8 Bits"
            });
            // Twelve capacity entries. Each one doubles the previous: 16, 32, 64, 128, 256 and 512
            // kbit, then 1 Mbit (1024 kbit) up to 32 Mbit. No default is set.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = eprom,
                NameKey = "@DbPartCategoryParamNameEPROMCapacity",
                DescriptionKey = "@DbPartCategoryParamDescEPROMCapacity",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "16 kbit,32 kbit,64 kbit,128 kbit, 256 kbit, 512 kbit,1 Mbit,2 Mbit,4 Mbit,8 Mbit,16 Mbit,32 Mbit",
            });
            // Read time as a NUMBER in nanoseconds.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = eprom,
                NameKey = "@DbPartCategoryParamNameEPROMReadTime",
                DescriptionKey = "@DbPartCategoryParamDescEPROMReadTime",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOSEC
            });
            // Supply as a single NUMBER in volts, where the other memory leaves use a
            // MIN_MAX_RANGE.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = eprom,
                NameKey = "@DbPartCategoryParamNameEPROMVcc",
                DescriptionKey = "@DbPartCategoryParamDescEPROMVcc",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Programming voltage as a single NUMBER in volts. It is the only memory parameter of
            // this kind.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = eprom,
                NameKey = "@DbPartCategoryParamNameEPROMVpp",
                DescriptionKey = "@DbPartCategoryParamDescEPROMVpp",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT 
            });
            // Added after its six parameters.
            categoryList.Add(eprom);
            #endregion
            #region parallel EEPROM
            // Parallel-EEPROM leaf under memory.
            PartCategory parallelEeprom = new PartCategory()
            {
                ParentCategory = memory,
                NameKey = "@DbPartCategoryNameParallelEEPROM",
                DescriptionKey = "@DbPartCategoryDescParallelEEPROM"
            };
            // Type "EEPROM" or "FLASH", with default "EEPROM". The serial EEPROM below repeats the
            // same pair.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = parallelEeprom,
                NameKey = "@DbPartCategoryParamNameParallelEEPROMType",
                DescriptionKey = "@DbPartCategoryParamDescParallelEEPROMType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "EEPROM,FLASH",
                DefaultValue = "EEPROM"
            });
            // The same twelve-entry capacity list as the EPROM, from 16 kbit to 32 Mbit.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = parallelEeprom,
                NameKey = "@DbPartCategoryParamNameParallelEEPROMCapacity",
                DescriptionKey = "@DbPartCategoryParamDescParallelEEPROMCapacity",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "16 kbit,32 kbit,64 kbit,128 kbit, 256 kbit, 512 kbit,1 Mbit,2 Mbit,4 Mbit,8 Mbit,16 Mbit,32 Mbit",
            });
            // Read time in nanoseconds.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = parallelEeprom,
                NameKey = "@DbPartCategoryParamNameParallelEEPROMReadTime",
                DescriptionKey = "@DbPartCategoryParamDescParallelEEPROMReadTime",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOSEC
            });
            // Supply span in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = parallelEeprom,
                NameKey = "@DbPartCategoryParamNameParallelEEPROMVcc",
                DescriptionKey = "@DbPartCategoryParamDescParallelEEPROMVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Added after its four parameters.
            categoryList.Add(parallelEeprom);
            #endregion
            #region RAM
            // RAM leaf under memory.
            PartCategory ram = new PartCategory()
            {
                ParentCategory = memory,
                NameKey = "@DbPartCategoryNameRAM",
                DescriptionKey = "@DbPartCategoryDescRAM"
            };
            // Three type entries, with default "SRAM", the first.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = ram,
                NameKey = "@DbPartCategoryParamNameRAMType",
                DescriptionKey = "@DbPartCategoryParamDescRAMType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "SRAM,DRAM,Other",
                DefaultValue = "SRAM"
            });
            // Seventeen capacity entries: ten kbit steps from 1 to 512, six Mbit steps from 1 to
            // 32, then "64Mbit". Each step doubles, so the range starts four steps lower than the
            // EPROM list.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = ram,
                NameKey = "@DbPartCategoryParamNameRAMCapacity",
                DescriptionKey = "@DbPartCategoryParamDescRAMCapacity",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1 kbit,2 kbit,4 kbit,8 kbit,16 kbit,32 kbit,64 kbit,128 kbit,256 kbit,512 kbit,1 Mbit,2 Mbit,4 Mbit,8 Mbit,16 Mbit,32 Mbit,64Mbit",
            });
            // Read time in nanoseconds.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = ram,
                NameKey = "@DbPartCategoryParamNameRAMReadTime",
                DescriptionKey = "@DbPartCategoryParamDescRAMReadTime",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOSEC
            });
            // Supply span in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = ram,
                NameKey = "@DbPartCategoryParamNameRAMVcc",
                DescriptionKey = "@DbPartCategoryParamDescRAMVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Added after its four parameters.
            categoryList.Add(ram);
            #endregion
            #region serial EEPROM
            // Serial-EEPROM leaf under memory.
            PartCategory serialEeprom = new PartCategory()
            {
                ParentCategory = memory,
                NameKey = "@DbPartCategoryNameSerialEEPROM",
                DescriptionKey = "@DbPartCategoryDescSerialEEPROM"
            };
            // Type "EEPROM" or "FLASH", with default "EEPROM".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = serialEeprom,
                NameKey = "@DbPartCategoryParamNameSerialEEPROMType",
                DescriptionKey = "@DbPartCategoryParamDescSerialEEPROMType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "EEPROM,FLASH",
                DefaultValue = "EEPROM"
            });
            // Four interface entries with no default.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = serialEeprom,
                NameKey = "@DbPartCategoryParamNameSerialEEPROMInterface",
                DescriptionKey = "@DbPartCategoryParamDescSerialEEPROMInterface",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1-Wire,I2C,SPI,Microwire",
            });
            // Bus speed as a NUMBER in MHZ.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = serialEeprom,
                NameKey = "@DbPartCategoryParamNameSerialEEPROMInterfaceSpeed",
                DescriptionKey = "@DbPartCategoryParamDescSerialEEPROMInterfaceSpeed",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MHZ,
            });
            // The same seventeen-entry capacity string as the RAM leaf, from "1 kbit" to "64Mbit".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = serialEeprom,
                NameKey = "@DbPartCategoryParamNameSerialEEPROMCapacity",
                DescriptionKey = "@DbPartCategoryParamDescSerialEEPROMCapacity",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1 kbit,2 kbit,4 kbit,8 kbit,16 kbit,32 kbit,64 kbit,128 kbit,256 kbit,512 kbit,1 Mbit,2 Mbit,4 Mbit,8 Mbit,16 Mbit,32 Mbit,64Mbit",
            });
            // Supply span in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = serialEeprom,
                NameKey = "@DbPartCategoryParamNameSerialEEPROMVcc",
                DescriptionKey = "@DbPartCategoryParamDescSerialEEPROMVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // The last memory leaf. The #endregion lines after it close the serial-EEPROM and
            // memory regions.
            categoryList.Add(serialEeprom);
            #endregion
            #endregion
            #region microcontroller
            // Microcontroller group under digitalIc, with four family leaves.
            PartCategory mcu = new PartCategory()
            {
                IsGroup = true,
                ParentCategory = digitalIc,
                NameKey = "@DbPartCategoryNameMicrocontroller",
                DescriptionKey = "@DbPartCategoryDescMicrocontroller"
            };
            // Added before the family leaves so they can name it.
            categoryList.Add(mcu);
            #region 8051
            // 8051 leaf under mcu, held in the variable mcuc8051.
            PartCategory mcuc8051 = new PartCategory()
            {
                ParentCategory = mcu,
                NameKey = "@DbPartCategoryName8051",
                DescriptionKey = "@DbPartCategoryDesc8051"
            };
            // The same keys recur in the AVR, PIC and PIC24 leaves, but each family gets its own
            // PartCategoryParameter object. Changing this definition does not touch the others.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = mcuc8051,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerVcc",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Clock as a NUMBER in MHZ.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = mcuc8051,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerClock",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerClock",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MHZ
            });
            // Nine flash entries, from "2 kB" to "128 kB", including the non-power-of-two sizes
            // "12 kB" and "20 kB". No default is set.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = mcuc8051,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerFlash",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerFlash",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "2 kB,4 kB,8 kB,12 kB,16 kB,20 kB,32 kB,64 kB,128 kB"
            });
            // Nine SRAM entries. The first three ("128", "256", "512") carry no unit text; from "1
            // kB" on, each entry includes "kB".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = mcuc8051,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerSRAM",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerSRAM",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "128,256,512,1 kB,1.25 kB,2 kB,2.5 kB,4 kB,8 kB"
            });
            // Four entries: a dash character, then "1 kB", "2 kB" and "4 kB".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = mcuc8051,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerEEPROM",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerEEPROM",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "—,1 kB,2 kB,4 kB"
            });
            // GPIO as a NUMBER with no Unit set. The ADC and PWM entries below follow the same
            // shape.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = mcuc8051,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerGPIO",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerGPIO",
                ParamType = ParamTypes.NUMBER
            });
            // A unitless NUMBER, the same as GPIO.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = mcuc8051,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerADC",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerADC",
                ParamType = ParamTypes.NUMBER
            });
            // A unitless NUMBER, the same as GPIO.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = mcuc8051,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerPWM",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerPWM",
                ParamType = ParamTypes.NUMBER
            });
            // Added after its eight parameters.
            categoryList.Add(mcuc8051);
            #endregion
            #region AVR
            // AVR leaf under mcu. It uses the same eight keys as the 8051, with different choice
            // lists.
            PartCategory avr = new PartCategory()
            {
                ParentCategory = mcu,
                NameKey = "@DbPartCategoryNameAVR",
                DescriptionKey = "@DbPartCategoryDescAVR"
            };
            // Supply span in volts, separate from the 8051's object with the same keys.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = avr,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerVcc",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Clock in MHZ.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = avr,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerClock",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerClock",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MHZ
            });
            // Nine flash entries, doubling from "1 kB" to "256 kB", so this list starts and ends
            // one step higher in range than the 8051 list.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = avr,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerFlash",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerFlash",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1 kB,2 kB,4 kB,8 kB,16 kB,32 kB,64 kB,128 kB,256 kB"
            });
            // Twelve SRAM entries. The first five ("32" to "512") have no unit text, followed by
            // seven kB sizes up to "16 kB".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = avr,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerSRAM",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerSRAM",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "32,64,128,256,512,1 kB,1.25 kB,2 kB,2.5 kB,4 kB,8 kB,16 kB"
            });
            // Seven EEPROM entries from "64" to "4 kB". There is no dash entry, unlike the 8051
            // list.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = avr,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerEEPROM",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerEEPROM",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "64,128,256,512,1 kB,2 kB,4 kB"
            });
            // Unitless NUMBER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = avr,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerGPIO",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerGPIO",
                ParamType = ParamTypes.NUMBER
            });
            // Unitless NUMBER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = avr,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerADC",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerADC",
                ParamType = ParamTypes.NUMBER
            });
            // Unitless NUMBER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = avr,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerPWM",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerPWM",
                ParamType = ParamTypes.NUMBER
            });
            // Added after its eight parameters.
            categoryList.Add(avr);
            #endregion
            #region PIC
            // PIC leaf under mcu. Its memory sizes are free numbers with byte units instead of the
            // choice lists used by the 8051 and AVR.
            PartCategory pic = new PartCategory()
            {
                ParentCategory = mcu,
                NameKey = "@DbPartCategoryNamePIC",
                DescriptionKey = "@DbPartCategoryDescPIC"
            };
            // Supply span in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerVcc",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Clock in MHZ.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerClock",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerClock",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MHZ
            });
            // Flash as a NUMBER in KBYTES. A part with 14 kB would store the value 14.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerFlash",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerFlash",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.KBYTES
            });
            // SRAM as a NUMBER in BYTES, so 1 kB would be entered as 1024 rather than as a list
            // entry.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerSRAM",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerSRAM",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.BYTES
            });
            // EEPROM as a NUMBER in BYTES, following the SRAM entry above.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerEEPROM",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerEEPROM",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.BYTES
            });
            // Unitless NUMBER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerGPIO",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerGPIO",
                ParamType = ParamTypes.NUMBER
            });
            // Unitless NUMBER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerADC",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerADC",
                ParamType = ParamTypes.NUMBER
            });
            // Unitless NUMBER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerPWM",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerPWM",
                ParamType = ParamTypes.NUMBER
            });
            // Added after its eight parameters.
            categoryList.Add(pic);
            #endregion
            #region PIC24
            // PIC24 leaf under mcu, with the same eight keys as the other families.
            PartCategory pic24 = new PartCategory()
            {
                ParentCategory = mcu,
                NameKey = "@DbPartCategoryNamePIC24",
                DescriptionKey = "@DbPartCategoryDescPIC24"
            };
            // Supply span in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic24,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerVcc",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerVcc",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Clock in MHZ.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic24,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerClock",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerClock",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MHZ
            });
            // Flash as a NUMBER in KBYTES, the same as the PIC leaf.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic24,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerFlash",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerFlash",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.KBYTES
            });
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic24,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerSRAM",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerSRAM",
                ParamType = ParamTypes.ENUMERATION,
                Unit = Units.BYTES
            });
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic24,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerEEPROM",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerEEPROM",
                ParamType = ParamTypes.ENUMERATION,
                Unit = Units.BYTES
            });
            // Unitless NUMBER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic24,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerGPIO",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerGPIO",
                ParamType = ParamTypes.NUMBER
            });
            // Unitless NUMBER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic24,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerADC",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerADC",
                ParamType = ParamTypes.NUMBER
            });
            // Unitless NUMBER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = pic24,
                NameKey = "@DbPartCategoryParamNameMicrocontrollerPWM",
                DescriptionKey = "@DbPartCategoryParamDescMicrocontrollerPWM",
                ParamType = ParamTypes.NUMBER
            });
            // The last microcontroller family. The #endregion lines that follow close the PIC24,
            // microcontroller and digital-IC regions.
            categoryList.Add(pic24);
            #endregion

            #endregion
            #endregion
            #region diode
            // Third top-level group under rootPartCategory.
            PartCategory diode = new PartCategory()
            {
                IsGroup = true,
                ParentCategory = rootPartCategory,    // root node
                NameKey = "@DbPartCategoryNameDiode",
                DescriptionKey = "@DbPartCategoryDescDiode"
            };
            // Added before its six diode leaves.
            categoryList.Add(diode);
            #region bridge rectifier
            // Bridge-rectifier leaf with its own meta-search category, DIODE_BRIDGE.
            PartCategory bridgeRectifier = new PartCategory()
            {   
                ParentCategory = diode,
                NameKey = "@DbPartCategoryNameBridgeRectifier",
                DescriptionKey = "@DbPartCategoryDescBridgeRectifier",
                MetaSearchCategoryID = MetaSearchCategory.DIODE_BRIDGE
            };
            // The DiodeType keys are reused by the rectifier, Schottky and TVS leaves, each with
            // its own entries. Here the entries are "1-Phase" and "3-Phase", with default
            // "1-Phase".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = bridgeRectifier,
                NameKey = "@DbPartCategoryParamNameDiodeType",
                DescriptionKey = "@DbPartCategoryParamDescDiodeType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1-Phase,3-Phase",
                DefaultValue = "1-Phase",
                MetaSearchParamID = MetaSearchParam.DIODE_BRIDGE_TYPE
            });
            // Reverse voltage as a NUMBER in volts, linked to DIODE_BRIDGE_URRM.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = bridgeRectifier,
                NameKey = "@DbPartCategoryParamNameDiodeUrrm",
                DescriptionKey = "@DbPartCategoryParamDescDiodeUrrm",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIODE_BRIDGE_URRM
            });
            // Forward voltage in volts. Across the diode leaves, the Uf entries carry no
            // MetaSearchParamID.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = bridgeRectifier,
                NameKey = "@DbPartCategoryParamNameDiodeUf",
                DescriptionKey = "@DbPartCategoryParamDescDiodeUf",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Forward current in amperes, linked to DIODE_BRIDGE_IF.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = bridgeRectifier,
                NameKey = "@DbPartCategoryParamNameDiodeIf",
                DescriptionKey = "@DbPartCategoryParamDescDiodeIf",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.DIODE_BRIDGE_IF
            });
            // Added after its four parameters.
            categoryList.Add(bridgeRectifier);
            #endregion
            #region rectifier
            // Rectifier leaf with meta-search category DIODE_RECTIFIER.
            PartCategory rectifier = new PartCategory()
            {
                ParentCategory = diode,
                NameKey = "@DbPartCategoryNameRectifier",
                DescriptionKey = "@DbPartCategoryDescRectifier",
                MetaSearchCategoryID = MetaSearchCategory.DIODE_RECTIFIER
            };
            // The shared DiodeType keys with the entries "Single" and "Double", and default
            // "Single".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = rectifier,
                NameKey = "@DbPartCategoryParamNameDiodeType",
                DescriptionKey = "@DbPartCategoryParamDescDiodeType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Single,Double",
                DefaultValue = "Single",
                MetaSearchParamID = MetaSearchParam.DIODE_RECTIFIER_TYPE
            });
            // Recovery entries "Standard" and "Fast", with default "Standard". Only the rectifier
            // leaf has this parameter.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = rectifier,
                NameKey = "@DbPartCategoryParamNameDiodeRecovery",
                DescriptionKey = "@DbPartCategoryParamDescDiodeRecovery",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Standard,Fast",
                DefaultValue = "Standard",
                MetaSearchParamID = MetaSearchParam.DIODE_RECTIFIER_RECOVERY
            });
            // Reverse voltage in volts, linked to DIODE_RECTIFIER_URRM.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = rectifier,
                NameKey = "@DbPartCategoryParamNameDiodeUrrm",
                DescriptionKey = "@DbPartCategoryParamDescDiodeUrrm",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIODE_RECTIFIER_URRM
            });
            // Forward voltage in volts, with no meta-search id.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = rectifier,
                NameKey = "@DbPartCategoryParamNameDiodeUf",
                DescriptionKey = "@DbPartCategoryParamDescDiodeUf",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Forward current in amperes, linked to DIODE_RECTIFIER_IF.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = rectifier,
                NameKey = "@DbPartCategoryParamNameDiodeIf",
                DescriptionKey = "@DbPartCategoryParamDescDiodeIf",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.DIODE_RECTIFIER_IF
            });
            // Reverse-recovery time in nanoseconds. Here it carries a meta-search id; in the
            // switch and Schottky leaves it does not.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = rectifier,
                NameKey = "@DbPartCategoryParamNameDiodeTrr",
                DescriptionKey = "@DbPartCategoryParamDescDiodeTrr",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOSEC,
                MetaSearchParamID = MetaSearchParam.DIODE_RECTIFIER_TRR
            });
            // Added after its six parameters.
            categoryList.Add(rectifier);
            #endregion
            #region switch diode
            // Switch-diode leaf. It has no DiodeType parameter.
            PartCategory switchDiode = new PartCategory()
            {
                ParentCategory = diode,
                NameKey = "@DbPartCategoryNameSwitchDiode",
                DescriptionKey = "@DbPartCategoryDescSwitchDiode",
                MetaSearchCategoryID = MetaSearchCategory.DIODE_SWITCH
            };
            // Reverse voltage in volts, linked to DIODE_SWITCH_URRM.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = switchDiode,
                NameKey = "@DbPartCategoryParamNameDiodeUrrm",
                DescriptionKey = "@DbPartCategoryParamDescDiodeUrrm",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIODE_SWITCH_URRM
            });
            // Forward voltage in volts, with no meta-search id.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = switchDiode,
                NameKey = "@DbPartCategoryParamNameDiodeUf",
                DescriptionKey = "@DbPartCategoryParamDescDiodeUf",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Forward current in amperes, linked to DIODE_SWITCH_IF.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = switchDiode,
                NameKey = "@DbPartCategoryParamNameDiodeIf",
                DescriptionKey = "@DbPartCategoryParamDescDiodeIf",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.DIODE_SWITCH_IF
            });
            // Recovery time in nanoseconds, with no meta-search id.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = switchDiode,
                NameKey = "@DbPartCategoryParamNameDiodeTrr",
                DescriptionKey = "@DbPartCategoryParamDescDiodeTrr",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOSEC
            });
            // Added after its four parameters.
            categoryList.Add(switchDiode);
            #endregion
            #region schottky
            // Schottky leaf with meta-search category DIODE_SCHOTTKY.
            PartCategory schottky = new PartCategory()
            {
                ParentCategory = diode,
                NameKey = "@DbPartCategoryNameSchottky",
                DescriptionKey = "@DbPartCategoryDescSchottky",
                MetaSearchCategoryID = MetaSearchCategory.DIODE_SCHOTTKY
            };
            // DiodeType with the same "Single"/"Double" entries as the rectifier, but its own id,
            // DIODE_SCHOTTKY_TYPE.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = schottky,
                NameKey = "@DbPartCategoryParamNameDiodeType",
                DescriptionKey = "@DbPartCategoryParamDescDiodeType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Single,Double",
                DefaultValue = "Single",
                MetaSearchParamID = MetaSearchParam.DIODE_SCHOTTKY_TYPE
            });
            // Reverse voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = schottky,
                NameKey = "@DbPartCategoryParamNameDiodeUrrm",
                DescriptionKey = "@DbPartCategoryParamDescDiodeUrrm",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIODE_SCHOTTKY_URRM
            });
            // Forward voltage in volts, with no meta-search id.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = schottky,
                NameKey = "@DbPartCategoryParamNameDiodeUf",
                DescriptionKey = "@DbPartCategoryParamDescDiodeUf",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Forward current in amperes.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = schottky,
                NameKey = "@DbPartCategoryParamNameDiodeIf",
                DescriptionKey = "@DbPartCategoryParamDescDiodeIf",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.DIODE_SCHOTTKY_IF
            });
            // Recovery time in nanoseconds, with no meta-search id.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = schottky,
                NameKey = "@DbPartCategoryParamNameDiodeTrr",
                DescriptionKey = "@DbPartCategoryParamDescDiodeTrr",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOSEC
            });
            // Added after its five parameters.
            categoryList.Add(schottky);
            #endregion
            #region TVS diode
            // TVS leaf with meta-search category DIODE_TVS.
            PartCategory tvs = new PartCategory()
            {
                 ParentCategory = diode,
                 NameKey = "@DbPartCategoryNameTVS",
                 DescriptionKey = "@DbPartCategoryDescTVS",
                 MetaSearchCategoryID = MetaSearchCategory.DIODE_TVS
            };
            // DiodeType with the entries "Unidirectional" and "Bidirectional", and default
            // "Unidirectional".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = tvs,
                NameKey = "@DbPartCategoryParamNameDiodeType",
                DescriptionKey = "@DbPartCategoryParamDescDiodeType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Unidirectional,Bidirectional",
                DefaultValue = "Unidirectional",
                MetaSearchParamID = MetaSearchParam.DIODE_TVS_TYPE
            });
            // Breakdown voltage in volts, with keys specific to TVS.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = tvs,
                NameKey = "@DbPartCategoryParamNameTVSUbr",
                DescriptionKey = "@DbPartCategoryParamDescTVSUbr",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIODE_TVS_UBR
            });
            // Peak pulse power in watts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = tvs,
                NameKey = "@DbPartCategoryParamNameTVSPppm",
                DescriptionKey = "@DbPartCategoryParamDescTVSPppm",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.WATT,
                MetaSearchParamID = MetaSearchParam.DIODE_TVS_PPPM
            });
            // Added after its three parameters.
            categoryList.Add(tvs);
            #endregion
            #region zener diode
            // Zener leaf, the last child of the diode group.
            PartCategory zener = new PartCategory()
            {
                ParentCategory = diode,
                NameKey = "@DbPartCategoryNameZener",
                DescriptionKey = "@DbPartCategoryDescZener",
                MetaSearchCategoryID = MetaSearchCategory.DIODE_ZENER
            };
            // Zener voltage in volts, linked to DIODE_ZENER_UZ.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = zener,
                NameKey = "@DbPartCategoryParamNameZenerUz",
                DescriptionKey = "@DbPartCategoryParamDescZenerUz",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.DIODE_ZENER_UZ
            });
            // Total power in watts, linked to DIODE_ZENER_PTOT.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = zener,
                NameKey = "@DbPartCategoryParamNameZenerPtot",
                DescriptionKey = "@DbPartCategoryParamDescZenerPtot",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.WATT,
                MetaSearchParamID = MetaSearchParam.DIODE_ZENER_PTOT
            });
            // Added after its two parameters.
            categoryList.Add(zener);
            #endregion
            #endregion
            #region optoelectronics
            // Fourth top-level group under rootPartCategory.
            PartCategory optoelectronics = new PartCategory()
            {
                IsGroup = true,
                ParentCategory = rootPartCategory,    // root node
                NameKey = "@DbPartCategoryNameOptoelectronics",
                DescriptionKey = "@DbPartCategoryDescOptoelectronics"
            };
            // Added before the display group and the three leaves below.
            categoryList.Add(optoelectronics);
            #region display
            // Display group nested under optoelectronics. It holds three leaves, while LED,
            // optocoupler and photoelements sit directly under optoelectronics.
            PartCategory display = new PartCategory()
            {
                IsGroup = true,
                ParentCategory = optoelectronics,
                NameKey = "@DbPartCategoryNameDisplay",
                DescriptionKey = "@DbPartCategoryDescDisplay"
            };
            // Added before its leaves so they can name it.
            categoryList.Add(display);

            #region display/digits
            // Sets IsGroup = false explicitly, which most leaves in this method leave out.
            PartCategory displayDigits = new PartCategory()
            {
                IsGroup = false,
                ParentCategory = display,       // digits
                NameKey = "@DbPartCategoryNameDisplayDigits",
                DescriptionKey = "@DbPartCategoryDescDisplayDigits"
            };
            // Three technology entries with no default.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayDigits,
                NameKey = "@DbPartCategoryParamNameDisplayDigitsTechnology",
                DescriptionKey = "@DbPartCategoryParamDescDisplayDigitsTechnology",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "LCD,LED,VFD"
            });
            // Ten digit-count entries: 1, 2, 3, 4, 6, 8, 10, 12, 16 and 20.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayDigits,
                NameKey = "@DbPartCategoryParamNameDisplayDigitsCount",
                DescriptionKey = "@DbPartCategoryParamDescDisplayDigitsCount",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,3,4,6,8,10,12,16,20"
            });
            // Four segment-type entries, with default "7-segment", the first.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayDigits,
                NameKey = "@DbPartCategoryParamNameDisplayDigitsType",
                DescriptionKey = "@DbPartCategoryParamDescDisplayDigitsType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "7-segment,14-segment,16-segment,bars",
                DefaultValue = "7-segment"
            });
            // Digit height as a NUMBER in MILLIMETER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayDigits,
                NameKey = "@DbPartCategoryParamNameDisplayDigitsHeight",
                DescriptionKey = "@DbPartCategoryParamDescDisplayDigitsHeight",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MILLIMETER
            });
            // Four entries beginning with a dash character. The default is that dash, so the first
            // entry is also the default.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayDigits,
                NameKey = "@DbPartCategoryParamNameDisplayDigitsCommonElectrode",
                DescriptionKey = "@DbPartCategoryParamDescDisplayDigitsCommonElectrode",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "—,Anode,Catode,Matrix",
                DefaultValue = "—"
            });
            // Five color entries with no default.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayDigits,
                NameKey = "@DbPartCategoryParamNameDisplayDigitsColor",
                DescriptionKey = "@DbPartCategoryParamDescDisplayDigitsColor",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Red,Green,Blue,Yellow,Orange"
            });
            // Added after its six parameters.
            categoryList.Add(displayDigits);
            #endregion
            #region display/alphanumeric    OLED, LCD, VFD
            // Alphanumeric-display leaf, also marked IsGroup = false.
            PartCategory displayAlphanumeric = new PartCategory()
            {
                IsGroup = false,
                ParentCategory = display,
                NameKey = "@DbPartCategoryNameDisplayAlphanumeric",
                DescriptionKey = "@DbPartCategoryDescDisplayAlphanumeric"
            };
            // Three technology entries. The list differs from the digit display's in one entry:
            // OLED instead of LED.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayAlphanumeric,
                NameKey = "@DbPartCategoryParamNameDisplayAlphanumericTechnology",
                DescriptionKey = "@DbPartCategoryParamDescDisplayAlphanumericTechnology",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "LCD,OLED,VFD"
            });
            // Ten character-grid entries such as "16x2". Each contains an "x" and no comma, so
            // every one stays a single entry.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayAlphanumeric,
                NameKey = "@DbPartCategoryParamNameDisplayAlphanumericCharacters",
                DescriptionKey = "@DbPartCategoryParamDescDisplayAlphanumericCharacters",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "8x1,8x2,16x1,16x2,16x4,20x2,20x4,24x2,40x2,40x4"
            });
            // DIMENSION type with no unit or list. The graphic display uses the same type.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayAlphanumeric,
                NameKey = "@DbPartCategoryParamNameDisplayAlphanumericDimension",
                DescriptionKey = "@DbPartCategoryParamDescDisplayAlphanumericDimension",
                ParamType = ParamTypes.DIMENSION
            });
            // Backlight flag as a BOOLEAN.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayAlphanumeric,
                NameKey = "@DbPartCategoryParamNameDisplayAlphanumericBacklight",
                DescriptionKey = "@DbPartCategoryParamDescDisplayAlphanumericBacklight",
                ParamType = ParamTypes.BOOLEAN
            });
            // Supply span in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayAlphanumeric,
                NameKey = "@DbPartCategoryParamNameDisplayAlphanumericSupplyVoltage",
                DescriptionKey = "@DbPartCategoryParamDescDisplayAlphanumericSupplyVoltage",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Three controller entries, separated by a comma and a space.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayAlphanumeric,
                NameKey = "@DbPartCategoryParamNameDisplayAlphanumericController",
                DescriptionKey = "@DbPartCategoryParamDescDisplayAlphanumericController",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "HD44780, RS0010, ST7066U"
            });
            // Added after its six parameters.
            categoryList.Add(displayAlphanumeric);
            #endregion

            #region display/graphic    OLED, LCD, TFT
            // Graphic-display leaf, the third child of the display group.
            PartCategory displayGraphic = new PartCategory()
            {
                IsGroup = false,
                ParentCategory = display,
                NameKey = "@DbPartCategoryNameDisplayGraphic",
                DescriptionKey = "@DbPartCategoryDescDisplayGraphic"
            };
            // Three technology entries, with TFT as the third.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayGraphic,
                NameKey = "@DbPartCategoryParamNameDisplayGraphicTechnology",
                DescriptionKey = "@DbPartCategoryParamDescDisplayGraphicTechnology",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "LCD,OLED,TFT"
            });
            // Eleven diagonal entries from 0.96 to 10.1. Each ends in an escaped \" so the stored
            // text holds a literal double quote as the inch mark. The trailing comma after the
            // string is legal C#.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayGraphic,
                NameKey = "@DbPartCategoryParamNameDisplayGraphicDiagonal",
                DescriptionKey = "@DbPartCategoryParamDescDisplayGraphicDiagonal",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "0.96\",1.44\",2.4\",2.8\",3.2\",3.5\",4.3\",5.0\",7.0\",8.0\",10.1\"",
            });
            // Nine resolution entries from "128 x 64" to "1920 x 1080". The spaces around "x" are
            // part of each entry.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayGraphic,
                NameKey = "@DbPartCategoryParamNameDisplayGraphicResolution",
                DescriptionKey = "@DbPartCategoryParamDescDisplayGraphicResolution",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "128 x 64, 240 x 64, 240 x 128, 320 x 240,480 x 272,800 x 480,1024 x 600,1280 x 720, 1920 x 1080"
            });
            // DIMENSION type, the same as the alphanumeric display.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayGraphic,
                NameKey = "@DbPartCategoryParamNameDisplayGraphicDimension",
                DescriptionKey = "@DbPartCategoryParamDescDisplayGraphicDimension",
                ParamType = ParamTypes.DIMENSION
            });
            // Touch flag as a BOOLEAN.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayGraphic,
                NameKey = "@DbPartCategoryParamNameDisplayGraphicTouch",
                DescriptionKey = "@DbPartCategoryParamDescDisplayGraphicTouch",
                ParamType = ParamTypes.BOOLEAN
            });
            // Supply span in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayGraphic,
                NameKey = "@DbPartCategoryParamNameDisplayGraphicSupplyVoltage",
                DescriptionKey = "@DbPartCategoryParamDescDisplayGraphicSupplyVoltage",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Four controller entries with no default.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = displayGraphic,
                NameKey = "@DbPartCategoryParamNameDisplayGraphicController",
                DescriptionKey = "@DbPartCategoryParamDescDisplayGraphicController",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "SSD1306, SSD1309, SSD1963, T6963C"
            });
            // The last display leaf. The two #endregion lines close the graphic-display and
            // display regions.
            categoryList.Add(displayGraphic);
            #endregion
            #endregion
            #region LEDs
            // LED leaf directly under optoelectronics, not under the display group.
            PartCategory led = new PartCategory()
            {
                ParentCategory = optoelectronics,
                NameKey = "@DbPartCategoryNameLED",
                DescriptionKey = "@DbPartCategoryDescLED"
            };
            // Eight shape entries. Each starts with a non-ASCII symbol character followed by a
            // size, so the stored values are not plain ASCII text.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = led,
                NameKey = "@DbPartCategoryParamNameLEDShape",
                DescriptionKey = "@DbPartCategoryParamDescLEDShape",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "⭘ 3 mm, ⭘ 5 mm, ⭘ 8 mm, ⭘ 10 mm, ◻ 5x2 mm, ◻ 5x2.5 mm, ◻ 5x5 mm, △ 5.35x5.35 mm",
            });
            // Fourteen color entries. Only commas separate entries, so "Red/Green" stays one entry
            // with the slash inside it.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = led,
                NameKey = "@DbPartCategoryParamNameLEDColor",
                DescriptionKey = "@DbPartCategoryParamDescLEDColor",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "White, Red, Green, Blue, Yellow, Orange, Amber, Pink, Red/Green, Red/Yellow, Green/Yellow, RGB, IR, UV",
            });
            // Current as a NUMBER in MILLIAMPER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = led,
                NameKey = "@DbPartCategoryParamNameLEDCurrent",
                DescriptionKey = "@DbPartCategoryParamDescLEDCurrent",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MILLIAMPER
            });
            // Added after its three parameters.
            categoryList.Add(led);
            #endregion
            #region optocoupler
            // Optocoupler leaf under optoelectronics.
            PartCategory optocoupler = new PartCategory()
            {
                ParentCategory = optoelectronics,
                NameKey = "@DbPartCategoryNameOptocoupler",
                DescriptionKey = "@DbPartCategoryDescOptocoupler"
            };
            // Channel entries 1, 2 and 4 with no default.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = optocoupler,
                NameKey = "@DbPartCategoryParamNameOptocouplerChannel",
                DescriptionKey = "@DbPartCategoryParamDescOptocouplerChannel",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1,2,4"
            });
            // Twelve output-type entries. The parentheses inside them hold no commas, so "Logic
            // (Open collector)" stays one entry when split on commas.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = optocoupler,
                NameKey = "@DbPartCategoryParamNameOptocouplerOutputType",
                DescriptionKey = "@DbPartCategoryParamDescOptocouplerOutputType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Transistor, Darlington, Photo FET, Logic (CMOS), Logic (TTL), Logic (Open collector), MOSFET driver (Push-Pull), MOSFET driver (Photovoltaic), Triac driver (Random), Triac driver (Zero cross), Analog (Photo diode), Analog (Isolation amplifier)"
            });
            // Output-side supply span in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = optocoupler,
                NameKey = "@DbPartCategoryParamNameOptocouplerOutputSupplyVoltage",
                DescriptionKey = "@DbPartCategoryParamDescOptocouplerOutputSupplyVoltage",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.VOLT
            });
            // Output voltage as a single NUMBER in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = optocoupler,
                NameKey = "@DbPartCategoryParamNameOptocouplerOutputVoltage",
                DescriptionKey = "@DbPartCategoryParamDescOptocouplerOutputVoltage",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Output current in MILLIAMPER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = optocoupler,
                NameKey = "@DbPartCategoryParamNameOptocouplerOutputCurrent",
                DescriptionKey = "@DbPartCategoryParamDescOptocouplerOutputCurrent",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MILLIAMPER
            });
            // Added after its five parameters.
            categoryList.Add(optocoupler);
            #endregion
            #region photoelements
            // Photoelement leaf under optoelectronics.
            PartCategory photoelements = new PartCategory()
            {
                ParentCategory = optoelectronics,
                NameKey = "@DbPartCategoryNamePhotoelements",
                DescriptionKey = "@DbPartCategoryDescPhotoelements"                
            };
            // Four sensor-type entries with no default.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = photoelements,
                NameKey = "@DbPartCategoryParamNamePhotoelementsType",
                DescriptionKey = "@DbPartCategoryParamDescPhotoelementsType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Photoresistor,Photodiode,Phototransistor,IR receiver"
            });
            // Peak sensitivity wavelength as a NUMBER in NANOMETER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = photoelements,
                NameKey = "@DbPartCategoryParamNamePhotoelementsSensitivityPeak",
                DescriptionKey = "@DbPartCategoryParamDescPhotoelementsSensitivityPeak",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOMETER
            });
            // The last optoelectronics leaf.
            categoryList.Add(photoelements);
            #endregion

            #endregion
            #region passive
            // Fifth top-level group under rootPartCategory. It holds two subgroups (resistor and
            // capacitor) and three direct leaves (inductor, quartz and transformer).
            PartCategory passiveElements = new PartCategory()
            {
                IsGroup = true,
                ParentCategory = rootPartCategory,      // root node
                NameKey = "@DbPartCategoryNamePassive",
                DescriptionKey = "@DbPartCategoryDescPassive"
            };
            // Added before the resistor and capacitor subgroups.
            categoryList.Add(passiveElements);
            #region resistor
            // Resistor group nested under passiveElements.
            PartCategory resistor = new PartCategory()
            {
                IsGroup = true,
                ParentCategory = passiveElements,
                NameKey = "@DbPartCategoryNameResistor",
                DescriptionKey = "@DbPartCategoryDescResistor"
            };
            // Added before its six leaves.
            categoryList.Add(resistor);
            #region fix resistor
            // Fixed-resistor leaf under resistor.
            PartCategory fixResistor = new PartCategory() 
            {   
                ParentCategory = resistor, 
                NameKey = "@DbPartCategoryNameFixResistor",
                DescriptionKey = "@DbPartCategoryDescFixResistor"
            };
            // Five material entries, with default "Metal film", the second.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = fixResistor,
                NameKey = "@DbPartCategoryParamNameFixResistorType",
                DescriptionKey = "@DbPartCategoryParamDescFixResistorType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Carbon film, Metal film, Metal oxid, Wire wound, Shunt",
                DefaultValue = "Metal film"
            });
            // Fifteen power entries from "0.0625 W" (one sixteenth of a watt) to "10 W".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = fixResistor,
                NameKey = "@DbPartCategoryParamNameFixResistorPower",
                DescriptionKey = "@DbPartCategoryParamNameFixResistorPower",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "0.0625 W,0.1 W,0.125 W,0.2 W,0.25 W,0.4 W,0.5 W,0.6 W,0.75 W,1 W,2 W,3 W,5 W,7 W,10 W",
                DefaultValue = ""
            });
            // Nine tolerance entries, from "0.01 %" to "10 %". The default "1 %" is the sixth
            // entry.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = fixResistor,
                NameKey = "@DbPartCategoryParamNameFixResistorTolerance",
                DescriptionKey = "@DbPartCategoryParamNameFixResistorTolerance",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "0.01 %,0.05 %,0.1 %,0.25 %,0.5 %,1 %,2 %,5 %,10 %",
                DefaultValue = "1 %"
            });
            // Maximum voltage as a NUMBER in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = fixResistor,
                NameKey = "@DbPartCategoryParamNameFixResistorMaxVoltage",
                DescriptionKey = "@DbPartCategoryParamNameFixResistorMaxVoltage",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Thirteen temperature-coefficient entries, from "10 ppm/°C" to "600 ppm/°C". Each
            // includes a degree sign.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = fixResistor,
                NameKey = "@DbPartCategoryParamNameFixResistorTempco",
                DescriptionKey = "@DbPartCategoryParamNameFixResistorTempco",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "10 ppm/°C,15 ppm/°C,25 ppm/°C,50 ppm/°C,75 ppm/°C,100 ppm/°C,150 ppm/°C,200 ppm/°C,250 ppm/°C,300 ppm/°C,400 ppm/°C,500 ppm/°C,600 ppm/°C",
                DefaultValue = ""
            });
            // Added after its five parameters.
            categoryList.Add(fixResistor);
            #endregion
            #region potentiometer
            // Potentiometer leaf under resistor.
            PartCategory potentiometer = new PartCategory()
            {
                ParentCategory = resistor,
                NameKey = "@DbPartCategoryNamePotentiometer",
                DescriptionKey = "@DbPartCategoryDescPotentiometer"            
            };
            // Three type entries, with default "Mono".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = potentiometer,
                NameKey = "@DbPartCategoryParamNamePotentiometerType",
                DescriptionKey = "@DbPartCategoryParamDescPotentiometerType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Mono,Stereo,Multiturn",
                DefaultValue = "Mono"
            });
            // Three shaft entries. The default "6 mm" is the second.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = potentiometer,
                NameKey = "@DbPartCategoryParamNamePotentiometerShaft",
                DescriptionKey = "@DbPartCategoryParamDescPotentiometerShaft",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "4 mm, 6 mm, 6.35 mm",
                DefaultValue = "6 mm"
            });
            // Two curve entries, with default "Linear".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = potentiometer,
                NameKey = "@DbPartCategoryParamNamePotentiometerCharacteristic",
                DescriptionKey = "@DbPartCategoryParamDescPotentiometerCharacteristic",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Linear,Logarithmic",
                DefaultValue = "Linear"
            });
            // Added after its three parameters.
            categoryList.Add(potentiometer);
            #endregion
            #region trimmer
            // Trimmer leaf under resistor.
            PartCategory trimmer = new PartCategory()
            {
                ParentCategory = resistor,
                NameKey = "@DbPartCategoryNameTrimmer",
                DescriptionKey = "@DbPartCategoryDescTrimmer"
            };
            // Two type entries, with default "Normal".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = trimmer,
                NameKey = "@DbPartCategoryParamNameTrimmerType",
                DescriptionKey = "@DbPartCategoryParamDescTrimmerType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Normal,Multiturn",
                DefaultValue = "Normal"
            });
            // Orientation "Horizontal" or "Vertical", with default "Horizontal". The electrolytic
            // capacitor has the same list but defaults to "Vertical".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = trimmer,
                NameKey = "@DbPartCategoryParamNameTrimmerOrientation",
                DescriptionKey = "@DbPartCategoryParamDescTrimmerOrientation",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Horizontal,Vertical",
                DefaultValue = "Horizontal"
            });
            // Added after its two parameters.
            categoryList.Add(trimmer);
            #endregion
            #region NTC
            // NTC leaf under resistor.
            PartCategory ntc = new PartCategory()
            {
                ParentCategory = resistor,
                NameKey = "@DbPartCategoryNameNTC",
                DescriptionKey = "@DbPartCategoryDescNTC"
            };
            // Resistance as a NUMBER in KILOOHM, so 10 stands for 10 kΩ.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = ntc,
                NameKey = "@DbPartCategoryParamNameNTCResistor",
                DescriptionKey = "@DbPartCategoryParamDescNTCResistor",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.KILOOHM
            });
            // Temperature span as a MIN_MAX_RANGE in CELSIUS.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = ntc,
                NameKey = "@DbPartCategoryParamNameNTCTemperatureRange",
                DescriptionKey = "@DbPartCategoryParamDescNTCTemperatureRange",
                ParamType = ParamTypes.MIN_MAX_RANGE,
                Unit = Units.CELSIUS
            });
            // Added after its two parameters.
            categoryList.Add(ntc);
            #endregion
            #region PTC
            // PTC leaf under resistor.
            PartCategory ptc = new PartCategory()
            {
                ParentCategory = resistor,
                NameKey = "@DbPartCategoryNamePTC",
                DescriptionKey = "@DbPartCategoryDescPTC"
            };
            // Voltage as a NUMBER in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = ptc,
                NameKey = "@DbPartCategoryParamNamePTCVoltage",
                DescriptionKey = "@DbPartCategoryParamDescPTCVoltage",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Current as a NUMBER in amperes.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = ptc,
                NameKey = "@DbPartCategoryParamNamePTCCurrent",
                DescriptionKey = "@DbPartCategoryParamDescPTCCurrent",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER
            });
            // Three pitch entries. The default "5 mm" is the middle one.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = ptc,
                NameKey = "@DbPartCategoryParamNamePTCPitch",
                DescriptionKey = "@DbPartCategoryParamDescPTCPitch",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "2.5 mm, 5 mm, 7.5 mm",
                DefaultValue = "5 mm"
            });
            // Added after its three parameters.
            categoryList.Add(ptc);
            #endregion
            #region varistor
            // Varistor leaf, the last child of the resistor group.
            PartCategory varistor = new PartCategory()
            {
                ParentCategory = resistor,
                NameKey = "@DbPartCategoryNameVaristor",
                DescriptionKey = "@DbPartCategoryDescVaristor"
            };
            // Voltage as a NUMBER in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = varistor,
                NameKey = "@DbPartCategoryParamNameVaristorVoltage",
                DescriptionKey = "@DbPartCategoryParamDescVaristorVoltage",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Three pitch entries. The default "7.5 mm" is the middle one, the same pattern as the
            // PTC entry with a different list.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = varistor,
                NameKey = "@DbPartCategoryParamNameVaristorPitch",
                DescriptionKey = "@DbPartCategoryParamDescVaristorPitch",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "5 mm, 7.5 mm, 10 mm",
                DefaultValue = "7.5 mm"
            });
            // Added after its two parameters. The #endregion lines that follow close the varistor
            // and resistor regions.
            categoryList.Add(varistor);
            #endregion

            #endregion
            #region capacitor
            // Capacitor group nested under passiveElements.
            PartCategory capacitor = new PartCategory()
            {
                IsGroup = true,
                ParentCategory = passiveElements,
                NameKey = "@DbPartCategoryNameCapacitor",
                DescriptionKey = "@DbPartCategoryDescCapacitor"
            };
            // Added before its three leaves.
            categoryList.Add(capacitor);
            #region ceramic capacitor
            // Ceramic-capacitor leaf under capacitor.
            PartCategory capacitorCeramic = new PartCategory() 
            {   
                ParentCategory = capacitor, 
                NameKey = "@DbPartCategoryNameCapacitorCeramic",
                DescriptionKey = "@DbPartCategoryDescCapacitorCeramic"
            };
            // Four dielectric entries. "C0G (NP0)" holds a parenthesis but no comma, so it stays
            // one entry.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = capacitorCeramic,
                NameKey = "@DbPartCategoryParamNameCapacitorCeramicDielectric",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorCeramicDielectric",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "C0G (NP0),X5R,X7R,Y5V",
                DefaultValue = ""
            });
            // DC voltage as a NUMBER in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = capacitorCeramic,
                NameKey = "@DbPartCategoryParamNameCapacitorCeramicVoltage",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorCeramicVoltage",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // A second voltage NUMBER in volts, kept apart from the one above by its NameKey.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = capacitorCeramic,
                NameKey = "@DbPartCategoryParamNameCapacitorCeramicVoltageAC",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorFilmVoltageAC",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Eight tolerance entries. The last, "-20...80 %", packs an asymmetric span into a
            // single entry. The default "10 %" is the sixth.
            categoryParameterList.Add(new PartCategoryParameter() 
            {   
                PartCategory = capacitorCeramic,
                NameKey = "@DbPartCategoryParamNameCapacitorCeramicTolerance",
                DescriptionKey = "@DbPartCategoryParamNameCapacitorCeramicTolerance",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1 %,2 %,2.5 %,3 %,5 %,10 %,20 %,-20...80 %",
                DefaultValue = "10 %"
            });
            // Six pitch entries from "2.5 mm" to "10 mm".
            categoryParameterList.Add(new PartCategoryParameter() 
            {   
                PartCategory = capacitorCeramic,
                NameKey = "@DbPartCategoryParamNameCapacitorCeramicPitch",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorCeramicPitch",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "2.5 mm,2.54 mm,5 mm,5.08 mm,7.5mm,10 mm",
                DefaultValue = ""
            });
            // Safety flag as a BOOLEAN.
            categoryParameterList.Add(new PartCategoryParameter() 
            {   
                PartCategory = capacitorCeramic,
                NameKey = "@DbPartCategoryParamNameCapacitorCeramicSafety",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorCeramicSafety",
                ParamType = ParamTypes.BOOLEAN
            });
            // Added after its six parameters.
            categoryList.Add(capacitorCeramic);
            #endregion
            #region film capacitor
            // Film-capacitor leaf under capacitor.
            PartCategory capacitorFilm = new PartCategory() 
            {   
                ParentCategory = capacitor, 
                NameKey = "@DbPartCategoryNameCapacitorFilm",
                DescriptionKey = "@DbPartCategoryDescCapacitorFilm"
            };
            // Two dielectric entries, "Polyester" and "PP".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = capacitorFilm,
                NameKey = "@DbPartCategoryParamNameCapacitorFilmDielectric",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorFilmDielectric",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Polyester,PP",
                DefaultValue = ""
            });
            // DC voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = capacitorFilm,
                NameKey = "@DbPartCategoryParamNameCapacitorFilmVoltage",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorFilmVoltage",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // AC voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = capacitorFilm,
                NameKey = "@DbPartCategoryParamNameCapacitorFilmVoltageAC",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorFilmVoltageAC",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Seven tolerance entries, the ceramic list without the asymmetric "-20...80 %" entry.
            // The default is "10 %".
            categoryParameterList.Add(new PartCategoryParameter() 
            {   
                PartCategory = capacitorFilm,
                NameKey = "@DbPartCategoryParamNameCapacitorFilmTolerance",
                DescriptionKey = "@DbPartCategoryParamNameCapacitorFilmTolerance",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1 %,2 %,2.5 %,3 %,5 %,10 %,20 %",
                DefaultValue = "10 %"
            });
            // Thirteen pitch entries, from "5 mm" to "37.5 mm".
            categoryParameterList.Add(new PartCategoryParameter() 
            {   
                PartCategory = capacitorFilm,
                NameKey = "@DbPartCategoryParamNameCapacitorFilmPitch",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorFilmPitch",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "5 mm,5.08 mm,7.5mm,7.62mm,10 mm,12.5 mm,15 mm,17.5 mm,20 mm, 22.5 mm,25 mm,27.5 mm,37.5 mm",
                DefaultValue = ""
            });
            // Safety flag as a BOOLEAN.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = capacitorFilm,
                NameKey = "@DbPartCategoryParamNameCapacitorFilmSafety",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorFilmSafety",
                ParamType = ParamTypes.BOOLEAN
            });
            // Added after its six parameters.
            categoryList.Add(capacitorFilm);
            #endregion
            #region electrolytic capacitor
            // Electrolytic-capacitor leaf under capacitor. Its keys are spelled "Electrolitic", so
            // any code or resource that looks them up must match that spelling.
            PartCategory capacitorElectrolytic = new PartCategory() 
            {   
                ParentCategory = capacitor, 
                NameKey = "@DbPartCategoryNameCapacitorElectrolitic",
                DescriptionKey = "@DbPartCategoryDescCapacitorElectrolitic"
            };
            // Four type entries, with default "Aluminium".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = capacitorElectrolytic,
                NameKey = "@DbPartCategoryParamNameCapacitorElectroliticType",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorElectroliticType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Aluminium, Tantalum, Polymer, Supercap",
                DefaultValue = "Aluminium"
            });
            // Rated voltage as a NUMBER in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = capacitorElectrolytic,
                NameKey = "@DbPartCategoryParamNameCapacitorElectroliticVoltage",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorElectroliticVoltage",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Three temperature entries, with default "85 °C", the first.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = capacitorElectrolytic,
                NameKey = "@DbPartCategoryParamNameCapacitorElectroliticMaxTemp",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorElectroliticMaxTemp",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "85 °C,105 °C,125 °C",
                DefaultValue = "85 °C"
            });
            // Nine pitch entries, from "1.5 mm" to "10 mm".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = capacitorElectrolytic,
                NameKey = "@DbPartCategoryParamNameCapacitorElectroliticPitch",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorElectroliticPitch",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "1.5 mm,2 mm,2.5 mm,2.54 mm,3.5 mm,5 mm,5.08 mm,7.5 mm,10 mm",
                DefaultValue = ""
            });
            // Orientation list with default "Vertical", the second entry.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = capacitorElectrolytic,
                NameKey = "@DbPartCategoryParamNameCapacitorElectroliticOrientation",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorElectroliticOrientation",   
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Horizontal,Vertical",
                DefaultValue = "Vertical"
            });
            // Low-ESR flag as a BOOLEAN.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = capacitorElectrolytic,
                NameKey = "@DbPartCategoryParamNameCapacitorElectroliticLowESR",
                DescriptionKey = "@DbPartCategoryParamDescCapacitorElectroliticLowESR",
                ParamType = ParamTypes.BOOLEAN
            });            
            // Added after its six parameters. The #endregion lines that follow close the
            // electrolytic and capacitor regions.
            categoryList.Add(capacitorElectrolytic);
            #endregion

            #endregion
            #region inductor
            // Inductor leaf directly under passiveElements. It is not a group.
            PartCategory inductor = new PartCategory()
            {
                ParentCategory = passiveElements,
                NameKey = "@DbPartCategoryNameInductor",
                DescriptionKey = "@DbPartCategoryDescInductor"
            };
            // Four type entries, with default "Power".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = inductor,
                NameKey = "@DbPartCategoryParamNameInductorType",
                DescriptionKey = "@DbPartCategoryParamDescInductorType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Power,RF,Ferrit Bead,Common Mode Choke",
                DefaultValue = "Power"
            });
            // Current as a NUMBER in amperes.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = inductor,
                NameKey = "@DbPartCategoryParamNameInductorCurrent",
                DescriptionKey = "@DbPartCategoryParamDescInductorCurrent",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER
            });
            // Added after its two parameters.
            categoryList.Add(inductor);
            #endregion
            #region quartz
            // Quartz leaf directly under passiveElements.
            PartCategory quartz = new PartCategory()
            {
                ParentCategory = passiveElements,
                NameKey = "@DbPartCategoryNameQuartz",
                DescriptionKey = "@DbPartCategoryDescQuartz"
            };
            // Four type entries, with default "Quartz".
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = quartz,
                NameKey = "@DbPartCategoryParamNameQuartzType",
                DescriptionKey = "@DbPartCategoryParamDescQuartzType",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Quartz,Resonator,Oscillator,Filter",
                DefaultValue = "Quartz"
            });
            // Frequency as a NUMBER in MHZ.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = quartz,
                NameKey = "@DbPartCategoryParamNameQuartzFrequency",
                DescriptionKey = "@DbPartCategoryParamDescQuartzFrequency",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MHZ
            });
            // Added after its two parameters.
            categoryList.Add(quartz);
            #endregion
            #region transformer
            // Transformer leaf under passiveElements. Its parameters come in numbered pairs for
            // two primary and two secondary windings.
            PartCategory transformer = new PartCategory()
            {
                ParentCategory = passiveElements,
                NameKey = "@DbPartCategoryNameTransformer",
                DescriptionKey = "@DbPartCategoryDescTransformer"
            };
            // Rating as a NUMBER in VOLTAMPER rather than WATT.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transformer,
                NameKey = "@DbPartCategoryParamNameTransformerPower",
                DescriptionKey = "@DbPartCategoryParamDescTransformerPower",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLTAMPER
            });
            // First primary voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transformer,
                NameKey = "@DbPartCategoryParamNameTransformerPrimaryVoltage1",
                DescriptionKey = "@DbPartCategoryParamDescTransformerPrimaryVoltage1",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Second primary voltage in volts. The suffix 2 in the keys is all that separates it
            // from the first.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transformer,
                NameKey = "@DbPartCategoryParamNameTransformerPrimaryVoltage2",
                DescriptionKey = "@DbPartCategoryParamDescTransformerPrimaryVoltage2",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // First secondary voltage in volts, paired with the current entry that follows.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transformer,
                NameKey = "@DbPartCategoryParamNameTransformerSecondaryVoltage1",
                DescriptionKey = "@DbPartCategoryParamDescTransformerSecondaryVoltage1",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // First secondary current in amperes.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transformer,
                NameKey = "@DbPartCategoryParamNameTransformerSecondaryCurrent1",
                DescriptionKey = "@DbPartCategoryParamDescTransformerSecondaryCurrent1",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER
            });
            // Second secondary voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transformer,
                NameKey = "@DbPartCategoryParamNameTransformerSecondaryVoltage2",
                DescriptionKey = "@DbPartCategoryParamDescTransformerSecondaryVoltage2",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT
            });
            // Second secondary current in amperes.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transformer,
                NameKey = "@DbPartCategoryParamNameTransformerSecondaryCurrent2",
                DescriptionKey = "@DbPartCategoryParamDescTransformerSecondaryCurrent2",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER
            });
            categoryList.Add(inductor);
            #endregion

            #endregion
            #region transistor
            // Sixth top-level group under rootPartCategory.
            PartCategory transistor = new PartCategory()
            {
                IsGroup = true,
                ParentCategory = rootPartCategory,      // root node
                NameKey = "@DbPartCategoryNameTransistor",
                DescriptionKey = "@DbPartCategoryDescTransistor"
            };
            // Added before its five transistor leaves.
            categoryList.Add(transistor);
            #region bipolar transistor
            // Bipolar-transistor leaf. It is also the category of the demo part created at the end
            // of this method.
            PartCategory transistorBJT = new PartCategory() 
            {   
                ParentCategory = transistor, 
                NameKey = "@DbPartCategoryNameBJT",
                DescriptionKey = "@DbPartCategoryDescBJT",
                MetaSearchCategoryID = MetaSearchCategory.TRANSISTOR_BJT
            };
            // The BJT parameters are kept in named locals because the demo part later gives each
            // of them a PartParameter and needs these exact objects. Material has two entries with
            // default "Si".
            PartCategoryParameter transistorBJT_Material = new PartCategoryParameter()
            {
                PartCategory = transistorBJT,
                NameKey = "@DbPartCategoryParamNameBJTMaterial",
                DescriptionKey = "@DbPartCategoryParamDescBJTMaterial",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "Si,Ge",
                DefaultValue = "Si",
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_BJT_MATERIAL
            };
            // Queued like the inline parameters elsewhere. The local only keeps a second reference
            // for the demo part.
            categoryParameterList.Add(transistorBJT_Material);
            // Polarity "NPN" or "PNP" with no default. The demo part picks "NPN".
            PartCategoryParameter transistorBJT_Polarity = new PartCategoryParameter()
            {
                PartCategory = transistorBJT,
                NameKey = "@DbPartCategoryParamNameBJTPolarity",
                DescriptionKey = "@DbPartCategoryParamDescBJTPolarity",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "NPN,PNP",
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_BJT_POLARITY
            };
            // Queued. The demo part reuses this object for its polarity value.
            categoryParameterList.Add(transistorBJT_Polarity);
            // Collector-emitter voltage in volts, linked to TRANSISTOR_BJT_UCE.
            PartCategoryParameter transistorBJT_Uce = new PartCategoryParameter()
            {
                PartCategory = transistorBJT,
                NameKey = "@DbPartCategoryParamNameBJTUce",
                DescriptionKey = "@DbPartCategoryParamDescBJTUce",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_BJT_UCE
            };
            // Queued. The demo part sets 50 here.
            categoryParameterList.Add(transistorBJT_Uce);
            // Collector-base voltage in volts.
            PartCategoryParameter transistorBJT_Ucb = new PartCategoryParameter()
            {
                PartCategory = transistorBJT,
                NameKey = "@DbPartCategoryParamNameBJTUcb",
                DescriptionKey = "@DbPartCategoryParamDescBJTUcb",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_BJT_UCB
            };
            // Queued. The demo part sets 60 here.
            categoryParameterList.Add(transistorBJT_Ucb);
            // Emitter-base voltage in volts.
            PartCategoryParameter transistorBJT_Ueb = new PartCategoryParameter()
            {
                PartCategory = transistorBJT,
                NameKey = "@DbPartCategoryParamNameBJTUeb",
                DescriptionKey = "@DbPartCategoryParamDescBJTUeb",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_BJT_UEB
            };
            // Queued. The demo part sets 6 here.
            categoryParameterList.Add(transistorBJT_Ueb);
            // Maximum collector current in amperes.
            PartCategoryParameter transistorBJT_Ic = new PartCategoryParameter()
            {
                PartCategory = transistorBJT,
                NameKey = "@DbPartCategoryParamNameBJTIcmax",
                DescriptionKey = "@DbPartCategoryParamDescBJTIcmax",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_BJT_IC_MAX
            };
            // Queued. The demo part sets 0.1 here.
            categoryParameterList.Add(transistorBJT_Ic);
            // Dissipation in watts.
            PartCategoryParameter transistorBJT_Pd = new PartCategoryParameter()
            {
                PartCategory = transistorBJT,
                NameKey = "@DbPartCategoryParamNameBJTPd",
                DescriptionKey = "@DbPartCategoryParamDescBJTPd",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.WATT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_BJT_PD_MAX
            };
            // Queued. The demo part sets 0.3 here.
            categoryParameterList.Add(transistorBJT_Pd);
            // Transition frequency in MHZ.
            PartCategoryParameter transistorBJT_Ft = new PartCategoryParameter()
            {
                PartCategory = transistorBJT,
                NameKey = "@DbPartCategoryParamNameBJTft",
                DescriptionKey = "@DbPartCategoryParamDescBJTft",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MHZ,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_BJT_FT
            };
            // Queued. The demo part sets 150 here.
            categoryParameterList.Add(transistorBJT_Ft);
            // Current gain as MIN_TYP_MAX with Unit NONE, since the value has no unit.
            PartCategoryParameter transistorBJT_hFE = new PartCategoryParameter()
            {
                PartCategory = transistorBJT,
                NameKey = "@DbPartCategoryParamNameBJThFE",
                DescriptionKey = "@DbPartCategoryParamDescBJThFE",
                ParamType = ParamTypes.MIN_TYP_MAX,
                Unit = Units.NONE,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_BJT_HFE
            };
            // Queued as the last of the nine BJT parameters.
            categoryParameterList.Add(transistorBJT_hFE);
            // Added after all nine parameters. Both the parameters and the demo part point at this
            // same object.
            categoryList.Add(transistorBJT);
            #endregion
            #region IGBT
            // IGBT leaf under transistor, with meta-search category TRANSISTOR_IGBT.
            PartCategory transistorIGBT = new PartCategory()
            {
                ParentCategory = transistor,
                NameKey = "@DbPartCategoryNameIGBT",
                DescriptionKey = "@DbPartCategoryDescIGBT",
                MetaSearchCategoryID = MetaSearchCategory.TRANSISTOR_IGBT
            };
            // Three structure entries. "N + Diode" holds spaces and a plus sign but no comma, so
            // it stays one entry.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorIGBT,
                NameKey = "@DbPartCategoryParamNameIGBTStructure",
                DescriptionKey = "@DbPartCategoryParamDescIGBTStructure",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "N,N + Diode,P",
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_IGBT_STRUCT
            });
            // Collector-emitter voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorIGBT,
                NameKey = "@DbPartCategoryParamNameIGBTUce",
                DescriptionKey = "@DbPartCategoryParamDescIGBTUce",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_IGBT_UCE
            });
            // Saturation voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorIGBT,
                NameKey = "@DbPartCategoryParamNameIGBTUcesat",
                DescriptionKey = "@DbPartCategoryParamDescIGBTUcesat",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_IGBT_UCE_SAT
            });
            // Gate-emitter voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorIGBT,
                NameKey = "@DbPartCategoryParamNameIGBTUge",
                DescriptionKey = "@DbPartCategoryParamDescIGBTUge",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_IGBT_UGE
            });
            // Gate threshold voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorIGBT,
                NameKey = "@DbPartCategoryParamNameIGBTUgeth",
                DescriptionKey = "@DbPartCategoryParamDescIGBTUgeth",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_IGBT_UGE_THRESHOLD
            });
            // Maximum collector current in amperes.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorIGBT,
                NameKey = "@DbPartCategoryParamNameIGBTIcmax",
                DescriptionKey = "@DbPartCategoryParamDescIGBTIcmax",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_IGBT_IC_MAX
            });
            // Dissipation in watts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorIGBT,
                NameKey = "@DbPartCategoryParamNameIGBTPd",
                DescriptionKey = "@DbPartCategoryParamDescIGBTPd",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.WATT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_IGBT_PD_MAX
            });
            // Gate charge in NANOCOLUMB, the same unit the MOSFET leaf uses.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorIGBT,
                NameKey = "@DbPartCategoryParamNameIGBTQg",
                DescriptionKey = "@DbPartCategoryParamDescIGBTQg",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOCOLUMB,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_IGBT_GATE_CHARGE
            });
            // Rise time in nanoseconds.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorIGBT,
                NameKey = "@DbPartCategoryParamNameIGBTtr",
                DescriptionKey = "@DbPartCategoryParamDescIGBTtr",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOSEC,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_IGBT_RISE_TIME
            });
            // Added after its nine parameters.
            categoryList.Add(transistorIGBT);
            #endregion
            #region JFET
            // JFET leaf under transistor.
            PartCategory transistorJFET = new PartCategory()
            {
                ParentCategory = transistor,
                NameKey = "@DbPartCategoryNameJFET",
                DescriptionKey = "@DbPartCategoryDescJFET",
                MetaSearchCategoryID = MetaSearchCategory.TRANSISTOR_JFET
            };
            // Channel "N-Channel" or "P-Channel" with no default. The MOSFET leaf uses the same
            // list.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorJFET,
                NameKey = "@DbPartCategoryParamNameJFETChannel",
                DescriptionKey = "@DbPartCategoryParamDescJFETChannel",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "N-Channel,P-Channel",
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_JFET_CHANNEL
            });
            // Drain-source voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorJFET,
                NameKey = "@DbPartCategoryParamNameJFETUds",
                DescriptionKey = "@DbPartCategoryParamDescJFETUds",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_JFET_UDS
            });           
            // Gate cut-off voltage in volts, linked to TRANSISTOR_JFET_UGS_MIN_CUTOFF.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorJFET,
                NameKey = "@DbPartCategoryParamNameJFETUgsoff",
                DescriptionKey = "@DbPartCategoryParamDescJFETUgsoff",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_JFET_UGS_MIN_CUTOFF
            });
            // Gate-source voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorJFET,
                NameKey = "@DbPartCategoryParamNameJFETUgs",
                DescriptionKey = "@DbPartCategoryParamDescJFETUgs",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_JFET_UGS
            });
            // Maximum drain current in amperes.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorJFET,
                NameKey = "@DbPartCategoryParamNameJFETIdmax",
                DescriptionKey = "@DbPartCategoryParamDescJFETIdmax",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_JFET_ID_MAX
            });
            // Dissipation in watts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorJFET,
                NameKey = "@DbPartCategoryParamNameJFETPd",
                DescriptionKey = "@DbPartCategoryParamDescJFETPd",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.WATT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_JFET_PD_MAX
            });
            // On-resistance as a NUMBER in OHM.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorJFET,
                NameKey = "@DbPartCategoryParamNameJFETRds",
                DescriptionKey = "@DbPartCategoryParamDescJFETRds",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.OHM,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_JFET_RDS_ON
            });
            // Output capacitance in PICOFARAD.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorJFET,
                NameKey = "@DbPartCategoryParamNameJFETCoss",
                DescriptionKey = "@DbPartCategoryParamDescJFETCoss",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.PICOFARAD,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_JFET_COSS
            });
            // Added after its eight parameters.
            categoryList.Add(transistorJFET);
            #endregion
            #region MOSFET
            // MOSFET leaf under transistor, with ten parameters, all linked to meta-search ids.
            PartCategory transistorMOSFET = new PartCategory()
            {
                ParentCategory = transistor,
                NameKey = "@DbPartCategoryNameMOSFET",
                DescriptionKey = "@DbPartCategoryDescMOSFET",
                MetaSearchCategoryID = MetaSearchCategory.TRANSISTOR_MOSFET
            };
            // The same two channel entries as the JFET, with no default.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorMOSFET,
                NameKey = "@DbPartCategoryParamNameMOSFETChannel",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETChannel",
                ParamType = ParamTypes.ENUMERATION,
                EnumValues = "N-Channel,P-Channel",
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_MOSFET_CHANNEL
            });
            // Drain-source voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorMOSFET,
                NameKey = "@DbPartCategoryParamNameMOSFETUds",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETUds",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_MOSFET_UDS
            });
            // Gate-source voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorMOSFET,
                NameKey = "@DbPartCategoryParamNameMOSFETUgs",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETUgs",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_MOSFET_UGS
            });
            // Gate threshold in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorMOSFET,
                NameKey = "@DbPartCategoryParamNameMOSFETUgsth",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETUgsth",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_MOSFET_UGS_THRESHOLD
            });
            // Maximum drain current in amperes.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorMOSFET,
                NameKey = "@DbPartCategoryParamNameMOSFETIdmax",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETIdmax",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_MOSFET_ID_MAX
            });
            // Dissipation in watts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorMOSFET,
                NameKey = "@DbPartCategoryParamNameMOSFETPd",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETPd",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.WATT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_MOSFET_PD_MAX
            });
            // On-resistance in OHM.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorMOSFET,
                NameKey = "@DbPartCategoryParamNameMOSFETRds",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETRds",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.OHM,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_MOSFET_RDS_ON
            });
            // Gate charge in NANOCOLUMB.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorMOSFET,
                NameKey = "@DbPartCategoryParamNameMOSFETQg",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETQg",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOCOLUMB,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_MOSFET_GATE_CHARGE
            });
            // Rise time in nanoseconds.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorMOSFET,
                NameKey = "@DbPartCategoryParamNameMOSFETtr",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETtr",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.NANOSEC,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_MOSFET_RISE_TIME
            });
            // Output capacitance in PICOFARAD.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorMOSFET,
                NameKey = "@DbPartCategoryParamNameMOSFETCoss",
                DescriptionKey = "@DbPartCategoryParamDescMOSFETCoss",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.PICOFARAD,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_MOSFET_COSS
            });
            // Added after its ten parameters.
            categoryList.Add(transistorMOSFET);
            #endregion
            #region UJT
            // UJT leaf, the last child of the transistor group.
            PartCategory transistorUJT = new PartCategory()
            {
                ParentCategory = transistor,
                NameKey = "@DbPartCategoryNameUJT",
                DescriptionKey = "@DbPartCategoryDescUJT",
                MetaSearchCategoryID = MetaSearchCategory.TRANSISTOR_UJT
            };
            // Base2-emitter voltage in volts, linked to TRANSISTOR_UJT_UB2E.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorUJT,
                NameKey = "@DbPartCategoryParamNameUJTUb2e",
                DescriptionKey = "@DbPartCategoryParamDescUJTUb2e",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_UJT_UB2E
            });
            // Inter-base voltage in volts, with no meta-search id.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorUJT,
                NameKey = "@DbPartCategoryParamNameUJTUb2b1",
                DescriptionKey = "@DbPartCategoryParamDescUJTUb2b1",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
            });
            // RMS emitter current in MILLIAMPER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorUJT,
                NameKey = "@DbPartCategoryParamNameUJTIerms",
                DescriptionKey = "@DbPartCategoryParamDescUJTIerms",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MILLIAMPER,
                MetaSearchParamID = MetaSearchParam.TRANSISTOR_UJT_IERMS
            });
            // Emitter current in AMPER, with no meta-search id. Its unit is a thousand times
            // larger than the RMS entry above.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = transistorUJT,
                NameKey = "@DbPartCategoryParamNameUJTIe",
                DescriptionKey = "@DbPartCategoryParamDescUJTIe",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER
            });
            // Added after its four parameters.
            categoryList.Add(transistorUJT);
            #endregion

            #endregion
            #region trigger
            // Last top-level group under rootPartCategory.
            PartCategory triggerDevice = new PartCategory()
            {
                IsGroup = true,
                ParentCategory = rootPartCategory,    // root node
                NameKey = "@DbPartCategoryNameTriggerDevice",
                DescriptionKey = "@DbPartCategoryDescTriggerDevice"
            };
            // Added before its three leaves.
            categoryList.Add(triggerDevice);
            #region triac
            // Triac leaf. Its eight keys are shared with the thyristor leaf, but the meta-search
            // ids differ (TRIGGER_TRIAC_* versus TRIGGER_SCR_*).
            PartCategory triac = new PartCategory()
            {
                ParentCategory = triggerDevice,
                NameKey = "@DbPartCategoryNameTriac",
                DescriptionKey = "@DbPartCategoryDescTriac",
                MetaSearchCategoryID = MetaSearchCategory.TRIGGER_TRIAC
            };
            // Off-state voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = triac,
                NameKey = "@DbPartCategoryParamNameTriggerDeviceUdrm",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDeviceUdrm",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRIGGER_TRIAC_UDRM
            });
            // On-state voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = triac,
                NameKey = "@DbPartCategoryParamNameTriggerDeviceUt",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDeviceUt",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRIGGER_TRIAC_UT
            });
            // RMS on-state current in amperes.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = triac,
                NameKey = "@DbPartCategoryParamNameTriggerDeviceItrms",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDeviceItrms",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.TRIGGER_TRIAC_IT_RMS
            });
            // Holding current in MILLIAMPER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = triac,
                NameKey = "@DbPartCategoryParamNameTriggerDeviceIh",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDeviceIh",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MILLIAMPER,
                MetaSearchParamID = MetaSearchParam.TRIGGER_TRIAC_IH
            });
            // Gate trigger voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = triac,
                NameKey = "@DbPartCategoryParamNameTriggerDeviceUgt",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDeviceUgt",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRIGGER_TRIAC_UGT
            });
            // Gate trigger current in MILLIAMPER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = triac,
                NameKey = "@DbPartCategoryParamNameTriggerDeviceIgt",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDeviceIgt",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MILLIAMPER,
                MetaSearchParamID = MetaSearchParam.TRIGGER_TRIAC_IGT
            });
            // Current rise rate in AMPER_PER_MICROSEC.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = triac,
                NameKey = "@DbPartCategoryParamNameTriggerDevicedIdt",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDevicedIdt",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER_PER_MICROSEC,
                MetaSearchParamID = MetaSearchParam.TRIGGER_TRIAC_DIDT
            });
            // Voltage rise rate in VOLT_PER_MICROSEC, the same unit as the op-amp slew rate.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = triac,
                NameKey = "@DbPartCategoryParamNameTriggerDevicedUdt",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDevicedUdt",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT_PER_MICROSEC,
                MetaSearchParamID = MetaSearchParam.TRIGGER_TRIAC_DUDT
            });
            // Added after its eight parameters.
            categoryList.Add(triac);
            #endregion
            #region thyristor
            // Thyristor leaf with meta-search category TRIGGER_SCR.
            PartCategory thyristor = new PartCategory()
            {
                ParentCategory = triggerDevice,
                NameKey = "@DbPartCategoryNameThyristor",
                DescriptionKey = "@DbPartCategoryDescThyristor",
                MetaSearchCategoryID = MetaSearchCategory.TRIGGER_SCR
            };
            // Off-state voltage in volts, linked to TRIGGER_SCR_UDRM.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = thyristor,
                NameKey = "@DbPartCategoryParamNameTriggerDeviceUdrm",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDeviceUdrm",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRIGGER_SCR_UDRM
            });
            // On-state voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = thyristor,
                NameKey = "@DbPartCategoryParamNameTriggerDeviceUt",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDeviceUt",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRIGGER_SCR_UT
            });
            // RMS on-state current in amperes.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = thyristor,
                NameKey = "@DbPartCategoryParamNameTriggerDeviceItrms",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDeviceItrms",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.TRIGGER_SCR_IT_RMS
            });
            // Holding current in MILLIAMPER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = thyristor,
                NameKey = "@DbPartCategoryParamNameTriggerDeviceIh",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDeviceIh",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MILLIAMPER,
                MetaSearchParamID = MetaSearchParam.TRIGGER_SCR_IH
            });
            // Gate trigger voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = thyristor,
                NameKey = "@DbPartCategoryParamNameTriggerDeviceUgt",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDeviceUgt",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRIGGER_SCR_UGT
            });

            // Gate trigger current in MILLIAMPER.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = thyristor,
                NameKey = "@DbPartCategoryParamNameTriggerDeviceIgt",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDeviceIgt",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.MILLIAMPER,
                MetaSearchParamID = MetaSearchParam.TRIGGER_SCR_IGT
            });
            // Current rise rate in AMPER_PER_MICROSEC.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = thyristor,
                NameKey = "@DbPartCategoryParamNameTriggerDevicedIdt",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDevicedIdt",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER_PER_MICROSEC,
                MetaSearchParamID = MetaSearchParam.TRIGGER_SCR_DIDT
            });
            // Voltage rise rate in VOLT_PER_MICROSEC.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = thyristor,
                NameKey = "@DbPartCategoryParamNameTriggerDevicedUdt",
                DescriptionKey = "@DbPartCategoryParamDescTriggerDevicedUdt",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT_PER_MICROSEC,
                MetaSearchParamID = MetaSearchParam.TRIGGER_SCR_DUDT
            });
            // Added after its eight parameters.
            categoryList.Add(thyristor);
            #endregion
            #region diac
            // Diac leaf, the last category built in this method.
            PartCategory diac = new PartCategory()
            {
                ParentCategory = triggerDevice,
                NameKey = "@DbPartCategoryNameDiac",
                DescriptionKey = "@DbPartCategoryDescDiac",
                MetaSearchCategoryID = MetaSearchCategory.TRIGGER_DIAC
            };
            // Repetitive peak current in amperes.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = diac,
                NameKey = "@DbPartCategoryParamNameDiacItrm",
                DescriptionKey = "@DbPartCategoryParamDescDiacItrm",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.AMPER,
                MetaSearchParamID = MetaSearchParam.TRIGGER_DIAC_ITRM
            });
            // Breakover voltage in volts.
            categoryParameterList.Add(new PartCategoryParameter()
            {
                PartCategory = diac,
                NameKey = "@DbPartCategoryParamNameDiacUbo",
                DescriptionKey = "@DbPartCategoryParamDescDiacUbo",
                ParamType = ParamTypes.NUMBER,
                Unit = Units.VOLT,
                MetaSearchParamID = MetaSearchParam.TRIGGER_DIAC_UBO
            });
            // Added after its two parameters. The #endregion lines close the diac and trigger
            // regions.
            categoryList.Add(diac);
            #endregion
            #endregion
            // Hands every collected category to the context in one call. The categories are only
            // marked for insertion here; nothing is written until SaveChanges at the end of the
            // method.
            context.PartCategories.AddRange(categoryList);
            // Parameters are registered after the categories. Each one holds its category as an
            // object rather than a key, so the context can resolve the reference when saving.
            context.PartCategoryParameters.AddRange(categoryParameterList);
            #region add a demo part

            // A list holding the single demo part, so it goes to the context through the same
            // AddRange call used for categories and parameters.
            IList<Part> parts = new List<Part>();
            // Demo part in the bipolar-transistor category. Package and StorageLocation are set as
            // objects from the partial class, while ManufacturerID is set as a raw key number.
            Part demoPart = new Part()
            {
                PartCategory = transistorBJT,
                Name = "BC182",
                Description = "Small signal bipolar transistor",
                StockLevel = 10,
                ManufacturerID = 24,        // Fairchild
                Package = packageTO92,
                Mounting = Mounts.THT,
                Condition = Conditions.NEW,
                StorageLocation = storageNPN
            };
            // Assigns a fresh list before the Add calls below, so they work on a non-null
            // collection whatever the entity sets up by default.
            demoPart.Parameters = new List<PartParameter>();
            // parameter
            demoPart.Parameters.Add(new PartParameter() { PartCategoryParameter = transistorBJT_Material, Value = "Si" });
            // Each PartParameter points at one of the BJT definition objects kept in locals above,
            // not at a key. Values are stored as strings; "NPN" is the first of the two polarity
            // entries.
            demoPart.Parameters.Add(new PartParameter() { PartCategoryParameter = transistorBJT_Polarity, Value = "NPN" });
            // "50" carries no unit text. The Unit VOLT on the Uce definition makes it 50 V.
            demoPart.Parameters.Add(new PartParameter() { PartCategoryParameter = transistorBJT_Uce, Value = "50" });
            // "60" under the Ucb definition, whose unit is VOLT.
            demoPart.Parameters.Add(new PartParameter() { PartCategoryParameter = transistorBJT_Ucb, Value = "60" });
            // "6" under the Ueb definition, whose unit is VOLT.
            demoPart.Parameters.Add(new PartParameter() { PartCategoryParameter = transistorBJT_Ueb, Value = "6" });
            // "0.1" under a definition in AMPER means 0.1 A, that is 100 mA, written with a
            // decimal point.
            demoPart.Parameters.Add(new PartParameter() { PartCategoryParameter = transistorBJT_Ic, Value = "0.1" });
            // "0.3" under WATT means 300 mW.
            demoPart.Parameters.Add(new PartParameter() { PartCategoryParameter = transistorBJT_Pd, Value = "0.3" });
            // "150" under MHZ means 150 MHz.
            demoPart.Parameters.Add(new PartParameter() { PartCategoryParameter = transistorBJT_Ft, Value = "150" });
            // Three slash-separated parts, "125", an empty middle and "500", matching the three
            // slots of the MIN_TYP_MAX hFE definition. The typical slot is left blank.
            demoPart.Parameters.Add(new PartParameter() { PartCategoryParameter = transistorBJT_hFE, Value = "125 / / 500" }); 
            // attachments
            demoPart.Attachments = new List<PartAttachment>();
            // Attachment records carry a type, a display name and a file name only. No file
            // contents are read or written in this method.
            demoPart.Attachments.Add(new PartAttachment()
            {
                Type = AttachmentType.PDF,
                Name = "Datasheet Fairchild",
                FileName = "BC182_FairchildSemiconductor.pdf"
            });
            // A second PDF record on the same part.
            demoPart.Attachments.Add(new PartAttachment()
            {
                Type = AttachmentType.PDF,
                Name = "Datasheet OnSemi",
                FileName = "BC182_ONSemiconductor.pdf"
            });
            // An IMAGE-type record, showing that one part can mix attachment types.
            demoPart.Attachments.Add(new PartAttachment()
            {
                Type = AttachmentType.IMAGE,
                Name = "Pinout",
                FileName = "BC182_pinout.png"
            });
            // The part, with its parameters and attachments set through its collections, is the
            // only entry in the list.
            parts.Add(demoPart);

            // Registers the demo part. Its parameters and attachments are reachable through the
            // part's collections, and the BJT definitions they point to are already queued above.
            context.Parts.AddRange(parts);

            #endregion
            // One call writes everything this method queued: categories, parameters, the demo
            // part, its parameters and its attachments. Relational Entity Framework providers wrap
            // SaveChanges in a transaction, so a failure leaves none of these rows written.
            context.SaveChanges();
        }
    }
}
