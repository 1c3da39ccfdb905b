/*
 * Wraps a value of any type with display text and a selection flag for list-style UI binding. Only
 * IsSelected raises change notifications; Display and Value are plain properties, so views won't
 * see later changes to them.
 */
using GalaSoft.MvvmLight;

namespace Alterix.Common.PCL.Models
{
    public class SelectableItem<T> : ViewModelBase
    {
        #region Public Properties
        /// <summary>
        /// Item to be displayed in UI elements.
        /// </summary>
        public string Display { get; set; }
        /// <summary>
        /// Actual object value.
        /// </summary>
        public T Value { get; set; }
        public bool IsSelected 
        {
            get { return _isSelected; }
            set { Set(() => IsSelected, ref _isSelected, value); }
        }
        private bool _isSelected;
        #endregion

        #region Public Methods        
        /// <summary>
        /// Returns Display so that controls which show items through ToString list the text rather
        /// than the type name; this is null when Display was never set.
        /// </summary>
        public override string ToString()
        {
            return Display;
        }
        #endregion
    }
}
