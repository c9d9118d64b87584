/*
 * Binds the communications page of instrument programming to an IProgrammingData object. The
 * constructor builds fixed choice lists from enum values, then builds a network provider list that
 * depends on the modem type, then subscribes weakly to the data's property changes. Each Selected
 * property finds its item by matching the current data value against its list, and writes the
 * chosen item's value back into the data. ReceiveWeakEvent turns data changes into view
 * notifications and reloads the provider presets when the modem type changes. InitModemType and
 * InitNetworkProvider keep the parameter labels and the saved network and SMS strings in step with
 * the chosen modem and provider.
 */
namespace Garlavia.Melmedor.FL900.ViewModels
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Linq;
  using System.Windows;
  using System.Windows.Input;

  using Comparables;

  using Dialogs;
  using Dialogs.ModbusMap;

  using Garlavia.Melmedor.Infrastructure.ViewModels;

  using Microsoft.Practices.Prism.Commands;
  using Microsoft.Practices.ServiceLocation;

  using Modbus.Garlavia.NBL;

  using Programming;

  public class ProgramCommunicationsViewModel : ViewModelBase
  {
    /// <summary>
    /// Turns status polling off and on around the modem diagnostics dialog; it may be null, so each
    /// call is checked first.
    /// </summary>
    readonly Action<bool> _setCurrentStatusPolling;
    /// <summary>
    /// The provider chosen on this page is kept here rather than in ProgrammingData; the
    /// SelectedNetworkProvider setter or InitModemType sets it, and the getter matches list items
    /// against it.
    /// </summary>
    NetworkProviderComparable.NetworkProviderType _selectedNetworkProviderType;
    /// <summary>
    /// Labels for the three modem parameter fields; they are empty when the modem type has no
    /// parameter fields.
    /// </summary>
    string _modemParameter1Name;
    string _modemParameter2Name;
    string _modemParameter3Name;
    /// <summary>
    /// Both commands are created on first read and reused, so the DelegateCommand casts in
    /// ReceiveWeakEvent act on the instance the view bound to.
    /// </summary>
    ICommand _modemDiagCommand;
    ICommand _modbusMapCommand;
    
    /// <summary>
    /// Resolved once in the constructor through the service locator and used only to show the modem
    /// info dialog.
    /// </summary>
    private IFL900DialogService _FL900DialogService { get; set; }

    public ProgramCommunicationsViewModel(IProgrammingData programmingData, Action<bool> setCurrentStatusPolling)
    {
      _FL900DialogService = ServiceLocator.Current.GetInstance<IFL900DialogService>();
      _setCurrentStatusPolling = setCurrentStatusPolling;
      // Must be assigned before IsInProgramEditorMode and LoadNetworkProviderList run below,
      // because both read it.
      ProgrammingData = programmingData;

      TimeZoneList = new List<TimeZoneComparable>();
      // Each choice list holds one item per enum member, in enum order.
      foreach (Modbus.Garlavia.NBL.NBLTimeZones.TimeZoneID item in Enum.GetValues(typeof(Modbus.Garlavia.NBL.NBLTimeZones.TimeZoneID)))
      {
        TimeZoneList.Add(new TimeZoneComparable(item));
      }

      BaudRateList = new List<BaudRateComparable>();
      foreach (eCommBaudRate item in Enum.GetValues(typeof(eCommBaudRate)))
      {
        BaudRateList.Add(new BaudRateComparable((int)item));
      }

      ParityList = new List<ParityComparable>();
      // Enum.GetValues yields a value once per member, so members sharing a value would repeat;
      // Distinct keeps each parity once.
      foreach (eCommParity item in Enum.GetValues(typeof(eCommParity)).Cast<eCommParity>().Distinct())
      {
        ParityList.Add(new ParityComparable(item));
      }

      ModemFrequencyList = new List<ModemFrequencyComparable>();
      foreach (Modbus.Garlavia.NBL.RPTemplate.TNetworkSettings.eFrequencyID item in Enum.GetValues(typeof(Modbus.Garlavia.NBL.RPTemplate.TNetworkSettings.eFrequencyID)))
      {
        ModemFrequencyList.Add(new ModemFrequencyComparable(item));
      }

      ModemTypeList = new List<ModemTypeComparable>();
      if (IsInProgramEditorMode)
      {
        // This item won't show up in Enum.Values, so add it separately (first).
        // Set the UseNoneForNotDetected flag so this item shows as *None* rather than *Not Detected*.
        ModemTypeList.Add(new ModemTypeComparable(eModemType.NOT_DETECTED) { UseNoneForNotDetected = true } );  
        // The editor list excludes the detection states NC, NOT_DETECTED (already added above as
        // None) and CFUN_NOT_ACCEPTED, so the user picks a real modem or none.
        foreach (eModemType item in Enum.GetValues(typeof(eModemType)).Cast<eModemType>().Distinct().Where(x => x != eModemType.NC && x != eModemType.NOT_DETECTED && x != eModemType.CFUN_NOT_ACCEPTED))
        {
          ModemTypeList.Add(new ModemTypeComparable(item));
        }        
      }
      else
      {
        // Outside editor mode NC and NOT_DETECTED stay in the list, so data holding either value
        // still finds a matching item; only CFUN_NOT_ACCEPTED is dropped.
        foreach (eModemType item in Enum.GetValues(typeof(eModemType)).Cast<eModemType>().Distinct().Where(x => x != eModemType.CFUN_NOT_ACCEPTED))
        {
          ModemTypeList.Add(new ModemTypeComparable(item));
        }
      }

      NetworkProviderList = new System.Collections.ObjectModel.ObservableCollection<NetworkProviderComparable>();
      // For a modem type without provider presets the list stays empty, and
      // SelectedNetworkProvider then returns null.
      LoadNetworkProviderList();

      CallIntervalList = new List<CallIntervalComparable>();
      foreach (eCallInterval callInterval in Enum.GetValues(typeof(eCallInterval)))
      {
        CallIntervalList.Add(new CallIntervalComparable(callInterval));
      }

      // The empty property name subscribes to every property through the weak event manager, so
      // ProgrammingData holds no strong reference to this view model; changes arrive in
      // ReceiveWeakEvent, and Dispose removes the listener.
      PropertyChangedEventManager.AddListener(ProgrammingData, this, string.Empty);

      // Runs last because it reads SelectedModemType, which needs ModemTypeList filled; it sets
      // the parameter labels and recovers the provider type from the saved strings.
      InitModemType();
    }

    public IProgrammingData ProgrammingData { get; private set; }
    public List<TimeZoneComparable> TimeZoneList { get; private set; }
    /// <summary>
    /// Like the other Selected properties, the getter gives null when no list item matches the
    /// data, and the setter reads value without a null check, so it needs a non-null item.
    /// </summary>
    public TimeZoneComparable SelectedTimeZone
    {
      get
      {
        return (from x in this.TimeZoneList where x.TimeZoneId == ProgrammingData.TimeZoneId select x).FirstOrDefault();
      }
      set
      {
        ProgrammingData.TimeZoneId = value.TimeZoneId;
      }
    }

    public List<BaudRateComparable> BaudRateList { get; private set; }
    public BaudRateComparable SelectedBaudRate
    {
      get
      {
        // BaudRateComparable holds an int, so the enum is cast and compared by numeric value.
        return (from x in this.BaudRateList where x.BaudRate == (int)ProgrammingData.Rs232PortSettings.BaudRate select x).FirstOrDefault();
      }
      set
      {
        ProgrammingData.Rs232PortSettings.BaudRate = (eCommBaudRate)value.BaudRate;
      }
    }

    public bool AreRemoteSettingsVisible
    {
      get
      {
        // Reads the data's modem type, so in editor mode choosing the None item hides the remote
        // settings.
        return ProgrammingData.ModemType != eModemType.NOT_DETECTED;
      }
    }

    public bool IsInProgramEditorMode
    {
      get
      {
        // Editor mode is decided by a type test on the data object; any other IProgrammingData
        // counts as live mode.
        return ProgrammingData is ProgrammingDataEditor;
      }
    }

    #region "Common Properties"

    public List<ParityComparable> ParityList { get; private set; }
    public ParityComparable SelectedParity
    {
      get
      {
        return (from x in this.ParityList where x.Parity == ProgrammingData.Rs232PortSettings.Parity select x).FirstOrDefault();
      }
      set
      {
        ProgrammingData.Rs232PortSettings.Parity = value.Parity;
      }
    }

    public List<ModemFrequencyComparable> ModemFrequencyList { get; private set; }
    public ModemFrequencyComparable SelectedModemFrequency
    {
      get
      {
        return (from x in this.ModemFrequencyList where x.ModemFrequency == ProgrammingData.NetworkSettings.ModemFrequency select x).FirstOrDefault();
      }
      set
      {
        ProgrammingData.NetworkSettings.ModemFrequency = value.ModemFrequency;
      }
    }

    /// <summary>
    /// Only one modem type needs a frequency; every other type, and no selection, gives false.
    /// </summary>
    public bool ModemFrequencyRequired
    {
      get
      {
        if (SelectedModemType != null)
        {
          switch (SelectedModemType.ModemType)
          {
            case eModemType.SIERRA_MC7455:
              return true;
          }
        }
        return false;
      }
    }

    public List<ModemTypeComparable> ModemTypeList { get; private set; }
    public ModemTypeComparable SelectedModemType
    {
      get
      {
        return (from x in this.ModemTypeList where x.ModemType == ProgrammingData.ModemType select x).FirstOrDefault();
      }
      set
      {
        // Changing the modem type also empties the SMS gateway and service center address, two of
        // the values a provider preset fills.
        ProgrammingData.ModemType = value.ModemType;
        ProgrammingData.SmsSettings.EmailGateway = string.Empty;
        ProgrammingData.SmsSettings.ServiceCenterAddress = string.Empty;
      }
    }

    public ObservableCollection<NetworkProviderComparable> NetworkProviderList { get; set; }
    public NetworkProviderComparable SelectedNetworkProvider
    {
      get
      {
        // Matches against the remembered provider type, not the data, and gives null when that
        // type is not in the current list.
        return (from x in NetworkProviderList where x.NetworkProvider == _selectedNetworkProviderType select x).FirstOrDefault();
      }
      set
      {
        // A null value is ignored, such as when the bound list is cleared and the view drops its
        // selection.
        if (value != null)
        {
          _selectedNetworkProviderType = value.NetworkProvider;
          // Unknown clears all six strings here, because InitNetworkProvider returns early for
          // Unknown and would leave them unchanged.
          if (value.NetworkProvider == NetworkProviderComparable.NetworkProviderType.Unknown)
          {
            ProgrammingData.NetworkSettings.ModemParameterString1 = string.Empty;
            ProgrammingData.NetworkSettings.ModemParameterString2 = string.Empty;
            ProgrammingData.NetworkSettings.ModemParameterString3 = string.Empty;
            ProgrammingData.NetworkSettings.ModemParameterString4 = string.Empty;
            ProgrammingData.SmsSettings.EmailGateway = string.Empty;
            ProgrammingData.SmsSettings.ServiceCenterAddress = string.Empty;
          }

          // Runs after the type is stored, because InitNetworkProvider reads
          // SelectedNetworkProvider, which looks up _selectedNetworkProviderType.
          InitNetworkProvider();
        }
      }
    }

    /// <summary>
    /// Matches the modem types for which LoadNetworkProviderList loads presets.
    /// </summary>
    public bool NetworkProviderRequired
    {
      get
      {
        if (SelectedModemType != null)
        {
          switch (SelectedModemType.ModemType)
          {
            case eModemType.SIERRA_MC7455:
            case eModemType.NTELOS_LM_900:
            case eModemType.LAT_3: 
              return true;          
          }
        }

        return false;
      }
    }

    /// <summary>
    /// Set by InitModemType, which also raises the change notification for it.
    /// </summary>
    public string ModemParameter1Name
    {
      get
      {
        return _modemParameter1Name;
      }
      set
      {
        _modemParameter1Name = value;
        OnPropertyChanged("ModemParameter1Name");
      }
    }

    /// <summary>
    /// The three Required properties share the case list InitModemType uses for labels, so a field
    /// is required exactly when it has a label.
    /// </summary>
    public bool ModemParameter1Required
    {
      get
      {
        if (SelectedModemType != null)
        {
          switch (SelectedModemType.ModemType)
          {
            case eModemType.SIERRA_MC7455:
            case eModemType.NTELOS_LM_900:
            case eModemType.LAT_3: 
              return true;          
          }
        }

        return false;
      }
    }

    public string ModemParameter2Name
    {
      get
      {
        return _modemParameter2Name;
      }
      private set
      {
        _modemParameter2Name = value;
        OnPropertyChanged("ModemParameter2Name");
      }
    }

    public bool ModemParameter2Required
    {
      get
      {
        if (SelectedModemType != null)
        {
          switch (SelectedModemType.ModemType)
          {
            case eModemType.SIERRA_MC7455:
            case eModemType.NTELOS_LM_900:
            case eModemType.LAT_3: 
              return true;
          }
        }

        return false;
      }
    }

    public string ModemParameter3Name
    {
      get
      {
        return _modemParameter3Name;
      }
      private set
      {
        _modemParameter3Name = value;
        OnPropertyChanged("ModemParameter3Name");
      }
    }

    public bool ModemParameter3Required
    {
      get
      {
        if (SelectedModemType != null)
        {
          switch (SelectedModemType.ModemType)
          {
            case eModemType.SIERRA_MC7455:
            case eModemType.NTELOS_LM_900:
            case eModemType.LAT_3: 
              return true;
          }
        }

        return false;
      }
    }

    public List<CallIntervalComparable> CallIntervalList { get; private set; }
    public CallIntervalComparable SelectedPrimaryCallInterval
    {
      get
      {
        return (from x in CallIntervalList where x.CallInterval == ProgrammingData.PrimaryServerCallInterval select x).FirstOrDefault();
      }
      set
      {
        // Choosing a primary interval overwrites the secondary too; for example, a secondary
        // picked earlier is replaced, so the secondary must be set after the primary to differ.
        ProgrammingData.PrimaryServerCallInterval = value.CallInterval;
        ProgrammingData.SecondaryServerCallInterval = value.CallInterval;
      }
    }

    public CallIntervalComparable SelectedSecondaryCallInterval
    {
      get
      {
        return (from x in CallIntervalList where x.CallInterval == ProgrammingData.SecondaryServerCallInterval select x).FirstOrDefault();
      }
      set
      {
        ProgrammingData.SecondaryServerCallInterval = value.CallInterval;
      }
    }

    #endregion

    #region "Overrides"

    /// <summary>
    /// The listener is removed only on the first dispose and only when disposing is true; the base
    /// class runs in every case.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (!Disposed)
      {
        if (disposing)
        {
          PropertyChangedEventManager.RemoveListener(ProgrammingData, this, string.Empty);
        }
      }

      base.Dispose(disposing);
    }

    #endregion

    #region "Event Handling"

    /// <summary>
    /// Anything other than a property change from an IProgrammingData sender is reported as not
    /// handled by returning false.
    /// </summary>
    public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
    {
      var args = e as PropertyChangedEventArgs;
      if (args == null)
      {
        return false;
      }

      if (sender is IProgrammingData == false)
      {
        return false;
      }

      switch (args.PropertyName)
      {
        // A null or empty name means every property changed; it is passed on as is so the view
        // re-reads all bindings, then command state and labels are refreshed.
        case "":
        case null:
          OnPropertyChanged(args.PropertyName);
          ((DelegateCommand)ModemDiagCommand).RaiseCanExecuteChanged();
          InitModemType();
          break;
        // Labels come first, then presets are reloaded; when a list loads, selecting its first
        // item, Unknown, goes through the setter. For other modem types the list and selection
        // stay as they were.
        case "ModemType":
          InitModemType();
          
          if (LoadNetworkProviderList())
          {
            SelectedNetworkProvider = NetworkProviderList.FirstOrDefault();
          }

          // Raised after the list contents and the selection may both have changed.
          OnPropertyChanged("NetworkProviderList");
          OnPropertyChanged("SelectedNetworkProvider");

          break;
        case "PrimaryServerCallInterval":
          OnPropertyChanged("SelectedPrimaryCallInterval");
          break;
        case "SecondaryServerCallInterval":
          OnPropertyChanged("SelectedSecondaryCallInterval");
          break;
        // Re-queries the command so the view re-evaluates whether diagnostics can run.
        case "ModemEnabled":
          ((DelegateCommand)ModemDiagCommand).RaiseCanExecuteChanged();
          break;
      }

      return true;
    }

    #endregion

    #region "Helpers"

    /// <summary>
    /// Sets the three parameter labels for the current modem type and, for preset types, recovers
    /// which provider the saved strings belong to.
    /// </summary>
    void InitModemType()
    {
      try
      {
        if (SelectedModemType != null)
        {
          switch (SelectedModemType.ModemType)
          {
            case eModemType.SIERRA_MC7455:
            case eModemType.NTELOS_LM_900:
            case eModemType.LAT_3:
              // Localized labels for the access point, user name and password fields.
              ModemParameter1Name = Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_ViewModels_ProgramCommunicationsViewModel_AccessPoint;
              ModemParameter2Name = Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_ViewModels_ProgramCommunicationsViewModel_UserName;
              ModemParameter3Name = Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_ViewModels_ProgramCommunicationsViewModel_Password;

              // The provider is not stored. It is recovered from the saved access point and
              // service center address; a non-match gives Unknown. The saved values are left alone.
              _selectedNetworkProviderType = NetworkProviderComparable.GetNetworkProviderType(
                ProgrammingData.NetworkSettings.ModemParameterString1,
                ProgrammingData.SmsSettings.ServiceCenterAddress);
              break;

            // Other modem types have no parameter fields, so their labels are emptied.
            default:
              {
                ModemParameter1Name = string.Empty;
                ModemParameter2Name = string.Empty;
                ModemParameter3Name = string.Empty;
              }

              break;
          }
        }
        else
        {
          ModemParameter1Name = string.Empty;
          ModemParameter2Name = string.Empty;
          ModemParameter3Name = string.Empty;
        }
      }
      finally
      {
        // Raised in finally, so bindings that depend on the modem type re-evaluate after every
        // call, even if the lookups above throw.
        OnPropertyChanged("AreRemoteSettingsVisible");
        OnPropertyChanged("ModemParameter1Required");
        OnPropertyChanged("ModemParameter2Required");
        OnPropertyChanged("ModemParameter3Required");
        OnPropertyChanged("SelectedNetworkProvider");
        OnPropertyChanged("NetworkProviderRequired");
        OnPropertyChanged("ModemFrequencyRequired");
      }
    }

    /// <summary>
    /// Writes the preset strings of the chosen provider into the network and SMS settings.
    /// </summary>
    void InitNetworkProvider()
    {
      if (SelectedNetworkProvider == null)
      {
        return;
      }

      if (SelectedNetworkProvider.NetworkProvider == NetworkProviderComparable.NetworkProviderType.Unknown)
      {
        return;
      }

      // All six fields are cleared first, so any field a preset does not set ends up empty; a
      // preset that sets only the access point leaves user name, password and both SMS values
      // blank.
      ProgrammingData.NetworkSettings.ModemParameterString1 = string.Empty;
      ProgrammingData.NetworkSettings.ModemParameterString2 = string.Empty;
      ProgrammingData.NetworkSettings.ModemParameterString3 = string.Empty;
      ProgrammingData.NetworkSettings.ModemParameterString4 = string.Empty;
      ProgrammingData.SmsSettings.EmailGateway = string.Empty;
      ProgrammingData.SmsSettings.ServiceCenterAddress = string.Empty;

      // A provider type with no case here keeps all six fields empty.
      switch (SelectedNetworkProvider.NetworkProvider)
      {
        case NetworkProviderComparable.NetworkProviderType.USTMobile:
          ProgrammingData.NetworkSettings.ModemParameterString1 = "INTERNET2.VOICESTREAM.COM";
          ProgrammingData.SmsSettings.ServiceCenterAddress = "+12063130004";
          ProgrammingData.SmsSettings.EmailGateway = "500";
          break;
        case NetworkProviderComparable.NetworkProviderType.USATTCingular:
          ProgrammingData.NetworkSettings.ModemParameterString1 = "ISP.CINGULAR";
          ProgrammingData.SmsSettings.ServiceCenterAddress = "+12099042010";
          ProgrammingData.SmsSettings.EmailGateway = "111";
          break;
        case NetworkProviderComparable.NetworkProviderType.EUMobistar1:
          ProgrammingData.NetworkSettings.ModemParameterString1 = "web.pro.be";
          ProgrammingData.NetworkSettings.ModemParameterString2 = "Mobistar";
          ProgrammingData.NetworkSettings.ModemParameterString3 = "Mobistar";
          ProgrammingData.SmsSettings.ServiceCenterAddress = "+3295955205";
          break;
        case NetworkProviderComparable.NetworkProviderType.EUMobistar2:
          ProgrammingData.NetworkSettings.ModemParameterString1 = "web.pro.be";
          ProgrammingData.NetworkSettings.ModemParameterString2 = "Mobistar";
          ProgrammingData.NetworkSettings.ModemParameterString3 = "Mobistar";
          ProgrammingData.SmsSettings.ServiceCenterAddress = "+32495002530";
          break;
        case NetworkProviderComparable.NetworkProviderType.CanadaRogers1:
          ProgrammingData.NetworkSettings.ModemParameterString1 = "m2minternet.apn";
          break;
        case NetworkProviderComparable.NetworkProviderType.CanadaRogers2:
          ProgrammingData.NetworkSettings.ModemParameterString1 = "mbbinternet.apn";
          break;
        case NetworkProviderComparable.NetworkProviderType.USATTBroadband:
          ProgrammingData.NetworkSettings.ModemParameterString1 = "Broadband";
          ProgrammingData.SmsSettings.ServiceCenterAddress = "+12099042010";
          ProgrammingData.SmsSettings.EmailGateway = "111";
          break;
        case NetworkProviderComparable.NetworkProviderType.USATTMobile:
          ProgrammingData.NetworkSettings.ModemParameterString1 = "fast.t-mobile.com";
          ProgrammingData.SmsSettings.ServiceCenterAddress = "+12063130004";
          ProgrammingData.SmsSettings.EmailGateway = "500";
          break;
        case NetworkProviderComparable.NetworkProviderType.CanadaRogers:
          ProgrammingData.NetworkSettings.ModemParameterString1 = "ltemobile.apn";
          break;
        case NetworkProviderComparable.NetworkProviderType.CanadaBell:
          ProgrammingData.NetworkSettings.ModemParameterString1 = "pda.bell.ca";
          break;
        case NetworkProviderComparable.NetworkProviderType.CanadaTelus:
          ProgrammingData.NetworkSettings.ModemParameterString1 = "sp.telus.com";
          break;
      }
    }

    #endregion

    #region ModemDiagCommand

    public ICommand ModemDiagCommand
    {
      get
      {
        // The command is built on the first read, with ModemDiagCommandEnabled as its can-execute
        // check.
        return _modemDiagCommand ?? (_modemDiagCommand = new DelegateCommand(OnModemDiagCommand, ModemDiagCommandEnabled));
      }
    }

    /// <summary>
    /// Polling is switched off before the dialog call and back on after it returns.
    /// </summary>
    void OnModemDiagCommand()
    {
      if (_setCurrentStatusPolling != null)
      {
        _setCurrentStatusPolling(false);
      }

      // The dialog is shown with the application's main window passed as its owner.
      _FL900DialogService.ShowModemInfoDialog(Application.Current.MainWindow); 

      if (_setCurrentStatusPolling != null)
      {
        _setCurrentStatusPolling(true);
      }
    }

    bool ModemDiagCommandEnabled()
    {
      // Checks the instrument descriptor's modem type rather than the programmed one, and always
      // gives false in editor mode.
      return ProgrammingData.InstrumentDescriptor.ModemType != eModemType.NOT_DETECTED && !IsInProgramEditorMode;
    }

    #endregion

    #region ModbusMapCommand

    public ICommand ModbusMapCommand
    {
      get
      {
        return _modbusMapCommand ?? (_modbusMapCommand = new DelegateCommand(OnModbusMapCommand, ModbusMapCommandEnabled));
      }
    }

    void OnModbusMapCommand()
    {
      // A new map view model is created on each call and given the current programming data.
      var vm = new ModbusMapViewModel();
      vm.ShowMapViewerDialog(Application.Current.MainWindow, ProgrammingData);
    }

    bool ModbusMapCommandEnabled()
    {
      // Always true, so the Modbus map command never reports that it cannot run.
      return true;
    }

    #endregion

    /// <summary>
    /// Fills the preset list of a modem type that uses provider presets; false for any other type,
    /// whose list is left as it is.
    /// </summary>
    private bool LoadNetworkProviderList()
    {
      // These two modem types share one preset list, and LAT_3 has its own.
      if (ProgrammingData.ModemType == eModemType.SIERRA_MC7455 ||
          ProgrammingData.ModemType == eModemType.NTELOS_LM_900)
      {
        InitializeNetworkProviderList();
        return true;
      }

      if (ProgrammingData.ModemType == eModemType.LAT_3)
      {
        GetNewtworkProvidersForLAT3();
        return true;
      }

      return false;
    }

    private void GetNewtworkProvidersForLAT3()
    {
      // Clearing the ObservableCollection sends a reset, so bound views drop the old items before
      // the new ones arrive.
      NetworkProviderList.Clear();

      // Unknown goes first because the modem type change handler selects the first item.
      NetworkProviderList.Add(new NetworkProviderComparable(NetworkProviderComparable.NetworkProviderType.Unknown));

      NetworkProviderList.Add(new NetworkProviderComparable(NetworkProviderComparable.NetworkProviderType.USATTBroadband));
      NetworkProviderList.Add(new NetworkProviderComparable(NetworkProviderComparable.NetworkProviderType.USATTMobile));
      NetworkProviderList.Add(new NetworkProviderComparable(NetworkProviderComparable.NetworkProviderType.CanadaRogers));
      NetworkProviderList.Add(new NetworkProviderComparable(NetworkProviderComparable.NetworkProviderType.CanadaTelus));
      NetworkProviderList.Add(new NetworkProviderComparable(NetworkProviderComparable.NetworkProviderType.CanadaBell));

      // On a modem type change the caller selects the first item, Unknown, which runs the Unknown
      // branch of the setter. That clears all
      // four modem parameter strings plus the SMS gateway and service center address. Any entered
      // access point or login is wiped each time the modem type changes to LAT_3.
    }

    private void InitializeNetworkProviderList()
    {
        // Clearing the ObservableCollection sends a reset, so bound views drop the old items
        // before the new ones arrive.
        NetworkProviderList.Clear();

        // Unknown goes first, followed by the six providers that InitNetworkProvider fills for
        // these modem types.
        NetworkProviderList.Add(new NetworkProviderComparable(NetworkProviderComparable.NetworkProviderType.Unknown));

        NetworkProviderList.Add(new NetworkProviderComparable(NetworkProviderComparable.NetworkProviderType.USTMobile));
        NetworkProviderList.Add(new NetworkProviderComparable(NetworkProviderComparable.NetworkProviderType.USATTCingular));
        NetworkProviderList.Add(new NetworkProviderComparable(NetworkProviderComparable.NetworkProviderType.EUMobistar1));
        NetworkProviderList.Add(new NetworkProviderComparable(NetworkProviderComparable.NetworkProviderType.EUMobistar2));
        NetworkProviderList.Add(new NetworkProviderComparable(NetworkProviderComparable.NetworkProviderType.CanadaRogers1));
        NetworkProviderList.Add(new NetworkProviderComparable(NetworkProviderComparable.NetworkProviderType.CanadaRogers2));

        // As with the LAT_3 list, the caller selecting Unknown on a modem type change clears the
        // modem parameter strings and
        // SMS settings. So switching to SIERRA_MC7455 or NTELOS_LM_900 always starts from empty
        // network settings.
    }
  }
}
