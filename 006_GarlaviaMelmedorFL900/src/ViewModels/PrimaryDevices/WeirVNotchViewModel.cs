/*
 * Lets the user pick a V-notch angle from a fixed list of six values and stores the choice in
 * FlowSettings.PrimaryDeviceArgumentValue1. On construction the stored value is matched against
 * the list. If there is no match, index 4 (90) is selected and written back. Unit property changes
 * trigger a refresh of all properties, and IDataErrorInfo never reports an error.
 */
using System;
using System.ComponentModel;
using Garlavia.Melmedor.FL900.Programming;

namespace Garlavia.Melmedor.FL900.ViewModels.PrimaryDevices
{
   public class WeirVNotchViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
   {
      #region Fields

      private int _prevSelectedIndex;

      private readonly float[] _sizeList =
      {
         22.5f,
         30f,
         45f,
         60f,
         90f,
         120f,
      };

      #endregion Fields

      #region Constructors

      public WeirVNotchViewModel(IProgrammingData programmingData, int portNumber)
         : base(programmingData, portNumber)
      {
         // Starting at -1 guarantees the first SelectedIndex assignment differs and so writes the
         // value into FlowSettings.
         _prevSelectedIndex = -1;
         var index = FindSelectedIndex(FlowSettings.PrimaryDeviceArgumentValue1);
         // A stored 45 selects index 2. A stored 50 matches nothing, so index 4 is used and 90
         // overwrites the stored value.
         SelectedIndex = index == -1 ? 4 : index;
      }

      #endregion Constructors

      #region Properties

      public int SelectedIndex
      {
         get { return _prevSelectedIndex; }
         set
         {
            if (_prevSelectedIndex == value)
            {
               return;
            }
            _prevSelectedIndex = value;
            // Only indexes 0 to 5 are valid here. Any other index throws on this array access.
            FlowSettings.PrimaryDeviceArgumentValue1 = _sizeList[_prevSelectedIndex];

            OnPropertyChanged("SelectedIndex");
         }
      }

      #endregion Properties

      #region Methods

      /// <summary>
      /// Compares within a 0.0001 tolerance instead of exactly. For example, 60.00003 still maps to
      /// index 3, and a value missing from the list returns -1.
      /// </summary>
      private int FindSelectedIndex(float sizeFt)
      {
         uint index = 0;
         foreach (var width in _sizeList)
         {
            if (Math.Abs(width - sizeFt) > 0.0001f)
            {
               index++;
            }
            else
            {
               return (int) index;
            }
         }
         return -1;
      }

      /// <summary>
      /// Forwarding null asks bindings to re-read every property, so values shown in level,
      /// velocity or flow units update together.
      /// </summary>
      protected override void OnPropertyChanged(string propertyName)
      {
         if (propertyName == "LevelUserUnit" ||
             propertyName == "VelocityUserUnit" ||
             propertyName == "FlowUserUnit")
         {
            base.OnPropertyChanged(null);
            return;
         }

         base.OnPropertyChanged(propertyName);
      }

      #endregion Methods

      #region IDataErrorInfo implementation
      /// <summary>
      /// No validation rules apply: Error and the indexer always return null.
      /// </summary>
      public string Error
      {
         get { return null; }
      }

      public string this[string fieldName]
      {
         get { return null; }
      }
      #endregion
   }
}
