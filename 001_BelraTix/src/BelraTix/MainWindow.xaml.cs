using System.Windows;
using System.Windows.Controls;

using BelraTix.service.Controller;
using BelraTix.service.Form;
using BelraTix.server;

using BelraTix.Pdf;
using BelraTix.ViewModel;

namespace BelraTix
{
    /// <summary>
    /// Logica di interazione per MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// AppoDir is the folder opened by OpenFolder.
        /// </summary>
        private string appoDir;

        /// <summary>
        /// Finestra principale dell'applicazione
        /// </summary>
        internal MainWindow MyHomePage;
        internal Image Pic_LogoAzienda;
        internal Image Pic_ScrittaFirme;
        internal Image Pic_ScrittaAllegati;
        internal Button OpenFolder;
        internal Button Setting;
        /// <summary>
        /// Shows the current page and the total number of pages.
        /// </summary>
        internal Label lbl_count_pagine;

        public string AppoDir
        {
            get;
            set;
        }
    }
}
