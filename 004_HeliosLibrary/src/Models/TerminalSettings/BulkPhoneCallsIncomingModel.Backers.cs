namespace HeliosLibrary.Models.TerminalSettings {
  public partial class BulkPhoneCallsIncomingModel {

    /// <summary>
    /// The backer that [NotifyINI(Backer = "_ActivationCodeChanged", BackerType = "bool",
    /// InitBackerValue = "false")] on ActivationCode names; CopyData reads it. The code that
    /// [NotifyINI] generates from its templates is not in this repository, so nothing sets it yet.
    /// </summary>
    bool _ActivationCodeChanged = false;
  }
}
