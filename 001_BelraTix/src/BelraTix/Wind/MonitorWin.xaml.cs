/*
 * Code-behind for the monitor window: it keeps the shared home-page view model, its own monitor
 * view model and references to named window elements such as the page-count label.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using BelraTix.service.Form;
using BelraTix.service.Controller;
using BelraTix.ViewModel;
using BelraTix.server;

using System.Threading;
using System.Media;

namespace BelraTix.Wind
{
    /// <summary>
    /// Logica di interazione per Monitor.xaml
    /// </summary>
    public partial class Monitor : System.Windows.Window
    {
        private HomePageViewModel homePageViewModel;
        private MonitorViewModel monitorViewModel;

        /// <summary>
        /// View Model della firma
        /// </summary>
        public HomePageViewModel HomePageVM {
            // Auto-property with its own hidden storage, so it neither reads nor writes the
            // homePageViewModel field.
            get;
            set;
        }

        public MonitorViewModel MonitorViewModel { get; }
        internal Monitor winMonitor;
        internal Label lbl_count_pagine;
    }
}
