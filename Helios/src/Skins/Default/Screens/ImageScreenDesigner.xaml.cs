/*
 * Designer panel that lets the user pick an image file and stores it as the Image dynamic property
 * of the left-top electronic tag on the TerminalModel in the DataContext. Button_Click reads the
 * file's bytes and passes them to ConvertImage. ConvertImage scales the image to 320 by 210
 * pixels, re-encodes it as JPEG and returns the new bytes for storage.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;
using System.Windows;
using HeliosLibrary.Models;
using HeliosLibrary;

namespace Helios.Skins.Default.Screens
{
    public partial class ImageScreenDesigner : UserControl
    {
        public ImageScreenDesigner()
        {
            // In the designer, static resources are created first, before InitializeComponent
            // loads the XAML.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                App.CreateStaticResourcesForDesigner(this);
            }

            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var fileName = FileDialogService.OpenImageFile();
            // A null or empty file name leaves the terminal unchanged.
            if (!string.IsNullOrEmpty(fileName))
            {
                try
                {
                    byte[] imageData = File.ReadAllBytes(fileName);
                    var image = ConvertImage(imageData);
                    // If the DataContext is not a TerminalModel, terminal is null and the
                    // resulting exception is swallowed by the empty catch, as are file read and
                    // decode errors.
                    var terminal = DataContext as TerminalModel;
                    dynamic infoDynamic = terminal.ElectronicTags.LeftTop.DynamicProperties;
                    infoDynamic.Image = image;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Stretches the image to a fixed size without keeping its aspect ratio: a 640 by 480
        /// source (4:3) is drawn into 320 by 210 (about 1.52:1). Bytes that are not a decodable
        /// image throw from Image.FromStream.
        /// </summary>
        internal static byte[] ConvertImage(byte[] baSource)
        {
            const int width = 320;
            const int height = 210;
            byte[] bytes;
            using (Stream sourceStream = new MemoryStream(baSource))
            {
                var sourceImage = System.Drawing.Image.FromStream(sourceStream);
                var destImage = new Bitmap(width, height);
                Graphics graph = Graphics.FromImage(destImage);
                graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graph.DrawImage(sourceImage, 0, 0, width, height);
                graph.Dispose();
                using (var destStream = new MemoryStream())
                {
                    destImage.Save(destStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    // Rewinds after Save so the whole JPEG is copied into an array sized to the
                    // stream's length.
                    destStream.Position = 0;
                    bytes = new byte[destStream.Length];
                    destStream.Read(bytes, 0, (Int32)destStream.Length);
                }
            }
            return bytes;
        }
    }
}
