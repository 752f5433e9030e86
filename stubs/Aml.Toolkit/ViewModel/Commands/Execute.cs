// Stand-in for the Aml.Toolkit library's command helpers (not served): running an action on the UI
// thread, and a task whose state can be bound.
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;

namespace Aml.Toolkit.ViewModel.Commands
{
    /// <summary>Runs actions on the UI thread.</summary>
    public static class Execute
    {
        /// <summary>Runs the action on the application's dispatcher, or here when there is none.</summary>
        public static void OnUIThread(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
                action();
            else
                dispatcher.Invoke(action);
        }
    }

    /// <summary>Watches a task and notifies when it runs and completes.</summary>
    public sealed class NotifyTaskCompletion<TResult> : INotifyPropertyChanged
    {
        public NotifyTaskCompletion(Task<TResult> task)
        {
            Task = task;
            if (!task.IsCompleted)
                _ = WatchAsync(task);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Task<TResult> Task { get; }
        public bool IsRunning => !Task.IsCompleted;
        public bool IsCompleted => Task.IsCompleted;
        public TResult Result => Task.Status == TaskStatus.RanToCompletion ? Task.Result : default;

        private async Task WatchAsync(Task task)
        {
            try
            {
                await task;
            }
            catch
            {
                // The task's fault stays on Task.
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsRunning)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsCompleted)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Result)));
        }
    }
}
