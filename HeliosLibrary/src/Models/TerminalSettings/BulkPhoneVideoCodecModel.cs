/*
 * Holds one codec Type for a group of PhoneVideoCodecModel targets. MergeValues adopts the targets
 * and sets Type to the value all of them share, or null when they differ. A later non-null Type is
 * written into every target, and CopyData pushes it into any given model.
 */
using BridaRex.Notification;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Security;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkPhoneVideoCodecModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// MergeValues replaces this with the list it is given, so that list is shared, not copied.
        /// </summary>
        private List<PhoneVideoCodecModel> _Targets = new List<PhoneVideoCodecModel>();
        private int? _Type;
        
        [Notify]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 4, RangeBoundaryType.Inclusive)]
        [IgnoreNulls]
        public int? Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;

                // Null, as left by a mixed merge, writes nothing, so each target keeps its own
                // Type.
                if (value.HasValue)
                {
                    foreach (var item in this._Targets)
                    {
                        item.Type = value.Value;
                    }
                }
            }
        }
        
        public BulkPhoneVideoCodecModel()
        {
        }

        public void CopyData(IEnumerable<PhoneVideoCodecModel> targets)
        {
            foreach (var item in targets)
            {
                this.CopyData(item);
            }
        }

        public void CopyData(PhoneVideoCodecModel target)
        {
            if (this.Type != null)
            {
                target.Type = this.Type.Value;
            }
        }


        public void Import(PhoneVideoCodecModel import)
        {
            this.Import(new List<PhoneVideoCodecModel> { import });
        }

        public void Import(List<PhoneVideoCodecModel> import)
        {
            if (import == null ||
                import.Count == 0)
            {
                return;
            }

            this._Targets.AddRange(import);            

            this.MergeValues(this._Targets);
        }

        
        public void MergeValues(List<PhoneVideoCodecModel> collection)
        {
            if (collection == null ||
                collection.Count == 0)
            {
                return;
            }

            this._Targets = collection;
            // Example: Types 1, 1, 1 give 1; Types 1, 4, 1 give null and stop the loop at the
            // second item.
            var targetType = new int?(collection[0].Type);

            for (int i = 1; i < collection.Count; i++)
            {
                if (targetType != collection[i].Type)
                {
                    targetType = null;
                    break;
                }
            }

            // Through the setter, a shared value is written back into the targets unchanged; null
            // writes nothing.
            this.Type = targetType;
        }


        /// <summary>
        /// Type keeps its merged value until MergeValues runs again.
        /// </summary>
        public void Remove(PhoneVideoCodecModel instance)
        {
            this._Targets.Remove(instance);
        }

    }
}
