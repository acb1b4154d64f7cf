// Stand-in for the aspect array that PostSharp generates in the assembly it weaves. The pre-woven
// setters in this folder take their [Notify] instances from it by fixed index: PhoneModel.designer.cs
// 176-181, SyslogModel.cs 248-250, BulkRtspServerModel.designer.cs 721-724, BulkAutoUpdateModel.cs
// 790-793. Each property gets its own instance.
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
    internal static class b
    {
        internal static readonly object[] aspects1 = Create();

        private static object[] Create()
        {
            object[] aspects = new object[794];
            foreach (int index in new[] { 176, 177, 178, 179, 180, 181, 248, 249, 250, 721, 722, 723, 724, 790, 791, 792, 793 })
                aspects[index] = new NotifyAttribute();
            return aspects;
        }
    }
}
