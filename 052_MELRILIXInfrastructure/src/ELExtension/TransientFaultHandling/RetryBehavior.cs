namespace MELRILIX.Infrastructure.ELExtension.TransientFaultHandling
{
    /// <summary>
    /// What an <see cref="IPfxTransientExceptionHandler"/> does with a failed service call.
    /// </summary>
    public enum RetryBehavior
    {
        TransferException,
        CreateFaultException,
        ButlerRetryAlgorithm,
        RetryAndShowProgress
    }
}
