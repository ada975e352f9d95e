/*
 * Subscribes a private handler to a view event chosen by name at run time, and turns each raising
 * of that event into a call of Command. On attach it looks the event up on the view's runtime
 * type, builds a delegate of that event's own handler type bound to this behavior, and subscribes
 * it. The event and the delegate are kept in fields so that detaching removes the same delegate it
 * added. EventName has to be set before the behavior is attached, because the lookup happens only
 * once, at attach.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace LORVINOR.Forms.Behaviors
{
    /// <summary>
    /// Runs Command when the view raises the event named EventName, with CommandParameter, or else
    /// the event arguments passed through Converter.
    /// </summary>
    public class EventToCommandBehavior : BehaviorBase<View>
    {
        public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), null);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior), null);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior), null);
        public static readonly BindableProperty ConverterProperty = BindableProperty.Create(nameof(Converter), typeof(IValueConverter), typeof(EventToCommandBehavior), null);

        EventInfo _eventInfo;
        Delegate _eventHandler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public IValueConverter Converter
        {
            get => (IValueConverter)GetValue(ConverterProperty);
            set => SetValue(ConverterProperty, value);
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            // The lookup uses the view's runtime type, so events declared on a subclass of View
            // can be named too.
            _eventInfo = AssociatedObject.GetType().GetRuntimeEvent(EventName);
            // An unknown event name fails the attach at once, not silently when the event never
            // fires.
            if (_eventInfo == null)
                throw new ArgumentException($"EventToCommandBehavior: no event '{EventName}' on {bindable.GetType().Name}");
            var method = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));
            // OnEvent takes object for both parameters, so one method can be bound to handler
            // types with different argument classes; the delegate is kept so that detaching can
            // remove exactly this instance.
            _eventHandler = method.CreateDelegate(_eventInfo.EventHandlerType, this);
            _eventInfo.AddEventHandler(AssociatedObject, _eventHandler);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            // _eventInfo is still null when no attach got as far as the lookup, and then nothing
            // is unsubscribed.
            _eventInfo?.RemoveEventHandler(bindable, _eventHandler);
            _eventHandler = null;
            base.OnDetachingFrom(bindable);
        }

        void OnEvent(object sender, object eventArgs)
        {
            // A null Command makes the event a no-op, so Command can be bound after the behavior
            // is attached.
            if (Command == null)
                return;
            // CommandParameter wins when it is set; otherwise the converted arguments are used,
            // and a missing Converter or a null result from it passes the raw event arguments
            // instead.
            var parameter = CommandParameter ?? Converter?.Convert(eventArgs, typeof(object), null, null) ?? eventArgs;
            if (Command.CanExecute(parameter))
                Command.Execute(parameter);
        }
    }
}
