namespace ConfiguradorRP
{
    /// <summary>
    /// Plain data holder for one stored fingerprint: the template text, the finger (0 to 9), the
    /// employee's id and the row's id.
    /// </summary>
    class MdDigital
    {
        private string valor;
        private int dedo;
        private int empregado;
        private int id;

        public MdDigital(string valor, int dedo, int empregado, int id)
        {
            Valor = valor;
            Dedo = dedo;
            Empregado = empregado;
            Id = id;
        }
        public MdDigital() { }
        public string Valor
        {
            get => valor;
            set => valor = value;
        }
        public int Dedo
        {
            get => dedo;
            set => dedo = value;
        }
        public int Empregado
        {
            get => empregado;
            set => empregado = value;
        }
        public int Id
        {
            get => id;
            set => id = value;
        }
    }
}
