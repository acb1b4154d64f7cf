/*
 * Carries one terminal's connection details and the payloads to send to it. Name, address, port
 * and password are taken from the TerminalModel once, at construction, so later edits to the
 * terminal are not reflected. The INI and DDA content is filled in by the Generate methods.
 */
using HeliosLibrary.Models;
using HeliosLibrary.Servises;

namespace HeliosLibrary.NetServices
{
    public class NetData
    {
        #region Public properties
        public string Name { get; set; }
        public string IPAddress { get; set; }
        public int Port { get; set; }
        public string Password { get; set; }

        public string IniContent { get; set; }
        public byte[] DdaContent { get; set; }

        public bool HandleExceptions { get; set; }
		public TerminalModel Terminal { get; set; }
		#endregion Public properties


		#region Constructor

		public NetData(TerminalModel t, bool handleExceptions = true)
		{
			Name = t.Name;
			IPAddress = t.IPAdress;
			Port = t.Port;
			Password = t.Password;
			IniContent = "";
			HandleExceptions = handleExceptions;
			Terminal = t;
        }
		#endregion Constructor

		#region Public methods

		/// <summary>
		/// When no skin matches the terminal's SkinTitle, DdaContent is left as it was, which is
		/// null unless it was set earlier.
		/// </summary>
		public void GenerateDda()
        {
           var skin = Services.SkinsManager.Instance.GetSkinByName(Terminal.SkinTitle);
			if (skin != null)
				DdaContent  = skin.SkinDefinition.GenerateDdaFile(Terminal);
        }

		public void GenerateIni()
		{
			IniFileService ini = new IniFileService();
			IniContent = ini.GenerateIni(Terminal);
        }
        #endregion Public methods

    }
}
