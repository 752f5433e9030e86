/*
 * Extends Prism's object-parameter command with constructors that take parameterless delegates and
 * ignore the command parameter.
 */
using System;

namespace Melrilix.Pfx.NGDeploy.Client.ClientAgent.Commands {
    using Microsoft.Practices.Prism.Commands;

    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action<object> executeMethod, Func<object, bool> canExecuteMethod) : base(executeMethod, canExecuteMethod)
        {
        }

        public DelegateCommand(Action<object> executeMethod) : base(executeMethod)
        {
        }

        /// <summary>
        /// Both wrappers discard the parameter, so a CommandParameter set in XAML never reaches
        /// these delegates.
        /// </summary>
        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod) : base(parameter => executeMethod(), parameter => canExecuteMethod())
        {
        }

        public DelegateCommand(Action executeMethod) : base(parameter => executeMethod())
        {
        }
    }
}
