/*
 * Defines the export column set, the localized column labels, the XLSX options and the per-part
 * data objects that an export writes. ExportPartsSettings starts with every column selected.
 * ConverExportColumnsToEnabledList turns the chosen column keys into a flag array that follows the
 * order of AllPartColumns. ExportPart expects a flag array in that layout and reads it by the IDX_
 * positions. It copies only the enabled fields from a Part and turns attachments and parameters
 * into ExportAttachment and ExportPartParameter items. An ExportPart's check state reports to its
 * ParentCategory so that the category can recompute a combined state.
 */
using System.Collections.Generic;
using Color = System.Drawing.Color;
using Colors = System.Drawing.Color;
using MCore.Model.DtoAnnotations;
using MCore.Utils;
using MyParts.Model;

namespace MyParts.ExportImport
{
	public class ExportPartsSettings
	{
#pragma warning disable CS1591
		/// <summary>
		/// These keys are both the entries stored in ExportColumns and the keys of
		/// ExportColumnsDisplayParams. COL_PART_NUMBER is in neither AllPartColumns nor the label
		/// table, and ExportPart copies PartNumber whatever the flags say.
		/// </summary>
		public const string COL_PART_NUMBER = "Part number";
		public const string COL_MFG_PART_NUMBER = "Manufacturer part number";
		public const string COL_MARKING = "Marking";
		public const string COL_DESCRIPTION = "Description";
		public const string COL_MANUFACTURER = "Manufacturer";
		public const string COL_PACKAGE = "Package";
		public const string COL_MOUNTING = "Mounting";
		public const string COL_STORAGE_LOCATION = "Storage location";
		public const string COL_STOCK_LEVEL = "Stock level";
		public const string COL_MIN_STOCK = "Min. stock";
		public const string COL_CONDITION = "Condition";
		public const string COL_NOTE = "Note";
		public const string COL_ATTACHMENTS = "Attachments";
		public const string COL_PARAMETERS = "Parameters";

		/// <summary>
		/// Each IDX_ value is the position of its column in the default AllPartColumns, and so in
		/// ColumnsEnabled. For example, COL_NOTE sits at position 10, which is IDX_NOTE. Reordering
		/// that list without renumbering makes ExportPart read the wrong flag.
		/// </summary>
		public const int IDX_MFG_PART_NUMBER = 0;
		public const int IDX_MARKING = 1;
		public const int IDX_DESCRIPTION = 2;
		public const int IDX_MANUFACTURER = 3;
		public const int IDX_PACKAGE = 4;
		public const int IDX_MOUNTING = 5;
		public const int IDX_STORAGE_LOCATION = 6;
		public const int IDX_STOCK_LEVEL = 7;
		public const int IDX_MIN_STOCK = 8;
		public const int IDX_CONDITION = 9;
		public const int IDX_NOTE = 10;
		public const int IDX_ATTACHMENTS = 11;
		public const int IDX_PARAMETERS = 12;

		/// <summary>
		/// Maps each of the 13 selectable column keys to a label looked up by resource id. These
		/// are the same keys as AllPartColumns.
		/// </summary>
		public static readonly EnumStringToDisplayParamsDictionary ExportColumnsDisplayParams = new EnumStringToDisplayParamsDictionary.Builder
		{
			{ COL_MFG_PART_NUMBER, EnumDisplayParams.FromResourceText( "LabelPartManufacturerName" ) },
			{ COL_MARKING, EnumDisplayParams.FromResourceText( "LabelPartMarking" ) },
			{ COL_DESCRIPTION, EnumDisplayParams.FromResourceText( "LabelPartDescription" ) },
			{ COL_MANUFACTURER, EnumDisplayParams.FromResourceText( "LabelPartManufacturer" ) },
			{ COL_PACKAGE, EnumDisplayParams.FromResourceText( "LabelPartPackage" ) },
			{ COL_MOUNTING, EnumDisplayParams.FromResourceText( "LabelPartMounting" ) },
			{ COL_STORAGE_LOCATION, EnumDisplayParams.FromResourceText( "LabelPartStorageLocation" ) },
			{ COL_STOCK_LEVEL, EnumDisplayParams.FromResourceText( "LabelPartStockLevel" ) },
			{ COL_MIN_STOCK, EnumDisplayParams.FromResourceText( "LabelPartMinStockLevel" ) },
			{ COL_CONDITION, EnumDisplayParams.FromResourceText( "LabelPartCondition" ) },
			{ COL_NOTE, EnumDisplayParams.FromResourceText( "LabelPartNote" ) },
			{ COL_ATTACHMENTS, EnumDisplayParams.FromResourceText( "TitleAttachments" ) },
			{ COL_PARAMETERS, EnumDisplayParams.FromResourceText( "TitleParameters" ) }
		}.ToReadOnly();

