/*
 * Test page view model whose commands append start and finish lines to one shared Output string,
 * so overlapping runs of command A (one-second delay) and command B (two-second delay) show up in
 * the order their lines appear; the clear command empties the text.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace LORVINOR.Forms {

    /// <summary>
    /// Test VM for evaluating the behavior of asynchronous commands.
    /// </summary>
    public class CommandDebouncerTestViewModel : ViewModelBase {

        private string _output = "";

		public CommandDebouncerTestViewModel(ContentPageBase page) : base(page) {
		}

        public string Output {
            get {
                return _output;
            }
            set {
                // Raises the change notification only when the text really changes, so clearing an
                // already empty Output notifies nothing.
                if (!string.Equals(_output, value)) {
                    _output = value;
                    OnPropertyChanged(nameof(Output));
                }
            }
        }

		public ICommand ACommand => LazyCommandInitializer(() => new ExtendedCommand(async () => {
            Output += "Started Command A \n";
            // If a second run is allowed to start during this delay, its start line appears before
            // this run's finish line.
            await Task.Delay(1000);
            Output += "  Finished Command A \n";
        }, this, "CommandDebouncerTestViewModel.A"));

		public ICommand BCommand => LazyCommandInitializer(() => new ExtendedCommand(async () => {
            Output += "Started Command B \n";
            await Task.Delay(2000);
            Output += "  Finished Command B \n";
        }, this, "CommandDebouncerTestViewModel.B"));

        public ICommand ClearCommand => LazyCommandInitializer(() => new ExtendedCommand(async () => {
            Output = "";
        }, this, "CommandDebouncerTestViewModel.Clear"));

    }
}
