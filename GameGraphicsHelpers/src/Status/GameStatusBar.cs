namespace GameGraphicsHelpers.Status
{
    /// <summary>
    /// Concrete status bar that shows queued messages.
    /// </summary>
    public class GameStatusBar : GameStatusBarBase
    {
        public GameStatusBar() : base() { }
    } // End class GameStatusBar definition.
} // End namespace GameGraphicsHelpers.Status implementation.
