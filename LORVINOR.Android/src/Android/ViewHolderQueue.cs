/*
 * Pool of RecyclerView view holders, built in the background and handed out one at a time, each
 * held by weak reference. Build fills the queue with initialSize holders from the factory on a
 * worker thread. Dequeue takes the oldest holder and falls back to the factory when the queue is
 * empty or that holder was collected. Clear empties the pool. The views queue is the lock shared
 * by all three methods.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Sharpnado.Infrastructure.Tasks;
using Sharpnado.Presentation.Forms.Droid.Helpers;

namespace LORVINOR.Android
{
    public class ViewHolderQueue
    {
        private readonly Func<RecyclerView.ViewHolder> viewFactory;

        private readonly Queue<JniWeakReference<RecyclerView.ViewHolder>> views;

        private readonly int initialSize;

        public ViewHolderQueue(int initialSize, Func<RecyclerView.ViewHolder> viewFactory)
        {
            this.initialSize = initialSize;
            this.viewFactory = viewFactory;
            this.views = new Queue<JniWeakReference<RecyclerView.ViewHolder>>(initialSize);
        }

        public void Build()
        {
            // Starts the fill without awaiting it, so Dequeue may run before any holder is queued
            // and then builds one directly.
            NotifyTask.Create(BuildViewsAsync);
        }

        public void Clear()
        {
            lock (this.views)
            {
                foreach (var jniWeakView in this.views)
                {
                    // Collected holders are skipped. Live ones have their child views removed and
                    // their item view disposed.
                    if (!jniWeakView.TryGetTarget(out var viewHolder))
                    {
                        continue;
                    }

                    if (viewHolder.ItemView is ViewGroup viewGroup)
                    {
                        viewGroup.RemoveAllViews();
                    }

                    viewHolder.ItemView?.Dispose();
                }

                this.views.Clear();
            }
        }

        public RecyclerView.ViewHolder Dequeue()
        {
            lock (this.views)
            {
                // A dequeued reference whose target is gone is dropped, and a new holder is built
                // instead of trying the next entry.
                if (this.views.Count > 0 && this.views.Dequeue().TryGetTarget(out var viewHolder))
                {
                    return viewHolder;
                }
            }

            // The factory runs outside the lock, so building a holder does not block other
            // callers.
            return this.viewFactory.Invoke();
        }

        private Task BuildViewsAsync()
        {
            return Task.Run(() =>
            {
                // viewFactory runs on a thread-pool thread here, so it must be callable off the
                // main thread.
                for (var i = 0; i < initialSize; i++)
                {
                    var viewHolder = this.viewFactory.Invoke();

                    // Locking each item separately lets Dequeue and Clear interleave with the
                    // fill, so a Clear during Build can leave later holders queued.
                    lock (this.views)
                    {
                        views.Enqueue(new JniWeakReference<RecyclerView.ViewHolder>(viewHolder));
                    }
                }
            });
        }
    }
}
