/*
 * Shows a sign-in browser window for the URL in the first command-line argument, then prints the
 * dialog result, auth token and verifier the window reports.
 */
using System;
using System.Windows;
using OAuthHelper;

namespace SignIn
{
    public class Program
    {
        [STAThread]
        public static void Main(String[] args)
        {
            WebBrowserWindow window = new WebBrowserWindow();
            // With no command-line argument, args[0] throws IndexOutOfRangeException before any
            // window appears.
            window.Navigate(args[0], 600, 800, "Sign in", WindowStyle.SingleBorderWindow);
            bool? result = window.ShowDialog();
            Console.WriteLine("DialogResult: " + result);
            Console.WriteLine("AuthToken: " + window.AuthToken);
            Console.WriteLine("Verifier: " + window.Verifier);
        }
    }
}
