/*
 * Attached ICommand property that EventBehaviorFactory registers against ColorBrewer's
 * SelectedColorGroupChanged routed event, with plain Get and Set accessors for XAML.
 */
using System.Windows;
using System.Windows.Input;
using TeltaTro.Types.Behaviour;

namespace TeltaTro.Types.Controls
{
    public static class ColorBrewerBehavior
    {
        public static void SetSelectedColorGroupChanged(DependencyObject dependencyObject, ICommand value)
        {
            dependencyObject.SetValue(SelectedColorGroupChangedCommand, value);
        }

        public static ICommand GetSelectedColorGroupChanged(DependencyObject dependencyObject)
        {
            return dependencyObject.GetValue(SelectedColorGroupChangedCommand) as ICommand;
        }


        /// <summary>
        /// The registered name must stay "SelectedColorGroupChanged" so that XAML finds the Get and
        /// Set accessors by the attached-property naming convention.
        /// </summary>
        public static readonly DependencyProperty SelectedColorGroupChangedCommand =
            EventBehaviorFactory.CreateCommandExecutionEventBehavior(ColorBrewer.SelectedColorGroupChangedEvent,
                                                                     "SelectedColorGroupChanged",
                                                                     typeof(ColorBrewerBehavior));
    }
}
