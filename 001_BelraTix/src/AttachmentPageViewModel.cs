/*
 * Backs a dialog that adds files to the attachment list held by the HomePageViewModel passed in,
 * and closes the window it was given. The browse command hands each picked path to
 * Utils.AggiungiFileLV. The OK command splits the semicolon-separated path text and adds a
 * FileDaFirmare for each file name not already in listaFileAllegati. Two paired commands switch
 * between additional-page and attachment-page modes by unchecking the other option and recolouring
 * the path box. Each command is built on the first read of its property and reused after that.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GalaSoft.MvvmLight.CommandWpf;
using Microsoft.Win32;
using BelraTix.Utility.File;
using BelraTix.Infrastructure;
using BelraTix.Utility;
using BelraTix.ViewModel;
using BelraTix.Wind;

internal partial class AttachmentPageViewModel : SuperViewModel
{
    private readonly Window _win;
    private readonly HomePageViewModel _hpvm;

    public AttachmentPageViewModel(Window win, HomePageViewModel hpvm)
    {
        _win = win;
        _hpvm = hpvm;

        // Starting with an empty path keeps OKCommand disabled until a path is entered, and gives
        // Split a non-null string.
        Txt_PathAllegaFile = "";
        // Additional-page mode is the starting selection.
        Rbtn_PagAddizionaleIsChecked = true;
    }

    public string Txt_PathAllegaFile { get; set; }
    public SolidColorBrush Txt_PathAllegaFileBackground { get; set; }
    public bool Rbtn_PagAddizionaleIsChecked { get; set; }
    public bool Rbtn_PaginaAllegatoIsChecked { get; set; }


    #region ApriDirAllegaFile

    public bool IsOkEnabled { get; set; }
    private RelayCommand _ApriDirAllegaFileCommand;

    public RelayCommand ApriDirAllegaFileCommand
    {
        get
        {
            if (_ApriDirAllegaFileCommand == null)
                _ApriDirAllegaFileCommand = new RelayCommand(() =>
                {
                    // Multiselect is left unset, so the dialog returns a single file and the loop
                    // below runs once.
                    var openFile = new OpenFileDialog {Title = "Apri File"};
                    var result = openFile.ShowDialog();

                    // ShowDialog returns a nullable bool, so a cancelled or dismissed dialog
                    // (false or null) both stop here.
                    if (result != true) return;

                    foreach (var file in openFile.FileNames)
                        Utils.AggiungiFileLV(_hpvm, file);
                });
            return _ApriDirAllegaFileCommand;
        }
    }

    #endregion


    #region Cancella

    private RelayCommand _CancellaCommand;

    public RelayCommand CancellaCommand
    {
        get
        {
            if (_CancellaCommand == null)
                _CancellaCommand = new RelayCommand(() => { _win.Close(); });
            return _CancellaCommand;
        }
    }

    #endregion


    #region OK

    private RelayCommand _OKCommand;

    public RelayCommand OKCommand
    {
        get
        {
            if (_OKCommand == null)
                _OKCommand = new RelayCommand(() =>
                {
                    string nomeTemp;
                    // For example, "C:\a.pdf;;C:\b.pdf;" splits into "C:\a.pdf", "", "C:\b.pdf"
                    // and "". The empty pieces are skipped below.
                    var strLista = Txt_PathAllegaFile.Split(';');

                    if (strLista.Length == 0) return;

                    // The shared DatiPostaViewModel instance decides this: when its uscitaFile
                    // flag is false, the home page's file queue is disabled before anything is
                    // added.
                    if (!DatiPostaViewModel.GetInstance().uscitaFile) _hpvm.CodaFileIsEnabled = false;

                    Array.ForEach(strLista, percorso =>
                    {
                        // Skips the empty pieces left by doubled or trailing semicolons.
                        if (percorso == "") return;
                        nomeTemp = Path.GetFileName(percorso);

                        // Duplicates are matched by file name alone, not by full path. For
                        // example, with C:\x\a.pdf already listed, D:\y\a.pdf is skipped. A name
                        // repeated within the same input is also added only once.
                        if (!_hpvm.listaFileAllegati.Select(f => f.NomeFile).Contains(nomeTemp))
                            _hpvm.listaFileAllegati.Add(new FileDaFirmare(nomeTemp, percorso, false));
                    });
                    // The window closes only after every entry has been processed.
                    _win.Close();
                }, () => { return !string.IsNullOrEmpty(Txt_PathAllegaFile); });
            return _OKCommand;
        }
    }

    #endregion


    #region PaginaAddizionale

    private RelayCommand _PaginaAddizionaleCommand;

    public RelayCommand PaginaAddizionaleCommand
    {
        get
        {
            if (_PaginaAddizionaleCommand == null)
                _PaginaAddizionaleCommand = new RelayCommand(() =>
                    {
                        // Additional-page mode greys the path box and clears the attachment
                        // option. Both mode commands take their enabled state from
                        // IsPageIsEnabled.
                        Txt_PathAllegaFileBackground = Brushes.LightGray;
                        Rbtn_PaginaAllegatoIsChecked = false;
                    },
                    () => { return IsPageIsEnabled(); });
            return _PaginaAddizionaleCommand;
        }
    }

    #endregion


    #region PaginaAllegato

    private RelayCommand _PaginaAllegatoCommand;

    public RelayCommand PaginaAllegatoCommand
    {
        get
        {
            if (_PaginaAllegatoCommand == null)
                _PaginaAllegatoCommand = new RelayCommand(() =>
                    {
                        // Attachment mode turns the path box white and clears the additional-page
                        // option.
                        Txt_PathAllegaFileBackground = Brushes.White;
                        Rbtn_PagAddizionaleIsChecked = false;
                    },
                    () => { return IsPageIsEnabled(); });
            return _PaginaAllegatoCommand;
        }
    }

    #endregion
}
