/*
 * Drives the advertisement editor for the terminal currently selected in TerminalsVM. Commands
 * insert, remove and reorder ads in that terminal's Advertisements collection, and each path ends
 * in RefreshPositions, which renumbers Position 1..n from list order and updates the move
 * commands' enabled state. Incoming images are rescaled to a fixed terminal format before they are
 * stored. A shared flag, _SetPositionInProgress, is raised around every rearrangement and
 * selection change so that a set-position request arriving meanwhile is ignored instead of
 * starting a nested move.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HeliosLibrary.Models;
using System.Windows;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using BraviRo;

namespace HeliosLibrary.ViewModels
{
    public class AdvertisementVM : ViewModelBase
    {
        #region ctor

        public AdvertisementVM(HeliosVM root)
        {
            HeliosVM = root;
        }

        #endregion

        #region Public properties

        public HeliosVM HeliosVM { get; set; }

        /// <summary>
        /// True while the collection or selection is being changed;
        /// SetPositionOfSelectedImageCommand returns at once while it is set.
        /// </summary>
        private bool _SetPositionInProgress;

        /// <summary>
        /// Command to insert new image
        /// </summary>
        RelayCommand<AdvertisementModel> _InsertImageCommand;
        public RelayCommand<AdvertisementModel> InsertImageCommand
        {
            get
            {
                return _InsertImageCommand ?? (_InsertImageCommand = new RelayCommand<AdvertisementModel>(
                    delegate(AdvertisementModel advert)
                    {
                        // Inserts directly after the given ad: for an ad at position 2 the new
                        // image gets position 3, index 2.
                        LoadImage(advert.Position + 1);
                    }));
            }
        }

        /// <summary>
        /// Is there any advertisement selected?
        /// </summary>
        public bool IsSelectedObject
        {
            get
            {
                return SelectedObject != null;
            }
        }

        /// <summary>
        /// Comand to load image
        /// </summary>
        RelayCommand _LoadImageCommand;
        public RelayCommand LoadImageCommand
        {
            get
            {
                return _LoadImageCommand ?? (_LoadImageCommand = new RelayCommand(
                    delegate
                    {
                        // Count + 1 appends at the end: with 4 ads the new one gets position 5 and
                        // is inserted at index 4.
                        LoadImage(HeliosVM.TerminalsVM.SelectedObject.Advertisements.Count + 1);
                    }));
            }
        }

        /// <summary>
        /// Command to move image left
        /// </summary>
        RelayCommand<AdvertisementModel> _MoveImageLeftCommand;
        public RelayCommand<AdvertisementModel> MoveImageLeftCommand
        {
            get { 
                return _MoveImageLeftCommand
                    ?? (_MoveImageLeftCommand = new RelayCommand<AdvertisementModel>(
                    delegate(AdvertisementModel advert)
                    {
                        int position = advert.Position;
                        if (position > 1)
                        {
                            _SetPositionInProgress = true;
                            var ads = HeliosVM.TerminalsVM.SelectedObject.Advertisements;

                            // Positions are 1-based and indexes 0-based, so an ad at position 3
                            // moves from index 2 to index 1.
                            ads.Move(position - 1, position - 2);

                            RefreshPositions(ads);

                            _SetPositionInProgress = false;
                        }
                    }, delegate(AdvertisementModel advert)
                    {
                        // Disabled when there is no ad or it is already first.
                        if (advert == null)
                            return false;

                        int position = advert.Position;
                        return position > 1;
                    })); 
            }
        }


        /// <summary>
        /// Command to move image right
        /// </summary>
        RelayCommand<AdvertisementModel> _MoveImageRightCommand;
        public RelayCommand<AdvertisementModel> MoveImageRightCommand
        {
            get
            {
                return _MoveImageRightCommand ?? (_MoveImageRightCommand = new RelayCommand<AdvertisementModel>(
                    delegate(AdvertisementModel advert)
                    {
                        int position = advert.Position;

                        var ads = HeliosVM.TerminalsVM.SelectedObject.Advertisements;
                        // Only moves if the ad is not last: position 2 of 4 moves from index 1 to
                        // index 2; position 4 of 4 does nothing.
                        if (position < ads.Count)
                        {
                            _SetPositionInProgress = true;

                            ads.Move(position - 1, position);
                            RefreshPositions(ads);

                            _SetPositionInProgress = false;
                        }
                    }, delegate(AdvertisementModel advert)
                    {
                        if (advert == null)
                            return false;

                        int position = advert.Position;
                        var ads = HeliosVM.TerminalsVM.SelectedObject.Advertisements;
                        return position < ads.Count;
                    }));
            }
        }


        /// <summary>
        /// Command to remove image
        /// </summary>
        RelayCommand<AdvertisementModel> _RemoveImageCommand;
        public RelayCommand<AdvertisementModel> RemoveImageCommand
        {
            get
            {
                return _RemoveImageCommand ?? (_RemoveImageCommand = new RelayCommand<AdvertisementModel>(
                    delegate(AdvertisementModel advert)
                    {
                        RemoveImage(advert);
                    }));
            }
        }

        /// <summary>
        /// Command to remove selected image
        /// </summary>
        RelayCommand _RemoveSelectedImageCommand;
        public RelayCommand RemoveSelectedImageCommand
        {
            get
            {
                return _RemoveSelectedImageCommand ?? (_RemoveSelectedImageCommand = new RelayCommand(
                    delegate
                    {
                        RemoveImage(SelectedObject);
                    }));
            }
        }

        /// <summary>
        /// Selected Image.
        /// </summary>
        private AdvertisementModel _SelectedObject;
        /// <summary>
        /// Only one ad is marked selected: the old one's IsSelected is cleared before the new one's
        /// is set, and IsSelectedObject is announced with SelectedObject because it derives from
        /// it.
        /// </summary>
        public AdvertisementModel SelectedObject
        {
            get
            {
                return _SelectedObject;
            }
            set
            {
                if (_SelectedObject != value)
                {
                    if (_SelectedObject != null)
                    {
                        _SelectedObject.IsSelected = false;
                    }

                    _SelectedObject = value;

                    if (_SelectedObject != null)
                    {
                        _SelectedObject.IsSelected = true;
                    }

                    RaisePropertyChanged(() => SelectedObject);
                    RaisePropertyChanged(() => IsSelectedObject);
                }
            }
        }

        /// <summary>
        /// Command to set picture position/order
        /// 
        /// The new position in the argument
        /// </summary>
        RelayCommand<int?> _SetPositionOfSelectedImageCommand;
        public RelayCommand<int?> SetPositionOfSelectedImageCommand
        {
            get
            {
                return _SetPositionOfSelectedImageCommand ?? (_SetPositionOfSelectedImageCommand = new RelayCommand<int?>(
                    delegate(int? param)
                    {
                        if (!param.HasValue)
                            return;

                        // Skips the request during another rearrangement or when the selected ad
                        // already holds the requested position.
                        if (_SetPositionInProgress 
                            || SelectedObject.Position == param.Value)
                            return;

                        _SetPositionInProgress = true;

                        var ads = HeliosVM.TerminalsVM.SelectedObject.Advertisements;
                        // Both values are 1-based: moving the selected ad from position 4 to 2
                        // moves index 3 to index 1, and the ads in between shift one place right.
                        ads.Move(SelectedObject.Position - 1, param.Value - 1);

                        RefreshPositions(ads);
                        _SetPositionInProgress = false;
                    }));
            }
        }

        /// <summary>
        /// Command to set advertisement selected
        /// </summary>
        RelayCommand _SetSelectedCommand;
        public RelayCommand SetSelectedCommand
        {
            get
            {
                return _SetSelectedCommand ?? (_SetSelectedCommand = new RelayCommand(
                    delegate(object param)
                    {
                        // The flag covers the selection change so set-position requests raised
                        // while it happens are ignored.
                        _SetPositionInProgress = true;
                        SelectedObject = param as AdvertisementModel;
                        _SetPositionInProgress = false;
                    }));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Convert source image to the one in 320x240 16bit bmp format
        /// as terminal wants it. 
        /// </summary>
        /// <param name="baSource"></param>
        /// <returns>320x240 16bit bmp image file (bytes in stream)</returns>
        internal static byte[] ConvertImage(byte[] baSource)
        {
            //read original image
            byte[] res;
            // Any input that is not a readable image makes Image.FromStream throw; LoadImage
            // catches and logs that.
            using (Stream ms = new MemoryStream(baSource))
            {
                Image image = Image.FromStream(ms);

                //create new image
                //http://en.wikipedia.org/wiki/16-bit_color
                Bitmap bmp = new Bitmap(320, 240, PixelFormat.Format16bppRgb555);

                //create graphics
                Graphics graph = Graphics.FromImage(bmp);

                //config drawing
                graph.InterpolationMode = InterpolationMode.HighQualityBicubic;

                //draw
                graph.DrawImage(image, 0, 0, 320, 240);

                //dispose
                graph.Dispose();

                using (Stream msConvert = new MemoryStream())
                {
                    // The stream is rewound to the start so the whole BMP file is copied into the
                    // returned array.
                    bmp.Save(msConvert, ImageFormat.Bmp);
                    msConvert.Position = 0;

                    res = new byte[msConvert.Length];
                    msConvert.Read(res, 0, (int)msConvert.Length);
                }
            }
            return res;
        }

        /// <summary>
        /// Load the image to terminal
        /// </summary>
        private void LoadImage(int position)
        {
            // An empty or null path from the dialog leaves the collection unchanged.
            string filepath = FileDialogService.OpenImageFile();

            if(!String.IsNullOrEmpty(filepath))
            {
                try
                {
                    byte[] image = File.ReadAllBytes(filepath);

                    //convert image to terminal-like format
                    byte[] convImage = AdvertisementVM.ConvertImage(image);

                    // Delay keeps its default of 3 seconds.
                    AdvertisementModel newAdvertisement = new AdvertisementModel();
                    newAdvertisement.ImageBytes = convImage;
                    newAdvertisement.Position = position;

                    var ads = HeliosVM.TerminalsVM.SelectedObject.Advertisements;
                    _SetPositionInProgress = true;
                    
                    // The insert index is the 1-based position minus one; later ads shift right
                    // and are renumbered below.
                    ads.Insert(position - 1, newAdvertisement);

                    RefreshPositions(ads);
                    _SetPositionInProgress = false;
                }
                catch (Exception ex)
                {
                    // Only the message is logged; a failure while reading or converting happens
                    // before the insert, so the collection is left as it was.
                    LogUtils.Error(ex.Message);
                }
            }
        }

        private void RefreshPositions(ObservableCollectionEx<AdvertisementModel> ads)
        {
            // Positions are rewritten from list order, so after any insert, move or remove they
            // run 1..n with no gaps or repeats.
            for (int i = 0; i < ads.Count; i++)
            {
                ads[i].Position = i + 1;
            }

            ads.Sort((x) => x.Position);

            // Which ad is first or last may have changed, so the enabled state of the left and
            // right commands is recomputed.
            MoveImageLeftCommand.RaiseCanExecuteChanged();
            MoveImageRightCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A null ad is ignored. Removing position 2 of 4 renumbers the former positions 3 and 4 to
        /// 2 and 3, and the selection is cleared.
        /// </summary>
        private void RemoveImage(AdvertisementModel advertToRemove)
        {
            if(advertToRemove != null)
            {
                var ads = HeliosVM.TerminalsVM.SelectedObject.Advertisements;
                
                _SetPositionInProgress = true;
                ads.Remove(advertToRemove);

                SelectedObject = null;

                RefreshPositions(ads);
                _SetPositionInProgress = false;
            }
        }

        #endregion

    }
}
