/*
 * Turns a task into bindable properties. IsCompleted and Result read the task directly, and Result
 * stays default for a faulted or cancelled task.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Wraps a task for binding: raises IsCompleted and Result once the task has finished.
    /// </summary>
    public class NotifyTaskCompletion<TResult> : INotifyPropertyChanged
    {
        public NotifyTaskCompletion(Task<TResult> task)
        {
            Task = task;
            // An already finished task gets no continuation; bindings read its final values on
            // first access.
            if (!task.IsCompleted)
            {
                // The continuation runs on the thread pool whatever the task's outcome, so
                // PropertyChanged is raised off the UI thread.
                task.ContinueWith(t =>
                {
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsCompleted)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Result)));
                }, TaskScheduler.Default);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Task<TResult> Task { get; }

        public bool IsCompleted => Task.IsCompleted;

        public TResult Result => Task.Status == TaskStatus.RanToCompletion ? Task.Result : default(TResult);
    }
}
