/*
 * Keeps a single, process-wide registry of skins keyed by title and applies them. The static
 * constructor builds the instance, and the private constructor seeds the registry with a Default
 * skin. Callers look skins up by title, move designer field values from one skin to another, and
 * render images for terminals or a phonebook root.
 */
namespace HeliosLibrary.Services {
    using HeliosLibrary.Models;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    public sealed class SkinsManager {
        private static SkinsManager _Instance;
        private Dictionary<string, SkinModel> _Skins = new Dictionary<string, SkinModel>();
        public static SkinsManager Instance {
            get {
                return _Instance;
            }
        }
        /// <summary>
        /// A new list is built on each call, so changing it leaves the registry untouched.
        /// </summary>
        public List<SkinModel> Skins {
            get {
                return new List<SkinModel>(this._Skins.Values);
            }
        }
        private SkinsManager() {
            // add default skin
            SkinModel defSkn = new SkinModel() { SkinTitle = "Default", SkinDefinition = new HeliosLibrary.Services.Skin("Helios.Skins.Default") };
            this._Skins.Add(defSkn.SkinTitle, defSkn);
        }
        static SkinsManager() {
            _Instance = new SkinsManager();
        }
        /// <summary>
        /// Unknown names return null instead of throwing.
        /// </summary>
        public SkinModel GetSkinByName(string name) {
            if (!this._Skins.ContainsKey(name)) {
                return null;
            }
            return this._Skins[name];
        }
        /// <summary>
        /// Copies each designer field of original into the same-named entry of target's
        /// DesignerFields and returns one report line per field that was not copied. An empty
        /// string means every field was copied.
        /// </summary>
        public string MigrateToSkin(SkinModel original, SkinModel target) {
            StringBuilder notSuccessfullyMigratedFields = new StringBuilder();
            // key - field name, value - skin value
            List<string> targetFields = new List<string>(target.SkinDefinition.DesignerFields.Keys);
            Dictionary<string, object> tField = target.SkinDefinition.DesignerFields;
            for (int i = 0; i < original.SkinDefinition.DesignerFields.Count; i++) {
                var item = original.SkinDefinition.DesignerFields.ElementAt(i);
                if (targetFields.Exists(x => x == item.Key)) {
                    targetFields.Remove(item.Key);
                    // Types are compared only when both values are non-null, so a null on either
                    // side is copied. An int against a string is reported and skipped.
                    if (item.Value != null && tField[item.Key] != null && item.Value.GetType() != tField[item.Key].GetType()) {
                        notSuccessfullyMigratedFields.AppendLine("Unable to migrate " + item.Key + " as types do not match");
                        continue;
                    }
                    tField[item.Key] = item.Value;
                } else {
                    notSuccessfullyMigratedFields.AppendLine("Unable to migrate " + item.Key + " as target skin doesn't contain such a field");
                }
            }
            return notSuccessfullyMigratedFields.ToString();
        }
        public void RenderImages(IEnumerable<TerminalModel> terminals) {
            SkinModel useSkn;
            // Terminals whose SkinTitle matches no registered skin are skipped silently.
            foreach (TerminalModel tEntity in terminals) {
                useSkn = GetSkinByName(tEntity.SkinTitle);
                if (useSkn != null) {
                    useSkn.SkinDefinition.RenderImages(tEntity);
                }
            }
        }
        public void RenderImages(HeliosLibrary.Phonebook.Models.PhonebookRootModel root, SkinModel selectedSkin) {
            selectedSkin.SkinDefinition.RenderImages(root);
        }
    }
}
