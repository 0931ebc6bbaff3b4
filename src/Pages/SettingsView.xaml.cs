/*
 * Code-behind for the settings page: it binds the layout to a form group, selects a requested tab
 * after loading, fills an example grid with sample parts, and re-renders an example number and
 * date whenever SetExampleCulture is called. The grid's columns are defined in the constructor,
 * but its rows and enum display parameters are only supplied when the grid raises Loaded.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MCore.GuiElements.Common;
using MCore.Model.FormElements;
using MCore.Utils;
using MyParts.Model;

namespace MyParts.Pages
{
	/// <summary>
	/// Interaction logic for SettingsView.xaml
	/// </summary>
	public partial class SettingsView : UserControl
	{
		/// <summary>
		/// Column headers are resolved from localized resource text once per view instance.
		/// </summary>
		private string COLUMN_PART_NAME = StringUtil.GetResourceText("ColumnPartName");
		private string COLUMN_PART_DESCRIPTION = StringUtil.GetResourceText("ColumnPartDescription");
		private string COLUMN_PART_MOUNTING = StringUtil.GetResourceText("ColumnPartMounting");
		private string COLUMN_PART_STOCK_LEVEL = StringUtil.GetResourceText("ColumnPartStockLevel");
		private string COLUMN_PART_CONDITION = StringUtil.GetResourceText("ColumnPartCondition");
		/// <summary>
		/// Kept as fields so that the grid's Loaded handler can attach enum display parameters
		/// after the example rows are built.
		/// </summary>
		private ColumnDef mountingColumnDef;
		private ColumnDef conditionColumnDef;

		public SettingsView(FormGroup dataContext, string selectedTab)
		{
			this.InitializeComponent();
			this._layoutRoot.DataContext = dataContext;
			// Tab selection waits for Loaded; a null tab leaves the default selection.
			this._layoutRoot.Loaded += (s, o) =>
			{
				if (selectedTab != null)
				{
					this._layoutRoot.SelectTabById(selectedTab);
				}
			};

			InitExampleGrid();
		}

		/// <summary>
		/// Resolves the culture that the settings manager would use for this language and
		/// display-format source, shows its name without the region part in the CultureInfoName
		/// field, and applies that culture to the example number and date.
		/// </summary>
		public void SetExampleCulture(CultureInfo fromLangCulture, DisplayFormatsSource source)
		{
			CultureInfo culture = SettingsManager.Instance.GetEffectiveCultureInfo(fromLangCulture, source);
			string text = culture.DisplayName;
			// Cuts off a trailing region in parentheses: for "English (United States)" the '(' is
			// at index 8, so Substring(0, 7) keeps "English" and also drops the space before it.
			// When there is no '(' (-1), the '(' is at index 0, or the name is null, the text is
			// left unchanged.
			int i = text?.IndexOf("(") ?? -1;
			if (i > 0)
			{
				text = text.Substring(0, i - 1);
			}

			((_layoutRoot.DataContext as FormGroup)?.Properties["CultureInfoName"] as FormField)?.SetValue(text);
			// Clearing the DataContext and restoring it after changing Language makes the bindings
			// re-evaluate, so the values are reformatted in the new culture. The date is refreshed
			// only when the number has a data context.
			object exampleNumberContext = ExampleNumber.DataContext;
			if (exampleNumberContext != null)
			{
				ExampleNumber.DataContext = null;
				ExampleNumber.Language = XmlLanguage.GetLanguage(culture.Name);
				ExampleNumber.DataContext = exampleNumberContext;

				object exampleDateContext = ExampleDate.DataContext;
				ExampleDate.DataContext = null;
				ExampleDate.Language = XmlLanguage.GetLanguage(culture.Name);
				ExampleDate.DataContext = exampleDateContext;
			}
		}

		/// <summary>
		/// Defines five Part columns and then waits for the grid's Loaded event to add the sample
		/// rows.
		/// </summary>
		private void InitExampleGrid()
		{
			List<ColumnDef> columns = new List<ColumnDef>();
			columns.Add(ColumnDef.Create(COLUMN_PART_NAME, typeof(Part), "Name", true));
			columns.Add(ColumnDef.Create(COLUMN_PART_DESCRIPTION, typeof(Part), "Description", true));
			mountingColumnDef = ColumnDef.Create(COLUMN_PART_MOUNTING, typeof(Part), "Mounting", true);
			columns.Add(mountingColumnDef);
			columns.Add(ColumnDef.Create(COLUMN_PART_STOCK_LEVEL, typeof(Part), "StockLevel", true));
			conditionColumnDef = ColumnDef.Create(COLUMN_PART_CONDITION, typeof(Part), "Condition", true);
			columns.Add(conditionColumnDef);

			this.ExampleGrid.SetColumns(columns, "");

			this.ExampleGrid.Loaded += (s, o) =>
			{
				List<Part> examples = new List<Part>(){
				new Part() { Name = "BC546", Description = "NPN Bipolar transistor", Mounting = Mounts.THT, StockLevel = 100, Condition = Conditions.NEW},
				new Part() { Name = "BC556", Description = "PNP Bipolar transistor", Mounting = Mounts.THT, StockLevel = 100, Condition = Conditions.NEW },
				new Part() { Name = "IRF840", Description = "Power MOSFET", Mounting = Mounts.THT, StockLevel = 25, Condition = Conditions.NEW},
				new Part() { Name = "TIC246M", Description = "Sensitive Gate Triac", Mounting = Mounts.THT, StockLevel = 8, Condition = Conditions.USED},
				new Part() { Name = "LM7805", Description = "Positive voltage regulator", Mounting = Mounts.THT, StockLevel = 15, Condition = Conditions.NEW },
				new Part() { Name = "NE555", Description = "Single Timer", Mounting = Mounts.THT, StockLevel = 5, Condition = Conditions.USED },
				new Part() { Name = "OP27", Description = "Operational Amplifier", Mounting = Mounts.THT, StockLevel = 10, Condition = Conditions.NEW },
				new Part() { Name = "TL072", Description = "Dual JFET-input op amp", Mounting = Mounts.SMD, StockLevel = 10, Condition = Conditions.NEW },
				new Part() { Name = "PIC12F675", Description = "Microcontroller", Mounting = Mounts.THT, StockLevel = 12, Condition = Conditions.NEW },
				new Part() { Name = "ATMega88P", Description = "Microcontroller", Mounting = Mounts.SMD, StockLevel = 12, Condition = Conditions.NEW },
				};

				// Only the mounting values that occur in the samples are passed to the builder,
				// each once and sorted by enum value; here those values are THT and SMD.
				List<System.Enum> mountings = examples.Select(p => p.Mounting).Distinct().OrderBy(mounting => mounting).Cast<System.Enum>().ToList();
				mountingColumnDef.EnumDisplayParams = new EnumValueToDisplayParamsDictionary.Builder(MountsUtil.MountsDisplayParams, mountings).ToReadOnly();

				// In the same way, the conditions are limited to those in the samples, here NEW
				// and USED.
				List<System.Enum> conditions = examples.Select(p => p.Condition).Distinct().OrderBy(condition => condition).Cast<System.Enum>().ToList();
				conditionColumnDef.EnumDisplayParams = new EnumValueToDisplayParamsDictionary.Builder(ConditionsUtil.ConditionsDisplayParams, conditions).ToReadOnly();

				// Rows are set last, after both column definitions have received their display
				// parameters.
				this.ExampleGrid.SetFilterableRows(examples);
			};
		}
	}
}
