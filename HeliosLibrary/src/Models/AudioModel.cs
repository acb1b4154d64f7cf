/*
 * Holds an audio clip's raw bytes along with its file name, error text, length, size and validity
 * flag, and the string and number fields are marked Notify. Clear empties the model, CreateCopy
 * duplicates it, and Equals compares two models by their content.
 */
using System;
using System.Linq;
using BraviRo;
using BridaRex.Notification;

namespace HeliosLibrary.Models
{
    public class AudioModel : ModelBase
    {
        public AudioModel()
        {
        }

        public byte[] Data { get; set; }

        [Notify]
        public string ErrorMessage { get; set; }

        [Notify]
        public string FileName { get; set; }

        [Notify]
        public int Length { get; set; }

        [Notify]
        public int Size { get; set; }

        [Notify]
        public bool Valid { get; set; }

        /// <summary>
        /// Resets the content fields to empty or zero; Valid is not touched, so it keeps whatever
        /// value it held before.
        /// </summary>
        public void Clear()
        {
            Data = null;
            FileName = string.Empty;
            ErrorMessage = string.Empty;
            Size = 0;
            Length = 0;
        }

        public AudioModel CreateCopy()
        {
            AudioModel copy = new AudioModel();
            if (Data != null)
            {
                // Clone gives the copy its own array, so changing bytes in one model leaves the
                // other alone; a null Data stays null in the copy.
                copy.Data = (byte[])Data.Clone();
            }
            copy.ErrorMessage = ErrorMessage;
            copy.FileName = FileName;
            copy.Length = Length;
            copy.Size = Size;
            copy.Valid = Valid;
            return copy;
        }

        public override bool Equals(object obj)
        {
            AudioModel other = obj as AudioModel;
            if (other != null)
            {
                // Two models with no data count as equal whatever their other fields hold, e.g.
                // FileName "a" and FileName "b", both with null Data.
                if (Data == null && other.Data == null)
                {
                    return true;
                }
                if (Data == null || other.Data == null || Data.Length != other.Data.Length)
                {
                    return false;
                }
                // ErrorMessage is not compared, and reference identity is only checked after the
                // null and length tests.
                return ReferenceEquals(this, obj)
                    || (Data.SequenceEqual(other.Data)
                        && Valid == other.Valid
                        && Size == other.Size
                        && Length == other.Length
                        && FileName == other.FileName);
            }
            return false;
        }
    }
}
