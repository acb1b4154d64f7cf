using System;

namespace HeliosLibrary
{
    /// <summary>
    /// Each delegate is null until assigned, and invoking an unassigned one throws a
    /// NullReferenceException, so the host must set them before use.
    /// </summary>
    public static class FileDialogService
    {
        /// <summary>
        /// Delegado para poder evitar mesurela sobre el dialogo de apertura
        /// </summary>
        public static Func<string> OpenFile;

        /// <summary>
        /// Delegado para poder evitar mesurela sobre el dialogo de guardado
        /// </summary>
        public static Func<string> SaveFile;

        /// <summary>
        /// Delegado para poder evitar mesurela sobre el dialogo de apertura
        /// </summary>
        public static Func<string> OpenImageFile;
        public static Func<string> OpenAudioFile;
        public static Func<string> OpenLicenseFile;

    }
}
