/*
 * Wizard page where the user picks how many samples to collect, from 1 to 3. It also shows an
 * estimated collection time that grows with that count. The choice stays on this page until
 * IsValid runs, which writes it into the shared wizard data's NumberOfSamples.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
	public class CalibrationProcessViewModel : WizardPageViewModelBase
	{
		#region Fields
		/// <summary>
		/// The only counts offered for selection. The selection starts at 1 and is not read back
		/// from the wizard data.
		/// </summary>
		private readonly List<int> _numberOfSamplesList = new List<int>{1, 2, 3};
		private int _selectedNumberOfSamples = 1;
		#endregion Fields

		#region Constructor

		public CalibrationProcessViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData) : base(owner)
		{
			SetupWizardData = setupWizardData;
		}

		#endregion Constructor

		#region Properties
		#region Model Properties (Business Layer)

		private IWizardData SetupWizardData { get; set; }
		#endregion Model Properties (Business Layer)
		public IList<int> NumberOfSamplesList
		{
			get { return _numberOfSamplesList; }
		}

		public int SelectedNumberOfSamples
		{
			get { return _selectedNumberOfSamples; }
			set 
			{
				if (_selectedNumberOfSamples == value) return;
				_selectedNumberOfSamples = value;
				OnPropertyChanged("SelectedNumberOfSamples");
				// EstimatedCollectTime is derived from the selection, so the view is told to
				// refresh it too.
				OnPropertyChanged("EstimatedCollectTime");
			}
		}

		public int EstimatedCollectTime
		{
			// The base is 50, plus 45 for each sample beyond the first. So 1 gives 50, 2 gives 95
			// and 3 gives 140.
			get { return 50 + ((SelectedNumberOfSamples - 1)*45); }
		}
		#endregion Properties

		#region Public Methods

		public override bool IsValid()
		{
			// Validation also stores the selection. Until IsValid is called, NumberOfSamples in
			// the wizard data keeps its earlier value.
			SetupWizardData.NumberOfSamples = SelectedNumberOfSamples;
			return true;
		}

		#endregion Public Methods
	}
}
