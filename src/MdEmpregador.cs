/*
 * Holds an employer's name, address, document number, CEI and an integer document type as mutable
 * fields, each exposed through a property that reads and writes it directly with no validation.
 */
namespace ConfiguradorRP
{
    class MdEmpregador
    {
        private string nome;
        private string endereco;
        private string numdoc;
        private string cei;
        private int tipodoc;

        public int TipoDoc
        {
            get { return tipodoc; }
            set { tipodoc = value; }
        }

        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }

        public string Endereco
        {
            get { return endereco; }
            set { endereco = value; }
        }

        public string NumDoc
        {
            get { return numdoc; }
            set { numdoc = value; }
        }

        public string CEI
        {
            get { return cei; }
            set { cei = value; }
        }

        /// <summary>
        /// Leaves every string null and TipoDoc zero until the caller sets them.
        /// </summary>
        public MdEmpregador()
        {
        }
    }
}
