/*
 * Checks the shared helpers against known inputs: building an object from a dotted type name,
 * splitting directory paths, reading localized strings through i18nParams, and listing a game's
 * cultures. The tests share no state.
 */
using System.Globalization;
using System.IO;
using GameHelpers;
using TicTacToeBoard;
using Xunit;

namespace GameTests
{
    /// <summary>
    /// Loading by name, paths, resources and cultures.
    /// </summary>
    public class HelperTests
    {
        [Fact]
        public void ClassLoaderFindsTheAssemblyByTheDottedName()
        {
            Assert.IsType<TTTBoard>(ClassLoader.CreateInstance("TicTacToeBoard.TTTBoard"));
            // An unknown assembly or type name gives null, not an exception.
            Assert.Null(ClassLoader.CreateInstance("NoSuchAssembly.NoSuchType"));
        }

        [Fact]
        public void PathsSplitAtEitherSeparator()
        {
            Assert.Equal("en-US", Paths.RelativeDirectoryName("C:\\g\\en-US"));
            Assert.Equal("fr", Paths.RelativeDirectoryName("/g/fr"));
            // A trailing separator leaves an empty last part, and a name with no separator comes
            // back whole.
            Assert.Equal("", Paths.RelativeDirectoryName("/g/"));
            Assert.Equal("fr", Paths.RelativeDirectoryName("fr"));
            // CurrentDirectory matches the folder that holds the helper assembly.
            Assert.Equal(Path.GetDirectoryName(typeof(Paths).Assembly.Location), Paths.CurrentDirectory());
        }

        [Fact]
        public void AMissingResourceGivesNoText()
        {
            // An unknown resource gives an empty string, but a known resource with an unknown key
            // gives null, so callers can tell the two failures apart.
            Assert.Equal("", ResourceLoader.GetString(new i18nParams("TicTacToe.NoSuchResource", "FileMenu"), CultureInfo.InvariantCulture));
            Assert.Null(ResourceLoader.GetResourceManager(new i18nParams("NoSuchAssembly.Strings", "FileMenu")));
            Assert.Null(ResourceLoader.GetString(new i18nParams("TicTacToe.TicTacToeResource", "NoSuchKey"), CultureInfo.InvariantCulture));
        }

        [Fact]
        public void CultureLoaderFindsTheSatelliteCulturesAndEnglish()
        {
            CultureInfo[] cultures = CultureLoader.GetCultures("TicTacToe");
            // The satellite culture comes first and English last; a game with no satellite folders
            // gives an empty array.
            Assert.Equal(new[] { "fr", "en" }, new[] { cultures[0].Name, cultures[1].Name });
            Assert.Equal(2, cultures.Length);
            Assert.Empty(CultureLoader.GetCultures("Chess"));
        }
    }
}
