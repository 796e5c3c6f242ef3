using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace MinuteApp
{
    /// <summary>
    /// Commands that run an asynchronous handler on the thread that executes them. What the handler
    /// throws is logged, and the page stays where it was.
    /// </summary>
    public static class CommandFactory
    {
        public static ICommand GetCommand(Func<Task> execute)
        {
            return new Command(async () => await Run(execute));
        }

        public static ICommand GetCommand(Func<Task> execute, Func<bool> canExecute)
        {
            return new Command(async () => await Run(execute), canExecute);
        }

        /// <summary>
        /// The command parameter is handed to the handler.
        /// </summary>
        public static ICommand GetCommand<T>(Func<T, Task> execute)
        {
            return new Command<T>(async parameter => await Run(() => execute(parameter)));
        }

        private static async Task Run(Func<Task> execute)
        {
            try
            {
                await execute();
            }
            catch (Exception e)
            {
                App.Current.ResolveLogger()?.Error(e, "Command");
            }
        }
    }
}
