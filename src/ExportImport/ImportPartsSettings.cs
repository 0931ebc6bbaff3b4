/*
 * Holds the options for one parts import: the owning PartsTabItem, the source folder, file name
 * and format, and flags for importing attachments and for creating missing categories, parameters,
 * manufacturers, packages and storage locations. Every flag defaults to true.
 */
using MCore.Model.DtoAnnotations;
using MyParts.Pages;

namespace MyParts.ExportImport
{
	public class ImportPartsSettings
	{
		[FormIgnore]
		public PartsTabItem PartsTabItem { get; set; }
		
		[FormIgnore]
		public string SourceDirectory { get; set; }
		
		[LabelTextId( "LabelImportFileName" )]
		public string SourceFileName { get; set; }
		
		/// <summary>
		/// Import reuses the export format enum and has no initializer, so it starts at the enum's
		/// default value.
		/// </summary>
		[LabelTextId( "LabelImportFileFormat" )]
		public ExportFormats ImportFormat { get; set; }

		[LabelTextId( "LabelImportCreateMissingPartCategories" )]
		public bool ImportCreateMissingPartCategories { get; set; } = true;

		[LabelTextId( "LabelImportCreateMissingPartCategoryParameters" )]
		public bool ImportCreateMissingPartCategoryParameters { get; set; } = true;

		[LabelTextId( "LabelImportCreateMissingManufacturers" )]
		public bool ImportCreateMissingManufacturers { get; set; } = true;

		[LabelTextId( "LabelImportCreateMissingPackages" )]
		public bool ImportCreateMissingPackages { get; set; } = true;

		[LabelTextId( "LabelImportCreateMissingStorageLocations" )]
		public bool ImportCreateMissingStorageLocations { get; set; } = true;
		
		[LabelTextId( "LabelImportAttachments" )]
		public bool ImportAttachments { get; set; } = true;
	}
}
