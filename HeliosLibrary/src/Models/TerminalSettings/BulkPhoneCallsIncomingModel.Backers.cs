namespace HeliosLibrary.Models.TerminalSettings {
  public partial class BulkPhoneCallsIncomingModel {

    /// <summary>
    /// The backer that [NotifyINI(Backer = "_ActivationCodeChanged", BackerType = "bool",
    /// InitBackerValue = "false")] on ActivationCode names; CopyData reads it, and the attribute
    /// sets it to whether ActivationCode was set to a value.
    /// </summary>
    bool _ActivationCodeChanged = false;
  }
}
