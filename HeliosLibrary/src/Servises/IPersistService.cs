/*
 * Contract for saving a HeliosModel and for loading data into a model the caller supplies.
 */
using HeliosLibrary.Models;

namespace HeliosLibrary.Servises
{
    public interface IPersistService
    {
        void Save(HeliosModel model);
        void Load(HeliosModel model);
    }
}
