using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Dialogs.SelectProgramUnitsDialog
{
	/// <summary>
	/// Offers the level, velocity and flow unit choices. Each selection is stored as a UnitType and
	/// mapped back to an item in its list.
	/// </summary>
	public class SelectProgramUnitsDialogViewModel : ViewModelBase
	{

		#region Constructors

		public SelectProgramUnitsDialogViewModel()
		{
			// Log text is formatted with en-US so that traces read the same whatever the user's
			// locale.
			m_eNUSCulture = CultureInfo.GetCultureInfo("en-US");

			// This is used here at the bottom of operator methods to ensure that EVERY code path yields a log trace.
			// That will help during troubleshooting in the field.  Please be vigilant in following this practice.
			m_log = ServiceLocator.Current.GetInstance<ILoggerFacade>();


			// Set the level unit list.
			LevelUnitList = new List<MeasurementUnitComparable>();
			// The lists are built once here, in the order GetUnitList returns them, and never
			// change afterwards.
			foreach (UnitType unitType in FS950DataParamTypes.GetUnitList(ChannelType.eCT_Level))
			{
				LevelUnitList.Add(new MeasurementUnitComparable(unitType));
			}


			// Set the velocity unit list.
			VelocityUnitList = new List<MeasurementUnitComparable>();
			foreach (UnitType unitType in FS950DataParamTypes.GetUnitList(ChannelType.eCT_Velocity))
			{
				VelocityUnitList.Add(new MeasurementUnitComparable(unitType));
			}


			// Set the flow unit list.
			FlowUnitList = new List<MeasurementUnitComparable>();
			foreach (UnitType unitType in FS950DataParamTypes.GetUnitList(ChannelType.eCT_Flow))
			{
				FlowUnitList.Add(new MeasurementUnitComparable(unitType));
			}


			m_log.Log("SelectProgramUnitsDialogViewModel created successfully.", Category.Debug, Priority.None);
		}

		#endregion

		#region Bindable Properties

		public List<MeasurementUnitComparable> LevelUnitList
		{
			get;
			private set;
		}

		public MeasurementUnitComparable SelectedLevelUnit
		{
			get
			{
				// Returns null when no list item carries the stored unit. The binding then shows
				// no selection.
				return LevelUnitList.Where(x => x.MeasurementUnit == m_selectedLevelUnit).FirstOrDefault();
			}
			set
			{
				// Only the unit is kept. Any instance carrying the same unit selects the matching
				// list item.
				m_selectedLevelUnit = value.MeasurementUnit;
				OnPropertyChanged("SelectedLevelUnit");
			}
		}

		public List<MeasurementUnitComparable> VelocityUnitList
		{
			get;
			private set;
		}

		public MeasurementUnitComparable SelectedVelocityUnit
		{
			get
			{
				return VelocityUnitList.Where(x => x.MeasurementUnit == m_selectedVelocityUnit).FirstOrDefault();
			}
			set
			{
				m_selectedVelocityUnit = value.MeasurementUnit;
				OnPropertyChanged("SelectedVelocityUnit");
			}
		}

		public List<MeasurementUnitComparable> FlowUnitList
		{
			get;
			private set;
		}

		public MeasurementUnitComparable SelectedFlowUnit
		{
			get
			{
				return FlowUnitList.Where(x => x.MeasurementUnit == m_selectedFlowUnit).FirstOrDefault();
			}
			set
			{
				m_selectedFlowUnit = value.MeasurementUnit;
				OnPropertyChanged("SelectedFlowUnit");
			}
		}

		#endregion

		#region Commands

		public ICommand OkCommand
		{
			get
			{
				// Created lazily so that every read returns the same command instance.
				if (m_okCommand == null)
					m_okCommand = new DelegateCommand(OkExecute);

				return m_okCommand;
			}
		}

		/// <summary>
		/// Requires all three selections to resolve to list items, because the log line reads
		/// DisplayNameShort from each.
		/// </summary>
		private void OkExecute()
		{
			// This is used here at the bottom of commands to ensure that EVERY code path yields a log trace.
			// That will help during troubleshooting in the field.  Please be vigilant in following this practice.
			m_log.Log(
				string.Format(
					m_eNUSCulture,
					"SelectProgramUnitsDialogViewModel.OkExecute(). Level: {0}, Velocity: {1}, Flow: {2}",
					SelectedLevelUnit.DisplayNameShort,
					SelectedVelocityUnit.DisplayNameShort,
					SelectedFlowUnit.DisplayNameShort),
				Category.Debug,
				Priority.None);

			DoCloseWindow();
		}

		#endregion

		#region Private Objects

		readonly ILoggerFacade m_log;
		readonly IFormatProvider m_eNUSCulture;

		UnitType m_selectedLevelUnit;
		UnitType m_selectedVelocityUnit;
		UnitType m_selectedFlowUnit;

		ICommand m_okCommand;

		#endregion
	}
}
