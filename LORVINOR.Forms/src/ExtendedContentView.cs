/*
 * A Frame that runs a bound ICommand when tapped and dims itself while that command cannot execute
 * or the view is disabled. Setting Command attaches or detaches a single TapGestureRecognizer,
 * which carries the command and its parameter. The view subscribes to the command's
 * CanExecuteChanged so opacity is recomputed whenever availability changes. Separately, setting
 * State to Loading with a LoadingTemplate replaces the visible content with that template's
 * content until State or the template changes again.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ExtendedContentView : Frame
    {
        /// <summary>
        /// Created once per view and reused; GesturesEnabled adds it to or removes it from
        /// GestureRecognizers, while its Command and CommandParameter mirror the bindable
        /// properties.
        /// </summary>
        readonly TapGestureRecognizer _tapGestureRecognizer;
        /// <summary>
        /// Starts false, so the view ignores taps until a non-null Command is assigned.
        /// </summary>
        bool _gesturesEnabled;
        public ExtendedContentView()
        {
            _tapGestureRecognizer = new TapGestureRecognizer();

        }

        /// <summary>
        /// Runs after the new IsEnabled value is stored, so the opacity check below reads the
        /// updated value.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            if (propertyName == "IsEnabled") {
                IsViewAvailableChanged(null, null);
            }

            base.OnPropertyChanged(propertyName);
        }

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(propertyName: "Command", returnType: typeof(ICommand), declaringType: typeof(ExtendedContentView), propertyChanged: CommandPropertyChanged);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(propertyName: "CommandParameter", returnType: typeof(object), declaringType: typeof(ExtendedContentView), propertyChanged: CommandParameterPropertyChanged);

        private static void CommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A null new value clears the recognizer's command and disables gestures.
            if (bindable is ExtendedContentView) {
                var command = newValue as ICommand;
                var userControl = bindable as ExtendedContentView;

                var oldCommand = oldValue as ICommand;
                // Detaching the old command stops it from changing this view's opacity after it
                // has been replaced.
                if (oldCommand != null) {
                    oldCommand.CanExecuteChanged -= userControl.IsViewAvailableChanged;
                }

                userControl._tapGestureRecognizer.Command = command;
                userControl.GesturesEnabled = command != null;

                if (command != null) {
                    // Removing before adding keeps exactly one handler, even if the Command setter
                    // already subscribed this same instance.
                    command.CanExecuteChanged -= userControl.IsViewAvailableChanged;
                    command.CanExecuteChanged += userControl.IsViewAvailableChanged;
                }

                // Opacity follows the new command only where its availability differs from the old
                // one's, so a set or bound Opacity stays while the command can execute.
                if ((oldCommand == null || oldCommand.CanExecute(null)) != (command == null || command.CanExecute(null))) {
                    // Example: the old command is null, which counts as available, and the new
                    // command's CanExecute returns false, so true != false and opacity is set to
                    // 0.8.
                    userControl.IsViewAvailableChanged(null, null);
                }
            }
        }

        private static void CommandParameterPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var userControl = bindable as ExtendedContentView;
            if (userControl != null) {
                // The recognizer passes this value to Command.Execute on tap; opacity checks still
                // call CanExecute with null.
                userControl._tapGestureRecognizer.CommandParameter = newValue;
            }
        }

        /// <summary>
        /// Ignores its sender and arguments and re-reads Command, so it can serve both as a
        /// CanExecuteChanged handler and as a direct call. With no command and IsEnabled true,
        /// opacity is 1.0. When ShouldDimDuringExecution is false, opacity is left unchanged,
        /// including any 0.8 set earlier.
        /// </summary>
        public void IsViewAvailableChanged(object sender, EventArgs e)
        {
            if (ShouldDimDuringExecution) {
                var enabled = ((Command == null) || (Command != null && Command.CanExecute(null))) && IsEnabled;
                SetValue(OpacityProperty, enabled ? 1.0 : 0.8);
            }
        }


        /// <summary>
        /// If you want to change the transparency of the button during command execution
        /// default true
        /// </summary>
        public static readonly BindableProperty ShouldDimDuringExecutionProperty =
            BindableProperty.Create(
            propertyName: "ShouldDimDuringExecution",
            returnType: typeof(bool),
            declaringType: typeof(ExtendedContentView),
            defaultValue: true
        );

        /// <summary>
        /// In the Loading state the view shows LoadingTemplate's content in place of its own.
        /// </summary>
        public static readonly BindableProperty StateProperty = BindableProperty.Create(propertyName: "State", returnType: typeof(ContentViewState), declaringType: typeof(ExtendedContentView), defaultValue: ContentViewState.Default, propertyChanged: StatePropertyChanged);
        /// <summary>
        /// Shares StatePropertyChanged, so replacing the template while in Loading swaps in the new
        /// template's content immediately.
        /// </summary>
        public static readonly BindableProperty LoadingTemplateProperty = BindableProperty.Create(propertyName: "LoadingTemplate", returnType: typeof(DataTemplate), declaringType: typeof(ExtendedContentView), propertyChanged: StatePropertyChanged);

        private static void StatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var userControl = (ExtendedContentView)bindable;
            var loadingTemplate = userControl.LoadingTemplate;
            var hadTemplate = userControl.ControlTemplate != null;
            // A new ControlTemplate is built on every change, so the loading content is recreated
            // each time rather than reused.
            userControl.ControlTemplate = userControl.State == ContentViewState.Loading && loadingTemplate != null
                ? new ControlTemplate(() => loadingTemplate.CreateContent())
                : null;
            // Forms does not put the view's own content back when the template goes, so it is set again.
            if (hadTemplate && userControl.ControlTemplate == null && userControl.Content is View content)
            {
                // Assigning the same value again would raise no property change, so clearing it
                // first forces Forms to reattach the content.
                userControl.Content = null;
                userControl.Content = content;
            }
        }

        #region properties
        /// <summary>
        /// Gets or sets the should dim during execution.
        /// </summary>
        /// <value><c>true</c> if should dim during execution; otherwise, <c>false</c>.</value>
        public bool ShouldDimDuringExecution {
            get { return (bool)GetValue(ShouldDimDuringExecutionProperty); }
            set { SetValue(ShouldDimDuringExecutionProperty, value); }
        }

        public ICommand Command {
            get { return (ICommand)GetValue(CommandProperty); }
            // A binding writes CommandProperty directly and skips this setter;
            // CommandPropertyChanged performs the same subscription, so both paths end with a
            // single handler.
            set {
                SetValue(CommandProperty, value);
                if (value != null) {
                    value.CanExecuteChanged -= IsViewAvailableChanged;
                    value.CanExecuteChanged += IsViewAvailableChanged;
                }
            }
        }

        public ContentViewState State {
            get { return (ContentViewState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public DataTemplate LoadingTemplate {
            get { return (DataTemplate)GetValue(LoadingTemplateProperty); }
            set { SetValue(LoadingTemplateProperty, value); }
        }

        public object CommandParameter {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public bool GesturesEnabled {
            get { return _gesturesEnabled; }
            // The Contains check stops the recognizer from being added twice, and Remove leaves
            // the list unchanged when it is absent, so repeated sets of either value have no
            // further effect.
            set {
                _gesturesEnabled = value;
                if (_gesturesEnabled) {
                    if (!GestureRecognizers.Contains(_tapGestureRecognizer)) {
                        GestureRecognizers.Add(_tapGestureRecognizer);
                    }
                }
                else {
                    GestureRecognizers.Remove(_tapGestureRecognizer);
                }
            }
        }
        #endregion

    }
}
