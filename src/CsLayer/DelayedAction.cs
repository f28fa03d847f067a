namespace BelneLia.Adb.CsLayer
{
    /// <summary>
    /// An action that AdbTop.ExecuteWhenReady runs once the top is populated.
    /// </summary>
    public abstract class DelayedAction
    {
        /// <summary>
        /// Runs the action.
        /// </summary>
        public abstract void Execute();
    }
}
