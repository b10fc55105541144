/*
 * Holds one time log entry: the day, month, year, hour and minute as separate integers, plus the
 * Pis, Matricula, Nsr and Cartao strings. Each property reads or writes its field directly with no
 * range checks, so a Mes of 13 is stored as given.
 */
namespace ConfiguradorRP
{
    class MdTempLog
    {
        private int dia;
        private int mes;
        private int ano;
        private int hora;
        private int minuto;
        private string pis;
        private string matricula;
        private string nsr;
        private string cartao;

        public int Dia
        {
            get { return dia; }
            set { dia = value; }
        }

        public int Mes
        {
            get { return mes; }
            set { mes = value; }
        }

        public int Ano
        {
            get { return ano; }
            set { ano = value; }
        }

        public int Hora
        {
            get { return hora; }
            set { hora = value; }
        }

        public int Minuto
        {
            get { return minuto; }
            set { minuto = value; }
        }

        public string Pis
        {
            get { return pis; }
            set { pis = value; }
        }

        public string Matricula
        {
            get { return matricula; }
            set { matricula = value; }
        }

        public string Nsr
        {
            get { return nsr; }
            set { nsr = value; }
        }

        public string Cartao
        {
            get { return cartao; }
            set { cartao = value; }
        }

        public MdTempLog()
        {
        }

        /// <summary>
        /// The arguments run hour, minute, year, month, day, which is not the field order, so (8,
        /// 30, ...) sets Hora 8 and Minuto 30. Matricula and Cartao are not set and stay null.
        /// </summary>
        public MdTempLog(int _hora, int _minuto, int _ano, int _mes, int _dia, string _pis , string _nsr)
        {
            hora = _hora;
            minuto = _minuto;
            ano = _ano;
            mes = _mes;
            dia = _dia;
            pis = _pis;
            nsr = _nsr;
        }
    }
}
