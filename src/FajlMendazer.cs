/*
 * Finds a Flash Player shared-object file under the user's ApplicationData folder and replaces the
 * two characters that follow the countryCode marker with a new code, then reports the result on a
 * WinForms label. KonstruisiURI must run first: it stores the subfolder in Putanja and the
 * resolved root in AppFolder, and both writers read that static state. KreirajNovFajl builds the
 * file from an embedded resource template, while UpamtiNovuZastavu edits the file already on disk.
 * Both apply the same offset-based replacement and write using the encoding named by standard.
 */
namespace WindowsFormsApplicationnnn 
{
    class FajlMendazer 
    {
        public static string standard = "x-Europa"; public static string AppFolder;public static string Putanja;public static string ImeFajla = "\\UserOptions.sol"; public static bool KonstruisiURI(string putanja)
        {
            Putanja = putanja;

            AppFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            AppFolder += "\\Macromedia\\Flash Player\\#SharedObjects\\";

            string random = "";

            string[] folders;
            // A missing Flash folder yields no entries, so AppFolder becomes null below.
            folders = System.IO.Directory.Exists(AppFolder) ? System.IO.Directory.GetDirectories(AppFolder, "*") : new string[0];
            // Only the last directory enumerated is kept, because each pass overwrites the
            // previous one.
            foreach (var item in folders)
            {
                random = item;
            }
            AppFolder = random == "" ? null : random + "\\";
            // Returns true only when a root was found and the target file already exists under it.
            if (AppFolder != null && System.IO.File.Exists(AppFolder + Putanja + ImeFajla))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static void KreirajNovFajl(string drzava, System.Windows.Forms.Label referencaLabele)
        { // PROVERI DA LI PUTANJA postoji, ako ne postoji napravi je.
            // Without a resolved root, either because KonstruisiURI was not called or it found
            // nothing, no file is written.
            if (AppFolder == null)
            {
                referencaLabele.ForeColor = System.Drawing.Color.Yellow;
                referencaLabele.Text = "ERROR - flag not changed";
                return;
            }
            byte[] UserOptions = HaxballZastave.Properties.Resources.ResourceManager.GetObject("UserOptions") as byte[];
            string trenutna = System.Text.Encoding.GetEncoding(standard).GetString(UserOptions);
            if ( !(System.IO.Directory.Exists(AppFolder + Putanja)) ) 
            {
                System.IO.Directory.CreateDirectory(AppFolder + Putanja);
            }

                System.IO.FileStream input = new System.IO.FileStream(AppFolder + Putanja + ImeFajla, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                System.IO.StreamWriter writer = new System.IO.StreamWriter(input, System.Text.Encoding.GetEncoding(standard)); // system io streamwriter
                // Offset 13 skips the 11 letters of countryCode plus two more characters. For
                // example, a marker at index 40 puts the replaced pair at indices 53 and 54.
                int indexZamene = trenutna.IndexOf("countryCode") + 13;
                // A drzava longer than two characters lengthens the text instead of overwriting
                // what follows the old code.
                trenutna = trenutna.Remove(indexZamene, 2).Insert(indexZamene, drzava);
                writer.Write(trenutna);
                writer.Close();

                referencaLabele.ForeColor = System.Drawing.Color.Silver;
                referencaLabele.Text = "Flag changed";
        }

        public static void UpamtiNovuZastavu(string drzava, System.Windows.Forms.Label referencaLabele) 
        {
            // The marker check guards the offset calculation below; otherwise the label reports
            // failure.
            if (System.IO.File.Exists(AppFolder + Putanja + ImeFajla) && System.IO.File.ReadAllText(AppFolder + Putanja + ImeFajla, System.Text.Encoding.GetEncoding(standard)).Contains("countryCode"))
                {
                    System.IO.FileStream input = new System.IO.FileStream(AppFolder + Putanja + ImeFajla, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    var temp = new byte[input.Length];
                    // The whole file length is requested in a single Read call.
                    input.Read(temp, 0, System.Convert.ToInt32(input.Length));
                    string trenutna = System.Text.Encoding.GetEncoding(standard).GetString(temp);
                    int indexZamene = trenutna.IndexOf("countryCode")+13;
                    trenutna = trenutna.Remove(indexZamene,2).Insert(indexZamene, drzava);
                    input.Close();

                    // The file is reopened for writing only after the read stream has been closed.
                    input = new System.IO.FileStream(AppFolder + Putanja + ImeFajla, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                    System.IO.StreamWriter writer = new System.IO.StreamWriter(input, System.Text.Encoding.GetEncoding(standard)); // system io streamwriter
                    writer.Write(trenutna);
                    writer.Flush();
                    writer.Close();
                    input.Close();


                    referencaLabele.ForeColor = System.Drawing.Color.Silver;
                    referencaLabele.Text = "Flag changed";
                }
                else
                {
                referencaLabele.ForeColor = System.Drawing.Color.Yellow;
                referencaLabele.Text = "ERROR - flag not changed";
                }
        }
    }
}
