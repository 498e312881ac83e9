/*
 * Registers code-page text encodings, then runs the flag-picking form on an STA thread until it
 * closes.
 */
namespace HaxballZastave
{
    static class Program
    {
        [System.STAThread]
        static void Main()
        {
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            System.Windows.Forms.Application.Run(new Form1());
        }
    }
}
