/*
 * A process-wide logger, created on first access to Instance, that tracks registered objects and
 * records property changes as a list of versions. Registration is ignored for null or already
 * registered objects. For models, registration subscribes to OnDelete, and that handler only
 * unsubscribes again.
 */
using System;

namespace BraviRo.Versioning
{
    using System.Collections.Generic;

    /// <summary>
    /// Track Model Property Changes
    /// </summary>
    public class ModelVersionLoger
    {
        /// <summary>
        /// The most recent version entry, which LogPropertyChange compares against to decide
        /// between updating it and appending a new one.
        /// </summary>
        ObjectVersion version;

        private static ModelVersionLoger _Instance;
        private IList<object> registeredObjects;

        private IList<ObjectVersion> versions;

        private ModelVersionLoger()
        {
            registeredObjects = new List<object>();
            this.versions = new List<ObjectVersion>();
            this.IsEnabled = true;
        }

        /// <summary>
        /// Register objects for notifyings property changes.
        /// </summary>
        public void Register(object instance)
        {
            if (instance == null)
            {
                return;
            }
            // Contains uses Equals, so an object equal to one already registered is also skipped.
            if (registeredObjects.Contains(instance))
            {
                return;
            }
            registeredObjects.Add(instance);
            ModelBase mb = instance as ModelBase;
            if (mb != null)
            {
                mb.OnDelete += new EventHandler(model_OnDelete);
            }
        }

        public void LogPropertyChange(
            ModelBase instance, string propName, object oldValue, object newValue)
        {
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }
            // A change of the same property of the same instance as the last entry updates its
            // NewValue; any other change creates a new version entry.
            if (this.version == null || this.version.Instance != instance || this.version.PropertyName != propName)
            {
                this.version = new ObjectVersion(instance, propName, oldValue, newValue);
                this.versions.Add(version);
            }
            // For an entry just created, this repeats newValue; for a merged entry it replaces the
            // old value. For example, Name a→b then b→c leaves one entry with OldValue a and
            // NewValue c.
            this.version.NewValue = newValue;
        }

        public static ModelVersionLoger Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new ModelVersionLoger();
                }

                return _Instance;
            }
        }

        void model_OnDelete(object sender, EventArgs e)
        {
            ModelBase mb = sender as ModelBase;
            if (mb != null)
            {
                // A new delegate for the same target and method compares equal, so this removes
                // the subscription that Register made.
                mb.OnDelete -= new EventHandler(model_OnDelete);
            }
        }

        public bool IsEnabled { get; set; }
    }


}
