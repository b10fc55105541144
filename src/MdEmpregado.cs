/*
 * Holds one record of six text and integer values plus two more integers, as a mutable class whose
 * properties read and write private backing fields with no checks or derived values.
 */
namespace ConfiguradorRP
{
    class MdEmpregado
    {
        private string nome;
        private string matricula;
        private string pis;
        private string senha;
        private int privilegio;
        private int id;
        private string cartao;
        private int digitais;

        /// <summary>
        /// Sets six of the eight fields through their properties; Id and Digitais are not
        /// parameters, so they stay zero until assigned afterward.
        /// </summary>
        public MdEmpregado(string nome, string matricula, string pis, string senha, int privilegio, string cartao)
        {
            Nome = nome;
            Matricula = matricula;
            Pis = pis;
            Senha = senha;
            Privilegio = privilegio;
            Cartao = cartao;
        }
        /// <summary>
        /// A record built this way starts with every string field null and both integer fields
        /// zero, until properties are set.
        /// </summary>
        public MdEmpregado() { }
        public int Id
        {
            get => id;
            set => id = value;
        }
        public int Privilegio
        {
            get => privilegio;
            set => privilegio = value;
        }
        public string Senha
        {
            get => senha;
            set => senha = value;
        }
        public string Pis
        {
            get => pis;
            set => pis = value;
        }
        public string Matricula
        {
            get => matricula;
            set => matricula = value;
        }
        public string Nome
        {
            get => nome;
            set => nome = value;
        }
        public string Cartao
        {
            get => cartao;
            set => cartao = value;
        }
        public int Digitais
        {
            get => digitais;
            set => digitais = value;
        }
        
    }
}
