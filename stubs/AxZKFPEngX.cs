// Stand-in for the fingerprint reader's ActiveX control, a device that can't be had here. It has
// only the members that Comm3030 and frmDigital use. The finger on the reader is the text of the
// file dedo.txt in the program's folder, read when an enrollment or a capture begins: the same text
// is the same finger, and no file or an empty one is no finger. The presses come from a Windows
// Forms timer, on the form's thread.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AxZKFPEngXControl
{
    public delegate void IZKFPEngXEvents_OnEnrollEventHandler(object sender, IZKFPEngXEvents_OnEnrollEvent e);
    public delegate void IZKFPEngXEvents_OnFeatureInfoEventHandler(object sender, IZKFPEngXEvents_OnFeatureInfoEvent e);
    public delegate void IZKFPEngXEvents_OnImageReceivedEventHandler(object sender, IZKFPEngXEvents_OnImageReceivedEvent e);
    public delegate void IZKFPEngXEvents_OnCaptureEventHandler(object sender, IZKFPEngXEvents_OnCaptureEvent e);

    public class IZKFPEngXEvents_OnEnrollEvent
    {
        public bool actionResult;
        public IZKFPEngXEvents_OnEnrollEvent(bool actionResult) { this.actionResult = actionResult; }
    }

    public class IZKFPEngXEvents_OnFeatureInfoEvent
    {
        public int aQuality;
        public IZKFPEngXEvents_OnFeatureInfoEvent(int aQuality) { this.aQuality = aQuality; }
    }

    public class IZKFPEngXEvents_OnImageReceivedEvent
    {
    }

    public class IZKFPEngXEvents_OnCaptureEvent
    {
        public bool actionResult;
        public IZKFPEngXEvents_OnCaptureEvent(bool actionResult) { this.actionResult = actionResult; }
    }

    public class AxZKFPEngX : Control, ISupportInitialize
    {
        public event IZKFPEngXEvents_OnEnrollEventHandler OnEnroll;
        public event IZKFPEngXEvents_OnFeatureInfoEventHandler OnFeatureInfo;
        public event IZKFPEngXEvents_OnImageReceivedEventHandler OnImageReceived;
        public event IZKFPEngXEvents_OnCaptureEventHandler OnCapture;

        private readonly Timer timer = new Timer();
        private readonly Dictionary<int, Dictionary<int, string>> caches = new Dictionary<int, Dictionary<int, string>>();
        private int ultimoHandle;
        private string dedo;
        private string template;
        private int pressoesRestantes;
        private bool cadastrando;

        public AxZKFPEngX()
        {
            timer.Interval = 400;
            timer.Tick += new EventHandler(timer_Tick);
        }

        public AxHost.State OcxState { get; set; }
        public string FPEngineVersion { get; set; }
        public int OneToOneThreshold { get; set; }
        public int SensorCount { get { return 1; } }
        public int ImageWidth { get { return 152; } }
        public int ImageHeight { get { return 200; } }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Always returns 0 in this stub, whatever is attached; the real control returns 0 only
        /// when a sensor was found and started, and a nonzero code otherwise.
        /// </summary>
        public int InitEngine() { return 0; }
        public void EndEngine() { timer.Stop(); }

        public int CreateFPCacheDB()
        {
            caches[++ultimoHandle] = new Dictionary<int, string>();
            return ultimoHandle;
        }

        public void FreeFPCacheDB(int handle) { caches.Remove(handle); }

        public void AddRegTemplateStrToFPCacheDB(int handle, int id, string template) { caches[handle][id] = template; }

        public void RemoveRegTemplateFromFPCacheDB(int handle, int id) { caches[handle].Remove(id); }

        /// <summary>
        /// Gives the id of the cached template equal to the one given, else -1.
        /// </summary>
        public int IdentificationFromStrInFPCacheDB(int handle, string template, ref int score, ref int processedNumber)
        {
            // Matches only an identical template string and leaves score and processedNumber as
            // passed, while the real engine compares templates by similarity and fills in both.
            foreach (KeyValuePair<int, string> par in caches[handle])
            {
                if (par.Value == template) return par.Key;
            }
            return -1;
        }

        public void BeginEnroll() { comecar(true, 3); }
        public void BeginCapture() { comecar(false, 1); }
        public void CancelEnroll() { timer.Stop(); }
        public void CancelCapture() { timer.Stop(); }

        public string GetTemplateAsString() { return template; }

        /// <summary>
        /// Draws nothing in this stub; the real control paints the last captured fingerprint image
        /// on the given device context.
        /// </summary>
        public void PrintImageAt(int hdc, int x, int y, int width, int height) { }

        private void comecar(bool cadastro, int pressoes)
        {
            string arquivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dedo.txt");
            dedo = File.Exists(arquivo) ? File.ReadAllText(arquivo).Trim() : "";
            template = null;
            cadastrando = cadastro;
            pressoesRestantes = pressoes;
            if (dedo != "") timer.Start();
            else timer.Stop();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (pressoesRestantes > 0)
            {
                pressoesRestantes--;
                if (OnImageReceived != null) OnImageReceived(this, new IZKFPEngXEvents_OnImageReceivedEvent());
                if (OnFeatureInfo != null) OnFeatureInfo(this, new IZKFPEngXEvents_OnFeatureInfoEvent(0));
                return;
            }
            timer.Stop();
            template = dedo;
            if (cadastrando)
            {
                if (OnEnroll != null) OnEnroll(this, new IZKFPEngXEvents_OnEnrollEvent(true));
            }
            else if (OnCapture != null) OnCapture(this, new IZKFPEngXEvents_OnCaptureEvent(true));
        }
    }
}
