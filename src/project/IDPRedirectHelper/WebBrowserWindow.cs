/*
 * Hosts a WPF WebBrowser in a window that watches each navigation for an OAuth callback URL, takes
 * the token and verifier from its query string, and closes. A script-visible bridge object lets
 * page script close the window with a true dialog result or resize it. Navigation handlers attach
 * on Loaded, and callers start the page with Navigate, then read AuthToken and Verifier after the
 * window closes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace OAuthHelper
{
    /// <summary>
    /// ComVisible lets the WebBrowser expose an instance to page script through ObjectForScripting.
    /// </summary>
    [ComVisible(true)]
    public class WebBrowserWindowJSBridge
    {
        private WebBrowserWindow parentWindow;

        public WebBrowserWindowJSBridge(WebBrowserWindow parent)
        {
            this.parentWindow = parent;  
        }

        public void CloseParent()
        {
            parentWindow.DialogResult = true;
            parentWindow.Close();
        }

        /// <summary>
        /// Converts device pixels to window units and adds room for the frame; at 150% scaling M11
        /// is 1.5, so width 600 gives 400 + 32 = 432.
        /// </summary>
        public void SetSize(int width, int height)
        {
            System.Windows.Media.Matrix m = PresentationSource.FromVisual(parentWindow).CompositionTarget.TransformToDevice;
            double DpiWidthFactor = m.M11;
            double DpiHeightFactor = m.M22;
            parentWindow.Width = (width / DpiWidthFactor) + 32;
            parentWindow.Height = (height / DpiHeightFactor) + 48;
        }
    }
    public partial class WebBrowserWindow : Window
    {
        public String AuthToken { get; set; }
        public String Verifier { get; set; }
        

        public WebBrowserWindow()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(WebBrowserWindow_Unloaded);
            this.Loaded += new RoutedEventHandler(WebBrowserWindow_Loaded);
            this.BrowserObj.ObjectForScripting = new WebBrowserWindowJSBridge(this);
        }

        private void WebBrowserWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.BrowserObj.Navigating += new NavigatingCancelEventHandler(BrowserObj_Navigating);
            this.BrowserObj.Navigated += new NavigatedEventHandler(BrowserObj_Navigated);
        }

        void BrowserObj_Navigated(object sender, NavigationEventArgs e)
        {
        }

        void BrowserObj_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            String uri = e.Uri.ToString();

            // Values are taken by position, not by name: for
            // "...callback_oauth_verifier?oauth_token=abc&oauth_verifier=xyz", AuthToken becomes
            // "abc" and Verifier "xyz".
            if (uri.Contains("callback_oauth_verifier?")) //contains oauth_verifier
            {
                String[] split = uri.Split('&');
                String[] splitToken = split[0].Split('=');
                String[] splitVerifier = split[1].Split('=');
                AuthToken = splitToken[1];
                Verifier = splitVerifier[1];
                Close();
            }
        }

        void WebBrowserWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= new RoutedEventHandler(WebBrowserWindow_Loaded);
            this.Unloaded -= new RoutedEventHandler(WebBrowserWindow_Unloaded);
            this.BrowserObj.Navigating -= new NavigatingCancelEventHandler(BrowserObj_Navigating);
        }
        
        public void Navigate(string url)
        {
            BrowserObj.Navigate(new Uri(url));
        }
        /// <summary>
        /// Title, style and size are set before navigation begins.
        /// </summary>
        public void Navigate(string url, double height, double width, string title, WindowStyle style)
        {
            Title = title;
            WindowStyle = style;
            Height = height;
            Width = width;
            BrowserObj.Navigate(new Uri(url));
        }
    }
}
