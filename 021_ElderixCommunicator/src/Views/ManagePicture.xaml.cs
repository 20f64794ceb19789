/*
 * Lets the user replace the account picture. A file picked in the open dialog becomes a 96 by 96
 * preview bitmap. OK encodes that bitmap as PNG, uploads the bytes through the web services
 * service and keeps the returned address in pictureurl. HandleBrowseClick must succeed before
 * HandleOkClick has a bitmap to send, and it is what enables the OK button. Read and upload
 * failures are logged and shown in ErrorText, not thrown.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Common.Logging;
    using Microsoft.Win32;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.WebServices;

    /// <summary>
    /// Changes the account's picture: the chosen image is cut to its middle square, scaled to
    /// PictureSize pixels, sent to the server as PNG, and the address the server gives back is kept
    /// in pictureurl (the caller stores it in the contact when the dialog returns true).
    /// </summary>
    public partial class ManagePicture : Window
    {
        /// <summary>
        /// Side length in pixels of the square sent to the server; the scale factor in
        /// HandleBrowseClick is derived from it.
        /// </summary>
        private const int PictureSize = 96;

        private readonly ILog logger = LogManager.GetLogger<ManagePicture>();

        private readonly IWebServicesService webServicesService;

        /// <summary>
        /// The cropped and scaled bitmap. It is null until a file has been read, and each later
        /// successful browse replaces it.
        /// </summary>
        private BitmapSource picture;

        /// <summary>
        /// The address of the new picture on the server, once it has been sent.
        /// </summary>
        public string pictureurl;

        public ManagePicture(IContact contact, IWebServicesService webServicesService)
        {
            this.InitializeComponent();
            this.webServicesService = webServicesService;
            // With no contact or no stored address, the picture control keeps whatever the XAML
            // gives it.
            if (contact != null && !string.IsNullOrEmpty(contact.PictureURL))
            {
                try
                {
                    // RelativeOrAbsolute accepts full addresses and relative paths alike; an
                    // address that cannot be parsed or loaded lands in the catch below.
                    this.Picture.Source = new BitmapImage(new Uri(contact.PictureURL, UriKind.RelativeOrAbsolute));
                }
                catch (Exception ex)
                {
                    // Failing to show the old picture only logs a warning; the dialog still opens
                    // so a new one can be chosen.
                    this.logger.Warn("The current picture could not be shown.", ex);
                }
            }
        }

        private void HandleBrowseClick(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = "Pictures|*.png;*.jpg;*.jpeg;*.gif;*.bmp" };
            // ShowDialog returns a nullable bool; both false and null leave the current choice
            // untouched.
            if (dialog.ShowDialog(this) != true)
            {
                return;
            }

            try
            {
                var image = new BitmapImage();
                image.BeginInit();
                // OnLoad decodes the whole file during EndInit, so the pixel sizes below are known
                // at once and the file is not held open afterwards.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(dialog.FileName);
                image.EndInit();

                // Example: a 400×300 image gives side 300 and a crop starting at x 50, y 0; the
                // scale is 96/300 = 0.32, giving 96×96. A 48×48 image is scaled up by 2.
                int side = Math.Min(image.PixelWidth, image.PixelHeight);
                var square = new CroppedBitmap(image, new Int32Rect((image.PixelWidth - side) / 2, (image.PixelHeight - side) / 2, side, side));
                double scale = (double)PictureSize / side;
                this.picture = new TransformedBitmap(square, new ScaleTransform(scale, scale));
                this.Picture.Source = this.picture;
                this.ErrorText.Text = string.Empty;
                // OK is enabled only once a bitmap exists, so HandleOkClick has something to
                // encode.
                this.OkButton.IsEnabled = true;
            }
            catch (Exception ex)
            {
                this.logger.Warn(string.Format("The picture {0} could not be read.", dialog.FileName), ex);
                this.ErrorText.Text = "The picture could not be read.";
            }
        }

        private void HandleOkClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(this.picture));
                using (var stream = new MemoryStream())
                {
                    encoder.Save(stream);
                    this.pictureurl = this.webServicesService.UpdateContactPicture(stream.ToArray());
                }

                // Set only after the upload returned. On a window shown with ShowDialog, setting
                // DialogResult closes it.
                this.DialogResult = true;
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open with the error shown, so the user can retry or
                // cancel.
                this.logger.Error("The picture could not be sent to the server.", ex);
                this.ErrorText.Text = "The picture could not be sent to the server.";
            }
        }
    }
}
