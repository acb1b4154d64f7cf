// Stand-in for PostSharp's [Child] (PostSharp.Patterns.Model). It marks a property as holding a
// child object; the view models that carry it declare no parent/child aggregation that reads the
// mark, so it is a plain attribute.
using System;

namespace PostSharp.Patterns.Model
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ChildAttribute : Attribute
    {
    }
}
