/*
 * Holds one record of three text fields and two integer fields as a mutable class; each property
 * reads and writes its private field unchanged.
 */
namespace ConfiguradorRP
{
    public class MdEquipamento
    {
        private string ip;
        private string nome;
        /// <summary>
        /// Kept as a string rather than an integer, so no numeric range is checked here.
        /// </summary>
        private string porta;
        private int id;
        private int chave;

        public int Chave
        {
            get => chave;
            set => chave = value;
        }
        public int Id
        {
            get => id;
            set => id = value;
        }
        public string Porta
        {
            get => porta;
            set => porta = value;
        }
        public string Nome
        {
            get => nome;
            set => nome = value;
        }
        public string Ip
        {
            get => ip;
            set => ip = value;
        }
    }
}
