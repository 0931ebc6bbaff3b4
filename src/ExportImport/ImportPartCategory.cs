/*
 * Groups imported parts under one category node and keeps its check state, category choice and
 * error total in line with those parts. AddPart subscribes to each part's PropertyChanged, so any
 * ErrorCount change re-sums ErrorCount over all of Parts. Checking the category pushes the value
 * down to its parts. VerifyCheckState pulls their states up, giving null for a mix, and both
 * directions forward to RootCategory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MCore.Model;
using MCore.Model.DtoAnnotations;
using MCore.Utils;
using MyParts.Model;

namespace MyParts.ExportImport
{
	public class ImportPartCategory : NotifyDataErrorInfoBase
	{
		private int _errorCount;
		
		/// <summary>
		/// Only parts added here get the subscription, though the sum reads every entry in Parts.
		/// </summary>
		public void AddPart( ImportPart imPart )
		{
			Parts.Add( imPart );
			imPart.PropertyChanged += ImPart_PropertyChanged;
		}

		private void ImPart_PropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			if( "ErrorCount".Equals( e.PropertyName ) )
			{
				var errorCount = 0;
				foreach( var p in Parts )
				{
					errorCount += p.ErrorCount;
				}
				ErrorCount = errorCount;
			}
		}

		[FormIgnore]
		public ImportPartCategoryRoot RootCategory { get; set; }
		
		public string Name { get; set; } = string.Empty;
						
		[FormIgnore]
		public List<ImportPart> Parts { get; set; } = new List<ImportPart>();
		
		[FormIgnore]
		public bool? IsExpanded { get; set; } = false;

		private bool? _isChecked = true;

		[FormIgnore]
		public bool? IsChecked
		{
			get
			{
				return _isChecked;
			}
			set
			{ 
				SetIsChecked( value, true, true );
			} 
		}

		public void SetIsChecked( bool? value, bool updateChildren, bool updateParent )
		{
			if( value == _isChecked )
				return;
			_isChecked = value;
			// Parts are updated with updateParent false, so the category is not re-verified once
			// per part. A null (mixed) value is never pushed down.
			if( updateChildren &&  _isChecked.HasValue && Parts != null )
			{
				foreach( ImportPart p in Parts )
				{
					p.SetIsChecked( _isChecked, false );
				}
			}
			if( updateParent && RootCategory != null )
				RootCategory.VerifyCheckState();
			OnPropertyChanged( "IsChecked" );
		}

		public void VerifyCheckState()
		{
			if( Parts == null )
				return;
			// Example: parts true, true, false give null, and all true gives true. An empty Parts
			// list yields null.
			bool? state = null;
			var i = 0;
			foreach( ImportPart p in Parts )
			{
				bool? thisState = p.IsChecked;
				if( i == 0 )
				{
					state = thisState;
				}
				else if( state != thisState )
				{
					state = null;
					break;
				}
				i++;
			}
			SetIsChecked( state, false, true );
		}
		
		[FormIgnore]
		public List<PartCategory> ComboPartCategories { get; set; }

		private int? _partCategoryID = 0;
		
		[FormIgnore]
		public int? PartCategoryID
		{
			get
			{
				return _partCategoryID;
			}
			set
			{
				if( _partCategoryID != value )
				{
					_partCategoryID = value;
					ValidateCategoryId();
					OnPropertyChanged( "PartCategoryID" );
				}
			}
		}

		[FormIgnore]
		public bool PartCategoryIdMappable { get; set; }

		public void ValidateCategoryId()
		{
			ClearErrors( "PartCategoryID" );
			// Only a checked category needs an id. Both null and 0 count as unset, and the field
			// starts at 0.
			if( IsChecked == true && ( PartCategoryID == null || PartCategoryID == 0 ) )
			{
				AddError( "PartCategoryID", StringUtil.GetResourceText( "StatusImportSelectValidPartCategory" ) );
			}
		}

		public int ValidateParts()
		{
			var errorCount = 0;
			foreach( ImportPart imPart in Parts )
			{
				// A part without a form group adds zero errors.
				errorCount += imPart.PartFormGroup?.Validate() ?? 0;
				errorCount += imPart.PartParametersFormGroup?.Validate() ?? 0;
			}
			return errorCount;
		}

		public int ErrorCount
		{
			get
			{
				return _errorCount;
			}
			set
			{
				SetProperty( ref _errorCount, value, nameof(ErrorCount) );
			}
		}
	}
}
