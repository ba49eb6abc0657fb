using System;
using System.Windows;
using System.Windows.Input;

namespace TeltaTro.Types.Behaviour
{
    /// <summary>
    /// Makes attached properties that run a command when a routed event reaches the element the
    /// property is set on; the command gets the event's arguments.
    /// </summary>
    public static class EventBehaviorFactory
    {
        public static DependencyProperty CreateCommandExecutionEventBehavior(RoutedEvent routedEvent, string propertyName, Type ownerType)
        {
            var behavior = new ExecuteCommandOnRoutedEvent(routedEvent);
            behavior.Property = DependencyProperty.RegisterAttached(propertyName, typeof(ICommand), ownerType,
                new PropertyMetadata(null, behavior.PropertyChangedHandler));
            return behavior.Property;
        }

        private sealed class ExecuteCommandOnRoutedEvent
        {
            private readonly RoutedEvent _routedEvent;

            public ExecuteCommandOnRoutedEvent(RoutedEvent routedEvent)
            {
                _routedEvent = routedEvent;
            }

            public DependencyProperty Property { get; set; }

            public void PropertyChangedHandler(DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                if (sender is UIElement element)
                {
                    element.RemoveHandler(_routedEvent, (RoutedEventHandler)OnRoutedEvent);
                    if (e.NewValue != null)
                    {
                        element.AddHandler(_routedEvent, (RoutedEventHandler)OnRoutedEvent);
                    }
                }
            }

            private void OnRoutedEvent(object sender, RoutedEventArgs args)
            {
                if (((DependencyObject)sender).GetValue(Property) is ICommand command && command.CanExecute(args))
                {
                    command.Execute(args);
                }
            }
        }
    }
}
