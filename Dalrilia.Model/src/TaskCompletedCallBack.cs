namespace Dalrilia.Model
{
    /// <summary>Called when a background task has finished, with a message about it.</summary>
    public delegate void TaskCompletedCallBack(string message);
}
