/*
 * Provides the CRUD view model for cards on the generic base, adding two association view models
 * that link the selected card to users and to zones.
 */
using BraviRo;
using HeliosLibrary.Models;

namespace HeliosLibrary.ViewModels
{
    public class CardsVM : ViewModelCRUDBase<CardModel, HeliosVM>
    {
        public CardsVM(HeliosVM root, ObservableCollectionEx<CardModel> dataCollection, ICRUDService<CardModel> crudService)
            : base(root, dataCollection, crudService)
        {
            // Both lambdas read SelectedObject only when invoked, so they follow whichever card is
            // selected at that moment.
            AssociationUserWithUniversalCardsVM = new ViewModelAssociations<UserModel, CardModel>(() => SelectedObject.UsersWithUniversalCards, () => SelectedObject);
            AssociationZoneWithUniversalCardsVM = new ViewModelAssociations<ZoneModel, CardModel>(() => SelectedObject.ZonessWithUniversalCards, () => SelectedObject);
        }

        public ViewModelAssociations<HeliosLibrary.Models.UserModel, HeliosLibrary.Models.CardModel> AssociationUserWithUniversalCardsVM { get; set; }
        public ViewModelAssociations<HeliosLibrary.Models.ZoneModel, HeliosLibrary.Models.CardModel> AssociationZoneWithUniversalCardsVM { get; set; }
    }
}
