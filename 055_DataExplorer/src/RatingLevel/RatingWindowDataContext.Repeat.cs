/*
 * Holds the rating window's state: Init binds it to a MainViewDataContext and builds the
 * impulse-penalty choices, and CalculateRating runs that context's rating calculation while the
 * Calculating flag is raised for bound views. Init must run before CalculateRating.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DataExplorer.DAL;

namespace DataExplorer.RatingLevel;

public class RatingWindowDataContext : ObservableModel
{
    private MainViewDataContext? _mainViewDataContext;
    private List<TextProvider<ImpulsePenalty>>? _impulsePenalties;
    private bool _calculating = false;
    private TimeSpan _time;

    public MainViewDataContext? MainViewDataContext
    {
        get => _mainViewDataContext;
        set => _mainViewDataContext = value;
    }

    public List<TextProvider<ImpulsePenalty>>? ImpulsePenalties
    {
        get => _impulsePenalties;
        private set => _impulsePenalties = value;
    }

    public bool Calculating
    {
        get => _calculating;
        set
        {
            _calculating = value;
            OnPropertyChanged(nameof(Calculating));
        }
    }

    public void Init(MainViewDataContext b)
    {
        MainViewDataContext = b;
        // The property's setter raises no change notification, so it is raised here.
        OnPropertyChanged(nameof(MainViewDataContext));
        // The list starts with ImpulsePenalty.None so that entry comes first.
        ImpulsePenalties =
        [
            new TextProvider<ImpulsePenalty>(ImpulsePenalty.None,
                EnumTextProvider.GetDescription(ImpulsePenalty.None))
        ];
        foreach (ImpulsePenalty e in Enum.GetValues(typeof(ImpulsePenalty)))
        {
            // Only a Tristate.False result drops a value; every other result keeps it.
            if (e.GetAvailability(MainViewDataContext.MidsList) == Tristate.False) continue;
            ImpulsePenalties.Add(new TextProvider<ImpulsePenalty>(e, EnumTextProvider.GetDescription(e)));
        }

        OnPropertyChanged(nameof(ImpulsePenalties));
    }

    public TimeSpan Time
    {
        get => _time;
        private set => _time = value;
    }

    public void CalculateRating(CancellationToken b)
    {
        // Calculating is set true before the call and false after it; if the call throws, it stays
        // true.
        Calculating = true;
        MainViewDataContext!.CalculateRatingLevel(b);
        Calculating = false;
    }
}
