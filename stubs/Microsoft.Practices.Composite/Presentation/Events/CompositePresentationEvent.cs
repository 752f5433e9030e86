// Stand-in for Prism 2's presentation events (Microsoft.Practices.Composite.Presentation.Events), which no served package
// provides. CompositePresentationEvent: Publish calls every live subscriber whose filter accepts the payload,
// on the thread its subscription asks for. Unless the subscriber is kept alive, only a weak reference to the
// delegate's target is held, and a collected target ends its subscription.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Microsoft.Practices.Composite.Events;

namespace Microsoft.Practices.Composite.Presentation.Events
{
    /// <summary>
    /// Subscribe wraps each delegate in a Subscription and adds it to the list under a lock.
    /// Publish, under the same lock, drops the subscriptions whose targets are gone and copies the
    /// rest. It then calls them outside the lock, so a handler that subscribes during a publish
    /// does not deadlock, and that new subscriber is first called on the next publish. Calls posted
    /// to the UI context or queued to the pool run after Publish has returned.
    /// </summary>
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return Subscribe(action, threadOption, false, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);
        }

        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }
            Subscription subscription = new Subscription(action, threadOption, keepSubscriberReferenceAlive, filter);
            lock (_subscriptions)
            {
                _subscriptions.Add(subscription);
            }
            return subscription.Token;
        }

        public virtual void Publish(TPayload payload)
        {
            List<Subscription> live = new List<Subscription>();
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => !s.IsAlive);
                live.AddRange(_subscriptions);
            }
            foreach (Subscription subscription in live)
            {
                Action<TPayload> action = subscription.GetAction();
                if (action == null || (subscription.Filter != null && !subscription.Filter(payload)))
                {
                    continue;
                }
                switch (subscription.ThreadOption)
                {
                    case ThreadOption.BackgroundThread:
                        ThreadPool.QueueUserWorkItem(state => action(payload));
                        break;
                    case ThreadOption.UIThread:
                        if (SynchronizationContext != null)
                        {
                            SynchronizationContext.Post(state => action(payload), null);
                        }
                        else
                        {
                            action(payload);
                        }
                        break;
                    default:
                        action(payload);
                        break;
                }
            }
        }

        private sealed class Subscription
        {
            private readonly Action<TPayload> _strong;
            private readonly WeakReference _target;
            private readonly MethodInfo _method;

            public Subscription(Action<TPayload> action, ThreadOption threadOption, bool keepAlive, Predicate<TPayload> filter)
            {
                if (keepAlive || action.Target == null)
                {
                    _strong = action;
                }
                else
                {
                    _target = new WeakReference(action.Target);
                    _method = action.Method;
                }
                ThreadOption = threadOption;
                Filter = filter;
                Token = new SubscriptionToken();
            }

            public ThreadOption ThreadOption { get; private set; }

            public Predicate<TPayload> Filter { get; private set; }

            public SubscriptionToken Token { get; private set; }

            public bool IsAlive
            {
                get { return _strong != null || _target.IsAlive; }
            }

            public Action<TPayload> GetAction()
            {
                if (_strong != null)
                {
                    return _strong;
                }
                object target = _target.Target;
                return target == null ? null : (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), target, _method);
            }
        }
    }
}

namespace Microsoft.Practices.Composite.Presentation.Events
{
    /// <summary>Where a subscriber is called: on the publisher's thread, the UI thread or a pool thread.</summary>
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }
}
