/*
 * Common base type for command arguments passed through CommandInvocation.
 */
using System;

namespace AML.Editor.API.Commanding
{
    public abstract class CommandExecutionEventArgs : EventArgs { }
}
