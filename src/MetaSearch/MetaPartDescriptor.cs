/*
 * Describes one part found by a meta search: MetaPartParameter holds a single parameter value with
 * its unit and a Type saying how the value bounds the parameter, and MetaPartDescriptor gathers
 * name, package, manufacturers, parameters, datasheets, images and distributor order data for one
 * part. Only some properties are set through the base class's SetProperty, while the rest are
 * plain auto-properties. Name and AddManufacturer normalize their input before storing it, and the
 * copy constructor carries over only a subset of the scalar fields.
 */
using MCore.Model;
using MCore.Utils;
using MyParts.Model;
using MyParts.DistributorSearch;
using System.Collections.Generic;
using MCore.Model.FormElements;
using static MyParts.Model.MetaSearchParamUtil;

namespace MyParts.MetaSearch
{
    public class MetaPartParameter : NotifyPropertyBase
    {
        public MetaSearchParam Id { get; set; }
        /// <summary>
        /// Computed from Id on every read, so it has no setter and always matches the current Id.
        /// </summary>
        public string Name { get { return MetaSearchParamDisplayParams.GetDisplayText(Id); } }
        public string Description { get; set; }
        public string Value { get; set; }
        public string Value2 { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string Unit { get; set; } = string.Empty;

        private bool _mappable;
        public bool Mappable { get { return this._mappable; } set { SetProperty(ref this._mappable, value); } }

        public enum MetaPartParameterType
        {
            MIN,
            TYP,
            MAX,
            RANGE,
            /// <summary>
            /// Value is reached or exceeded (&gt;= Value).
            /// </summary>
            GTE,
            /// <summary>
            /// Value is not exceeded (&lt;= Value).
            /// </summary>
            LTE
        }

        /// <summary>
        /// A parameter whose Type is never set counts as MAX.
        /// </summary>
        public MetaPartParameterType Type { get; set; } = MetaPartParameterType.MAX;

        public string ValueWithUnit
        {
            get
            {
                // Only RANGE uses Value2, as the upper end; all other types ignore it.
                if(Type == MetaPartParameterType.RANGE)
                {
                    return Value + " ... " + Value2 + StringUtil.CH_SPACE + Unit;
                }
                return Value + StringUtil.CH_SPACE + Unit;
            }
        }

        public override string ToString()
        {
            if(Type == MetaPartParameterType.RANGE)
            {
                // With Value "1", Value2 "5", Unit "V" and Type RANGE, the text after the Id reads
                // "= 1 ... 5 V RANGE".
                return "MetaSearchPartParameter{" + Id.ToString() + " = " + Value + " ... " + Value2 + " " + Unit + " " + Type.ToString() + "}";
            }
            else
            {
                return "MetaSearchPartParameter{" + Id.ToString() + " = " + Value + " " + Unit + " " + Type.ToString() + "}";
            }
        }
    }

    public class MetaPartDescriptor : NotifyPropertyBase
    {
        public MetaPartDescriptor()
        {
        }
        /// <summary>
        /// Copies only the fields listed below; the lists, PartPreview, PartPreviewFormGroup,
        /// ProductImage, OrderNumber, StockLevel and Price keep the defaults of a new instance, so
        /// ManufacturerList is empty even when Manufacturer is copied.
        /// </summary>
        public MetaPartDescriptor(MetaPartDescriptor other) {
            MetaSource = other.MetaSource;
            DistributorSource = other.DistributorSource;
            Category = other.Category;
            Name = other.Name;
            Description = other.Description;
            DetailsDescription = other.DetailsDescription;
            Marking = other.Marking;
            Package = other.Package;
            PackageMappable = other.PackageMappable;
            Manufacturer = other.Manufacturer;
            ManufacturerMappable = other.ManufacturerMappable;
            DetailsUrl = other.DetailsUrl;
            DetailsAvailable = other.DetailsAvailable;
            DatasheetType = other.DatasheetType;
            TooMuchTraffic = other.TooMuchTraffic;
        }

