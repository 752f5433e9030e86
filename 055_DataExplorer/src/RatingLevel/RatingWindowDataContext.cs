/*
 * Holds the state behind a rating window. Init must run first: it keeps the main view context and
 * builds the impulse penalty choices from it. CalculateRating then hands the work to that context,
 * raising Calculating change notifications around the call.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace DataExplorer.RatingLevel
{
    public class RatingWindowDataContext : ObservableModel
    {
        private MainViewDataContext mainViewDataContext;
        private List<TextProvider<DataExplorer.DAL.ImpulsePenalty>> impulsePenalties;
        private bool calculating;
        private TimeSpan time;

        public MainViewDataContext MainViewDataContext { get => mainViewDataContext; set => mainViewDataContext = value; }
        public List<TextProvider<DataExplorer.DAL.ImpulsePenalty>> ImpulsePenalties { get => impulsePenalties; private set => impulsePenalties = value; }
        public bool Calculating { get => calculating; set { calculating = value; OnPropertyChanged("Calculating"); } }

        public void Init(MainViewDataContext mainView)
        {
            MainViewDataContext = mainView;
            OnPropertyChanged("MainViewDataContext");

            // The None entry is placed first, ahead of the filtered enum values.
            ImpulsePenalties = new List<TextProvider<DataExplorer.DAL.ImpulsePenalty>>
            {
                new TextProvider<DataExplorer.DAL.ImpulsePenalty>(DataExplorer.DAL.ImpulsePenalty.None, EnumTextProvider.GetDescription(DataExplorer.DAL.ImpulsePenalty.None))
            };

            foreach (DataExplorer.DAL.ImpulsePenalty item in Enum.GetValues(typeof(DataExplorer.DAL.ImpulsePenalty)))
            {
                // A value is offered only when GetAvailable, checked against the main view's
                // MidsList, returns nonzero; if every value gives zero, the list keeps just None.
                if ((int)DataExplorer.DAL.ImpulsePenaltyExtensions.GetAvailable(item, MainViewDataContext.MidsList) != 0)
                {
                    ImpulsePenalties.Add(new TextProvider<DataExplorer.DAL.ImpulsePenalty>(item, EnumTextProvider.GetDescription(item)));
                }
            }

            OnPropertyChanged("ImpulsePenalties");
        }

        public TimeSpan Time { get => time; private set => time = value; }

        public void CalculateRating(CancellationToken ct)
        {
            Calculating = true;
            // Runs on the caller's thread, passing the token through for cancellation.
            MainViewDataContext.CalculateRatingLevel(ct);

            Calculating = false;
        }
    }
}
