/*
 * Holds an employee's matricula, PIS and card number as three strings behind plain get and set
 * properties, with no validation.
 */
using System;

namespace ConfiguradorRP
{
    class MdTmpEmpo
    {
        private String matricula;
        private String pis;
        private String cartao;

        public MdTmpEmpo(String matricula, String pis, String cartao)
        {
            this.Matricula = matricula;
            this.Pis = pis;
            this.cartao = cartao;
        }

        /// <summary>
        /// Leaves all three fields null until the properties are set.
        /// </summary>
        public MdTmpEmpo()
        {
        }

        public String Pis
        {
            get { return pis; }
            set { pis = value; }
        }

        public String Matricula
        {
            get { return matricula; }
            set { matricula = value; }
        }

        public String Cartao
        {
            get { return cartao; }
            set { cartao = value; }
        }
    }
}
