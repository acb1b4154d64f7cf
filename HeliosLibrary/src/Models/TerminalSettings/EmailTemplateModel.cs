/*
 * Stores an e-mail template whose body is kept in Text as Base64 of its ASCII bytes, with
 * TextBase64 giving the plain-text view: reading decodes Text, writing encodes and raises a change
 * notice. EmailTextNotify raises that notice without a change, and CopyData copies the stored,
 * still encoded Text along with the subject and picture attachment.
 */
using System.Collections.Generic;
using System.Text;
using HeliosLibrary.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class EmailTemplateModel : BaseTerminalSettingsModel{
        public string TextBase64
        {
            get
            {
                return DecodeFrom64(Text);
            }
            set
            {
                if (Text != value)
                {
                    Text = EncodeTo64(value);
                    RaisePropertyChanged(() => TextBase64);
                }
            }
        }

        public void EmailTextNotify()
        {
            RaisePropertyChanged(() => TextBase64);
        }

        /// <summary>
        /// ASCII encoding turns each non-ASCII character into '?', so such text does not survive a
        /// round trip; "Hi" encodes to "SGk=".
        /// </summary>
        public static string EncodeTo64(string toEncode)
        {
            byte[] toEncodeAsBytes 
                  = System.Text.ASCIIEncoding.ASCII.GetBytes(toEncode);
            string returnValue 
                  = System.Convert.ToBase64String(toEncodeAsBytes);
            return returnValue;
        }

        /// <summary>
        /// Convert.FromBase64String throws FormatException for input that is not valid Base64, so
        /// the TextBase64 getter throws when Text holds such a value.
        /// </summary>
        public static string DecodeFrom64(string encodedData) {
          byte[] encodedDataAsBytes
              = System.Convert.FromBase64String(encodedData);
          string returnValue =
             ASCIIEncoding.ASCII.GetString(encodedDataAsBytes);
          return returnValue;
        }

        [INIDescriptor("smtp", "mail_subject", 7)]
        [Default("You had a call")]
        [StringLengthValidator(0, 256)]
        public string Subject { get; set; }

        [Default("PGgxPiBIZWxsbywgJFVzZXIkIDwvaDE+IDxicj5cbjxoMj4gWW91IGhhZCBhIGNhbGwgYXQ6ICREYXRlVGltZSQgPC9oMj5cbjxwPlxuPGgyPiBUaGUgZGlhbGVkIG51bWJlciBpcyAkRGlhbE51bWJlciQ8L2gyPlxuPHA+XG48Yj4gVGhpcyBtYWlsIGlzIGdlbmVyYXRlZCBhdXRvbWF0aWNhbGx5IGJ5IHRoZSAkSGVsaW9zSWQkIGRldmljZS4gRG8gbm90IHJlcGx5IHRvIHRoaXMgcGxlYXNlLlxuPC9iPlxu")] 
        [INIDescriptor("smtp", "mail_text", 8)]
        [StringLengthValidator(0, 2048)]
        public string Text { get; set; }

        public EmailTemplatePictureAttModel PictureAtt { get; set; }

        public void CopyData(List<EmailTemplateModel> targets)
        {
            foreach (var target in targets)
            {
                CopyData(target);
            }
        }

        public void CopyData(EmailTemplateModel target)
        {
            target.Subject = Subject;
            // Text is copied in its encoded form, so no decoding happens and no change notice is
            // raised for the target.
            target.Text = Text;
            PictureAtt.CopyData(target.PictureAtt);
        }

        public EmailTemplateModel()
        {
            Subject = "You had a call";
            Text = "";
            // The "\\n" in this literal yields a backslash and an n, not line breaks; setting it
            // through TextBase64 stores the encoded form in Text.
            TextBase64 = "<h1> Hello, $User$ </h1> <br>\\n<h2> You had a call at: $DateTime$ </h2>\\n<p>\\n<h2> The dialed number is $DialNumber$</h2>\\n<p>\\n<b> This mail is generated automatically by the $HeliosId$ device. Do not reply to this please.\\n</b>\\n";
            PictureAtt = new EmailTemplatePictureAttModel { Terminal = Terminal };
        }
    }
}
