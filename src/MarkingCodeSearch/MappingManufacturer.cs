/*
 * Maps short abbreviation codes to full manufacturer or publisher names through a single shared
 * dictionary that is filled once, when the type is first used. The static class has no methods of
 * its own, so callers read the public field directly, usually by asking for a code and getting
 * back the display name. Matching is exact and case-sensitive, so codes that differ only in letter
 * case, such as "AD", "Ad" and "ADI", are separate entries. Several codes can lead to the same
 * name, but each code leads to exactly one name.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace MyParts.MarkingCodeSearch
{
	/// <summary>
	/// Being static, the class cannot be instantiated and acts only as a holder for the table. The
	/// runtime builds the dictionary once per application domain, on first access to the class, and
	/// every caller then shares that same instance.
	/// </summary>
	public static class MappingManufacturer
	{
		/// <summary>
		/// Built with the default string comparer, so matching is ordinal and case-sensitive. "TI"
		/// and "Ti" both give "Texas Instruments" only because each has its own entry, while "ti"
		/// finds nothing. No prefix or partial matching happens here, so a lookup for "ANPEC" does
		/// not match "AN" or "ANP"; only the full key counts. The indexer throws
		/// KeyNotFoundException for an unknown code, and TryGetValue returns false instead. A null
		/// key throws ArgumentNullException. The initializer calls Add for each pair, so a repeated
		/// key throws while the type is being initialized, and the class cannot then be used. The
		/// "YD" value is read from a shared constant rather than a literal. The field is neither
		/// readonly nor wrapped, so code elsewhere can add, remove or replace entries, or swap the
		/// whole dictionary, and every later reader sees that change. Dictionary supports several
		/// readers at once only while no thread is writing to it.
		/// </summary>
		public static Dictionary<string, string> ManufacturerMappingDictionary = new Dictionary<string, string>
{
  {
    "73M",
    "73 Amateur Radio Magazine"
  },
  {
    "AB",
    "Allen-Bradley Electronics"
  },
  {
    "AC",
    "Apple Computer"
  },
  {
    "AD",
    "Analog Devices"
  },
  {
    "AE",
    "Altera"
  },
  {
    "AG",
    "Agilent"
  },
  {
    "AI",
    "Adaptec"
  },
  {
    "AL",
    "AverLogic Technologies"
  },
  {
    "AM",
    "Advanced Micro Devices"
  },
  {
    "AO",
    "Allegro MicroSystems"
  },
  {
    "AP",
    "Advanced Power Technology"
  },
  {
    "AR",
    "Advanced RISC Machines"
  },
  {
    "AT",
    "Atmel"
  },
  {
    "AV",
    "Avago Technologies"
  },
  {
    "ACT",
    "Actel"
  },
  {
    "ADA",
    "Adaptec"
  },
  {
    "ADI",
    "Analog Devices"
  },
  {
    "AEL",
    "AEL Crystals Limited"
  },
  {
    "AIC",
    "Analog Integrations"
  },
  {
    "AKM",
    "Asahi Kasei Microsystems"
  },
  {
    "ALD",
    "Advanced Linear Devices"
  },
  {
    "ALI",
    "Acer Laboratories"
  },
  {
    "AMC",
    "Applied Microsystems"
  },
  {
    "AMD",
    "Advanced Micro Devices"
  },
  {
    "AMI",
    "American Microsystems"
  },
  {
    "AMS",
    "AMS AG"
  },
  {
    "APM",
    "Apex Microtechnolog"
  },
  {
    "ARD",
    "Arduino"
  },
  {
    "ARH",
    "Archive"
  },
  {
    "ARK",
    "ARK Logic"
  },
  {
    "ARM",
    "Advanced RISC Machines (ARM)"
  },
  {
    "ART",
    "Artesyn Technologies"
  },
  {
    "ASI",
    "Advanced Semiconductor"
  },
  {
    "ASN",
    "Asanté Technologies"
  },
  {
    "ATI",
    "ATI Technologies"
  },
  {
    "ATO",
    "Atollic AB"
  },
  {
    "ATT",
    "AT&T Technologies"
  },
  {
    "AUT",
    "Autonetics Industrial Products"
  },
  {
    "AVA",
    "Avantek"
  },
  {
    "AVX",
    "AVX"
  },
  {
    "ARRL",
    "American Radio Relay League"
  },
  {
    "Aat",
    "Advanced Analog Technology"
  },
  {
    "Abl",
    "ABLIC Inc."
  },
  {
    "Ad",
    "Analog Devices"
  },
  {
    "Adt",
    "ADDtek"
  },
  {
    "Agi",
    "Agilent"
  },
  {
    "Aic",
    "Analog Integrations"
  },
  {
    "Ali",
    "Alliance Semiconductor"
  },
  {
    "All",
    "Allegro MicroSystems"
  },
  {
    "Ame",
    "AME, Inc."
  },
  {
    "Ams",
    "AMOS Technology Limited"
  },
  {
    "Amz",
    "Amazing Microelectronics"
  },
  {
    "Ana",
    "Anachip"
  },
  {
    "Anp",
    "Anpec Electronics"
  },
  {
    "Ans",
    "AnaSem Inc."
  },
  {
    "Ant",
    "Advanced Analogic Technologies"
  },
  {
    "Anv",
    "Anova Technologies"
  },
  {
    "Anw",
    "Anwell Semiconductor"
  },
  {
    "Aom",
    "Alpha & Omega Semiconductor"
  },
  {
    "Aot",
    "IRICO AOTOM Holdings"
  },
  {
    "Ape",
    "Advanced Power Electronics"
  },
  {
    "Ask",
    "AKM Semiconductor Inc."
  },
  {
    "Asm",
    "Austria Microsystems AG"
  },
  {
    "Atr",
    "Aimtron"
  },
  {
    "Auk",
    "AUK Semiconductor"
  },
  {
    "Avi",
    "Avic Electronics"
  },
  {
    "Awn",
    "Awinic Technology"
  },
  {
    "Axl",
    "AXElite Technology"
  },
  {
    "Axp",
    "Analog Express"
  },
  {
    "agilent",
    "Agilent"
  },
  {
    "ANPEC",
    "Anpec Electronics"
  },
  {
    "Aosmd",
    "Alpha & Omega Semiconductor"
  },
  {
    "BB",
    "Burr-Brown"
  },
  {
    "BC",
    "Byte Craft Limited"
  },
  {
    "BO",
    "Bosch Sensortec"
  },
  {
    "BT",
    "Brooktree"
  },
  {
    "BU",
    "Burle Industries"
  },
  {
    "BX",
    "Batronix"
  },
  {
    "B73",
    "Box 73 Amateurfunkservice"
  },
  {
    "BAB",
    "Ball Brothers Research"
  },
  {
    "BBR",
    "Burr-Brown"
  },
  {
    "BCC",
    "Berkeley Computer"
  },
  {
    "BEC",
    "Beckman Instruments"
  },
  {
    "BEE",
    "Beehive Medical Electronics"
  },
  {
    "BLU",
    "Bluebird Electronics"
  },
  {
    "BRI",
    "BRIMAR Valves"
  },
  {
    "BTC",
    "Brooktree"
  },
  {
    "BUL",
    "Bulgin Components"
  },
  {
    "BUR",
    "Burroughs"
  },
  {
    "Bb",
    "Burr-Brown"
  },
  {
    "Bcd",
    "BCD Semiconductor Manufacturing"
  },
  {
    "Bn",
    "Born Semiconductor"
  },
  {
    "Bnc",
    "Bencent Electronics"
  },
  {
    "Brn",
    "Bourns"
  },
  {
    "Bru",
    "Bruckewell Technology"
  },
  {
    "Brw",
    "Brightwell Technology"
  },
  {
    "Bts",
    "Bytesonic"
  },
  {
    "CD",
    "Continental Device India (CDIL)"
  },
  {
    "CE",
    "Central Semiconductor"
  },
  {
    "CH",
    "Chatham"
  },
  {
    "CL",
    "Cirrus Logic"
  },
  {
    "CP",
    "Compaq Computer"
  },
  {
    "CR",
    "CRC Industries Deutschland"
  },
  {
    "CS",
    "Crystal Semiconductor"
  },
  {
    "CT",
    "Celeritous Technical Services"
  },
  {
    "CY",
    "Cypress Semiconductor"
  },
  {
    "CAH",
    "Cahners Publishing Company"
  },
  {
    "CAT",
    "Catalyst Semiconductor"
  },
  {
    "CCC",
    "Made in USSR"
  },
  {
    "CCI",
    "Circuit Cellar Incorporated"
  },
  {
    "CEI",
    "CEIBO"
  },
  {
    "CIT",
    "Citizen Electronics"
  },
  {
    "CLE",
    "Clevite Shockley Transistor"
  },
  {
    "CSC",
    "Crystal Semiconductor"
  },
  {
    "CSF",
    "Compagnie générale de télégraphie Sans Fil"
  },
  {
    "CSG",
    "Commodore Semiconductor Group"
  },
  {
    "Cal",
    "Calogic, LLC"
  },
  {
    "Can",
    "Canaan Microelectronics"
  },
  {
    "Cdi",
    "Continental Device India Limited"
  },
  {
    "Cel",
    "California Eastern Laboratories"
  },
  {
    "Cen",
    "Central Semiconductor"
  },
  {
    "Cer",
    "Ceramite Technical"
  },
  {
    "Chm",
    "Chenmko Enterprise"
  },
  {
    "Cit",
    "Chip Integration Technology"
  },
  {
    "Cmc",
    "Comchip Technology"
  },
  {
    "Cme",
    "Comchip Technology"
  },
  {
    "Cpm",
    "Chiphomer Technology"
  },
  {
    "Crp",
    "Crownpo Technology"
  },
  {
    "Csm",
    "Chengdu Sino Microelectronics"
  },
  {
    "Ctc",
    "Compact Technology"
  },
  {
    "Ctm",
    "CT Micro International"
  },
  {
    "Cts",
    "Changshu Talent Semiconductor"
  },
  {
    "Cya",
    "ChenYang-Technologies"
  },
  {
    "Cyg",
    "CYG Wayon Circuit Protection"
  },
  {
    "Cys",
    "Cystech Electronics"
  },
  {
    "Cyt",
    "Shenzen CYT Opto-Electronic Technology"
  },
  {
    "DI",
    "Diodes Incorporated"
  },
  {
    "DS",
    "Dallas Semiconductor"
  },
  {
    "DT",
    "Diotec Semiconductor"
  },
  {
    "DW",
    "Daewoo ZyMOS Technology"
  },
  {
    "DAM",
    "Dataman Programmers"
  },
  {
    "DBX",
    "dbx OEM Products Division"
  },
  {
    "DEC",
    "Digital Equipment Corporation (DEC)"
  },
  {
    "DLA",
    "Digital-Logic AG"
  },
  {
    "DSP",
    "DSP Group"
  },
  {
    "DLT",
    "Displaytech"
  },
  {
    "DTW",
    "DeTeWe AG & Co"
  },
  {
    "DARC",
    "Deutscher Amateur Radio Club"
  },
  {
    "Dac",
    "DACO Semiconductor"
  },
  {
    "Dal",
    "Dallas Semiconductor"
  },
  {
    "Dbp",
    "DB Power Tech Inc."
  },
  {
    "Dft",
    "DIOFIT Tech."
  },
  {
    "Di",
    "Diodes Inc."
  },
  {
    "Dic",
    "Diotec Semiconductor AG"
  },
  {
    "Did",
    "Diodesemi Technology Inc."
  },
  {
    "Diy",
    "DIYI Electronic Technology"
  },
  {
    "Dsk",
    "Diode Semiconductor Korea"
  },
  {
    "Dyf",
    "Dongguan You Feng Wei Electronics"
  },
  {
    "EA",
    "Electronic Assembly"
  },
  {
    "EL",
    "Élantec, Inc"
  },
  {
    "EM",
    "EM Microelectronic-Marin SA"
  },
  {
    "EP",
    "Elpida Memory"
  },
  {
    "EU",
    "Eupec"
  },
  {
    "EAA",
    "Embedded Artists AB"
  },
  {
    "EBP",
    "European Business Press SA"
  },
  {
    "EBT",
    "EBT Licht-Technik"
  },
  {
    "EEV",
    "English Electric Valve Company"
  },
  {
    "ELI",
    "V/O Electronintorg USSR"
  },
  {
    "EPS",
    "Epson"
  },
  {
    "EQN",
    "Equinox Technologies"
  },
  {
    "ESW",
    "The Edison Swan Electric Company"
  },
  {
    "EVG",
    "Elektor-Verlag"
  },
  {
    "EIAJ",
    "Electronic Industries Association of Japan"
  },
  {
    "Ecm",
    "E-CMOS"
  },
  {
    "Eic",
    "EIC Semiconductor"
  },
  {
    "Elm",
    "ELM Technology"
  },
  {
    "Em",
    "EM Microelectronic-Marin SA"
  },
  {
    "Emp",
    "Elite Semiconductor Memory Technology"
  },
  {
    "Eor",
    "Eorex"
  },
  {
    "Ers",
    "Eris Technology"
  },
  {
    "Etc",
    "Electronic Technology"
  },
  {
    "Eut",
    "Eutech Microelectronics Inc."
  },
  {
    "Ex",
    "Excelliance MOS"
  },
  {
    "Exc",
    "Excel Semiconductor"
  },
  {
    "Ext",
    "Extensive Technology"
  },
  {
    "FA",
    "Funkamateur"
  },
  {
    "FC",
    "Fischer Connectors"
  },
  {
    "FR",
    "Freescale Semiconductor"
  },
  {
    "FS",
    "Fairchild Semiconductor"
  },
  {
    "FU",
    "Fujitsu"
  },
  {
    "FER",
    "Ferranti Electronics Limited"
  },
  {
    "FIG",
    "Forth Interest Group"
  },
  {
    "FLU",
    "Fluke"
  },
  {
    "FMG",
    "Verlag falkemedia"
  },
  {
    "FOX",
    "The Foxboro Company"
  },
  {
    "FSC",
    "Fujitsu Siemens Computers"
  },
  {
    "FTS",
    "Fujitsu Technology Solutions"
  },
  {
    "FVM",
    "Franzis-Verlag"
  },
  {
    "FWE",
    "Kombinat VEB Funkwerk Erfurt"
  },
  {
    "F",
    "Fairchild Semiconductor"
  },
  {
    "Fag",
    "Fagor Electronica"
  },
  {
    "Fch",
    "Fairchild Semiconductor"
  },
  {
    "Fci",
    "FCI Semiconductor"
  },
  {
    "Fee",
    "Feeling Team Inc."
  },
  {
    "Fer",
    "Ferranti Semiconductors"
  },
  {
    "Fis",
    "First Silion"
  },
  {
    "Fit",
    "Fitipower Integrated Technology"
  },
  {
    "Fji",
    "Fuji Semiconductor"
  },
  {
    "Fmd",
    "Fremont Micro Devices Inc."
  },
  {
    "Fos",
    "Foshan Blue Rocket Electronics"
  },
  {
    "Fre",
    "Frontier Electronics"
  },
  {
    "Frm",
    "Formosa Microsemi"
  },
  {
    "Frt",
    "Fortune Semiconductor"
  },
  {
    "Fs",
    "First Semiconductor"
  },
  {
    "Fsl",
    "Foslink Semiconductor"
  },
  {
    "GE",
    "General Electric"
  },
  {
    "GI",
    "General Instrument"
  },
  {
    "GO",
    "Gould Instrument Systems"
  },
  {
    "GS",
    "General Semiconductor"
  },
  {
    "GBL",
    "GigaBit Logic"
  },
  {
    "GEL",
    "Geloso S.p.A."
  },
  {
    "GOU",
    "Gould Electronics"
  },
  {
    "GPD",
    "Germanium Power Devices Corp"
  },
  {
    "GPI",
    "Green Publishing, Inc"
  },
  {
    "GTE",
    "GTE Microcircuits"
  },
  {
    "GWG",
    "VEB Gleichrichterwerk Grossräschen"
  },
  {
    "GWS",
    "VEB Gleichrichterwerk Stahnsdorf"
  },
  {
    "Gal",
    "Galaxy Semiconductor"
  },
  {
    "Gam",
    "Gamma Microelectronics"
  },
  {
    "Gda",
    "Good-Ark Electronics"
  },
  {
    "Gen",
    "Gennum"
  },
  {
    "Glo",
    "Globaltech Semiconductor"
  },
  {
    "Gme",
    "Galaxy Microelectronics"
  },
  {
    "Gmm",
    "Hangzhou Jiemao Microelectronics"
  },
  {
    "Gmt",
    "Global Mixed-mode Technology Inc."
  },
  {
    "Gns",
    "GeneSiC Semiconductor Inc."
  },
  {
    "Go2",
    "Go2Silicon Inc."
  },
  {
    "Gse",
    "General Semiconductor"
  },
  {
    "Gsm",
    "Guilin Strong Micro Electronics"
  },
  {
    "Gtm",
    "GTM"
  },
  {
    "Gtmi",
    "GT Microelectronics"
  },
  {
    "HA",
    "Harris Semiconductor"
  },
  {
    "HI",
    "Hitachi"
  },
  {
    "HM",
    "Hamamatsu Photonics"
  },
  {
    "HO",
    "Honeywell International"
  },
  {
    "HP",
    "Hewlett Packard"
  },
  {
    "HT",
    "Holtek Semiconductor"
  },
  {
    "HY",
    "Hyundai Semiconductor"
  },
  {
    "HEB",
    "HEB Digitaltechnik"
  },
  {
    "HFO",
    "Kombinat VEB Halbleiterwerk"
  },
  {
    "HUG",
    "Hughes Solid State Products"
  },
  {
    "HZV",
    "Heise Zeitschriften Verlag"
  },
  {
    "Hid",
    "High diode Semiconductor"
  },
  {
    "Hit",
    "Hitachi, Ltd."
  },
  {
    "Hng",
    "Hangshun Integrated Circuit R&D"
  },
  {
    "Hot",
    "Hottech Electronics"
  },
  {
    "Hrc",
    "Jianxing Heroic Electronic Technology"
  },
  {
    "Hsn",
    "Hi-Sincerity Microelectronics"
  },
  {
    "Htc",
    "HTC Korea"
  },
  {
    "Htk",
    "Holtek Semiconductor Inc."
  },
  {
    "Htt",
    "Hittite Microwave"
  },
  {
    "Hy",
    "HY Electronic"
  },
  {
    "Hyc",
    "Hycon Tech."
  },
  {
    "IA",
    "innovASIC"
  },
  {
    "IB",
    "IBM Microelectronics Division"
  },
  {
    "IC",
    "Integrated Circuit Systems"
  },
  {
    "ID",
    "Integrated Device Technology"
  },
  {
    "IF",
    "Infineon"
  },
  {
    "IH",
    "iC-Haus"
  },
  {
    "II",
    "ICT Inc"
  },
  {
    "IL",
    "Intersil"
  },
  {
    "IN",
    "Intel"
  },
  {
    "IQ",
    "IQD Limited"
  },
  {
    "IR",
    "International Rectifier"
  },
  {
    "IS",
    "ISSI Integrated Silicon Solution"
  },
  {
    "IT",
    "ITT Semiconductors"
  },
  {
    "IX",
    "IXYS"
  },
  {
    "IBM",
    "IBM Microelectronics Division"
  },
  {
    "ICE",
    "ICE Technology"
  },
  {
    "ICS",
    "Integrated Circuit Systems"
  },
  {
    "ICT",
    "Integrated Circuit Technology Corp"
  },
  {
    "IDG",
    "Verlag IDG Magazine Media"
  },
  {
    "IDT",
    "Integrated Device Technology"
  },
  {
    "INS",
    "Innovative Elektronik Systems"
  },
  {
    "IPS",
    "Integrated Power Semiconductors Limited"
  },
  {
    "IQD",
    "IQD Limited"
  },
  {
    "ITT",
    "ITT Semiconductors"
  },
  {
    "Icm",
    "ICmic-UniKL Academy"
  },
  {
    "Ids",
    "iDESYN Semiconductor"
  },
  {
    "Idt",
    "Integrated Device Technology"
  },
  {
    "Imp",
    "IMP, Inc."
  },
  {
    "Inf",
    "Infineon"
  },
  {
    "Inp",
    "INPAQ Technology"
  },
  {
    "Inw",
    "Infinewin Electron Technique"
  },
  {
    "Irf",
    "International Rectifier"
  },
  {
    "Isc",
    "Inchange Semiconductor"
  },
  {
    "Ish",
    "Isahaya Electronics"
  },
  {
    "Isl",
    "Intersil"
  },
  {
    "Itt",
    "ITT Intermetall"
  },
  {
    "Ixs",
    "IXYS"
  },
  {
    "INFINEON",
    "Infineon"
  },
  {
    "JU",
    "JUMPtec Industrielle Computertechnik AG"
  },
  {
    "JAP",
    "Unidentified Japanese manufacturer"
  },
  {
    "JRC",
    "New Japan Radio"
  },
  {
    "Jbs",
    "Jian Hui Power Electronics Technology"
  },
  {
    "Jce",
    "Jiangsu Changjiang Electronics Technology"
  },
  {
    "Jgd",
    "Jinan Gude Electronic Device"
  },
  {
    "Jiu",
    "JinYu Semiconductor"
  },
  {
    "Jiy",
    "JinYu Semiconductor"
  },
  {
    "KB",
    "Kingbright Electric Co"
  },
  {
    "KO",
    "Kontron Embedded Module"
  },
  {
    "KEI",
    "Keil Elektronik"
  },
  {
    "Kau",
    "Kodenshi AUK"
  },
  {
    "Kec",
    "Korea Electronics"
  },
  {
    "Kex",
    "KEXIN Group"
  },
  {
    "Ktc",
    "Kingbor Technology"
  },
  {
    "LA",
    "Lattice Semiconductor"
  },
  {
    "LC",
    "LSI/CSI, LSI Computer Systems"
  },
  {
    "LD",
    "LOGIC Devices Incorporated"
  },
  {
    "LF",
    "Littlefuse Inc"
  },
  {
    "LG",
    "LG Semicon"
  },
  {
    "LS",
    "Linear Systems"
  },
  {
    "LT",
    "Linear Technology"
  },
  {
    "LGS",
    "LG Semicon"
  },
  {
    "LIT",
    "Litronix, Inc"
  },
  {
    "LME",
    "L. M. Ericsson"
  },
  {
    "LPC",
    "Lineage Power"
  },
  {
    "Lch",
    "Shanghai LeadChip Microelectronics"
  },
  {
    "Ldt",
    "Shanghai Leiditech Electronics Technology"
  },
  {
    "Lfr",
    "Lucky Forest"
  },
  {
    "Lge",
    "Luguang Electronic Technology"
  },
  {
    "Lif",
    "Littelfuse, Inc."
  },
  {
    "Lin",
    "LinFinity Microelectronics"
  },
  {
    "Ljg",
    "Jinan LuJing Semiconductor"
  },
  {
    "Lmo",
    "Leimao Electronic Technology"
  },
  {
    "Lns",
    "Linear Integrated System"
  },
  {
    "Lrc",
    "Leshan Radio Company"
  },
  {
    "Lsr",
    "Shanghai Lunsure Electronic Technology"
  },
  {
    "Ltc",
    "Linear Technology"
  },
  {
    "Ltk",
    "Lyontek Incorporation"
  },
  {
    "Lto",
    "Lite-On Semiconductor"
  },
  {
    "Ltr",
    "Leadtrend Technology"
  },
  {
    "MA",
    "Matsushita Automation Controls"
  },
  {
    "MB",
    "Mitsubishi Electric"
  },
  {
    "MC",
    "Macronix International"
  },
  {
    "ME",
    "Melcher AG"
  },
  {
    "MH",
    "MHS Matra-Harris Semiconductor"
  },
  {
    "MI",
    "Microchip Technology"
  },
  {
    "MK",
    "Mostek"
  },
  {
    "ML",
    "Micro Linear"
  },
  {
    "MN",
    "Micronas"
  },
  {
    "MO",
    "Motorola"
  },
  {
    "MP",
    "Micro Power Systems"
  },
  {
    "MR",
    "Micrel"
  },
  {
    "MS",
    "Microsoft"
  },
  {
    "MT",
    "Mitel Semiconductor"
  },
  {
    "MW",
    "Microware System"
  },
  {
    "MX",
    "Maxim Integrated Products"
  },
  {
    "MAR",
    "Marconi Applied Technologies"
  },
  {
    "MAZ",
    "Mazda Semiconductors"
  },
  {
    "MCP",
    "Microchip Technology"
  },
  {
    "MEX",
    "Megaxess"
  },
  {
    "MHG",
    "VEB Mikroelektronik Robert Harnau Grossräschenn"
  },
  {
    "MHS",
    "MHS Matra-Harris Semiconductor"
  },
  {
    "MIC",
    "Micrel"
  },
  {
    "MIK",
    "Jan Example"
  },
  {
    "MIL",
    "Military Sources"
  },
  {
    "MLS",
    "VEB Mikroelektronik Karl Liebknecht Stahnsdorf"
  },
  {
    "MME",
    "VEB Mikroelektronik Karl Marx Erfurt"
  },
  {
    "MMI",
    "Monolithic Memories Incorporated"
  },
  {
    "MOL",
    "Molex Incorporated"
  },
  {
    "MOS",
    "MOS Technology"
  },
  {
    "MOT",
    "Motorola"
  },
  {
    "MOX",
    "Maxoptix"
  },
  {
    "MPI",
    "V/O Mashpriborintorg (USSR)"
  },
  {
    "MPM",
    "VEB Mikroelektronik Wilhelm Pieck Mühlhausen"
  },
  {
    "MPS",
    "Monolithic Power Systems"
  },
  {
    "MQP",
    "MQP Electronics"
  },
  {
    "MSC",
    "Microsemi"
  },
  {
    "MSF",
    "Microtechnology Services Frankfurt"
  },
  {
    "MSN",
    "VEB Mikroelektronik Anna Seghers Neuhaus"
  },
  {
    "MTI",
    "Micron Semiconductor"
  },
  {
    "MVI",
    "Mosel Vitelic"
  },
  {
    "MUL",
    "Mullard Electronic Products Limited"
  },
  {
    "Mam",
    "Matrix Microtech"
  },
  {
    "Mas",
    "Micro Analog Systems"
  },
  {
    "Max",
    "Maxim Integrated Products"
  },
  {
    "Mc",
    "Mini-Circuits"
  },
  {
    "Mcc",
    "Microchip Technology"
  },
  {
    "Mco",
    "Micro Commercial Components"
  },
  {
    "Mcr",
    "Micrel"
  },
  {
    "Mdd",
    "Microdiode Electronics (Jiangsu)"
  },
  {
    "Mde",
    "MDE Semiconductor"
  },
  {
    "Mei",
    "MEI Semiconductor"
  },
  {
    "Mep",
    "MegaPower Semiconductor"
  },
  {
    "Mer",
    "Meritek Electronics"
  },
  {
    "Mic",
    "Master Instrument Corporation of Shanghai"
  },
  {
    "Mit",
    "Mitsubishi Electric"
  },
  {
    "Mlc",
    "MiniLogic Device"
  },
  {
    "Mos",
    "MOSA Electronics"
  },
  {
    "Mot",
    "Motorola"
  },
  {
    "Msc",
    "Microsemi Integrated Products Division"
  },
  {
    "Msp",
    "Mospec Semiconductor"
  },
  {
    "Mts",
    "Matsuki Electronic Company"
  },
  {
    "Mur",
    "Murata"
  },
  {
    "MINI",
    "Mini-Circuits"
  },
  {
    "NE",
    "NEC"
  },
  {
    "NI",
    "National Instruments"
  },
  {
    "NO",
    "Nordic Semiconductor"
  },
  {
    "NP",
    "Newport Components"
  },
  {
    "NS",
    "National Semiconductor"
  },
  {
    "NT",
    "NTE Electronics"
  },
  {
    "NX",
    "NXP Semiconductors"
  },
  {
    "NEC",
    "NEC"
  },
  {
    "NEX",
    "Nexperia"
  },
  {
    "NJR",
    "New Japan Radio"
  },
  {
    "NKT",
    "Newmarket Transistor Ltd"
  },
  {
    "NMB",
    "NMB Semiconductor"
  },
  {
    "NSC",
    "National Semiconductor"
  },
  {
    "NTE",
    "NTE Electronics"
  },
  {
    "NXP",
    "NXP Semiconductors"
  },
  {
    "NJRC",
    "New Japan Radio"
  },
  {
    "Nat",
    "National Semiconductor"
  },
  {
    "Ncp",
    "Wuxi NCE Power"
  },
  {
    "Nec",
    "Nippon Electrical Company"
  },
  {
    "Nex",
    "Nexperia"
  },
  {
    "Ngh",
    "Nlightning Technology"
  },
  {
    "Nic",
    "NIC Components"
  },
  {
    "Nih",
    "Nihon Inter Electronics"
  },
  {
    "Njr",
    "New Japan Radio"
  },
  {
    "Nln",
    "Shanghai Natlinear Electronics"
  },
  {
    "Nsc",
    "National Semiconductor"
  },
  {
    "Nte",
    "NTE Electronics"
  },
  {
    "NxC",
    "NXP China"
  },
  {
    "NxH",
    "NXP Hong Kong"
  },
  {
    "NxM",
    "NXP Malaysia"
  },
  {
    "Nxp",
    "NXP Semiconductors"
  },
  {
    "OK",
    "OKI Semiconductor"
  },
  {
    "OM",
    "Omron"
  },
  {
    "ON",
    "Onsemi"
  },
  {
    "OP",
    "Optek Technology"
  },
  {
    "OS",
    "Osram Opto Semiconductors"
  },
  {
    "OKI",
    "OKI Semiconductor"
  },
  {
    "OLI",
    "Olimex Ltd"
  },
  {
    "Ons",
    "ON Semiconductor"
  },
  {
    "Org",
    "Origin Semiconsuctor"
  },
  {
    "Ouy",
    "Ouyada Electronics"
  },
  {
    "PC",
    "Power Computing"
  },
  {
    "PH",
    "Philips"
  },
  {
    "PL",
    "Penta Laboratories"
  },
  {
    "PN",
    "Panasonic"
  },
  {
    "PR",
    "PREMA Semiconductor"
  },
  {
    "PS",
    "Plessey Semiconductors"
  },
  {
    "PT",
    "Power Trends"
  },
  {
    "PAN",
    "Panasonic"
  },
  {
    "PHI",
    "Philips Electronics"
  },
  {
    "PHY",
    "PHYTEC Messtechnik"
  },
  {
    "PMI",
    "Precision Monolithics Incorporated"
  },
  {
    "PQI",
    "Power Quotient International"
  },
  {
    "PTI",
    "Powertip Technology"
  },
  {
    "Pam",
    "Power Analog Microelectronics"
  },
  {
    "Pan",
    "Panasonic (Matsushita)"
  },
  {
    "Pcr",
    "PulseCore Semiconductor"
  },
  {
    "Per",
    "Pericom Semiconductor"
  },
  {
    "PhC",
    "Philips China"
  },
  {
    "PhH",
    "Philips Hong Kong"
  },
  {
    "Phi",
    "Philips"
  },
  {
    "PhM",
    "Philips, Malaysia"
  },
  {
    "Pic",
    "Paceleader Industrial"
  },
  {
    "Pjt",
    "PanJIT Semiconductor"
  },
  {
    "Pln",
    "Planeta International Group"
  },
  {
    "Plx",
    "Plextron Tech."
  },
  {
    "Prt",
    "Protek Devices"
  },
  {
    "Pti",
    "Pericom Technology"
  },
  {
    "Ptr",
    "Polytronics Technology"
  },
  {
    "PHILIPS(NXP)",
    "Philips"
  },
  {
    "QC",
    "Qualcomm Incorporated"
  },
  {
    "QL",
    "QLogic"
  },
  {
    "QS",
    "Quality Semiconductor"
  },
  {
    "QT",
    "QT Optoelectronics"
  },
  {
    "QU",
    "Quantum"
  },
  {
    "QEU",
    "Quarndon Electronics"
  },
  {
    "RC",
    "RCA Radio"
  },
  {
    "RE",
    "Renesas"
  },
  {
    "RO",
    "Rohm"
  },
  {
    "RP",
    "relpol S.A"
  },
  {
    "RS",
    "RS Components"
  },
  {
    "RT",
    "Raytheon Electronics"
  },
  {
    "RW",
    "Rockwell International"
  },
  {
    "RAY",
    "Raytheon Manufacturing"
  },
  {
    "RBI",
    "Reed Business Information"
  },
  {
    "RCA",
    "RCA Radio"
  },
  {
    "RED",
    "Code Red Technologies"
  },
  {
    "RFL",
    "Florida RF Labs"
  },
  {
    "RFM",
    "RF Micro Devices"
  },
  {
    "RFT",
    "RFT (Made in GDR)"
  },
  {
    "RIC",
    "Ricoh"
  },
  {
    "RTC",
    "Richtek Technology"
  },
  {
    "RWI",
    "Rockwell International"
  },
  {
    "RWN",
    "VEB Röhrenwerk Anna Seghers Neuhaus"
  },
  {
    "Rct",
    "Richtek Technology"
  },
  {
    "Rec",
    "Rectron Semiconductor"
  },
  {
    "Ren",
    "Renesas"
  },
  {
    "Rfe",
    "RFE International, Inc."
  },
  {
    "Rhm",
    "Rohm"
  },
  {
    "Ric",
    "Ricoh"
  },
  {
    "Roh",
    "Rohm"
  },
  {
    "Rul",
    "Ruilong Yuan Electronics"
  },
  {
    "RICHTEK",
    "Richtek Technology"
  },
  {
    "RICOH",
    "Ricoh"
  },
  {
    "ROHM",
    "Rohm"
  },
  {
    "SA",
    "Sanken"
  },
  {
    "SE",
    "Semtech"
  },
  {
    "SG",
    "Silicon General"
  },
  {
    "SH",
    "Sharp"
  },
  {
    "SI",
    "Seiko Instruments"
  },
  {
    "SK",
    "Semikron International"
  },
  {
    "SL",
    "Silicon Laboratories"
  },
  {
    "SM",
    "Siemens"
  },
  {
    "SN",
    "SANYO"
  },
  {
    "SO",
    "Sony"
  },
  {
    "SS",
    "Samsung Electronics"
  },
  {
    "ST",
    "STMicroelectronics"
  },
  {
    "SU",
    "Supertex"
  },
  {
    "SV",
    "Svetlana Electron Devices"
  },
  {
    "SY",
    "Sylvania"
  },
  {
    "SDI",
    "Solitron Devices"
  },
  {
    "SEE",
    "Seeed Technology"
  },
  {
    "SEQ",
    "SEEQ Technology Incorporated"
  },
  {
    "SGA",
    "SGS-ATES Componenti Elettronici S.p.A"
  },
  {
    "SGI",
    "Silicon Graphics"
  },
  {
    "SGL",
    "Siglent Technologies"
  },
  {
    "SGM",
    "Shengbang Microelectronics"
  },
  {
    "SGS",
    "SGS-Thompson"
  },
  {
    "SIE",
    "Siemens"
  },
  {
    "SIG",
    "Signetics"
  },
  {
    "SII",
    "Seiko Instruments"
  },
  {
    "SIL",
    "Siliconix Incorporated"
  },
  {
    "SIP",
    "Sipex"
  },
  {
    "SIT",
    "Sitronix Technology"
  },
  {
    "SMC",
    "Standard Microsystems"
  },
  {
    "SME",
    "Sun Microelectronics"
  },
  {
    "SNY",
    "Embedded Systems Laboratories, SUNY at Stony Brook"
  },
  {
    "SRU",
    "Sperry Rand"
  },
  {
    "SSC",
    "Sierra Semiconductor"
  },
  {
    "SSE",
    "Samsung"
  },
  {
    "SSI",
    "Silicon Systems"
  },
  {
    "SSM",
    "Solid State Micro Technology for Music"
  },
  {
    "SSP",
    "Solid State Products Company"
  },
  {
    "SSS",
    "Solid State Scientific"
  },
  {
    "SST",
    "Silicon Storage Technology"
  },
  {
    "STA",
    "Star Co"
  },
  {
    "STC",
    "Standard Telephones and Cables Ltd"
  },
  {
    "STE",
    "SYS TEC electronic"
  },
  {
    "STK",
    "Simtek"
  },
  {
    "SVE",
    "Svetlana Electron Devices"
  },
  {
    "SYG",
    "Synergy Semiconductor"
  },
  {
    "SYL",
    "Sylvania Electric Products"
  },
  {
    "SYN",
    "Synertek Incorporated"
  },
  {
    "SYQ",
    "SyQuest Technology"
  },
  {
    "SYT",
    "Syntaq Limited"
  },
  {
    "Sam",
    "Samsung"
  },
  {
    "San",
    "Sanyo"
  },
  {
    "Sbt",
    "Silicon-Based Technology"
  },
  {
    "Se",
    "Si-En Technology"
  },
  {
    "Sea",
    "Starsea Electronic"
  },
  {
    "Sec",
    "Secos"
  },
  {
    "Sew",
    "Seaward Electronics"
  },
  {
    "Sgm",
    "SG Micro Limited"
  },
  {
    "Shb",
    "Shanghai Belling"
  },
  {
    "Shi",
    "Shindengen Electric"
  },
  {
    "Shp",
    "StarHope"
  },
  {
    "Sie",
    "Siemens"
  },
  {
    "Sii",
    "Seiko Instruments"
  },
  {
    "Sil",
    "Silicon General"
  },
  {
    "Sip",
    "Sipex"
  },
  {
    "Sir",
    "Sirenza Microdevices"
  },
  {
    "Sit",
    "Sitech Semiconductors"
  },
  {
    "Six",
    "Siliconix"
  },
  {
    "Sk",
    "SK Technology"
  },
  {
    "Sky",
    "Skyworks Solutions"
  },
  {
    "Slb",
    "Silicon Laboratories"
  },
  {
    "Slk",
    "Silikron Semiconductor"
  },
  {
    "Sln",
    "Hangzhou Silan Microelectronics"
  },
  {
    "Sls",
    "SLS Semiconductor"
  },
  {
    "Smc",
    "SMC Diode Solutions"
  },
  {
    "Sme",
    "Semtech Electronics"
  },
  {
    "Smm",
    "Semimier Semiconductor"
  },
  {
    "Smt",
    "Semtech"
  },
  {
    "Soc",
    "Socay Electronics"
  },
  {
    "Soy",
    "Sony"
  },
  {
    "Srj",
    "Srj"
  },
  {
    "Srt",
    "Sart Science and Technology Develompent"
  },
  {
    "Ssc",
    "Silicon Standard"
  },
  {
    "Sst",
    "Shanghai Semitech"
  },
  {
    "Sta",
    "Stanson Technology"
  },
  {
    "Ste",
    "SGS-Thomson Microelectronics"
  },
  {
    "Stx",
    "Supertex"
  },
  {
    "Sum",
    "Sunmate Semiconductor"
  },
  {
    "Sup",
    "SUPEC Electronics"
  },
  {
    "Sur",
    "Supge Components "
  },
  {
    "Sus",
    "SynSemi"
  },
  {
    "Sy",
    "Shunye Enterprise"
  },
  {
    "Syn",
    "Sync Power"
  },
  {
    "STMICRO",
    "STMicroelectronics"
  },
  {
    "TC",
    "TelCom Semiconductor"
  },
  {
    "TD",
    "Teledyne Semiconductor"
  },
  {
    "TE",
    "Tecknit Europe Limited"
  },
  {
    "TF",
    "Three-Five Systems"
  },
  {
    "TH",
    "Thomson-CSF"
  },
  {
    "TI",
    "Texas Instruments"
  },
  {
    "TK",
    "Tekmos"
  },
  {
    "TM",
    "Temic Telefunken Semiconductors"
  },
  {
    "TO",
    "Toshiba"
  },
  {
    "TR",
    "Triscend"
  },
  {
    "TS",
    "Tung-Sol Electric"
  },
  {
    "TX",
    "TranSwitch"
  },
  {
    "TAO",
    "Texas Advanced Optoelectronic Solutions"
  },
  {
    "TDY",
    "Teledyne Semiconductor"
  },
  {
    "TEK",
    "Tektronix"
  },
  {
    "TES",
    "Tesla (CSSR)"
  },
  {
    "TKF",
    "Telefunken"
  },
  {
    "TRA",
    "TRACO Electronic AG"
  },
  {
    "TRW",
    "TRW LSI Products"
  },
  {
    "TSC",
    "Taiwan Semiconductor"
  },
  {
    "Tac",
    "Tak Cheong Semiconductor"
  },
  {
    "Tde",
    "Top Dynamic Enterprises"
  },
  {
    "Tem",
    "Temic Semiconductors"
  },
  {
    "Tfk",
    "Temic Telefunken"
  },
  {
    "Tfr",
    "Tin Far Electronic"
  },
  {
    "Thn",
    "Thinki Semiconductor"
  },
  {
    "Tho",
    "Thomson"
  },
  {
    "Ti",
    "Texas Instruments"
  },
  {
    "Tok",
    "Toko"
  },
  {
    "Tor",
    "Torex Semiconductor"
  },
  {
    "Tos",
    "Toshiba"
  },
  {
    "Trs",
    "Transys Electronics"
  },
  {
    "Tsc",
    "Taiwan Semiconductor Company"
  },
  {
    "Ttr",
    "TAITRON Components"
  },
  {
    "TOREX",
    "Torex Semiconductor"
  },
  {
    "UM",
    "Unicorn Microelectronics"
  },
  {
    "UN",
    "Unitrode"
  },
  {
    "UMA",
    "Universale Mikro-Architekturen"
  },
  {
    "UMC",
    "United Microelectronics"
  },
  {
    "UTC",
    "Unisonic Technologies"
  },
  {
    "Un",
    "UN Semiconductor"
  },
  {
    "Uns",
    "Union Semiconductor"
  },
  {
    "Utc",
    "Unisonic Technologies"
  },
  {
    "VA",
    "Vantis"
  },
  {
    "VC",
    "Vicor"
  },
  {
    "VI",
    "Vitesse Semiconductor"
  },
  {
    "VS",
    "Vishay Semiconductor"
  },
  {
    "VAL",
    "VALVO"
  },
  {
    "VCH",
    "VCH Limited"
  },
  {
    "VIS",
    "Vishay Semiconductor"
  },
  {
    "VTC",
    "VTC Incorporated"
  },
  {
    "VTI",
    "VLSI Technology"
  },
  {
    "Val",
    "Valvo"
  },
  {
    "Vs",
    "Vishay Semiconductor"
  },
  {
    "VISHAY",
    "Vishay Semiconductor"
  },
  {
    "WB",
    "Winbond"
  },
  {
    "WD",
    "Western Digital"
  },
  {
    "WF",
    "VEB Werk für Fernsehelektronik"
  },
  {
    "WM",
    "Wolfson Microelectronics"
  },
  {
    "WS",
    "WorldSemi"
  },
  {
    "WBN",
    "VEB Werk für Bauelemente der Nachrichtentechnik"
  },
  {
    "WDC",
    "The Western Design Center"
  },
  {
    "WFB",
    "VEB Werk für Fernsehelektronik Berlin"
  },
  {
    "WGI",
    "1001001, Inc."
  },
  {
    "WHB",
    "Werk für Halbleiter-Bauelemente"
  },
  {
    "WSI",
    "Waferscale Integration, Inc. (WSI)"
  },
  {
    "Wej",
    "WEJ Electronic"
  },
  {
    "Wil",
    "Willas Electronic"
  },
  {
    "Wjc",
    "WJ Communications"
  },
  {
    "Ws",
    "Will Semiconductor"
  },
  {
    "Wte",
    "Won-Top Electronics"
  },
  {
    "Wtr",
    "Weitron Technology"
  },
  {
    "XC",
    "Xicor"
  },
  {
    "XE",
    "XEMICS S.A."
  },
  {
    "XI",
    "XILINX"
  },
  {
    "XR",
    "EXAR"
  },
  {
    "Xgt",
    "Xiangtuo Electronics"
  },
  {
    "Xpt",
    "Tshen Zhen Xptek Technology"
  },
  {
    "Xsh",
    "Xiang Shuo Electronics"
  },
  {
    "YA",
    "Yamaichi Electronics"
  },
  {
    "YD",
    MCore.Utils.StringUtil.STR_DASH2},
  {
    "YM",
    "Yaesu Electronics"
  },
  {
    "YEH",
    "YEH Technology"
  },
  {
    "Yan",
    "Yangjie Electronic Tech."
  },
  {
    "Ybn",
    "Yobon Technologies"
  },
  {
    "Yea",
    "Yea Shin Technology"
  },
  {
    "Yen",
    "Yenyo Technology"
  },
  {
    "Ynt",
    "Yint Electronics"
  },
  {
    "ZE",
    "Zetex Semiconductors"
  },
  {
    "ZI",
    "Zilog"
  },
  {
    "ZL",
    "Zarlink Semiconductor"
  },
  {
    "ZT",
    "Ziatech"
  },
  {
    "ZMD",
    "Zentrum Mikroelektronik Dresden"
  },
  {
    "ZYM",
    "ZyMOS"
  },
  {
    "Zbo",
    "Zibo Micro Commercial Components"
  },
  {
    "Zet",
    "Zetex"
  },
  {
    "Zlg",
    "Zilog"
  },
  {
    "Zow",
    "Zowie Technology"
  },
  {
    "Zx",
    "Zetex"
  }
};
	}
}
