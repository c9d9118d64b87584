#pragma warning disable 1591

namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    
    
    /// <summary>
    /// AV9000ProgramSettingsDialogView
    /// </summary>
    public partial class AV9000ProgramSettingsDialogView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 47 "..\..\..\..\Hach.Melmedor.FL1500_Views\Dialogs\ProgramSettingsDialogs\AV9000ProgramSettingsDialogView.xaml"
        internal System.Windows.Controls.CheckBox chkLowLevelCutout;
        
        #line default
        #line hidden
        
        #line 57 "..\..\..\..\Hach.Melmedor.FL1500_Views\Dialogs\ProgramSettingsDialogs\AV9000ProgramSettingsDialogView.xaml"
        internal System.Windows.Controls.RadioButton rbUserDefinedSalinity;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Garlavia.Melmedor.FL1500;component/dialogs/programsettingsdialogs/av9000programsettingsd" +
                    "ialogview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Hach.Melmedor.FL1500_Views\Dialogs\ProgramSettingsDialogs\AV9000ProgramSettingsDialogView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.chkLowLevelCutout = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 2:
            this.rbUserDefinedSalinity = ((System.Windows.Controls.RadioButton)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
