/*
 * Common plumbing for rules that validate a HeliosModel and a set of registered items of type T.
 * Every registered item is kept in _RegisteredInstances whether or not the rule is enabled. Event
 * handlers are hooked through AttachTo only while enabled, so Enable and Disable walk the list to
 * attach or detach them. Setting HeliosModel detaches from the old model before attaching to the
 * new one. Validate checks the model first and then each item. All list access goes through _Lock,
 * and C# locks are re-entrant on the same thread, so the batch methods can call the single-item
 * ones while holding it.
 */
using HeliosLibrary.Models;
using HeliosLibrary.Phonebook.Models;
using BraviRo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LicenseClientLibrary;
using System.Collections.ObjectModel;

namespace HeliosLibrary.Services.Rules
{
    internal abstract class BaseRule<T> : IRule
        where T : IRuleValidable
    {
        #region Properties
        /// <summary>
        /// Starts false, so items registered before Enable is called are only stored. Nothing is
        /// attached to them until Enable runs.
        /// </summary>
        private bool _Enabled;
        private HeliosModel _HeliosModel;
        public HeliosModel HeliosModel
        {
            get { return _HeliosModel; }
            // The old model is detached first so that its handlers are not left subscribed.
            // Setting null only detaches.
            set
            {
                if (_HeliosModel != null)
                {
                    DetachHeliosModel();
                }
                _HeliosModel = value;
                if (value != null)
                {
                    AttachHeliosModel();
                }
            }
        }

        #endregion

        #region Public methods
        public void Disable()
        {
            lock (_Lock)
            {
                if (!_Enabled)
                {
                    return;
                }
                _Enabled = false;
                foreach (var instance in _RegisteredInstances)
                {
                    DetachFrom(instance);
                }
            }
        }
        public void Enable()
        {
            lock (_Lock)
            {
                if (_Enabled)
                {
                    return;
                }
                _Enabled = true;
                foreach (var instance in _RegisteredInstances)
                {
                    AttachTo(instance);
                }
            }
        }

        /// <summary>
        /// Returns the largest value among the elements that parse as integers and skips the rest.
        /// It returns 0 if none parse or none is positive. For example, "5", "abc" and "12" give
        /// 12. Callers treat 0 as no usable value.
        /// </summary>
        protected int GetMaxInt(List<XElement> data)
        {
            int max = 0;
            int value;
            foreach (var element in data)
            {
                value = 0;
                if (int.TryParse(element.Value, out value))
                {
                    if (value > max)
                    {
                        max = value;
                    }
                }
            }
            return max;
        }

        /// <summary>
        /// Returns a snapshot copy so that callers can iterate without holding _Lock while the
        /// registrations change.
        /// </summary>
        protected List<T> GetRegisteredInstances()
        {
            List<T> lst;
            lock (_Lock)
            {
                lst = new List<T>(_RegisteredInstances);
            }
            return lst;
        }
        private object _Lock = new object();
        /// <summary>
        /// Returns false for an item that is already registered, so duplicates are neither stored
        /// nor attached twice.
        /// </summary>
        protected bool RegisterInstance(T instance)
        {
            lock (_Lock)
            {
                if (_RegisteredInstances.Contains(instance))
                {
                    return false;
                }
                _RegisteredInstances.Add(instance);
                if (_Enabled)
                {
                    AttachTo(instance);
                }
                return true;
            }
        }

        /// <summary>
        /// Holding the lock across the loop keeps the whole batch together relative to other
        /// threads. The nested lock inside RegisterInstance does not block, because the same thread
        /// already holds it.
        /// </summary>
        protected void RegisterInstances(IEnumerable<T> instances)
        {
            lock (_Lock)
            {
                foreach (var instance in instances)
                {
                    RegisterInstance(instance);
                }
            }
        }

        /// <summary>
        /// Adds the message only if it is absent and removes it only if it is present. Calling it
        /// repeatedly with the same flag therefore leaves exactly zero or one copy.
        /// </summary>
        private void SetError(ObservableCollection<string> targetCollection, string message, bool set)
        {
            if (set && !targetCollection.Contains(message))
            {
                targetCollection.Add(message);
            }
            else if (!set && targetCollection.Contains(message))
            {
                targetCollection.Remove(message);
            }
        }
        protected void SetHeliosModelError(string message, bool set)
        {
            SetError(HeliosModel.ErrorMessages, message, set);
        }
        protected void SetHeliosModelFatalError(string message, bool set)
        {
            SetError(HeliosModel.FatalErrors, message, set);
        }

        protected void SetInstanceError(T instance, string message, bool set)
        {
            SetError(instance.ErrorMessages, message, set);
        }
        protected void SetInstanceFatalError(T instance, string message, bool set)
        {
            SetError(instance.FatalErrors, message, set);
        }

        /// <summary>
        /// Detaching happens only while the rule is enabled, because AttachTo was only called in
        /// that state.
        /// </summary>
        protected bool UnregisterInstance(T instance)
        {
            lock (_Lock)
            {
                if (!_RegisteredInstances.Contains(instance))
                {
                    return false;
                }
                _RegisteredInstances.Remove(instance);
                if (_Enabled)
                {
                    DetachFrom(instance);
                }
            }
            return true;
        }
        private List<T> _RegisteredInstances = new List<T>();
        /// <summary>
        /// Always removes element 0, because UnregisterInstance shrinks the list. A foreach over
        /// the same list would throw once the list was modified.
        /// </summary>
        protected void UnregisterInstances()
        {
            lock (_Lock)
            {
                while (_RegisteredInstances.Count > 0)
                {
                    UnregisterInstance(_RegisteredInstances[0]);
                }
            }
        }

        protected void UnregisterInstances(IEnumerable<T> instances)
        {
            lock (_Lock)
            {
                foreach (var instance in instances)
                {
                    UnregisterInstance(instance);
                }
            }
        }

        /// <summary>
        /// The model-level check runs before the per-item checks.
        /// </summary>
        public void Validate()
        {
            lock (_Lock)
            {
                ValidateHeliosModel();
                foreach (var instance in _RegisteredInstances)
                {
                    ValidateInstance(instance);
                }
            }
        }
        #endregion

        #region Abstract methods
        protected abstract void AttachHeliosModel();

        protected abstract void AttachTo(T instance);

        protected abstract void DetachFrom(T instance);

        protected abstract void DetachHeliosModel();

        public abstract void UpdateLicenseData();

        protected abstract void ValidateHeliosModel();

        protected abstract void ValidateInstance(T instance);
        #endregion
    }
}