		/// <summary>
		/// Sixteen colors that GetNextTabColor hands out in turn; the cycle length follows the
		/// array's length.
		/// </summary>
		public static Color[] TabColors =
		{
			Colors.LightSlateGray,
			Colors.LightSteelBlue,
			Colors.LightSkyBlue,
			Colors.LightSeaGreen,
			Colors.LightGreen,
			Colors.LightYellow,
			Colors.Khaki,
			Colors.Gold,
			Colors.LightSalmon,
			Colors.Plum,
			Colors.SandyBrown,
			Colors.Tan,
			Colors.Goldenrod,
			Colors.NavajoWhite,
			Colors.PowderBlue,
			Colors.MediumTurquoise
		};
#pragma warning restore CS1591

		/// <summary>
		/// Number of colors handed out since the last reset. It only grows and is wrapped by a
		/// modulo when read.
		/// </summary>
		private int _colorIndex;
		
		/// <summary>
		/// The order of this list defines the layout of ColumnsEnabled and must stay in step with
		/// the IDX_ constants.
		/// </summary>
		[FormIgnore]
		public List<string> AllPartColumns { get; set; } = new List<string>
		{
			COL_MFG_PART_NUMBER,
			COL_MARKING,
			COL_DESCRIPTION,
			COL_MANUFACTURER,
			COL_PACKAGE,
			COL_MOUNTING,
			COL_STORAGE_LOCATION,
			COL_STOCK_LEVEL,
			COL_MIN_STOCK,
			COL_CONDITION,
			COL_NOTE,
			COL_ATTACHMENTS,
			COL_PARAMETERS
		};
		
		/// <summary>
		/// Holds the chosen column keys as objects. It starts with every key, so a new settings
		/// object exports all columns.
		/// </summary>
		[LabelTextId( "LabelExportColumns" )]
		[FormLeafType]
		public List<object> ExportColumns { get; set; } = new List<object>();
		
		[LabelTextId( "LabelExportXlsxUseColorTheme" )]
		public bool XlsxUseColorTheme { get; set; } = true;
		
		[LabelTextId( "LabelExportXlsxUseAutoFilter" )]
		public bool XlsxUseAutoFilter { get; set; } = true;
		
		[LabelTextId( "LabelExportXlsxFreezePane" )]
		public bool XlsxFreezePane { get; set; } = true;

		public ExportPartsSettings()
		{
			// Copies the entries rather than sharing the list, so later edits to ExportColumns
			// leave AllPartColumns unchanged.
			ExportColumns.AddRange( AllPartColumns );
		}

		public Color GetFirstTabColor()
		{
			// Resetting the index makes each sequence start again at LightSlateGray.
			_colorIndex = 0;
			return GetNextTabColor();
		}

		public Color GetNextTabColor()
		{
			// Example: the 17th call after a reset reads index 16 % 16 = 0, which is
			// LightSlateGray again.
			Color color = TabColors[_colorIndex % TabColors.Length];
			_colorIndex += 1;
			return color;
		}

