/*
 * Presents several PictureModel instances as one editable settings object. Import adds models to
 * the private target list, and MergeValues derives each nullable property: a value shared by all
 * targets is kept, and any disagreement gives null. Setting a property to a non-null value writes
 * it into every target, while null leaves the targets as they are. CopyData applies the same
 * non-null rule to models the caller passes in. The nested SnomPhone bulk model receives the
 * targets' SnomPhone models to merge and pushes its values back through its own CopyData.
 */
using HeliosLibrary.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkPictureModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Collection of targets for enriching the collection of aggregates settings.
        /// This collection will be automatically populated after wchich the aggregates
        /// settings collection will hold the merged state.
        /// </summary>
        private List<PictureModel> _Targets = new List<PictureModel>();

        /// <summary>
        /// Null means the targets disagree on this setting or nothing has been merged yet.
        /// </summary>
        private bool? _AnonymousAccess;
        private int? _JpegQuality;
        private BulkPictureSnomPhoneModel _SnomPhone;

        #region Definitions

        [BridaRex.Notification.Notify]
        public bool? AnonymousAccess
        {
            get
            {
                return _AnonymousAccess;
            }
            set
            {
                _AnonymousAccess = value;
                
                // Null is only recorded here; a non-null value overwrites every target, so
                // assigning after Import changes all imported models.
                if (value != null)
                {
                    foreach (PictureModel m in _Targets)
                        m.AnonymousAccess = (bool)value;
                }
            }
        }

        /// <summary>
        /// Overloaded setter for handling conversion, validation on update.
        /// </summary>
        [BridaRex.Notification.Notify]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 99, RangeBoundaryType.Inclusive)]
        [IgnoreNulls]
        public int? JpegQuality
        {
            get
            {
                return _JpegQuality;
            }
            set
            {
                _JpegQuality = value;

                if (value != null)
                {
                    foreach (PictureModel m in _Targets)
                        m.JpegQuality = (int)value;
                }
            }
        }

        [BridaRex.Notification.Notify]
        public BulkPictureSnomPhoneModel SnomPhone
        {
            get
            {
                return _SnomPhone;
            }
            set
            {
                _SnomPhone = value;

                if (value != null)
                {
                    // Pushes the new nested bulk model's values into each target's own SnomPhone
                    // model.
                    foreach (PictureModel m in _Targets)
                        SnomPhone.CopyData(m.SnomPhone);
                }
            }
        }

        #endregion

        #region Import / Export

        public void CopyData(IEnumerable<PictureModel> targets)
        {
            foreach (PictureModel target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Only non-null values are written, so a setting that differs among the merged models
        /// stays as each target already has it.
        /// </summary>
        public void CopyData(PictureModel target)
        {
            if (AnonymousAccess != null)
                target.AnonymousAccess = AnonymousAccess.Value;
            if (JpegQuality != null)
                target.JpegQuality = JpegQuality.Value;
            if (SnomPhone != null)
                SnomPhone.CopyData(target.SnomPhone);
        }

        #endregion

        public void Import(PictureModel import)
        {
            this.Import(new List<PictureModel>() { import });
        }

        public void Import(List<PictureModel> import)
        {
            if (import == null || import.Count == 0)
                return;

            // The new models join the existing targets and the whole list is merged again, so
            // importing one model next to two others recomputes over all three.
            _Targets.AddRange(import);
            MergeValues(_Targets);
        }

        public void MergeValues(List<PictureModel> collection)
        {
            if (collection == null || collection.Count == 0)
                return;

            // The given list becomes the target list by reference, so later Import and Remove
            // calls change this same list.
            _Targets = collection;

            bool? anonymousAccess = collection[0].AnonymousAccess;
            // Example: qualities 85, 85, 70 stop at the third item and give null, while 85, 85
            // give 85; a single model yields its own values.
            for (int i = 1; i < collection.Count; ++i)
            {
                if (anonymousAccess != collection[i].AnonymousAccess)
                {
                    anonymousAccess = null;
                    break;
                }
            }
            // Assigning through the property writes a common value back into every target, where
            // it changes nothing; null writes nothing.
            this.AnonymousAccess = anonymousAccess;

            int? jpegQuality = collection[0].JpegQuality;
            for (int i = 1; i < collection.Count; ++i)
            {
                if (jpegQuality != collection[i].JpegQuality)
                {
                    jpegQuality = null;
                    break;
                }
            }
            this.JpegQuality = jpegQuality;

            List<PictureSnomPhoneModel> SnomPhoneList = new List<PictureSnomPhoneModel>();
            foreach (PictureModel m in collection)
            {
                SnomPhoneList.Add(m.SnomPhone);
            }

            // The nested bulk model gets every target's SnomPhone model in target order.
            SnomPhone.MergeValues(SnomPhoneList);
        }

        /// <summary>
        /// Removes a element from the existing collection
        /// </summary>
        /// <param name="instance"></param>
        public void Remove(PictureModel instance)
        {
            // Only drops the model from the targets; the merged values are not recomputed.
            _Targets.Remove(instance);
        }

        /// <summary>
        /// Runs while the target list is empty, so the SnomPhone setter copies nothing yet.
        /// </summary>
        public BulkPictureModel()
        {
            // Create elementary models
            this.SnomPhone = new BulkPictureSnomPhoneModel() { Terminal = this.Terminal };
        }
    }
}
