namespace HeliosLibrary.Models
{
    /// <summary>
    /// The state description that IGoToView.GoToView takes. Nothing implements IGoToView or
    /// builds one, so it holds nothing.
    /// </summary>
    public class HeliosStateInfo
    {
    }
}
