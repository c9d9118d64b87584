/*
 * Builds the AV9000 setup wizard. All seven page controls are created once, each with a view model
 * over one shared WizardData, and are kept in _allPages. PageList starts with three of them. Each
 * time Next leaves the calibration method page, the pages after it are replaced by the path for
 * the chosen calibration type before the base moves on.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Garlavia.Melmedor.FL900.Programming;
using System.Diagnostics.CodeAnalysis;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// The SetupWizardDialogViewModel
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "the nature of this class requires access to many different types to performs its responsibilities")]
    public class SetupWizardDialogViewModel : SetupWizardViewModelBase
    {
        #region Members

        /// <summary>
        /// Positions in _allPages, so they must follow the constructor's build order. The first two
        /// are also positions in PageList, which is why PageIndex can be compared with
        /// PageIndexLevelCalMethod.
        /// </summary>
        private const int PageIndexPrimaryDevice = 0;
        private const int PageIndexLevelCalMethod = 1;
        private const int PageIndexLevelZero = 2;
        private const int PageIndexLevelAdjust = 3;
        private const int PageIndexMeasuredLevel = 4;
        private const int PageIndexSensorData = 5;
        private const int PageIndexSetupComplete = 6;

        private readonly List<UserControl> _allPages = new List<UserControl>();
        private WizardData _setupWizardData;
        #endregion

        public SetupWizardDialogViewModel(IProgrammingData programmingData, byte portNumber)
            : base(programmingData, portNumber)
        {
            // Created before the pages because their constructors read it; SetupCompleteViewModel,
            // for one, throws for a port outside 1 to 4.
            _setupWizardData = new WizardData(programmingData, portNumber);

            _allPages = new List<UserControl>
            {
                new PrimaryDeviceView
                {
                    DataContext = new PrimaryDeviceViewModel(this, _setupWizardData)
                },
                new LevelCalMethodView
                {
                    DataContext = new LevelCalMethodViewModel(this, _setupWizardData)
                },
                new LevelZeroView
                {
                    DataContext = new LevelZeroViewModel(this, _setupWizardData)
                },
                new LevelAdjustView
                {
                    DataContext = new LevelAdjustViewModel(this, _setupWizardData)
                },
                new MeasuredLevelView
                {
                    DataContext = new MeasuredLevelViewModel(this, _setupWizardData)
                },
                 new SensorDataView
                {
                    DataContext = new SensorDataViewModel(this, _setupWizardData)
                },
                new SetupCompleteView
                {
                    DataContext = new SetupCompleteViewModel(this, _setupWizardData)
                }
            };
            // Three pages so the method page is not the last one; with only two, Next would be
            // closed there and Finish open instead. Setting the list shows page 0.
            PageList = new List<UserControl> { _allPages[PageIndexPrimaryDevice], _allPages[PageIndexLevelCalMethod], _allPages[PageIndexLevelZero] };
        }

        protected override void OnNextCommand()
        {
            if (PageIndex == PageIndexLevelCalMethod)
            {
                var viewModel = (CurrentPage.DataContext as WizardPageViewModelBase);
                if (viewModel == null) return;
                // Same checks the Next command and the base apply, so the list is left alone when
                // the move would be refused.
                if (!viewModel.IsNextEnabled || !viewModel.IsValid()) return;

                //walk through forward pages, however we can back up and jump to any one of them
                PageList.RemoveRange(2, PageList.Count - 2);
                // Zero in air gives 5 pages: primary device, method, level zero, sensor data and
                // setup complete. Otherwise level adjust and measured level replace level zero,
                // giving 6.
                if (_setupWizardData.CalibrationType == SensorCalibrationType.ZeroCalibrationAir)
                {
                    PageList.Add(_allPages[PageIndexLevelZero]);
                    PageList.Add(_allPages[PageIndexSensorData]);
                    PageList.Add(_allPages[PageIndexSetupComplete]);
                }
                else
                {
                    PageList.Add(_allPages[PageIndexLevelAdjust]);
                    PageList.Add(_allPages[PageIndexMeasuredLevel]);
                    PageList.Add(_allPages[PageIndexSensorData]);
                    PageList.Add(_allPages[PageIndexSetupComplete]);
                }
            }

            //let the base continue
            base.OnNextCommand();
        }
    }
}
