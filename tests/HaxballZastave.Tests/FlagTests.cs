/*
 * Tests the flag save from start to finish in a throwaway folder. The constructor builds a
 * shared-objects tree under a random temp root and points XDG_CONFIG_HOME there. Each test then
 * selects codes on a real Form1 and compares the resulting UserOptions.sol bytes and the label
 * text.
 */
using System.IO;
using System.Text;
using WindowsFormsApplicationnnn;
using Xunit;

namespace HaxballZastave.Tests
{
    public class FlagTests
    {
        string random;

        public FlagTests()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            // xUnit builds a new instance for each test, so every test starts from its own empty
            // root.
            string appData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            random = Path.Combine(appData, "Macromedia", "Flash Player", "#SharedObjects", "ab12cd");
            Directory.CreateDirectory(random);
            System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
        }

        static byte[] Latin1(string text)
        {
            return Encoding.GetEncoding("iso-8859-1").GetBytes(text);
        }

        [Fact]
        public void PickingACodeRewritesCountryCodeOfExistingFile()
        {
            // Both codes used are two letters, so the two formatted bodies differ only in those
            // bytes.
            string body = "TCSO\0\u0004\0\0\0\0\0\u000bUserOptions\0\0\0\u0003\u0009name\u0006\u0007Ana\0\u0017countryCode\u0006\u0005{0}\0";
            string file = Path.Combine(random, "www.haxball.com", "UserOptions.sol");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, Latin1("\0\u00bf\0\0\0\u0037" + string.Format(body, "rs")));

            var form = new Form1();
            // Setting SelectedItem raises SelectedIndexChanged at once, which runs the save
            // without showing the form.
            form.lista.SelectedItem = "de";

            Assert.Equal(Latin1("\0\u00bf\0\0\0\u0037" + string.Format(body, "de")), File.ReadAllBytes(file));
            Assert.Equal("Flag changed", form.labela.Text);
        }

        [Fact]
        public void PickingACodeCreatesMissingFileFromTemplate()
        {
            var form = new Form1();
            form.lista.SelectedItem = "fr";

            byte[] expected = (byte[])Properties.Resources.ResourceManager.GetObject("UserOptions");
            // ASCII decoding gives one char per byte, so the string index is also the byte index
            // into the template.
            int index = Encoding.ASCII.GetString(expected).IndexOf("countryCode") + 13;
            expected[index] = (byte)'f';
            expected[index + 1] = (byte)'r';
            Assert.Equal(expected, File.ReadAllBytes(Path.Combine(random, "www.haxball.com", "UserOptions.sol")));
            Assert.Equal("Flag changed", form.labela.Text);
        }

        [Fact]
        public void SavingWithoutFileWritesNothingAndReportsError()
        {
            var label = new System.Windows.Forms.Label();
            Assert.False(FajlMendazer.KonstruisiURI("www.haxball.com"));
            FajlMendazer.UpamtiNovuZastavu("de", label);

            Assert.False(Directory.Exists(Path.Combine(random, "www.haxball.com")));
            Assert.Equal(System.Drawing.Color.Yellow, label.ForeColor);
            Assert.Equal("ERROR - flag not changed", label.Text);

            // With the shared-objects folder gone, selecting a code must not recreate the folder
            // or report success.
            string sharedObjects = Path.GetDirectoryName(random);
            Directory.Delete(sharedObjects, true);
            var form = new Form1();
            form.lista.SelectedItem = "de";
            Assert.False(Directory.Exists(sharedObjects));
            Assert.Equal("ERROR - flag not changed", form.labela.Text);
        }
    }
}
