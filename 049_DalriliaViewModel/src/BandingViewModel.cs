/*
 * Exposes one band of a Banding, picked by Index, as bindable Amount and Percentage values that
 * are read from and written to the shared model on every access.
 */
namespace Dalrilia.ViewModel
{
    using Dalrilia.Model;
    using System;
    using System.Linq;

    public class BandingViewModel : NodeViewModel<Banding>
    {
        /// <summary>
        /// Fixed at construction; after bands are inserted or removed, BandingCollectionViewModel
        /// builds new rows rather than updating this value.
        /// </summary>
        public int Index { get; private set; }

        public decimal Amount
          {
              get
              {
                  return this.ForecastEntity.GetAmount(this.Index);
              }
              set
              {
                  if (this.Amount != value)
                  {
                      this.ForecastEntity.SetAmount(this.Index, value);
                      this.OnPropertyChanged("Amount");
                  }
              }
          }

      public decimal Percentage
          {
              get
              {
                  // The model holds a fraction and the view shows a percent: a stored 0.05 reads
                  // as 5, and setting 5 stores 0.05.
                  return this.ForecastEntity.GetPercentage(this.Index) * 100;
              }
              set
              {
                  if (this.Percentage != value)
                  {
                      this.ForecastEntity.SetPercentage(this.Index, value / 100);
                      this.OnPropertyChanged("Percentage");
                  }
              }
          }

        public BandingViewModel(Banding banding, int index)
            : base(banding)
        {
            this.Index = index;
        }

    }

}
