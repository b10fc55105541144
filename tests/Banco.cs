using System.IO;
using System.Windows.Forms;
using Xunit;

// Every test shares the program's folder, its database and its forms' thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConfiguradorRP.Tests
{
    static class Banco
    {
        /// <summary>
        /// Deletes the database file, so the next connection makes a fresh one from the schema.
        /// </summary>
        public static cDatabase Novo()
        {
            File.Delete(Paths.pathApp + Paths.nameDB);
            return new cDatabase();
        }

        public static T Achar<T>(Control form, string nome) where T : Control
        {
            return (T)form.Controls.Find(nome, true)[0];
        }

        public static string Status(Control form)
        {
            return Achar<StatusStrip>(form, "statusStrip1").Items["lblStatus"].Text;
        }
    }
}
