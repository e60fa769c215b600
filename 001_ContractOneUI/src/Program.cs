/*
 * Entry point for an add-on that configures log4net from a config file beside the assembly, wires
 * startup and shutdown handlers onto the shared Obberel.UI application object, then starts that
 * application and runs its main form in a Windows Forms message loop. When the connection starts,
 * a Startup object starts the contract logic. On shutdown, the add-on's menu entry is removed from
 * the SAP Business One client before the loop exits. Static helpers read the current user name and
 * company database from the same shared application's Company.
 */
using ContractOne.DI.Helpers;
using DevExpress.XtraSplashScreen;
using log4net;
using Obberel.DI.B1.Helpers;
using Obberel.DI.B1.Users;
using Obberel.UI;
using Obberel.UI.Helpers;
using SAPbouiCOM;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ContractOne.UI
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            // Runs first so the logging repository is set up before the application object is
            // obtained.
            ConfigureLog();

            var myApp = Obberel.UI.Application.GetInstance();
            try
            {
                myApp.AddonIdentiers.Add("ADDON-IDENTIFIER-PLACEHOLDER");
                // Handlers are attached before StartApplication is called, so they are in place
                // for events raised while it runs.
                myApp.OnStartCreateMenu += myApp_OnStartCreateMenu;
                myApp.OnStartConnection += myApp_OnStartConnection;
                myApp.OnShutDown += myApp_OnShutDown;

                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);


                // The message loop runs only when StartApplication returns true and the main form
                // is not already disposed; otherwise Main simply returns.
                if (myApp.StartApplication(Security.ContOne, eAppType.AddonServices))
                    if (!myApp.MainForm().IsDisposed)
                        System.Windows.Forms.Application.Run(myApp.MainForm());
            }
            catch (Exception ex)
            {
                // Any exception from setup or from the message loop ends up here and is shown in
                // MessageExceptionForm rather than propagating.
                ShowMessageError(ex);
            }
        }

        private static void ConfigureLog()
        {
            // The config path is the assembly location plus ".config", so ContractOne.UI.exe reads
            // ContractOne.UI.exe.config.
            var log4netConfig = new FileInfo(typeof(Program).Assembly.Location + ".config");
            log4net.Config.XmlConfigurator.Configure(LogManager.GetRepository(typeof(Program).Assembly), log4netConfig);
        }

        public static void ShowMessageError(Exception pEx)
        {
            MessageExceptionForm.Show(pEx);
        }

        private static void myApp_OnShutDown(object sender, ApplicationEventArgs e)
        {
            // Removal happens before Exit so the client's menu no longer shows the add-on's entry
            // once the loop stops.
            RemoveAdonFromMenuItem();
            System.Windows.Forms.Application.Exit();
        }


        private static void RemoveAdonFromMenuItem()
        {
            try
            {
                var uniqueId = "mnuLP_C1";
                var B1App = ApplicationSAP.GetInstance().SAPApp;
                // Removal is attempted only when the menu exists, and any exception is swallowed
                // so shutdown still reaches Exit.
                if (B1App.Menus.Exists(uniqueId))
                    B1App.Menus.RemoveEx(uniqueId);
            }
            catch (Exception) { }
        }

        private static void myApp_OnStartConnection(object sender, ApplicationEventArgs e)
        {
            try
            {
                var s = new Startup();
                s.StartContract();
            }
            catch (Exception ex)
            {
                // The splash form is closed first so the error dialog is not left behind it.
                CloseSplashScreen();
                ShowMessageError(ex);
            }
        }

        internal static User GetCurrentUser()
        {
            return B1Helper.GetUser(GetCurrentUserName(), GetCompanyDb());
        }

        internal static string GetCurrentUserName()
        {
            return Obberel.UI.Application.GetInstance().Company.UserName;
        }

        private static void myApp_OnStartCreateMenu(object sender, ApplicationEventArgs e)
        {
            // The menu with ID 43520 is passed as the root to both menu services' constructors.
            var menuRoot = Obberel.UI.Application.GetInstance().GetMenu("43520");
            var contractMenu = new ContractMenuService(menuRoot);
            var supplyMenu = new SupplyMenuService(menuRoot);
        }

        internal static string GetCompanyDb()
        {
            return Obberel.UI.Application.GetInstance().Company.DatabaseName;
        }

        internal static string GetUserName()
        {
            return Obberel.UI.Application.GetInstance().Company.UserName;
        }

        internal static void CloseSplashScreen()
        {
            // Guarding on a non-null, visible splash form makes this a no-op when none is showing.
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible) SplashScreenManager.CloseForm();
        }
    }
}