        public MetaPartSource MetaSource { get; set; }
        public DistributorSource DistributorSource { get; set; }

        private MetaSearchCategory _category;
        public MetaSearchCategory Category { get { return _category; } set { SetProperty(ref _category, value); } }

        private string _name;
        public string Name
        {
            get {
                return this._name; 
            }
            set
            {
                // Every StringUtil.CH_SLASH and CH_BACKSLASH becomes CH_DASH, and null stays null
                // through the ?. chain. The field is written directly, without SetProperty.
                this._name = value?.Replace(StringUtil.CH_SLASH,StringUtil.CH_DASH)?.Replace(StringUtil.CH_BACKSLASH, StringUtil.CH_DASH);
            }
        }
        public string Description { get; set; }

        public string DetailsDescription { get; set; }

        public string Marking { get; set; }

        private string _package;
        public string Package { get { return _package; } set { SetProperty(ref _package, value); } }

        public IList<string> PackageImageUrlList { get; set; } = new List<string>();

        private bool _packageMappable;
        public bool PackageMappable { get { return _packageMappable; } set { SetProperty(ref _packageMappable, value); } }

        private List<string> _manufacturerList = new List<string>();
        public List<string> ManufacturerList { get { return _manufacturerList; } set { SetProperty(ref _manufacturerList, value); } }

        private string _manufacturer;
        public string Manufacturer { get { return _manufacturer; } set { SetProperty(ref _manufacturer, value); } }

        public void AddManufacturer(string manufacturer)
        {
            // Null stays null, and any other name is trimmed, so null, empty and trimmed-empty
            // input all return on the next line.
            manufacturer = manufacturer != null ? StringUtil.GetTrimmedUTF8(manufacturer) : null;
            if(string.IsNullOrEmpty(manufacturer)) return;
            // The duplicate check uses the trimmed name before MapManufacturerName runs, while the
            // mapped name is what gets stored.
            if(ManufacturerList.Contains(manufacturer)) return;
            manufacturer = MetaSearchUtil.MapManufacturerName(manufacturer);

            ManufacturerList.Add(manufacturer);
            // The first manufacturer added becomes Manufacturer when none is set yet. It is
            // written to the field, bypassing SetProperty.
            if (string.IsNullOrEmpty(_manufacturer)) _manufacturer = manufacturer;
        }

        private bool _manufacturerMappable;
        public bool ManufacturerMappable { get { return _manufacturerMappable; } set { SetProperty(ref _manufacturerMappable, value); } }

        public string DetailsUrl { get; set; }

        public bool DetailsAvailable { get; set; }

        public string DatasheetType { get; set; }

        public IList<MetaPartParameter> Parameters { get; set; } = new List<MetaPartParameter>();

        public IList<MetaPartDatasheet> DatasheetLinks { get; set; } = new List<MetaPartDatasheet>();

        public Part PartPreview { get; set; }

        public FormGroup PartPreviewFormGroup { get; set; }

        public MetaPartImage ProductImage { get; set; } = new MetaPartImage();

        public bool AddProductImageToNewPart { get; set; } = true;

        public bool TooMuchTraffic { get; set; }

        public string OrderNumber { get; set; }
        public string StockLevel { get; set; }
        public string Price { get; set; }

        public string DistributorNote { 
            get { 
                // Returns null when there is no OrderNumber; otherwise the display text of
                // DistributorSource, then ": ", then the order number.
                if(!string.IsNullOrEmpty(OrderNumber)) {
                    return DistributorSourceUtil.DistributorSourceDisplayParams.GetDisplayText(DistributorSource) + ": " + OrderNumber;
                }
                return null;
            }
        }

        public IList<MetaPartOrderInfo> OrderInfoParameters { get; set; } = new List<MetaPartOrderInfo>();

        public override string ToString()
        {
            return "PartDescriptor{ Category: " + Category.ToString() + ", Name: " + Name + ", Package: " + Package + "}";
        }
    }
}
