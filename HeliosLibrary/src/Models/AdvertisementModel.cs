/*
 * Holds one advertisement image for a terminal: its image bytes, how long it shows, where it sits
 * in the sequence and whether it is selected. Each property setter raises a change notification
 * only when the value really changes, so bound views refresh only on real edits. Position is
 * 1-based and is kept in line with list order by the view model that owns the collection.
 * CreateCopy gives an independent copy of the image data.
 */
using BridaRex.Notification;
using BraviRo;
using System.Xml.Serialization;

namespace HeliosLibrary.Models
{
    public class AdvertisementModel : ModelBase, ISelectable
    {
        #region members

        protected int _Delay;
        /// <summary>
        /// Duration on terminal in s
        /// </summary>
        public int Delay
        {
            get { return _Delay; }
            set
            {
                if (_Delay != value)
                {
                    _Delay = value;
                    RaisePropertyChanged(() => Delay);
                }
            }
        }

        protected byte[] _ImageBytes;
        public byte[] ImageBytes
        {
            get { return _ImageBytes; }
            set
            {
                // The comparison is by reference, so changing bytes inside the current array
                // raises no notification; only assigning a different array does.
                if (_ImageBytes != value)
                {
                    _ImageBytes = value;
                    RaisePropertyChanged(() => ImageBytes);
                }
            }
        }

        protected int _Position;
        /// <summary>
        /// Position in ad sequence
        /// </summary>
        public int Position
        {
            get { return _Position; }
            set
            {
                if (_Position != value)
                {
                    _Position = value;
                    RaisePropertyChanged(() => Position);
                }
            }
        }

        protected bool _IsSelected;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected != value)
                {
                    _IsSelected = value;
                    RaisePropertyChanged(() => IsSelected);
                }
            }
        }

        #endregion

        #region ctor

        /// <summary>
        /// A new ad starts first in the sequence with a 3 second display time until the caller sets
        /// otherwise.
        /// </summary>
        public AdvertisementModel()
        {
            Position = 1;
            Delay = 3;
        }

        #endregion

        #region Public methods
        /// <summary>
        /// The image array is cloned so edits to the copy's bytes leave this ad untouched;
        /// IsSelected is not copied, so the copy starts unselected.
        /// </summary>
        public AdvertisementModel CreateCopy()
        {
            AdvertisementModel copyAd = new AdvertisementModel();

            if (ImageBytes != null)
            {
                copyAd.ImageBytes = (byte[])ImageBytes.Clone();
            }

            copyAd.Delay = Delay;
            copyAd.Position = Position;

            return copyAd;
        }
        #endregion
    }
}
