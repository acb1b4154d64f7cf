using HeliosLibrary.Models;
using NAudio.Wave;
using System;
using System.IO;
using System.Threading;
using BraviRo;

namespace HeliosLibrary.Services {
    /// <summary>Encapsulate Wave file services</summary>
    public static class WaveService {
        /// <summary>
        /// Shared player state across all callers; changes to it are made under _Lock during
        /// playback.
        /// </summary>
        private static WaveOut      _WavPlayer          = null;
        private static bool         _WavPlayerDisposed  = false;
        private static MemoryStream _WawStream          = new MemoryStream();

        private static readonly object _Lock        = new object();
        private static ManualResetEvent _WavReset   = new ManualResetEvent(false);

        /// <summary>Convert and normalize wav files</summary>
        /// <param name="path">The path to the wav to convert</param>
        public static AudioModel ConvertWavFile(string path) {
            AudioModel wavData= new AudioModel();

            try {
                FileInfo fi         = new FileInfo(path);
                wavData.FileName    = fi.Name;

                // Any failure in opening or converting the file ends in the catch, which returns
                // Valid = false with the exception message instead of throwing.
                WaveStream rdr          = new WaveFileReader(path);
                WaveStream outStream    = WaveFormatConversionStream.CreatePcmStream(rdr);
                // Target format: 8000 Hz, 16-bit, mono PCM, so one second of audio takes 8000 × 2
                // = 16000 bytes plus the WAV header.
                WaveFormat destinationWaveFormat = new WaveFormat(8000, 16, 1);
                byte[] contents = new byte[0];
                // A file already in the target format is returned byte for byte, with no
                // conversion.
                if (!rdr.WaveFormat.Equals(destinationWaveFormat)) {
                    //make a WaveFormatConversionStream to convers the Wav file
                    outStream = new WaveFormatConversionStream(destinationWaveFormat, outStream);
                    //write out the retult of the conversion
                    string destFileName = Path.GetTempFileName();
                    // Writing to a temp file yields a complete WAV with a header, which is what
                    // Data must hold for WaveFileReader during playback.
                    WaveFileWriter.CreateWaveFile(destFileName, outStream);
                    //Read the resultsing Temp file
                    contents = File.ReadAllBytes(destFileName);
                    //remove temp file
                    File.Delete(destFileName);
                } else {
                    // already in the target format, read the original file
                    contents = File.ReadAllBytes(path);
                }

                // Length is the source duration rounded to whole seconds, for example 2.5 s gives
                // 2 by banker's rounding.
                wavData.Length  = Convert.ToInt32(rdr.TotalTime.TotalSeconds);
                wavData.Size    = contents.Length;
                wavData.Data    = contents;
                wavData.Valid   = true;
                // The readers are closed only on success; a failure leaves them to finalization.
                rdr.Close();
                outStream.Close();
            } catch (Exception ex) {
                wavData.Valid       = false;
                wavData.ErrorMessage= "Error encountered: " + ex.Message;
            }
            return wavData;
        }

        /// <summary>Play a converted WAV file</summary>
        /// <remarks>Since we polte can only handle 8khz 16 bit mono files, 
        /// we need to convert a file to this format prior to playing this one back.
        /// Othernwise the resulting speech will sound horrible.</remarks>
        /// <param name="wavData">The converted wav data</param>
        public static void PlayWaveFile(AudioModel wavData) {
            try {
                // Stopped before taking the lock, since StopPlayback itself calls Reset.
                StopPlayback();

                lock (_Lock) {
                    Reset();

                    _WawStream		        = new MemoryStream(wavData.Data);
                    _WawStream.Position     = 0;
                    _WavPlayer = new WaveOut();
                    // -1 selects the default output device.
                    _WavPlayer.DeviceNumber = -1;
                    _WavPlayer.Init(new WaveFileReader(_WawStream));
                    _WavPlayer.Play();
                }
            } catch (Exception ex) {
                UserNotificationArgs args = new UserNotificationArgs() {
                    Caption     = "Error",
                    MessageText = "Error playing sound file " + wavData.FileName + "\n\n" + ex.Message
                };
                UserNotification.ShowError(args);
            }
        }

        /// <summary>Release the player and its input stream</summary>
        private static void Reset() {
            // _WavPlayerDisposed is never set, so this check relies only on the null test; Dispose
            // may run more than once on the same player.
            if (_WavPlayer != null && !_WavPlayerDisposed) {
                _WavPlayer.Dispose();

                _WawStream.Close();
                _WawStream.Dispose();
            }
        }

        ///<summary>Halt active play back</summary>
        public static void StopPlayback() {
            if (_WavPlayer != null && !_WavPlayerDisposed) {
                _WavPlayer.Stop();
                Reset();
            }
        }
    }
}
