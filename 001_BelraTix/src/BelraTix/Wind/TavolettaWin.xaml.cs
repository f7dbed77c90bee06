/*
 * Code-behind for the tablet window: it keeps the shared home-page view model and its own tablet
 * view model. It also holds references to the cancel, OK, previous, next and step buttons and the
 * page-count label.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using BelraTix.service.Form;
using BelraTix.service.Controller;
using BelraTix.ViewModel;
using BelraTix.server;
using System.Media;

namespace BelraTix.Wind
{
    /// <summary>
    /// Logica di interazione per Tavoletta.xaml
    /// </summary>
    public partial class Tavoletta : System.Windows.Window
    {
        private HomePageViewModel homePageViewModel;
        private TavolettaViewModel tavolettaViewModel;

        /// <summary>
        /// View Model della firma
        /// </summary>
        public HomePageViewModel HomePageVM
        {
            // Auto-property backed by its own hidden storage, separate from the homePageViewModel
            // field.
            get;
            set;
        }
        public TavolettaViewModel TavolettaViewModel { get; }
        internal Tavoletta winTavoletta;
        internal Button btnAnnulla;
        internal Button btnOk;
        internal Label lbl_count_pagine;
        internal Button btnPrec;
        internal Button btnSucc;
        internal Button btnStep;
    }
}