		/// <summary>
		/// Null until ConverExportColumnsToEnabledList runs; after that it holds one flag per
		/// AllPartColumns entry, in the same order.
		/// </summary>
		[FormIgnore]
		public bool[] ColumnsEnabled { get; private set; }

		/// <summary>
		/// Rebuilds the flags from scratch on each call. Duplicate keys, or keys not in
		/// AllPartColumns, have no effect. Example: ExportColumns holding "Note" and "Marking"
		/// gives true only at 1 (IDX_MARKING) and 10 (IDX_NOTE).
		/// </summary>
		public void ConverExportColumnsToEnabledList()
		{
			var i = 0;
			ColumnsEnabled = new bool[AllPartColumns.Count];
			foreach( string col in AllPartColumns )
			{
				// Contains on a List<object> compares with Equals, which string overrides, so a
				// match is by exact, case-sensitive text.
				ColumnsEnabled[i] = ExportColumns.Contains( col );
				i += 1;
			}
		}
		
		[FormIgnore]
		public string TargetDirectory { get; set; }
		
		[FormIgnore]
		public string TargetFileName { get; set; }
		
		[FormIgnore]
		public int FailedCopy { get; set; }

		[LabelTextId( "LabelExportFileFormat" )]
		public ExportFormats ExportFormat { get; set; }
		
		[LabelTextId( "LabelExportCopyAttachments" )]
		public bool CopyAttachments { get; set; }
	}

	/// <summary>
	/// Flat, string-only form of one part parameter as it is written to an export file.
	/// </summary>
	public class ExportPartParameter
	{
		public string Name { get; set; } = string.Empty;
		public string Description { get; set; } = string.Empty;
		public string ParamType { get; set; } = Model.ParamTypes.TEXT.ToString();
		public string Value { get; set; } = string.Empty;
		public string Unit { get; set; } = string.Empty;

		public ExportPartParameter()
		{
		}

		/// <summary>
		/// The category parameter may be null for name, description, type and unit, but
		/// partParameter must not be null.
		/// </summary>
		public ExportPartParameter( PartCategoryParameter partCategoryParameter, PartParameter partParameter )
		{
			// With a null category, Name, Description and Unit become empty strings but ParamType
			// becomes null. A null partParameter throws at the Value line.
			Name = partCategoryParameter?.NameInvariant ?? "";
			Description = partCategoryParameter?.DescriptionInvariant ?? "";
			ParamType = partCategoryParameter?.ParamType.ToString();
			Value = partParameter.Value ?? "";
			// Unit stores the unit's display text rather than the raw unit value.
			Unit = partCategoryParameter != null ? UnitsUtil.UnitsDisplayParams.GetDisplayText( partCategoryParameter.Unit ) : "";
		}
	}
	
	public class ExportPart : MCore.Model.NotifyPropertyBase
	{
		[FormIgnore]
		public bool? IsExpanded { get; set; } = false;
		
		/// <summary>
		/// Parts start checked, so they are selected unless the user clears them.
		/// </summary>
		private bool? _isChecked = true;

		public ExportPart()
		{
		}
		
