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
    using System.Windows.Navigation;
    
    
    /// <summary>
    /// Interaction logic for HelpMainWindow.xaml
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class HelpMainWindow : System.Windows.Navigation.NavigationWindow, System.Windows.Markup.IComponentConnector {
        
        private System.Windows.Controls.Frame loadedFrame;
        
        internal System.Windows.Controls.TreeView tree;
        
        internal System.Windows.Controls.TreeViewItem transfButton;
        
        internal System.Windows.Controls.Frame frame;
        
        private bool _contentLoaded;
        
        public HelpMainWindow() {
            this.InitializeComponent();
        }
        
        private void loaded(object sender, System.Windows.RoutedEventArgs e) {
            loadedFrame = this.frame;
            loadedFrame.Content = new CyroTo.Help.main();
        }
        
        private void HelponselectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e) {
            if (loadedFrame != null) {
                string str = ((TreeViewItem)(e.NewValue)).Tag.ToString();
                if (str.Equals("main"))
                    loadedFrame.Content = new CyroTo.Help.main();
                else if (str.Equals("vybersuboru"))
                    loadedFrame.Content = new CyroTo.Help.transformacia.vybersuboru();
                else if (str.Equals("vyberpriecinka"))
                    loadedFrame.Content = new CyroTo.Help.transformacia.vyberpriecinka();
                else if (str.Equals("vybertransformacie"))
                    loadedFrame.Content = new CyroTo.Help.transformacia.vybertransformacie();
                else if (str.Equals("vysledok"))
                    loadedFrame.Content = new CyroTo.Help.transformacia.vysledok();
                else if (str.Equals("poziadavky"))
                    loadedFrame.Content = new CyroTo.Help.poziadavky();
                else if (str.Equals("transformacia")) {
                    loadedFrame.Content = new CyroTo.Help.transformacia.transformacia();
                    if (transfButton.IsExpanded)
                        transfButton.IsExpanded = false;
                    else
                        transfButton.IsExpanded = true;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/VELBERIX;component/helpmainwindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\HelpMainWindow.xaml"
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
            this.Loaded += new System.Windows.RoutedEventHandler(this.loaded);
            return;
            case 2:
            this.tree = ((System.Windows.Controls.TreeView)(target));
            
            #line 30 "..\..\HelpMainWindow.xaml"
            this.tree.SelectedItemChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.HelponselectedItemChanged);
            
            #line default
            #line hidden
            return;
            case 3:
            this.transfButton = ((System.Windows.Controls.TreeViewItem)(target));
            return;
            case 4:
            this.frame = ((System.Windows.Controls.Frame)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
