/*
 * Converts an amount typed into the entry from the unit chosen in the picker into the list of area
 * units. Changing the picker or the text calls Convert, which rebuilds the list view's items from
 * AreaUnits.GetAreaList for that amount and picker index.
 */
using AreaCalc.Helper;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.UnitConverter
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UnitHome : ContentPage
	{
		private ObservableCollection<UnitData> lstUnits = new ObservableCollection<UnitData>();
		private ObservableCollection<UnitData> lstConverterUnits = new ObservableCollection<UnitData>();

		public UnitHome()
		{
			InitializeComponent();

			lstUnits = new ObservableCollection<UnitData>(AreaUnits.GetList());
			lstConverterUnits = new ObservableCollection<UnitData>(AreaUnits.GetList());

			picker.ItemsSource = lstUnits;
			picker.ItemDisplayBinding = new Binding("UnitName");
			lstViewUnit.ItemsSource = lstConverterUnits;
			// Setting the index raises SelectedIndexChanged, so Convert runs once here with the
			// XAML default "0" already loaded by InitializeComponent, and its list is the one shown.
			picker.SelectedIndex = 0;
		}

		void picker_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Convert();
		}

		void txtValue_TextChanged(System.Object sender, Xamarin.Forms.TextChangedEventArgs e)
		{
			Convert();
		}
		private void Convert()
		{
			double amount = 0;
			// Text that does not parse, such as "12a", skips the update, so the list keeps the
			// results from the last valid amount.
			if (double.TryParse(txtValue.Text.Trim(), out amount))
			{
				var unitIndex = picker.SelectedIndex;
				var unitdata = AreaUnits.GetAreaList(amount, unitIndex);
				var converterList = new ObservableCollection<UnitData>(unitdata);
				lstViewUnit.ItemsSource = converterList;
			}
		}

		void txtValue_Unfocused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
		{
			if (string.IsNullOrEmpty(txtValue.Text))
			{
				// Setting the text raises TextChanged, so Convert runs again and the list shows
				// zero amounts.
				txtValue.Text = "0";
			}
		}
	}
}
