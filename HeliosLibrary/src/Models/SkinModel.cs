/*
 * Pairs a skin title with its Skin definition; SkinsManager keys its registry by this title.
 */
namespace HeliosLibrary.Models {
    using HeliosLibrary.Services;
    // This class represents skin attributes
    public class SkinModel : BraviRo.ModelBase {
        public HeliosLibrary.Services.Skin SkinDefinition { get; set; }
        public string SkinTitle { get; set; }
        public SkinModel() {
        }
    }
}
