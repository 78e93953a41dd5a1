using GameHelpers;
using GameInterfaces;

namespace GameGraphicsHelpers.Menus
{
    /// <summary>
    /// This menu type is for a regular menu item.
    /// </summary>
    public class MenuItemGame : MenuItemGameBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ip">
        /// The i18nSrings to use for such situations.
        /// </param>
        /// <param name="ieg">
        /// This game.
        /// </param>
        public MenuItemGame(i18nParams ip, IExtendableGame ieg) : base(ip, ieg) { }
    } // End class MenuItemGame definition.
} // End namespace GameGraphicsHelpers.menus implementation.
