/*
 * Moves configuration between the program and a terminal's web interface through a TerminalSession
 * built from the given NetData. A completed upload or download logs in through the session, builds
 * its request path from HeliosSessionID, sends one or more POSTs through Session.HttpRequest, and
 * then logs out, so each call uses its own login. The upload operations refuse to run when the
 * terminal model has fatal errors. The DDA image and the WAV sounds go as hand-built multipart
 * bodies, made by joining an ASCII header, the raw bytes and an ASCII closing boundary into one
 * array. The INI text goes as a string body with a command field placed before the file part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using HeliosLibrary.Models;
using HeliosLibrary.Models.TerminalSettings;

namespace HeliosLibrary.NetServices
{
    public class WebClientPost
    {
        #region WAVE file locations

        /// <summary>
        /// These are sound slot numbers. Each one is put into the form field name file-blob-N, the
        /// file name N.wav and the delete command cmd-delete-blob-N.
        /// </summary>
        private const int HangupByRemotePartyId       = 0;
        private const int BusyToneId                  = 1;
        private const int InvalidInputId              = 5;
        private const int InvalidPositionId           = 6;
        private const int SwitchActivationId          = 10;
        private const int LocalRingingId              = 15;

        #endregion

        #region Properties

        /// <summary>
        /// Created once in the constructor and shared by every operation, which reads content from
        /// Session.Data and the path's sid from HeliosSessionID.
        /// </summary>
        private TerminalSession Session { get; set; }

        #endregion

        #region Methods

        public WebClientPost(NetData data)
        {
            Session = new TerminalSession(data); 
        }

        /// <summary>
        /// Throws InvalidOperationException when fatal errors exist. Returns without sending
        /// anything when DdaContent is null or empty or when login fails. Otherwise it posts the
        /// image to result.xml.p.
        /// </summary>
        public void UploadDdaFile()
        {
            //block upload DDA image if there are FatalErrors
            if (Session.Data.Terminal.FatalErrors.Count > 0)
            {
                throw new InvalidOperationException("Terminal has a fatal error set");
            }

            //Logout is problem because of below 2sec stream is not closed
            //the Login function from HTTpRequest throwes error 401. 
            //-UploadIniFile is exception and does everything himself

            if (Session.Data.DdaContent == null || Session.Data.DdaContent.Length == 0)
            {
                // The content test runs before Login, so no session is opened for an empty image.
                return;
            }
              

            if (!Session.Login())
            {
                return;
            }

            String request = "/enu/sec/result.xml.p?sid=" + Session.HeliosSessionID;

            StringBuilder sbHeader = new StringBuilder();
            // The body opens with a part that holds only a Content-Type line, and the file part
            // follows after the second delimiter. Every delimiter line must match the boundary
            // passed to HttpRequest, plus the leading -- that multipart framing adds, so if one
            // changes, all must change.
            sbHeader.AppendLine("-----------------------------31115463929658");
            sbHeader.AppendLine("Content-Type: multipart/form-data; boundary=---------------------------31115463929658");

            sbHeader.AppendLine("");
            sbHeader.AppendLine("-----------------------------31115463929658");
            sbHeader.AppendLine("Content-Disposition: form-data; name=\"file-dda\"; filename=\"file-dda\""); //(!) look be carefull the Capital D &d
            sbHeader.AppendLine("Content-Type: application/octet-stream");
            sbHeader.AppendLine("");

            StringBuilder sbFooter = new StringBuilder();
            sbFooter.AppendLine("");
            sbFooter.AppendLine("-----------------------------31115463929658--");

            Byte[] bHeader = Encoding.ASCII.GetBytes(sbHeader.ToString());
            Byte[] bFooter = Encoding.ASCII.GetBytes(sbFooter.ToString());

            // Example: a 100-byte header, a 1000-byte image and a 50-byte footer give an array of
            // 1150 bytes, with the image at offset 100 and the footer at offset 1100.
            Byte[] bContent = new Byte[bHeader.Length + bFooter.Length + Session.Data.DdaContent.Length];
            bHeader.CopyTo(bContent,0);
            Session.Data.DdaContent.CopyTo(bContent, bHeader.Length);
            bFooter.CopyTo(bContent, bHeader.Length + Session.Data.DdaContent.Length);

            Session.HttpRequest("POST", bContent, request, "multipart/form-data; boundary=---------------------------31115463929658");
            Session.Logout();

        }

        
        /// <summary>
        /// Uses the same fatal-error guard as the DDA upload, but builds the whole body as one
        /// string: a cmd-options field with the value NSCP, then the INI text as a file part named
        /// MainEntranceConfig.ini.
        /// </summary>
        public void UploadIniFile()
        {
            //block upload INI image if there are FatalErrors
            if (Session.Data.Terminal.FatalErrors.Count > 0)
            {   
                throw new InvalidOperationException("Terminal has a fatal error set");
            }

            //Logout is problem because of below 2sec stream is not closed
            //the Login function from HTTpRequest throwes error 401. 
            //-so in this form is more stable
            if (!Session.Login() || Session.Data.IniContent == "")
            {
                return;
            }

            // The DDA, INI and WAV uploads all post to this same path and differ only in their
            // form fields.
            String request = "/enu/sec/result.xml.p?sid=" + Session.HeliosSessionID;

            StringBuilder sbRequest = new StringBuilder();
            sbRequest.AppendLine("-----------------------------8cdddd39ee86939");
            sbRequest.AppendLine("Content-Disposition: form-data; name=\"cmd-options\"");
            sbRequest.AppendLine("");
            sbRequest.AppendLine("NSCP");
            sbRequest.AppendLine("-----------------------------8cdddd39ee86939");
            sbRequest.AppendLine("Content-Disposition: form-data; name=\"file-config\"; filename=\"MainEntranceConfig.ini\""); //(!) look be carefull the Capital D &d
            sbRequest.AppendLine("Content-Type: application/octet-stream");
            sbRequest.AppendLine("");
            sbRequest.Append(Session.Data.IniContent);
            sbRequest.AppendLine("");
            sbRequest.AppendLine("-----------------------------8cdddd39ee86939--");

            // The string overload of HttpRequest is used here because the body holds only text.
            Session.HttpRequest("POST", sbRequest.ToString(), request, "multipart/form-data; boundary=---------------------------8cdddd39ee86939");
            Session.Logout();
        }

        /// <summary>
        /// Returns an empty string when login fails. Otherwise it returns whatever text HttpRequest
        /// gives back for config.ini, sent as a urlencoded form with cmd-options=NSCP. Unlike the
        /// uploads, it makes no fatal-error check.
        /// </summary>
        public String DownloadIniFile()
        {
            //Logout is problem because of below 2sec stream is not closed
            //the Login function from HTTpRequest throwes error 401. 
            //-so in this form is more stable
            if (!Session.Login())
            {
                return "";
            }

            String request = "/enu/sec/config.ini?sid=" + Session.HeliosSessionID;

            String content = Session.HttpRequest("POST", "cmd-options=NSCP", request, "application/x-www-form-urlencoded");

            Session.Logout();

            return content;
        }


        /// <summary>
        /// Logs in once and sends all six sound slots, in this fixed order, over that one session
        /// before logging out. A slot that is empty in the model is sent as a delete rather than
        /// skipped.
        /// </summary>
        public void UploadWavFiles()
        {
            //block upload WAV image if there are FatalErrors
            if (Session.Data.Terminal.FatalErrors.Count > 0)
            {
                throw new InvalidOperationException("Terminal has a fatal error set");
            }

            //Logout is problem because of below 2sec stream is not closed
            //the Login function from HTTpRequest throwes error 401. 
            //-so in this form is more stable
            if (!Session.Login())
            {
                return;
            }
                       
            string request = "/enu/sec/result.xml.p?sid=" + Session.HeliosSessionID;

            UploadWaveFile(request, Session.Data.Terminal.HangupByRemoteParty, HangupByRemotePartyId);
            UploadWaveFile(request, Session.Data.Terminal.BusyTone, BusyToneId);
            UploadWaveFile(request, Session.Data.Terminal.InvalidInput, InvalidInputId);
            UploadWaveFile(request, Session.Data.Terminal.InvalidPosition, InvalidPositionId);
            UploadWaveFile(request, Session.Data.Terminal.SwitchActivation, SwitchActivationId);
            UploadWaveFile(request, Session.Data.Terminal.LocalRinging, LocalRingingId);

            Session.Logout();
        }

        /// <summary>
        /// Sends one request per call. A missing AudioModel or empty Data produces a urlencoded
        /// cmd-delete-blob-N= command, and anything else produces a multipart upload. Example:
        /// soundId 5 with no data posts cmd-delete-blob-5=, and with data it posts the field
        /// file-blob-5 with the file name 5.wav.
        /// </summary>
        private void UploadWaveFile(String uri, AudioModel audio, Int32 soundId)
        {
            if (audio == null || audio.Data == null || audio.Data.Length == 0)
            {
                StringBuilder sbDelete = new StringBuilder();
                // AppendLine leaves a line terminator after the = in the form body.
                sbDelete.AppendLine("cmd-delete-blob-" + soundId + "=");
                Session.HttpRequest("POST", sbDelete.ToString(), uri, "application/x-www-form-urlencoded");
                return;
            }

            StringBuilder sbHeader = new StringBuilder();
            sbHeader.AppendLine("-----------------------------31115463929658");
            sbHeader.AppendLine("Content-Type: multipart/form-data; boundary=---------------------------31115463929658");
            sbHeader.AppendLine("");
            sbHeader.AppendLine("-----------------------------31115463929658");
            sbHeader.AppendLine("Content-Disposition: form-data; name=\"file-blob-" + soundId + "\"; filename=\"" + soundId + ".wav\""); //(!) look be carefull the Capital D &d
            sbHeader.AppendLine("Content-Type: audio/wav");
            sbHeader.AppendLine("");

            StringBuilder sbFooter = new StringBuilder();
            sbFooter.AppendLine("");
            sbFooter.AppendLine("-----------------------------31115463929658--");

            Byte[] bHeader = Encoding.ASCII.GetBytes(sbHeader.ToString());
            Byte[] bFooter = Encoding.ASCII.GetBytes(sbFooter.ToString());
            // The audio bytes are sent as stored, with no check or conversion of their format.
            Byte[] bData = audio.Data;

            Byte[] bRequest = new Byte[bHeader.Length + bFooter.Length + bData.Length];

            bHeader.CopyTo(bRequest, 0);
            bData.CopyTo(bRequest, bHeader.Length);
            bFooter.CopyTo(bRequest, bHeader.Length + bData.Length);

            Session.HttpRequest("POST", bRequest, uri, "multipart/form-data; boundary=---------------------------31115463929658");
            
        }
        #endregion
    }
}
