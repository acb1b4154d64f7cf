/*
 * Keeps one shared instance that owns a terminal-model rule and a user-model rule and drives both
 * together. SetHeliosModel hands a model to every rule, and EnableValidation refreshes license
 * data, enables and then validates them. A change of the active license refreshes and validates
 * again. Dispose clears the model and then disables the rules.
 */
using HeliosLibrary.Models;
using HeliosLibrary.Services.Rules;
using LicenseClientLibrary;
using System;
using System.Collections.Generic;

namespace HeliosLibrary.Services {
    internal sealed class RulesManager : IDisposable {
        private static RulesManager _Instance;
        private IRule _TerminalModelRule;
        private IRule _UserModelRule;
        private List<IRule> _Rules;

        internal static RulesManager Instance {
            get {
                return RulesManager._Instance;
            }
        }

        /// <summary>
        /// The static constructor runs once, on first use of the class, so the license subscription
        /// in the private constructor is made only once.
        /// </summary>
        static RulesManager() {
            RulesManager._Instance = new RulesManager();
        }

        private RulesManager() {
            this._TerminalModelRule = (IRule)new TerminalModelRule();
            this._UserModelRule = (IRule)new UserModelRule();
            this._Rules = new List<IRule>();

            // The order of _Rules sets the order every ForEach below follows: terminal rule first,
            // then user rule.
            this._Rules.Add(this._TerminalModelRule);
            this._Rules.Add(this._UserModelRule);

            LicenseClient.Instance.ActiveLicenseChanged += new EventHandler(this.LicenseManager_ActiveLicenseChanged);
        }

        internal void DisableValidation() {
            this._Rules.ForEach((Action<IRule>)(r => r.Disable()));
        }

        internal void EnableValidation() {
            // License data is refreshed before the rules are enabled, so the validation that
            // follows sees current data.
            this._Rules.ForEach((Action<IRule>)(r => r.UpdateLicenseData()));
            this._Rules.ForEach((Action<IRule>)(r => r.Enable()));
            this.Validate();
        }

        internal IRule GetTerminalModelRule() {
            return this._TerminalModelRule;
        }

        internal IRule GetUserModelRule() {
            return this._UserModelRule;
        }

        private void LicenseManager_ActiveLicenseChanged(object sender, EventArgs e) {
            this._Rules.ForEach((Action<IRule>)(r => r.UpdateLicenseData()));
            this.Validate();
        }

        internal void SetHeliosModel(HeliosModel model) {
            this._Rules.ForEach((Action<IRule>)(r => r.HeliosModel = model));
        }

        internal void Validate() {
            this._Rules.ForEach((Action<IRule>)(r => r.Validate()));
        }

        /// <summary>
        /// After Dispose the instance is still returned by Instance and can be given a new model.
        /// </summary>
        public void Dispose() {
            this.SetHeliosModel(null);
            this.DisableValidation();
        }
    }
}
