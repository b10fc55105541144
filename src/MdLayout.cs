namespace ConfiguradorRP
{
    /// <summary>
    /// One import layout, shown in the grid of frmListLayoutsImport by its name.
    /// </summary>
    class MdLayout
    {
        private string nome;

        public MdLayout(string nome)
        {
            Nome = nome;
        }
        public string Nome
        {
            get => nome;
            set => nome = value;
        }
    }
}
