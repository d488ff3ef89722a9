namespace CyroTo
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class AboutWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.TextBlock nadpis;
        
        internal System.Windows.Controls.TextBlock sideBar;
        
        internal System.Windows.Controls.TextBlock podnadpis;
        
        internal System.Windows.Controls.Button button1;
        
        internal System.Windows.Controls.Image LOGO;
        
        private bool _contentLoaded;
        
        private string nadpis_ = "Transformačný systém";
        
        private string podnadpis_ = "JTSK03 <=> S-JTSK";
        
        private string sideBar_ = "Verzia 1.1\n©2013 PELROTRA SR\nVšetky práva vyhradené";
        
        public AboutWindow() {
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            InitializeComponent();
            
            this.nadpis.Text = this.nadpis_;
            this.podnadpis.Text = this.podnadpis_;
            this.sideBar.Text = this.sideBar_;
        }
        
        private void okClick(object sender, System.Windows.RoutedEventArgs e) {
            this.Close();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/VELBERIX;component/aboutwindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\AboutWindow.xaml"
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
            this.nadpis = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 2:
            this.sideBar = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 3:
            this.podnadpis = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 4:
            this.button1 = ((System.Windows.Controls.Button)(target));
            
            #line 37 "..\..\AboutWindow.xaml"
            this.button1.Click += new System.Windows.RoutedEventHandler(this.okClick);
            
            #line default
            #line hidden
            return;
            case 5:
            this.LOGO = ((System.Windows.Controls.Image)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
