namespace MELRILIX.Infrastructure.ServiceModel.Instrumentation
{
    using System;

    /// <summary>
    /// Represents a callback method.
    /// </summary>
    public delegate void Action();           
}
