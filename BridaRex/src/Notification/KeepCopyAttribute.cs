// [KeepCopy] marks the tree-node properties (PhotoBytes, Title) that TreeNodeBase.CreateCopy
// copies. Nothing reads the mark, so it is a plain attribute.
using System;

namespace BridaRex.Notification
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class KeepCopyAttribute : Attribute
    {
    }
}
