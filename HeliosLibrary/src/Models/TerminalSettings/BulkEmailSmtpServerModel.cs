/*
 * Edits the SMTP server settings of many terminals at once through one model. Import adds target
 * models, and MergeValues sets each bulk property to the value all targets share, or null when any
 * of them differ. A non-null value set on a property is written at once to every current target.
 * CopyData writes only the set values onto the given models, leaving each target's own value
 * wherever the bulk field is null. String fields track this with a changed flag, while numeric
 * fields count as set whenever they are non-null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using BridaRex;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;
using System.Collections;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkEmailSmtpServerModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Models edited together; MergeValues replaces this list with the one it is given, and
        /// every setter writes through to it.
        /// </summary>
        List<EmailSmtpServerModel> _Targets = new List<EmailSmtpServerModel>();

        string _Address;
        bool _AddressChanged;
        [StringLengthValidator(0, 255)]
        [IgnoreNulls()]
        [_db_validator_domain_name(Cardinality.AllowNull)]
        [Notify()]
        public string Address
        {
            get { return _Address; }
            set
            {
                _Address = value;
                // True only while a shared or user-entered address is held; a null from a failed
                // merge clears it, so CopyData skips Address.
                _AddressChanged = (value != null);
                if (value != null)
                {
                    _Targets.ForEach((t) => t.Address = value);
                }
            }
        }

        /// <summary>
        /// No changed flag: null stands for disagreeing targets, and any non-null value is treated
        /// as set by CopyData.
        /// </summary>
        int? _Port;
        /// <summary>
        /// Accepts ports 1 to 65535 inclusive; IgnoreNulls lets a null, meaning mixed values, pass
        /// validation.
        /// </summary>
        [RangeValidator(1, RangeBoundaryType.Inclusive, 65535, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify()]
        public int? Port
        {
            get { return _Port; }
            set
            {
                _Port = value;

                if (value.HasValue == true)
                {
                    _Targets.ForEach((t) => t.Port = value.Value);
                }
            }
        }

        string _Login;
        bool _LoginChanged;
        [StringLengthValidator(0, 128)]
        [IgnoreNulls()]
        [Notify()]
        public string Login
        {
            get { return _Login; }
            set
            {
                _Login = value;
                _LoginChanged = (value != null);
                if (value != null)
                {
                    _Targets.ForEach((t) => t.Login = value);
                }
            }
        }

        /// <summary>
        /// Merged like the other strings, so a password shows only when every target has the same
        /// one, and a null keeps each target's own.
        /// </summary>
        string _Password;
        bool _PasswordChanged;
        [StringLengthValidator(0, 128)]
        [IgnoreNulls()]
        [Notify()]
        public string Password
        {
            get { return _Password; }
            set
            {
                _Password = value;
                _PasswordChanged = (value != null);
                if (value != null)
                {
                    _Targets.ForEach((t) => t.Password = value);
                }
            }
        }

        int? _Ttl;
        /// <summary>
        /// Accepts 1 to 30 inclusive; AnswerTimeout below accepts 2 to 32.
        /// </summary>
        [RangeValidator(1, RangeBoundaryType.Inclusive, 30, RangeBoundaryType.Inclusive)]
        [IgnoreNulls()]
        [Notify()]
        public int? Ttl
        {
            get { return _Ttl; }
            set
            {
                _Ttl = value;

                if (value.HasValue == true)
                {
                    _Targets.ForEach((t) => t.Ttl = value.Value);
                }
            }
        }

        int? _AnswerTimeout;
        [IgnoreNulls()]
        [RangeValidator(2, RangeBoundaryType.Inclusive, 32, RangeBoundaryType.Inclusive)]
        [Notify()]
        public int? AnswerTimeout
        {
            get { return _AnswerTimeout; }
            set
            {
                _AnswerTimeout = value;

                if (value.HasValue == true)
                {
                    _Targets.ForEach((t) => t.AnswerTimeout = value.Value);
                }
            }
        }

        public void CopyData(IEnumerable<EmailSmtpServerModel> targets)
        {
            foreach (var item in targets)
            {
                CopyData(item);
            }
        }

        /// <summary>
        /// Example: two targets with ports 25 and 587 merge to Port null, so Port is skipped here,
        /// while a Login identical on both stays set and is written back unchanged.
        /// </summary>
        public void CopyData(EmailSmtpServerModel target)
        {
            if (_AddressChanged == true)
            {
                target.Address = Address;
            }
            if (Port != null)
            {
                target.Port = Port.Value;
            }
            if (_LoginChanged == true)
            {
                target.Login = Login;
            }
            if (_PasswordChanged == true)
            {
                target.Password = Password;
            }
            if (Ttl != null)
            {
                target.Ttl = Ttl.Value;
            }
            if (AnswerTimeout != null)
            {
                target.AnswerTimeout = AnswerTimeout.Value;
            }
        }

        public void Import(EmailSmtpServerModel import)
        {
            Import(new List<EmailSmtpServerModel>() { import });
        }

        /// <summary>
        /// Import a list of models to target models
        /// </summary>
        /// <param name="import"></param>
        public void Import(List<EmailSmtpServerModel> import)
        {
            if (import == null || import.Count == 0)
            {
                return;
            }

            // MergeValues gets this same list, so the result reflects every model imported so far.
            _Targets.AddRange(import);

            MergeValues(_Targets);
        }

        /// <summary>
        /// Set values that are the same in all Targets
        /// </summary>
        /// <param name="collection"></param>
        public void MergeValues(List<EmailSmtpServerModel> collection)
        {
            if (collection == null || collection.Count == 0)
            {
                return;
            }

            // Kept by reference, so later setter calls change the caller's models.
            _Targets = collection;

            // Address
            {
                // Starts from the first model's value and turns null at the first mismatch; e.g.
                // "a", "a", "b" gives null, and the loop stops at the third model.
                string address = collection[0].Address;
                for (int i = 1; i < collection.Count; i++)
                {
                    if (address != collection[i].Address)
                    {
                        address = null;
                        break;
                    }
                }

                Address = address;
            }

            // Port
            {
                // port.Value is read only while port is still non-null, because the loop breaks
                // right after setting it to null.
                int? port = collection[0].Port;
                for (int i = 1; i < collection.Count; i++)
                {
                    if (port.Value != collection[i].Port)
                    {
                        port = null;
                        break;
                    }
                }

                Port = port;
            }

            // Login
            {
                string login = collection[0].Login;
                for (int i = 1; i < collection.Count; i++)
                {
                    if (login != collection[i].Login)
                    {
                        login = null;
                        break;
                    }
                }

                Login = login;
            }

            // Password
            {
                string password = collection[0].Password;
                for (int i = 1; i < collection.Count; i++)
                {
                    if (password != collection[i].Password)
                    {
                        password = null;
                        break;
                    }
                }

                Password = password;
            }

            // Ttl
            {
                int? ttl = collection[0].Ttl;
                for (int i = 1; i < collection.Count; i++)
                {
                    if (ttl.Value != collection[i].Ttl)
                    {
                        ttl = null;
                        break;
                    }
                }

                Ttl = ttl;
            }

            // AnswerTimeout
            {
                int? answerTimeout = collection[0].AnswerTimeout;
                for (int i = 1; i < collection.Count; i++)
                {
                    if (answerTimeout.Value != collection[i].AnswerTimeout)
                    {
                        answerTimeout = null;
                        break;
                    }
                }

                AnswerTimeout = answerTimeout;
            }
        }

        /// <summary>
        /// Removes the model from later write-through only; the merged values are not recomputed.
        /// </summary>
        public void Remove(EmailSmtpServerModel instance)
        {
            _Targets.Remove(instance);
        }
    }
}
