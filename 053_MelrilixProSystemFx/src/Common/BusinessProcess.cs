using System;

namespace Melrilix.ProSystemFx.Common
{
    /// <summary>
    /// <see cref="BusinessProcess"/> is an abstract class that defines interface
    /// for all Business Logic classes (a.k.a. Business Process Classes).
    /// </summary>
    /// <remarks>
    /// <para>
    /// To support the aspect of Business Process Class, a client application should 
    /// use <see cref="BusinessProcessFactory"/> to create the instance of a 
    /// Business Process Class instead of using the "new" operator.
    /// </para>
    /// <para>
    /// Within the Business Process Class, any exception thrown by the input/output 
    /// operations (e.g. methods from <see cref="System.IO"/> namespace) should be 
    /// wrapped around in a <see cref="BusinessProcessException"/>. Clients should 
    /// not need to handle the input/output exceptions, but business exception.
    /// </para>
    /// </remarks>
    public abstract class BusinessProcess : MarshalByRefObject
    {
        /// <summary>
        /// Execute a specific set of business rules.
        /// </summary>
        public abstract void Execute();

        /// <summary>
        /// Determine if the command can be executed based on the current state.
        /// </summary>
        /// <returns><b>true</b> to indicate if the current state allows the command to execute, otherwise <b>false</b>.</returns>
        public virtual bool CanExecute()
        {
            // Returning true by default means a subclass that does not override this is always
            // considered executable; callers still decide whether to check it before Execute.
            return true;
        }
    }
}
