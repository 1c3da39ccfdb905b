/*
 * Holds one comparison result row: a graph type with a text value and an optional z-score and
 * centile. Value, ZScore and Centile raise change notifications through the MVVM Light Set helper,
 * which skips the notification when the value is unchanged.
 */
using GalaSoft.MvvmLight;

namespace Alterix.Common.PCL.Models
{
    public class ComparisonResultItem : ViewModelBase
    {
        #region Public Properties
        /// <summary>
        /// Plain auto-property with no notification, so a bound view won't refresh if Type changes
        /// after binding.
        /// </summary>
        public GraphType Type { get; set; }

        public string Value
        {
            get { return _value; }
            set { Set(() => Value, ref _value, value); }
        }
        private string _value;

        public double? ZScore
        {
            get { return _zscore; }
            set { Set(() => ZScore, ref _zscore, value); }
        }
        private double? _zscore;

        public double? Centile
        {
            get { return _centile; }
            set { Set(() => Centile, ref _centile, value); }
        }
        private double? _centile;
        #endregion
    }
}
