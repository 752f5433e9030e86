using System;

namespace Fenrevel.Registration
{
    /// <summary>
    /// What to do once a licence refresh that the registration dialogs started has succeeded or
    /// failed; either action may be null.
    /// </summary>
    public class RefreshFeatureCallBacks
    {
        private readonly Action _failure;
        private readonly Action _success;

        public RefreshFeatureCallBacks(Action failure, Action success)
        {
            _failure = failure;
            _success = success;
        }

        public void CallSuccess()
        {
            _success?.Invoke();
        }

        public void CallFailure()
        {
            _failure?.Invoke();
        }
    }
}