		/// <summary>
		/// colEnabled needs at least 13 entries, read by the IDX_ constants. Each disabled scalar
		/// column leaves its property null. A disabled Attachments or Parameters column stays null,
		/// while an enabled one with no source items becomes an empty list.
		/// </summary>
		public ExportPart( Part part, bool[] colEnabled )
		{
			PartCategoryName = part.PartCategory?.NameInvariant;
			PartNumber = part.Name;
			if( colEnabled[ExportPartsSettings.IDX_MFG_PART_NUMBER] )
				ManufacturerPartNumber = part.ManufacturerPartName ?? "";
			if( colEnabled[ExportPartsSettings.IDX_MARKING] )
				Marking = part.Marking ?? "";
			if( colEnabled[ExportPartsSettings.IDX_DESCRIPTION] )
				Description = part.Description ?? "";
			if( colEnabled[ExportPartsSettings.IDX_MANUFACTURER] )
				Manufacturer = ( part.ManufacturerID == Model.Manufacturer.DEFAULT_MANUFACTURER_ID ? "" : part.Manufacturer?.Name ?? "" );
			if( colEnabled[ExportPartsSettings.IDX_PACKAGE] )
				Package = ( part.PackageID == Model.Package.DEFAULT_PACKAGE_ID ? "" : part.Package?.Name ?? "" );
			if( colEnabled[ExportPartsSettings.IDX_MOUNTING] )
				Mounting = Model.MountsUtil.GetExportName( part.Mounting );
			if( colEnabled[ExportPartsSettings.IDX_STORAGE_LOCATION] )
				StorageLocation = ( part.StorageLocationID == Model.StorageLocation.DEFAULT_STORAGE_LOCATION_ID ? "" :  part.StorageLocation?.ExportName ?? "" );
			if( colEnabled[ExportPartsSettings.IDX_STOCK_LEVEL] )
				StockLevel = part.StockLevel;
			if( colEnabled[ExportPartsSettings.IDX_MIN_STOCK] )
				MinStockLevel = part.MinStockLevel;
			if( colEnabled[ExportPartsSettings.IDX_CONDITION] )
				Condition = Model.ConditionsUtil.GetExportName( part.Condition );
			if( colEnabled[ExportPartsSettings.IDX_NOTE] )
				Note = part.Note ?? "";
			if( colEnabled[ExportPartsSettings.IDX_ATTACHMENTS] )
			{
				Attachments = new List<ExportAttachment>();
				if( part.Attachments != null )
				{
					foreach( PartAttachment at in part.Attachments )
					{
						// Each ExportAttachment is built from the owning part together with the
						// attachment.
						var ea = new ExportAttachment( part, at );
						Attachments.Add( ea );
					}
				}
			}
			if( colEnabled[ExportPartsSettings.IDX_PARAMETERS] )
			{
				Parameters = new List<ExportPartParameter>();
				if( part.Parameters != null )
				{
					foreach( PartParameter pp in part.Parameters )
					{
						// The parameter's category definition may be null; the ExportPartParameter
						// constructor then fills in empty strings.
						var epp = new ExportPartParameter( pp.PartCategoryParameter, pp );
						Parameters.Add( epp );
					}
				}
			}
		}

		public string PartCategoryName { get; set; }
		public string PartNumber { get; set; }
		public string ManufacturerPartNumber { get; set; }
		public string Marking { get; set; }
		public string Description { get; set; }
		public string Manufacturer { get; set; }
		public string Package { get; set; }
		public string Mounting { get; set; }
		public string StorageLocation { get; set; }
		public int? StockLevel { get; set; }
		public int? MinStockLevel { get; set; }
		public string Condition { get; set; }
		public string Note { get; set; }
		public IList<ExportAttachment> Attachments { get; set; }
		public IList<ExportPartParameter> Parameters { get; set; }

		[FormIgnore]
		public ImportPartCategory ParentCategory { get; set; }

		[FormIgnore]
		public bool? IsChecked
		{
			get
			{
				return _isChecked;
			}
			set
			{ 
				SetIsChecked( value, true );
			} 
		}

		/// <summary>
		/// Returns early on an unchanged value, so no PropertyChanged is raised. When updateParent
		/// is true and a parent exists, the parent recomputes its combined state before this change
		/// is announced.
		/// </summary>
		public void SetIsChecked( bool? value, bool updateParent )
		{
			if( value == _isChecked )
				return;
			_isChecked = value;
			if( updateParent && ParentCategory != null )
				ParentCategory.VerifyCheckState();
			OnPropertyChanged( "IsChecked" );
		}
	}
}
