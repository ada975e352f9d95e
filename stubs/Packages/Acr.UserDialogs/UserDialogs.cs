// Stands in for Acr.UserDialogs' UserDialogs.Instance (IUserDialogs). There is no phone screen here:
// each dialog, toast or loading overlay is added to Pending, where the host lists its title, message
// and buttons and answers it by index, which completes the caller's Task.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new UserDialogsImpl();

        /// <summary>
        /// The Android head's call (its Init takes the top activity to draw the dialogs on); the
        /// dialogs here need no activity, so Instance is kept.
        /// </summary>
        public static void Init(Func<object> topActivityFactory)
        {
        }
    }

    public interface IUserDialogs
    {
        IDisposable Alert(string message, string title = null, string okText = null);
        IDisposable Alert(AlertConfig config);
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
        Task AlertAsync(AlertConfig config, CancellationToken? cancelToken = null);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
        Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null);
        Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons);
        IDisposable Toast(string message);
        IDisposable Toast(ToastConfig config);
        IProgressDialog Loading(string title = null, MaskType? maskType = null);
    }

    /// <summary>
    /// The library's IProgressDialog also has a settable Title and PercentComplete and a Show
    /// method. This one has only IsShowing and Hide, so once a loading overlay here is hidden it
    /// cannot be shown again.
    /// </summary>
    public interface IProgressDialog : IDisposable
    {
        bool IsShowing { get; }
        void Hide();
    }

    /// <summary>
    /// A dialog on screen. Answer(index) picks Buttons[index] and closes it; Dispose closes it unanswered.
    /// </summary>
    public class PendingDialog : IProgressDialog
    {
        readonly UserDialogsImpl owner;
        readonly Action<int> onAnswer;

        internal PendingDialog(UserDialogsImpl owner, string title, string message, IEnumerable<string> buttons, Action<int> onAnswer)
        {
            this.owner = owner;
            this.onAnswer = onAnswer;
            Title = title;
            Message = message;
            Buttons = buttons.ToList();
        }

        public string Title { get; }
        public string Message { get; }
        public IReadOnlyList<string> Buttons { get; }
        public bool IsShowing => owner.Contains(this);

        public void Answer(int index)
        {
            if (index < 0 || index >= Buttons.Count)
                throw new ArgumentOutOfRangeException(nameof(index));
            if (owner.Remove(this))
                onAnswer?.Invoke(index);
        }

        public void Hide() => owner.Remove(this);

        public void Dispose() => owner.Remove(this);
    }

    public class UserDialogsImpl : IUserDialogs
    {
        readonly List<PendingDialog> pending = new List<PendingDialog>();

        /// <summary>The dialogs showing now, oldest first.</summary>
        public IReadOnlyList<PendingDialog> Pending
        {
            get { lock (pending) return pending.ToList(); }
        }

        internal bool Contains(PendingDialog dialog)
        {
            lock (pending) return pending.Contains(dialog);
        }

        internal bool Remove(PendingDialog dialog)
        {
            lock (pending) return pending.Remove(dialog);
        }

        PendingDialog Show(string title, string message, IEnumerable<string> buttons, Action<int> onAnswer)
        {
            var dialog = new PendingDialog(this, title, message, buttons, onAnswer);
            lock (pending) pending.Add(dialog);
            return dialog;
        }

        Task<T> ShowAsync<T>(string title, string message, IList<string> buttons, Func<int, T> result, CancellationToken? cancelToken)
        {
            var tcs = new TaskCompletionSource<T>();
            var dialog = Show(title, message, buttons, i => tcs.TrySetResult(result(i)));
            cancelToken?.Register(() =>
            {
                if (Remove(dialog))
                    tcs.TrySetCanceled();
            });
            return tcs.Task;
        }

        public IDisposable Alert(string message, string title = null, string okText = null)
            => Alert(new AlertConfig { Message = message, Title = title, OkText = okText });

        public IDisposable Alert(AlertConfig config)
            => Show(config.Title, config.Message, new[] { config.OkText ?? "Ok" }, null);

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
            => AlertAsync(new AlertConfig { Message = message, Title = title, OkText = okText }, cancelToken);

        public Task AlertAsync(AlertConfig config, CancellationToken? cancelToken = null)
            => ShowAsync(config.Title, config.Message, new[] { config.OkText ?? "Ok" }, i => true, cancelToken);

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
            => ConfirmAsync(new ConfirmConfig { Message = message, Title = title, OkText = okText, CancelText = cancelText }, cancelToken);

        public Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null)
            => ShowAsync(config.Title, config.Message, new[] { config.OkText ?? "Ok", config.CancelText ?? "Cancel" }, i => i == 0, cancelToken);

        /// <summary>Buttons listed in order, then the destructive one, then cancel; the answer is the chosen button's text.</summary>
        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            var all = (buttons ?? new string[0]).ToList();
            if (destructive != null)
                all.Add(destructive);
            if (cancel != null)
                all.Add(cancel);
            return ShowAsync(title, null, all, i => all[i], cancelToken);
        }

        public IDisposable Toast(string message) => Toast(new ToastConfig(message));

        /// <summary>A toast has no buttons and closes itself after its Duration.</summary>
        public IDisposable Toast(ToastConfig config)
        {
            var dialog = Show(null, config.Message, new string[0], null);
            Task.Delay(config.Duration).ContinueWith(t => Remove(dialog));
            return dialog;
        }

        /// <summary>The loading overlay shows until Hide or Dispose.</summary>
        public IProgressDialog Loading(string title = null, MaskType? maskType = null)
            => Show(title, null, new string[0], null);
    }
}
