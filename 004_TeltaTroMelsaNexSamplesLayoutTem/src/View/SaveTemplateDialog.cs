using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using TeltaTro.Types;
using TeltaTro.MelsaNex.Samples.LayoutTemplate.ViewModel;
using Resource = TeltaTro.MelsaNex.Samples.LayoutTemplate.Properties.Resource;

namespace TeltaTro.MelsaNex.Samples.LayoutTemplate.View
{
    /// <summary>
    /// The save dialog: name, description and save option, bound to the view model; OK sets its
    /// IsOk, Cancel leaves it false.
    /// </summary>
    public class SaveTemplateDialog : Window
    {
        public SaveTemplateDialog(ITeltaTroPro application, string title, ref SaveTemplateDialogViewModel viewModel)
        {
            var model = viewModel;
            Title = title;
            DataContext = model;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            var panel = new StackPanel { Margin = new Thickness(10), MinWidth = 320 };
            panel.Children.Add(new Label { Content = Resource.SaveTemplate_NameLabel });
            var name = new TextBox();
            name.SetBinding(TextBox.TextProperty, new Binding(nameof(SaveTemplateDialogViewModel.Name)) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            panel.Children.Add(name);
            panel.Children.Add(new Label { Content = Resource.SaveTemplate_DescriptionLabel });
            var description = new TextBox { AcceptsReturn = true, MinHeight = 50, TextWrapping = TextWrapping.Wrap };
            description.SetBinding(TextBox.TextProperty, new Binding(nameof(SaveTemplateDialogViewModel.Description)));
            panel.Children.Add(description);
            panel.Children.Add(new Label { Content = Resource.SaveTemplate_SaveOptionLabel });
            var options = new ComboBox { ItemsSource = model.SaveOptions };
            options.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(SaveTemplateDialogViewModel.SelectedSaveOption)));
            panel.Children.Add(options);

            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 10, 0, 0) };
            var ok = new Button { Content = Resource.OkButton_Text, IsDefault = true, MinWidth = 75, Margin = new Thickness(0, 0, 5, 0) };
            ok.Click += (s, e) =>
            {
                model.IsOk = !string.IsNullOrWhiteSpace(model.FileName);
                DialogResult = model.IsOk;
            };
            buttons.Children.Add(ok);
            buttons.Children.Add(new Button { Content = Resource.CancelButton_Text, IsCancel = true, MinWidth = 75 });
            panel.Children.Add(buttons);
            Content = panel;
        }
    }
}
