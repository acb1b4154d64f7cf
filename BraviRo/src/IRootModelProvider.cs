namespace BraviRo
{
    /// <summary>
    /// if a model has a root associated, raise the event at the root...
    /// </summary>
    public interface IRootModelProvider
    {
        /// <summary>
        /// ModelFactory sets this through the non-generic interface.
        /// </summary>
        ModelBase RootModel { get; set; }
    }
    public interface IRootModelProvider<TRootModel> : IRootModelProvider where TRootModel : ModelBase
    {
        /// <summary>
        /// Hides the base property; implementations should keep both views in step.
        /// </summary>
        new TRootModel RootModel { get; set; }
    }
}
