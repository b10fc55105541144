using AxZKFPEngXControl;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConfiguradorRP
{
    /// <summary>
    /// Classe responsável por manipular a comunicação entre o sistema e o sensor biométrico
    /// </summary>
    class Comm3030
    {
        #region Detalhes internos
        /// <summary>
        /// Armazena o handle para comunicação com o banco de dados de cache do sensor
        /// </summary>
        private int _dbHandle;

        /// <summary>
        /// Indicador de comunicação inicializada com o sensor
        /// </summary>
        private bool iniciado;

        /// <summary>
        /// Referência para OCX do sensor biométrico
        /// </summary>
        private AxZKFPEngX _sensor;

        /// <summary>
        /// Status atual do equipamento, informa quais operações estão sendo executadas atualmente
        /// e como a interface presente no equipamento está se comportando
        /// </summary>
        private StatusTerminal _status;

        /// <summary>
        /// Indica o resultado do último cadastro executado em controlador remoto
        /// </summary>
        private ResultadoCadastro _resultadoUltimoCadastro;

        /// <summary>
        /// Indica o resultado da última captura feita
        /// </summary>
        private ResultadoCaptura _resultadoUltimaCaptura;

        /// <summary>
        /// Evento que é repassado ao evento gerado pelo sensor biométrico. Este evento indica que o 
        /// sensor biométrico está aberto para ser cadastrado, pois, o dedo foi posicionado.
        /// Este evento é diferente do evento de criação de template biométrico.
        /// </summary>
        public event Comm3030_AoRequisitarCadastro AoRequisitarCadastro;

        /// <summary>
        /// Evento que é repassado ao evento gerado pelo sensor biométrico. Este evento informa o
        /// resultado da tentativa de cadastro de uma nova digital.
        /// </summary>
        public event Comm3030_AoCadastrar AoCadastrar;

        /// <summary>
        /// Evento que é repassado ao evento gerado pelo sensor biométrico. Este evento indica que o
        /// cadastro de uma nova digital foi cancelado.
        /// </summary>
        public event Comm3030_AoCancelarCadastro AoCancelarCadastro;

        /// <summary>
        /// Evento que é repassado ao evento gerado pelo sensor biométrico. Este evento indica que o 
        /// sensor biométrico está aberto para ser aguardando uma captura, pois, o dedo foi posicionado.
        /// </summary>
        public event Comm3030_AoRequisitarCaptura AoRequisitarCaptura;

        /// <summary>
        /// Evento que é repassado ao evento gerado pelo sensor biométrico. Este evento informa o
        /// resultado da tentativa de captura de uma digital.
        /// </summary>
        public event Comm3030_AoCapturar AoCapturar;

        /// <summary>
        /// Evento que é repassado ao evento gerado pelo sensor biométrico. Este evento indica que a
        /// captura de uma digital foi cancelada.
        /// </summary>
        public event Comm3030_AoCancelarCaptura AoCancelarCaptura;

        /// <summary>
        /// Evento que é repassado ao evento gerado pelo sensor biométrico. Este evento informa a 
        /// qualidade da captura do dedo presente no sensor biométrico
        /// </summary>
        public event Comm3030_AoReceberInformacaoDedo AoReceberInformacaoDedo;

        /// <summary>
        /// Evento que é repassado ao evento gerado pelo sensor biométrico. Este evento informa a 
        /// imagem criada com base nas informações captadas pelo dedo inserido no sensor biométrico
        /// </summary>
        public event Comm3030_AoReceberImagem AoReceberImagem;
        #endregion

        /// <summary>
        /// Indica se a comunicação com o sensor biométrico foi iniciada
        /// </summary>
        public bool Iniciado
        {
            get { return this.iniciado; }
        }

        /// <summary>
        /// Construtor da classe que será responsável por se comunicar com o sensor biométrico que
        /// por sua vez estará instanciado e acoplado em um equipamento de controle de acesso.
        /// Observe que esta classe já lida com a lógica pertinente aos sensores biométricos, então
        /// todas as operações de leitura, captura, cadastro e comparação de digitais e templates são 
        /// apenas extensões de responsabilidade desta classe.
        /// </summary>
        /// <param name="sensor">Referência ao componente ActiveX que abstrai a comunicação com o sensor biométrico</param>
        public Comm3030(AxZKFPEngX sensor){

            // Armazenando referência ao OCX do sensor biométrico
            this._sensor = sensor;

            // Configurando listeners do OCX
            this._sensor.OnEnroll += new IZKFPEngXEvents_OnEnrollEventHandler(Sensor_AoCadastrar);
            // The quality flag passed on is true only when the engine reports a quality of zero;
            // any other value is forwarded as false.
            this._sensor.OnFeatureInfo += new IZKFPEngXEvents_OnFeatureInfoEventHandler(Sensor_AoReceberInformacaoDedo);
            this._sensor.OnImageReceived += new IZKFPEngXEvents_OnImageReceivedEventHandler(Sensor_AoReceberImagem);
            this._sensor.OnCapture += new IZKFPEngXEvents_OnCaptureEventHandler(_sensor_OnCapture);

            // Configurando valores iniciais de operação da classe
            this._status = StatusTerminal.BLOQUEADO;
            // Set in the constructor, before iniciar calls InitEngine, so the engine starts with
            // this template version already chosen.
            this._sensor.FPEngineVersion = "10";
            this._dbHandle = 0;
        }

        /// <summary>
        /// Este método é responsável por iniciar a comunicação com o sensor biométrico
        /// </summary>
        /// <returns>Caso O sensor seja iniciado, o retorno do método será "true", caso contrário, o 
        /// cadastro será "false"</returns>
        public bool iniciar()
        {

            // Any nonzero result leaves iniciado false and no cache database created, so the
            // template methods must not be used after a failed start.
            int resultado = this._sensor.InitEngine();

            // Caso não seja possível iniciar o OCX
            if (resultado != 0)
            {
                // Clears the flag even if an earlier start succeeded, so a failed restart reports
                // the reader as not started.
                this.iniciado = false;
                return false;
            }

            // Aumenta a sensibilidade 1:1 do sensor biométrico
            this._sensor.OneToOneThreshold = 5;

            // The handle returned here is what adicionarTemplate, removerTemplate and
            // pesquisaTemplate pass to the engine; until this runs it stays 0.
            this._dbHandle = this._sensor.CreateFPCacheDB();

            // Set only after the cache database exists, so Iniciado true means both the engine and
            // the cache are ready.
            this.iniciado = true;
            return true;
        }

        /// <summary>
        /// Este método interrompe a comunicação com o sensor biométrico
        /// </summary>
        public void parar()
        {
            // Cleared first so Iniciado reads false even while the cache and engine are being
            // released. The handle is freed before EndEngine, and it is not reset to 0 afterwards.
            this.iniciado = false;
            this._sensor.FreeFPCacheDB(this._dbHandle);
            this._sensor.EndEngine();
        }

        /// <summary>
        /// Método para tratamento de liberação de recursos da classe
        /// </summary>
        public void Dispose()
        {
            // Disposes the ActiveX control passed into the constructor, so the form that owns that
            // control must not use it again after this call.
            this._sensor.Dispose();
        }

        /// <summary>
        /// Adds a template string to the cache under the given id; it requires iniciar to have
        /// succeeded so that _dbHandle refers to a real cache.
        /// </summary>
        public void adicionarTemplate(int idTemplate, String template)
        {
            this._sensor.AddRegTemplateStrToFPCacheDB((int)this._dbHandle, (int)idTemplate, (string)template);
        }

        /// <summary>
        /// Removes the template with the given id from the cache created in iniciar.
        /// </summary>
        public void removerTemplate(int idTemplate)
        {
            this._sensor.RemoveRegTemplateFromFPCacheDB((int)this._dbHandle, (int)idTemplate);
        }

        /// <summary>
        /// Searches the cache for the template and returns the engine's identification result. The
        /// score and match number filled by the engine are discarded.
        /// </summary>
        public int pesquisaTemplate(string strTemplate)
        {
            // Passed by reference to the engine as the starting score; its value on return is not
            // read.
            int topMatchScore = 8;
            int topMatchNo = 0;
            int pesquisaEncontrada = 0;

            pesquisaEncontrada = (int)this._sensor.IdentificationFromStrInFPCacheDB((int)this._dbHandle, (string)strTemplate, ref topMatchScore, ref topMatchNo);
            return pesquisaEncontrada;
        }

        /// <summary>
        /// Este método inicia o cadastro de uma nova digital no sensor biométrico
        /// </summary>
        public void iniciarCadastro()
        {
            // Iniciando o cadastro de uma nova digital
            this._sensor.BeginEnroll();

            // Atualizando status
            this._status = StatusTerminal.AGUARDANDO_CADASTRO_USUARIO;

            // Verificando se existe a chance de repassar o evento de cadastro iniciado para outro objeto
            if (this.AoRequisitarCadastro != null)
                this.AoRequisitarCadastro(this._sensor);
        }

        /// <summary>
        /// Este método inicia a captura de uma nova digital no sensor biométrico
        /// </summary>
        public void iniciarCaptura()
        {
            // Iniciando a captura de uma nova digital
            this._sensor.BeginCapture();

            // Atualizando status
            this._status = StatusTerminal.AGUARDANDO_CAPTURA;

            // Verificando se existe a chance de repassar o evento de captura iniciada para outro objeto
            if(this.AoRequisitarCaptura != null)
                this.AoRequisitarCaptura(this._sensor);
        }

        /// <summary>
        /// Este método cancela uma operação em andamento de cadastro de digital
        /// </summary>
        public void pararCadastro()
        {
            // Cancelando operação de cadastro de digital
            this._sensor.CancelEnroll();

            // Atualizando status
            this._status = StatusTerminal.DISPONIVEL;

            // Verificando se existe a chance de repassar o evento de cancelamento para outro objeto
            if (this.AoCancelarCadastro != null)
                this.AoCancelarCadastro(this._sensor);
        }

        /// <summary>
        /// Este método cancela a captura de uma digital
        /// </summary>
        public void pararCaptura()
        {
            // Cancelando operação de captura de digital
            this._sensor.CancelCapture();

            // Atualizando status
            this._status = StatusTerminal.DISPONIVEL;
        
            // Verificando se existe a chance de repassar o evento de cancelamento para outro objeto
            if (this.AoCancelarCaptura != null)
                this.AoCancelarCaptura(this._sensor);
        }

        /// <summary>
        /// Este método indica o status atual do equipamento de controle de acesso
        /// </summary>
        /// <returns>Status no momento da chamada do método</returns>
        public StatusTerminal getStatus()
        {
            // Only this class changes the status: it is set by the start and cancel methods and by
            // the enrol and capture callbacks. CAPTURA_COMPLETADA and CADASTRO_USUARIO_COMPLETADO
            // are never assigned here.
            return this._status;
        }

        /// <summary>
        /// Este método retorna a quantidade de leitores biométricos USB REGISTRADOS no OCX do sensor biométrico
        /// </summary>
        /// <returns>Quantidade de leitores biométricos instalados</returns>
        public int getSensorCount()
        {
            // Reads the count straight from the ActiveX control on every call; nothing is cached.
            return this._sensor.SensorCount;
        }

        /// <summary>
        /// Este método retorna o resultado do último cadastro executado
        /// </summary>
        /// <returns>Resultado do último cadastro executado</returns>
        public ResultadoCadastro getResultadoUltimoCadastro()
        {
            // Holds the default SUCESSO (0) until the first OnEnroll event sets it.
            return this._resultadoUltimoCadastro;
        }

        /// <summary>
        /// Este método indica o último template capturado pelo sensor biométrico
        /// </summary>
        /// <returns>Template mais recente capturado pelo sensor biométrico</returns>
        public string getLastTemplate()
        {
            // Returns whatever template the engine currently holds, so the result depends on which
            // enrol or capture finished last.
            return this._sensor.GetTemplateAsString();
        }

        /// <summary>
        /// Este método é um callback do sensor biométrico, por isso ele não pode ser chamado diretamente.
        /// Ele será executado assim que o sensor biométrico registrar que um cadastro foi terminado
        /// </summary>
        /// <param name="sender">Quem está repassando o evento</param>
        /// <param name="evento">Informação do evento sendo repassada através do controlador</param>
        private void Sensor_AoCadastrar(System.Object sender, IZKFPEngXEvents_OnEnrollEvent evento)
        {
            // Atualizando status
            this._status = StatusTerminal.DISPONIVEL;

            // Guardando o resultado deste último cadastro
            this._resultadoUltimoCadastro = evento.actionResult != true ? ResultadoCadastro.FALHA : ResultadoCadastro.SUCESSO;

            // Verificando se existe a chance de repassar o evento de cadastro concluído para outro objeto
            if (this.AoCadastrar != null)
                this.AoCadastrar((AxZKFPEngX)sender, evento.actionResult);
        }

        /// <summary>
        /// Callback for the engine's OnCapture event; it mirrors Sensor_AoCadastrar but records the
        /// capture result instead. That result is stored only and is not returned by any method
        /// here.
        /// </summary>
        private void _sensor_OnCapture(System.Object sender, IZKFPEngXEvents_OnCaptureEvent evento)
        {
            // Atualizando status
            this._status = StatusTerminal.DISPONIVEL;

            // Guardando o resultado deste última captura
            this._resultadoUltimaCaptura = evento.actionResult != true ? ResultadoCaptura.FALHA : ResultadoCaptura.SUCESSO;

            // Verificando se existe a chance de repassar o evento de captura concluída para outro objeto
            if (this.AoCapturar != null)
                this.AoCapturar((AxZKFPEngX)sender, evento.actionResult);
        }

        /// <summary>
        /// Este método é um callback do sensor biométrico, por isso ele não pode ser chamado diretamente.
        /// Ele será executado assim que o sensor biométrico registrar qualquer alteração no dedo.
        /// Esta alteração pode ser tanto ao posicionar como ao remover o dedo do sensor
        /// </summary>
        /// <param name="sender">Quem está repassando o evento</param>
        /// <param name="evento">Informação do evento sendo repassada através do controlador</param>
        private void Sensor_AoReceberInformacaoDedo(System.Object sender, IZKFPEngXEvents_OnFeatureInfoEvent evento)
        {
            // Verificando se existe a chance de repassar o evento para outro objeto
            if (this.AoReceberInformacaoDedo != null)
                this.AoReceberInformacaoDedo((AxZKFPEngX)sender, evento.aQuality != 0 ? false : true);
        }

        /// <summary>
        /// Este método é um callback do sensor biométrico, por isso ele não pode ser chamado diretamente.
        /// Ele será executado assim que o sensor biométrico conseguir captar a imagem da digital
        /// </summary>
        /// <param name="sender">Quem está repassando o evento</param>
        /// <param name="evento">Informação do evento sendo repassada através do controlador</param>
        private void Sensor_AoReceberImagem(System.Object sender, IZKFPEngXEvents_OnImageReceivedEvent evento)
        {
            // Copiar Imagem
            Image img = new Bitmap(this._sensor.ImageWidth, this._sensor.ImageHeight);
            // Each event creates a new Bitmap that is passed to AoReceberImagem and is not
            // disposed here, so the subscriber owns it.
            Graphics g;

            g = Graphics.FromImage(img);
            // The engine paints the fingerprint into the bitmap through a GDI device context.
            // Width and height come from the sensor, so the copy keeps the sensor's native size.
            this._sensor.PrintImageAt(g.GetHdc().ToInt32(), 0, 0, img.Width, img.Height);
            // The HDC must be released before the image is used or handed on; GDI+ cannot use the
            // bitmap while the handle is held.
            g.ReleaseHdc();
            g.Dispose();

            // Verificando se existe a chance de repassar o evento para outro objeto
            if (this.AoReceberImagem != null)
                this.AoReceberImagem((AxZKFPEngX)sender, img);
        }

        #region Resultados
        /// <summary>
        /// SUCESSO is 0, so a field of this type left unassigned reads as success.
        /// </summary>
        public enum ResultadoCaptura : int
        {
            SUCESSO = 0,
            FALHA = 1
        }

        /// <summary>
        /// SUCESSO is 0, so a field of this type left unassigned reads as success.
        /// </summary>
        public enum ResultadoCadastro : int
        {
            SUCESSO = 0,
            FALHA = 1
        }
        #endregion

        #region Status do terminal
        /// <summary>
        /// The object starts in BLOQUEADO (set in the constructor) and moves to DISPONIVEL after a
        /// cancel or a completed operation.
        /// </summary>
        public enum StatusTerminal : int
        {
            DISPONIVEL = 0,
            BLOQUEADO = 1,
            AGUARDANDO_CAPTURA = 2,
            CAPTURA_COMPLETADA = 3,
            AGUARDANDO_CADASTRO_USUARIO = 4,
            CADASTRO_USUARIO_COMPLETADO = 5
           };
        #endregion

        #region Delegates
        /// <summary>
        /// Signatures for the events above. The sender is always the AxZKFPEngX control, never the
        /// Comm3030 instance.
        /// </summary>
        public delegate void Comm3030_AoRequisitarCadastro(AxZKFPEngX sender);
        public delegate void Comm3030_AoCadastrar(AxZKFPEngX sender, bool sucesso);
        public delegate void Comm3030_AoCancelarCadastro(AxZKFPEngX sender);

        public delegate void Comm3030_AoRequisitarCaptura(AxZKFPEngX sender);
        public delegate void Comm3030_AoCapturar(AxZKFPEngX sender, bool sucesso);
        public delegate void Comm3030_AoCancelarCaptura(AxZKFPEngX sender);

        /// <summary>
        /// valido is true only when the engine reports a quality of zero.
        /// </summary>
        public delegate void Comm3030_AoReceberInformacaoDedo(AxZKFPEngX sender, bool valido);
        public delegate void Comm3030_AoReceberImagem(AxZKFPEngX sender, Image img);
        #endregion
    }
}
