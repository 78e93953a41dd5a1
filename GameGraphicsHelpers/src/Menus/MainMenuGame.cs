namespace GameGraphicsHelpers.Menus
{
    /// <summary>
    /// Generic main menu that changes its menu items based on the current language.
    /// </summary>
    public class MainMenuGame : MainMenuGameBase
    {
    } // end class MainMenuGame.
} // End namespace GameGraphicsHelpers.Menus implementation.
