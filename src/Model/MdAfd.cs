/*
 * Holds one integer key paired with a string value; the constructor sets both, and public
 * properties let either be replaced later.
 */
namespace ConfiguradorRP.Model
{
    class MdAfd
    {
        private int chave;
        private string valor;

        public int Chave
        {
            get { return chave; }
            set { chave = value; }
        }
        public string Valor
        {
            get { return valor; }
            set { valor = value; }
        }
        public MdAfd(int _chave, string _valor)
        {
            chave = _chave;
            valor = _valor;
        }
    }
}
