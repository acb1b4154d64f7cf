/*
 * Wraps a collection of zones for row selection, keeping a function that supplies the zone
 * collection. On each selection change it calls that function and discards the result; a param
 * that is not a SelectableModel<ZoneModel> leaves selectedRow null, and reading IsSelected then
 * throws a NullReferenceException.
 */
using System;
using BraviRo;
using HeliosLibrary.Models;
using BraviRo.Helpers;

namespace HeliosLibrary.ViewModels
{
    public class SelectableZoneViewModel
        : SelectableViewModel<ZoneModel, HeliosVM>
    {
        private readonly Func<ObservableCollectionEx<ZoneModel>> FuncDataCollection;

        public SelectableZoneViewModel(
            HeliosVM rootVM,
            ObservableCollectionEx<ZoneModel> dataCollection,
            Func<ObservableCollectionEx<ZoneModel>> funcDataCollection)
            : base(rootVM, dataCollection, null)
        {
            FuncDataCollection = funcDataCollection;
        }

        public override void SelectionChangedMethod(object param)
        {
            var selectedRow = param as SelectableModel<ZoneModel>;

            FuncDataCollection();

            if (!selectedRow.IsSelected)
            {
                return;
            }
        }
    }
}
