// Stand-in for DevExpress.Mvvm's Messenger (DevExpress is not served here): token-based publish/subscribe
// with the members that the project calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// Sends messages to the recipients that registered for the message type and token.
    /// </summary>
    public interface IMessenger
    {
        void Register<TMessage>(object recipient, object token, Action<TMessage> action);

        void Send<TMessage>(TMessage message, object token);

        void Unregister<TMessage>(object recipient, object token);
    }

    /// <summary>
    /// The default messenger; a null token matches only registrations made without one.
    /// </summary>
    public class Messenger : IMessenger
    {
        private readonly List<Tuple<object, object, Type, Delegate>> _registrations = new List<Tuple<object, object, Type, Delegate>>();

        public static IMessenger Default { get; set; } = new Messenger();

        public void Register<TMessage>(object recipient, object token, Action<TMessage> action)
        {
            lock (_registrations)
            {
                _registrations.Add(Tuple.Create(recipient, token, typeof(TMessage), (Delegate)action));
            }
        }

        public void Send<TMessage>(TMessage message, object token)
        {
            List<Action<TMessage>> actions;
            lock (_registrations)
            {
                actions = _registrations.Where(r => r.Item3.IsAssignableFrom(typeof(TMessage)) && Equals(r.Item2, token))
                    .Select(r => r.Item4).OfType<Action<TMessage>>().ToList();
            }
            foreach (var action in actions)
            {
                action(message);
            }
        }

        public void Unregister<TMessage>(object recipient, object token)
        {
            lock (_registrations)
            {
                _registrations.RemoveAll(r => r.Item1 == recipient && r.Item3 == typeof(TMessage) && Equals(r.Item2, token));
            }
        }
    }
}
