// Stand-in for PostSharp's Arguments: only the empty list that the pre-woven setters pass on.
namespace PostSharp.Aspects
{
    public sealed class Arguments
    {
        public static readonly Arguments Empty = new Arguments();

        private Arguments()
        {
        }
    }
}
