/*
 * Edits several email templates at once. MergeValues keeps a reference to the targeted templates
 * and shows a Subject or Text only when every target has the same value. The setters push any
 * non-null value back into every target and record that it was set. CopyData later writes only
 * those recorded values, plus the picture attachment, into other templates. Import and Remove
 * change the target list and then re-run the merge.
 */
using BridaRex.Notification;
using HeliosLibrary.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

using System.Collections.Generic;


namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkEmailTemplateModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// MergeValues replaces this field with the list it is given. Import passes this same list,
        /// so later Import and Remove calls change it in place.
        /// </summary>
        List<EmailTemplateModel> _Targets = new List<EmailTemplateModel>();

        /// <summary>
        /// Returns Text decoded from Base64. The setter stores the encoded form of the given value
        /// in Text, so it also propagates to the targets.
        /// </summary>
        public string TextBase64
        {
            get
            {
                if (Text == null) return null;
                return EmailTemplateModel.DecodeFrom64(Text);
            }
            set
            {
                if (Text != value)
                    Text = EmailTemplateModel.EncodeTo64(value);
            }
        }

        private string _Subject;
        /// <summary>
        /// True only after a non-null Subject was set. CopyData uses it to skip a subject that
        /// differed among the targets.
        /// </summary>
        private bool _SubjectChanged { get; set; }

        [Notify]
        [IgnoreNulls]
        [StringLengthValidator(0, 256)]
        public string Subject
        {
            get { return _Subject; }
            set
            {
                _Subject = value;
                //propagate the value to all targets
                _SubjectChanged = value != null;
                // A null Subject means the targets disagree, so nothing is written back and each
                // target keeps its own subject.
                if (value != null)
                    foreach (var item in _Targets)
                    {
                        item.Subject = value;
                    }
            }
        }

        private string _Text;
        private bool _TextChanged { get; set; }

        [Notify(ForceResolveProperty = "TextBase64")]
        [IgnoreNulls]
        [StringLengthValidator(0, 2048)]
        public string Text
        {
            get { return _Text; }
            set
            {
                _Text = value;
                //propagate the value to all targets
                _TextChanged = value != null;
                if (value != null)
                    foreach (var item in _Targets)
                    {
                        item.Text = value;
                    }
            }
        }

        private BulkEmailTemplatePictureAttModel _PictureAtt;
        public BulkEmailTemplatePictureAttModel PictureAtt
        {
            get { return _PictureAtt; }
            set
            {
                _PictureAtt = value;
                //propagate the value to all targets
                if (_PictureAtt != null)
                    foreach (var item in _Targets)
                    {
                        // Copies this model's attachment data into each target's existing
                        // attachment object rather than replacing that object.
                        PictureAtt.CopyData(item.PictureAtt);
                    }
            }
        }

        public void CopyData(IEnumerable<EmailTemplateModel> targets)
        {
            foreach (var target in targets)
            {
                CopyData(target);
            }
        }

        public void CopyData(EmailTemplateModel target)
        {
            if (_SubjectChanged) target.Subject = Subject;
            if (_TextChanged) target.Text = Text;
            if (PictureAtt != null) PictureAtt.CopyData(target.PictureAtt);
        }

        public BulkEmailTemplateModel()
        {
            // The target list is still empty at this point, so nothing is propagated yet.
            PictureAtt = new BulkEmailTemplatePictureAttModel() { Terminal = Terminal };
        }

        /// <summary>
        /// Add an email temlate model to the internal collection representing all targeted templates
        /// </summary>
        public void Import(EmailTemplateModel import)
        {
            Import(new List<EmailTemplateModel>() { import });
        }

        public void Import(List<EmailTemplateModel> import)
        {
            // Null or empty input leaves the targets and the merged values untouched.
            if (import == null || import.Count == 0) return;
            _Targets.AddRange(import);
            MergeValues(_Targets);
        }

        public void MergeValues(List<EmailTemplateModel> collection)
        {
            if (collection == null || collection.Count == 0) return;
            //store a reference of all selected instances
            _Targets = collection;

            //compare values of each attribute in this collection
            //only matching values will be visible on the collection

            string mergeSubject = collection[0].Subject;
            // With subjects "A","A","B", the loop stops at index 2 and sets null, so Subject is
            // cleared and not propagated. With "A","A", Subject stays "A" and is written to both
            // targets again.
            for (int i = 1; i < collection.Count; i++)
            {
                if (mergeSubject != collection[i].Subject)
                {
                    mergeSubject = null; break;
                }
            }
            Subject = mergeSubject;

            string mergeText = collection[0].Text;
            for (int i = 1; i < collection.Count; i++)
            {
                if (mergeText != collection[i].Text)
                {
                    mergeText = null; break;
                }
            }
            Text = mergeText;

            var atts = new List<EmailTemplatePictureAttModel>();
            foreach (var item in collection)
            {
                atts.Add(item.PictureAtt);
            }
            // Merging of attachment fields is delegated to the picture attachment model, which
            // receives each target's attachment in list order.
            PictureAtt.MergeValues(atts);
        }


        public void Remove(EmailTemplateModel instance)
        {
            // If this empties the list, MergeValues returns at once, and Subject and Text keep
            // their previous values.
            _Targets.Remove(instance);
            MergeValues(_Targets);
        }
    }
}
