/*
 * Runs the game from a save to the main menu. A first run must write four save files and store
 * save.json's lowercase hex MD5 beside it. Editing save.json outside the game sets First.ZUOBIZHE
 * on the next restart, while an untouched save leaves the flag false.
 */
using System.IO;
using System.Security.Cryptography;
using Xunit;

namespace Game.Tests
{
    // J1: the start, from a new save or an existing one to the main menu.
    public class StartTests : HostTest
    {
        [Fact]
        public void NewStartWritesTheSaveFilesAndOpensTheMainMenu()
        {
            string look = Run();
            Assert.StartsWith("scene Zhucaidan", look);
            foreach (var f in new[] { "save.json", "save.json.md5", "wujin.json", "wujin2.json" })
                Assert.True(File.Exists(SavePath(f)), f);
            // Hashes the file's raw bytes and compares them as text, so the .md5 file must hold
            // exactly this hex string and nothing else.
            string md5 = System.Convert.ToHexString(MD5.HashData(File.ReadAllBytes(SavePath("save.json")))).ToLowerInvariant();
            Assert.Equal(md5, File.ReadAllText(SavePath("save.json.md5")));
            Assert.False(First.ZUOBIZHE);
        }

        [Fact]
        public void SaveChangedOutsideTheGameIsFlagged()
        {
            Run();
            // Only the coin value changes; save.json.md5 keeps the old hash. The new save must
            // contain "coin":0 exactly, or Replace writes the file back unchanged.
            File.WriteAllText(SavePath("save.json"), File.ReadAllText(SavePath("save.json")).Replace("\"coin\":0", "\"coin\":99999"));
            Restart();
            Assert.True(First.ZUOBIZHE);
            // The game goes on, and its cards show the cheater's mark.
            Assert.Contains("text Cost: 作弊者", Run("click Adventure", "click ToAdventure", "click Level0", "wait 1"));
        }

        [Fact]
        public void UntouchedSaveIsNotFlagged()
        {
            Run();
            string save = File.ReadAllText(SavePath("save.json"));
            Restart();
            Assert.False(First.ZUOBIZHE);
            // The restart must leave a save whose hash matches untouched on disk.
            Assert.Equal(save, File.ReadAllText(SavePath("save.json")));
        }
    }
}
